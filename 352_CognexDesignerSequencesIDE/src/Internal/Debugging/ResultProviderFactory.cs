/*
 * Provides one shared factory whose override builds a SequenceResultsProvider for the sequence it
 * is given.
 */
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
	internal class ResultProviderFactory : ResultProviderFactoryBase
	{
		private static IResultProviderFactory _instance;
		
		protected override ISequenceResultsProvider DoCreateRemoteSequenceResultsProvider(Sequence sequence)
		{
			return new SequenceResultsProvider(sequence);
		}

		private ResultProviderFactory()
		{
		}

		/// <summary>
		/// The factory is created on first read and then reused, and the private constructor leaves
		/// this property as the only way to get one.
		/// </summary>
		public static IResultProviderFactory Instance => _instance ?? (_instance = new ResultProviderFactory());
	}
}
