using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Synchronizers;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.IDE.Internal;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults
{
    /// <summary>
    /// A factory for creating sequence runners for sequences that will act on a remote sequence.
    /// </summary>
    [Export(typeof(ISequenceRunnerFactory))]
    [Shared]
    internal class RemoteSequenceRunnerFactory : ISequenceRunnerFactory
    {
        /// <summary>
        /// The deployment service for managing code deployments.
        /// </summary>
        private readonly IDeploymentService deploymentService;

        /// <summary>
        /// Service for creating connections.
        /// </summary>
        private readonly IRemoteConnectionService connectionService;

        /// <summary>
        /// The service for synchronizing webHMI tags between the host and remote controller.
        /// </summary>
        private readonly ITagSynchronizer webHmiTagSynchronizer;

        /// <summary>
        /// The service to synchronize remote files from the controller to the editor.
        /// </summary>
        private readonly RemoteSynchronizationService remoteSynchronizationService;

        /// <summary>
        /// The factory providing sequence results providers.
        /// </summary>
        private readonly IResultProviderFactory resultProviderFactory;

        /// <summary>
        /// A factory for creating sequence runners for sequences that will act on a remote sequence.
        /// </summary>
        /// <param name="deploymentService">The service for deploying sequences changes.</param>
        /// <param name="connectionService">Service for creating connections.</param>
        /// <param name="tagMirrorService">The service for synchronizing webHMI tags between the host and remote controller.</param>
        /// <param name="remoteSynchronizationService">The service to synchronize remote files from the controller to the editor.</param>
        /// <param name="resultProviderFactory">Factory for creating sequence results providers for sequences.</param>
        [ImportingConstructor]
        public RemoteSequenceRunnerFactory(IDeploymentService deploymentService, IRemoteConnectionService connectionService, ITagSynchronizer tagMirrorService, 
            RemoteSynchronizationService remoteSynchronizationService, IResultProviderFactory resultProviderFactory)
        {
            // The factory is marked Shared, so these references are captured once and handed to
            // every runner it creates.
            this.deploymentService = deploymentService;
            this.connectionService = connectionService;
            // The imported tag synchronizer is stored under a different name; both names refer to
            // the same ITagSynchronizer instance.
            this.webHmiTagSynchronizer = tagMirrorService;
            this.remoteSynchronizationService = remoteSynchronizationService;
            this.resultProviderFactory = resultProviderFactory;
        }

        /// <summary>
        /// Creates an ISequenceRunner object for use with the given sequence. Note that this will be disposed automatically.
        /// </summary>
        /// <param name="sequence">The sequence to create a runner for.</param>
        public ISequenceRunner CreateSequenceRunnerFor(Sequence sequence)
        {
            // A new runner is made on every call, even for the same sequence, and each one builds
            // its own result provider through the factory. The services are passed by reference
            // and shared across all runners. The factory never disposes runners itself; the caller
            // owns them, and disposing a runner only releases its result provider.
            return new RemoteSequenceRunner(deploymentService, connectionService, webHmiTagSynchronizer, remoteSynchronizationService, resultProviderFactory, sequence);
        }
    }
}
