/*
 * Exports one shared instance, through the composition container, of a factory that makes remote
 * sequence results providers. The connection service and the dev environment mode provider are
 * injected once through the importing constructor. Each provider that is made receives both of
 * them along with its sequence.
 */
using Cognex.Designer.Sequences.IDE.Internal.Debugging;

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults
{
    using System.Composition;
    using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.Remote;
    using Cognex.Designer.Sequences.Internal;

    [Shared]
    [Export(typeof(IResultProviderFactory))]
    internal class RemoteResultProviderFactory : ResultProviderFactoryBase
    {
        private readonly IRemoteConnectionService connectionService;
        private readonly IDevEnvModeProvider devEnvModeProvider;

        [ImportingConstructor]
        public RemoteResultProviderFactory(IRemoteConnectionService connectionService,
            IDevEnvModeProvider devEnvModeProvider)
        {
            this.connectionService = connectionService;
            this.devEnvModeProvider = devEnvModeProvider;
        }

        /// <summary>
        /// A new provider is made on every call, and this class keeps none of them.
        /// </summary>
        protected override ISequenceResultsProvider DoCreateRemoteSequenceResultsProvider(Sequence sequence)
        {
            return new RemoteSequenceResultsProvider(connectionService, devEnvModeProvider, sequence);
        }
    }
}
