/*
 * Runs a standalone sheet on the controller. The public Run builds a deferred action that posts a
 * "run" message to the sheet's endpoint on the default remote connection, then keeps a busy
 * indicator up while the controller work proceeds. Before the action executes, the bridge
 * executable and its config are sent to the controller. Afterwards, whether the run succeeded or
 * threw, tags are synchronized once and files are copied back from the controller. Errors are
 * logged and rethrown.
 */
using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using System;
using System.Threading.Tasks;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Synchronizers;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    class StandaloneSheetRunner : IStandaloneSheetRunner, IComponentRunner, IDisposable
    {
        private static readonly ILogger Log = LogManager.GetLogger(typeof(StandaloneSheetRunner));
        /// <summary>
        /// Sent to the controller ahead of every run action.
        /// </summary>
        private static readonly string[] ProjectToCloudAssembliesExe = {"UBPBridge.exe", "UBPBridge.exe.config"};

        private readonly IDeploymentService _deploymentService;
        private readonly IRemoteConnection _connection;
        private readonly ITagSynchronizer _tagMirrorService;
        private readonly RemoteSynchronizationService _remoteSynchronizationService;
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly StandaloneSheet _standaloneSheet;

        public StandaloneSheetRunner(
            IDeploymentService deploymentService,
            IRemoteConnectionService connectionService,
            ITagSynchronizer tagMirrorService,
            RemoteSynchronizationService remoteSynchronizationService,
            IBackgroundWaiter backgroundWaiter,
            StandaloneSheet standaloneSheet)
        {
            _deploymentService = deploymentService;
            // The default connection is resolved once here and reused for every run of this
            // runner.
            _connection = connectionService.GetDefaultConnection();
            _tagMirrorService = tagMirrorService;
            _remoteSynchronizationService = remoteSynchronizationService;
            _backgroundWaiter = backgroundWaiter;
            _standaloneSheet = standaloneSheet;
        }
        
        public async Task Run()
        {
            // With an empty argument array, the post for a sheet whose handle is named "Sheet1"
            // goes to "standAloneSheets/Sheet1/send/run".
            await Run(sendTaskOnRun("run", new object[0]));
        }

        public Task ForwardEvent(int eventId)
        {
            return null;
        }

        private Func<Task> sendTaskOnRun(string name, object[] args)
        {
            // The lambda defers the Post until RunOnController invokes it, so the handle name is
            // read at that moment rather than when the action is built.
            return () => _connection.Post("standAloneSheets/" + _standaloneSheet.Handle.Name + "/send/" + name, args);
        }
        
        private async Task Run(Func<Task> runAction)
        {
            // The disposable from Wait is released when the block exits, including when
            // RunOnController throws.
            using (_backgroundWaiter.Wait(Resources.ExecutingPleaseWait))
            {
                await RunOnController(runAction);
            }
        }

        private async Task RunOnController(Func<Task> runAction)
        {
            try
            {
                try
                {
                    // Deployment finishes before the run action starts; if it fails, the action is
                    // skipped, but the finally block still runs.
                    await _deploymentService.SendToController(ProjectToCloudAssembliesExe);

                    await runAction();
                }
                catch (Exception e)
                {
                    Log.ErrorException("Error during standalone sheet execution", e);
                    // A bare throw keeps the original stack trace for the caller.
                    throw;
                }
            }
            finally
            {
                // Placed in finally so tags and files are pulled back even after a failed run; the
                // completion message is logged in both cases.
                _tagMirrorService.SyncOnce();
                _remoteSynchronizationService.CopyFilesFromController();
                Log.Info(Resources.ExecutingCompleted);
            }
        }

        public void Dispose()
        {
        }
    }
}
