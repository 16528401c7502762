/*
 * Creates a runner for a runnable component. A Sequence gets a RemoteSequenceRunner, a
 * StandaloneSheet gets a StandaloneSheetRunner, and any other component type gets null, so callers
 * must check the result. Both runners are built from the same service instances held in this
 * class's fields. The class is exported as a shared composition part for IComponentRunnerFactory.
 */
using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.IDE.Exports.SequenceResults;
using Cognex.Designer.InSight.IDE.StandaloneSpreadsheet;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Synchronizers;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.InSight.IDE.Exports
{
    /// <summary>
    /// The component runner factory.
    /// </summary>
    [System.Composition.Shared]
    [System.Composition.ExportAttribute(typeof(IComponentRunnerFactory))]
    internal class ComponentRunnerFactory : IComponentRunnerFactory
    {
        /// <summary>
        /// These services are passed unchanged into each runner this factory creates, so runners
        /// share them rather than owning their own copies.
        /// </summary>
        private readonly IDeploymentService _deploymentService;
        private readonly IRemoteConnectionService _robotConnectionService;
        private readonly ITagSynchronizer _tagSynchronizer;
        private readonly RemoteSynchronizationService _remoteSynchronization;
        /// <summary>
        /// Only sequence runners receive the result provider factory; standalone sheet runners are
        /// constructed without it.
        /// </summary>
        private readonly IResultProviderFactory _sequenceResultProviderFactory;
        private readonly IBackgroundWaiter _waiter;

        /// <summary>
        /// Called to create a component runner for the specified component.
        /// </summary>
        /// <param name="component">The component to create a component runner for.</param>
        /// <returns>The newly created component runner, or null if the component is not supported.</returns>
        public IComponentRunner CreateComponentRunner(IRunnable component)
        {
            // Create the component runner.
            if (component is Sequence sequence)
            {
                return new RemoteSequenceRunner(
                    _deploymentService,
                    _robotConnectionService,
                    _tagSynchronizer,
                    _remoteSynchronization,
                    _sequenceResultProviderFactory,
                    _waiter,
                     sequence);
            }

            // This test runs only when the component is not a Sequence, because the Sequence
            // branch returns first.
            if (component is StandaloneSheet standaloneSheetRun)
            {
                return new StandaloneSheetRunner(
                    _deploymentService,
                    _robotConnectionService,
                    _tagSynchronizer,
                    _remoteSynchronization,
                    _waiter,
                    standaloneSheetRun);
            }

            return null;
        }
    }
}
