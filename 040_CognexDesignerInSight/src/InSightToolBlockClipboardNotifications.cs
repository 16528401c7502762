/*
 * Exported through System.Composition as a clipboard handler whose only action follows a paste:
 * GoOnline is called on each pasted InSightToolBlock, and the copy, cut and other paste hooks do
 * nothing.
 */
using System.Collections.Generic;
using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Actions;

namespace Cognex.Designer.InSight
{
	[Export(typeof(IClipboardNotifications))]
	public class InSightToolBlockClipboardNotifications : IClipboardNotifications
	{
		public void Copied(IEnumerable<IBlock> blocks)
		{
		}

		public void Copying(IEnumerable<IBlock> blocks)
		{
		}

		public void Cut(IEnumerable<IBlock> blocks)
		{
		}

		public void Cutting(IEnumerable<IBlock> blocks)
		{
		}

		public void Pasted(IEnumerable<IBlock> blocks)
		{
			foreach (var block in blocks)
			{
				// Blocks of other types give null here and are skipped by the ?. call.
				var inSightToolBlock = block as InSightToolBlock;
				inSightToolBlock?.GoOnline();
			}
		}

		public void Pasting(IEnumerable<ProjectContent> projectComponents)
		{
		}
	}
}
