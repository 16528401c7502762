/*
 * Coordinates injected remote synchronizers that copy files between the editor and a controller
 * over the default connection. On start it caches that connection, subscribes to deployment,
 * project and mode events, and starts each synchronizer. Deployment pushes files to the
 * controller; entering Program mode from Run or Disconnected pulls files back and then raises
 * Done. Each copy turns the synchronizers into progress steps weighted by their time estimates and
 * runs them in order inside one progress scope. OnStart must run before any copy, since it is the
 * only place the connection is set.
 */
using System;
using System.Composition;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Utils.Operations;
using System.Threading.Tasks;
using System.Linq ;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Remote.Editor.Synchronizers
{
    using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Layer(ApplicationLayer.Application)]
    public class RemoteSynchronizationService : ApplicationService, IRemoteSynchronizationService
    {
        public RemoteSynchronizationService(IDevEnvModeProvider modeProvider, IRemoteConnectionService connectionService,
                                            IDeploymentService deploymentService, [ImportMany] IEnumerable<IRemoteSynchronizer> synchronizers,
                                            IProjectSource projectSource, IProgressScopeProvider scopeProvider)
        {
            m_ProjectSource = projectSource;
            m_ScopeProvider = scopeProvider;
            m_ModeProvider = modeProvider;
            m_ConnectionService = connectionService;
            m_DeploymentService = deploymentService;
            m_RemoteSynchronizers = synchronizers;
        }

        public event EventHandler Done;

        public void CopyFilesFromController()
        {
            // Each synchronizer becomes one step named by its runtime type and weighted by its
            // estimate in whole milliseconds. The cast truncates, so 1.9 ms becomes 1. The step
            // carries the synchronizer itself, which the loop reaches through AssociatedData.
            var steps = m_RemoteSynchronizers
  .Select (s => {
      var time = s.GetEstimatedCopyFromControllerTime();
      return StepDescriptor.Create<IRemoteSynchronizer>(s.GetType().Name, (long) time.TotalMilliseconds, s);
    }).ToArray ();
            using (var scope = m_ScopeProvider.CreateScope(Resources.Synchronizing, steps))
                foreach (var s in steps)
                {
                    // The step is made current before its work starts, so progress shows the
                    // synchronizer that is copying.
                    scope.TransitionToStep(s);
                    s.AssociatedData.CopyFilesFromController(m_Connection);
                }

            // Done is raised only after the scope is disposed and every synchronizer has finished;
            // an exception from any copy skips it.
            Done?.Invoke(this, EventArgs.Empty);
           
        }

        //async is used because deploying dialog is modal so any synchronous code in Deploying event handler won't be executed as expected (that will cause a deadlock)
        public async Task CopyFilesToController()
        {
            var steps = m_RemoteSynchronizers
                .Select(s =>
                {
                    var time = s.GetEstimatedCopyToControllerTime();
                    return StepDescriptor.Create<IRemoteSynchronizer>(s.GetType().Name, (long) time.TotalMilliseconds, s);
                }).ToArray();
            using (var scope = m_ScopeProvider.CreateScope(Resources.Synchronizing, steps))
                foreach (var s in steps)
                {
                    scope.TransitionToStep(s);
                    // Synchronizers run one after another; each copy completes before the next
                    // step begins.
                    await s.AssociatedData.CopyFilesToController(m_Connection);
                }
        }

        protected override string GetServiceName()
        {
            return Resources.RemoteSynchronizationService;
        }

        protected override void OnStart()
        {
            // On start is called to quickly reinitialize the service, no other operation should be applied in this method
            m_Connection = m_ConnectionService.GetDefaultConnection();

            // For subscriptions other operations except of the fast reinitialization can be applied in this method
            m_DeploymentService.Deploying += OnDeploying;
            m_ProjectSource.ProjectChanged += OnProjectChanged;
            m_ModeProvider.ModeChanged += ModeChanged;

            foreach (var s in m_RemoteSynchronizers) s.OnStart();
        }

        private void OnDeploying(object sender, EventArgs eventArgs)
        {
            // Blocks the Deploying handler until every synchronizer's push has finished or thrown.
            CopyFilesToController().Wait();
        }

        protected override void OnStop()
        {
            m_ModeProvider.ModeChanged -= ModeChanged;
            m_ProjectSource.ProjectChanged -= OnProjectChanged;
            // Handlers are removed, but synchronizers get no stop call and the cached connection
            // stays until the next OnStart.
            m_DeploymentService.Deploying -= OnDeploying;
        }

        private void ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // Only a change into Program from Run or from Disconnected pulls files; every other
            // mode change does nothing.
            if (e.Mode == DevEnvMode.Program && e.LastMode == DevEnvMode.Run)
                CopyFilesFromController();
            else if (e.Mode == DevEnvMode.Program && e.LastMode == DevEnvMode.Disconnected)
                CopyFilesFromController();
        }

        private void OnProjectChanged(object sender, EventArgs e)
        {
            // A project change restarts every synchronizer as service start does, but keeps the
            // already cached connection.
            foreach (var s in m_RemoteSynchronizers)
                s.OnStart();
        }

        private readonly IDevEnvModeProvider m_ModeProvider;

        private readonly IRemoteConnectionService m_ConnectionService;

        private readonly IDeploymentService m_DeploymentService;

        private readonly IEnumerable<IRemoteSynchronizer> m_RemoteSynchronizers;

        private IRemoteConnection m_Connection;

        private IProjectSource m_ProjectSource;

        private readonly IProgressScopeProvider m_ScopeProvider;
    }
}
