/*
 * Exposes one shared factory through System.Composition that holds the imported services and
 * passes them to each new StandaloneSheetRunner. Every runner therefore shares the same
 * deployment, synchronization and waiter instances while getting its own sheet. The generic
 * CreateComponentRunner entry point accepts any runnable but only succeeds for sheets.
 */
using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using System;
using System.Composition;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Synchronizers;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet
{
    /// <summary>
    /// [Shared] gives a single factory instance per composition container.
    /// </summary>
    [Export(typeof(IStandaloneSheetRunnerFactory))]
    [Shared]
    class StandaloneSheetRunnerFactory : IStandaloneSheetRunnerFactory, IComponentRunnerFactory
    {
        private readonly IDeploymentService _deploymentService;
        private readonly IRemoteConnectionService _connectionService;
        private readonly ITagSynchronizer _tagMirrorService;
        private readonly RemoteSynchronizationService _remoteSynchronizationService;
        private readonly IBackgroundWaiter _backgroundWaiter;

        /// <summary>
        /// The composition container calls this constructor and supplies each parameter from its
        /// exports.
        /// </summary>
        [ImportingConstructor]
        public StandaloneSheetRunnerFactory(
            IDeploymentService deploymentService,
            IRemoteConnectionService connectionService,
            ITagSynchronizer tagMirrorService,
            RemoteSynchronizationService remoteSynchronizationService,
            IBackgroundWaiter backgroundWaiter)
        {
            _deploymentService = deploymentService;
            // The service is stored, not a connection; each runner asks it for the default
            // connection when constructed.
            _connectionService = connectionService;
            _tagMirrorService = tagMirrorService;
            _remoteSynchronizationService = remoteSynchronizationService;
            _backgroundWaiter = backgroundWaiter;
        }

        public IComponentRunner CreateComponentRunner(Core.IRunnable component)
        {
            // The as-cast yields null both for a non-sheet and for a null component, so either
            // case throws ArgumentException.
            StandaloneSheet sheet = component as StandaloneSheet;
            if (null == sheet)
                throw new ArgumentException("Attempted to CreateComponentRunner from a non-sheet");
            return CreateStandaloneSheetRunner(sheet);
        }

        public IStandaloneSheetRunner CreateStandaloneSheetRunner(StandaloneSheet standaloneSheet)
        {
            // A fresh runner is built on every call; the factory neither caches nor disposes it.
            return new StandaloneSheetRunner(
                _deploymentService,
                _connectionService,
                _tagMirrorService,
                _remoteSynchronizationService,
                _backgroundWaiter,
                standaloneSheet);
        }
    }
}
