/*
 * Exports an IResultProviderFactory through MEF whose override answers remote sequence result
 * requests by wrapping the given sequence in a SequenceResultsProvider.
 */
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
	[Export(typeof(IResultProviderFactory))]
	internal class ResultProviderFactory : ResultProviderFactoryBase
	{	
		#region IResultProviderFactory Members

		protected override ISequenceResultsProvider DoCreateRemoteSequenceResultsProvider(Sequence sequence)
		{
			// Each call builds a fresh provider; nothing is cached or shared.
			return new SequenceResultsProvider(sequence);
		}

		#endregion
	}
}
