/*
 * Provides, through System.Composition, a factory that builds sequence replayers. The container
 * injects five services into the importing constructor, and the factory stores them. Each
 * CreateSequenceReplayerFor call passes those services, plus the given sequence, to a new
 * SequenceReplayer.
 */
using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
namespace Cognex.Designer.InSight.Multicam.IDE.Playback
{
    using Cognex.Designer.Devices.Internal;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Remote.Editor.Synchronizers;
    using Cognex.Designer.Sequences.IDE.Internal.Debugging;
    using Cognex.Designer.WebHMI.IDE.Internal;
    using Cognex.Designer.Sequences.Internal;
    using System.Composition;
    using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer; // the one imported from WebHMI.IDE.Internal above would hide the file's alias

    /// <summary>
    /// Exported under the interface and marked Shared, so the container reuses one factory, and
    /// every replayer it creates gets the same service instances.
    /// </summary>
    [Export(typeof(ISequenceReplayerFactory))]
    [Shared]
    internal class SequenceReplayerFactory : ISequenceReplayerFactory
    {

        /// <summary>
        /// The default initializers are replaced in the constructor; readonly keeps the services
        /// fixed for the factory's lifetime.
        /// </summary>
        private readonly IDeploymentService _deploymentService = default;
        private readonly ITagSynchronizer _tagMirrorService = default;
        private readonly RemoteSynchronizationService _remoteSynchronizationService = default;
        private readonly IRemoteConnectionService _remoteConnectionService = default;
        private readonly DeviceService _deviceService = default;

        [ImportingConstructor]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SequenceReplayerFactory(
            IDeploymentService deploymentService,
            ITagSynchronizer tagMirrorService,
            RemoteSynchronizationService remoteSynchronizationService,
            IRemoteConnectionService remoteConnectionService,
            DeviceService deviceService)
        {
            // Arguments are stored as given, with no null checks here.
            _deploymentService = deploymentService;
            _tagMirrorService = tagMirrorService;
            _remoteSynchronizationService = remoteSynchronizationService;
            _remoteConnectionService = remoteConnectionService;
            _deviceService = deviceService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISequenceReplayer CreateSequenceReplayerFor(Sequence sequence)
        {
            // Builds a new replayer on each call; only the sequence differs between the replayers
            // this factory returns.
            return new SequenceReplayer(
                _deploymentService,
                _tagMirrorService,
                _remoteSynchronizationService,
                _remoteConnectionService,
                _deviceService,
                sequence
                );
        }

    }
}
