/*
 * Decides from a content type's exact runtime type whether a canvas item may be a tab stop; the
 * four listed view model types are refused and every other type passes.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
	internal class TabStopContentTypeChecker
	{
		public bool IsSupported(Type contentType)
		{
			return !UnsupportedTypes.Contains(contentType);
		}

		private static readonly List<Type> UnsupportedTypes = new List<Type>
		{
			typeof(SequenceLinkViewModel),
			typeof(LinkLineViewModel),
			typeof(SequenceConcurrentBlocksViewModel),
			typeof(SequenceExecutionBreakViewModel)
		};
	}
}
