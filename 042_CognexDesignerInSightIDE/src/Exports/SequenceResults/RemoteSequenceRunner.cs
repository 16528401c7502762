using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Synchronizers;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.IDE.Internal;
using Cognex.Diagnostics.Logging;
using System;
using Cognex.Designer.InSight.IDE.Properties;
using Res = Cognex.Designer.InSight.IDE.Properties.Resources;

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults
{
    /// <summary>
    /// This class will allow executing a sequence on the controller. The UI will stop user
    /// interaction while the sequence runs. Once complete, results and files are synchronized back.
    /// </summary>
    internal partial class RemoteSequenceRunner : ISequenceRunner, IDisposable
    {
        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RemoteSequenceResultsProvider));

        /// <summary>
        /// The files sent to the controller before each run.
        /// </summary>
        private static readonly string[] FilesToSend = new string[] { "", "" };

        /// <summary>
        /// The deployment service.
        /// </summary>
        private readonly IDeploymentService deploymentService;

        /// <summary>
        /// The WebHMI tag synchronizer for keeping WebHMI up to date.
        /// </summary>
        private readonly ITagSynchronizer webHmiTagSynchronizer;

        /// <summary>
        /// The remote synchronization service to get Job config info.
        /// </summary>
        private readonly RemoteSynchronizationService remoteSynchronizationService;

        /// <summary>
        /// Provides the results for a sequence.
        /// </summary>
        private readonly ISequenceResultsProvider resultProvider;

        /// <summary>
        /// The sequence to be executed.
        /// </summary>
        private readonly Sequences.Internal.Sequence sequence;

        /// <summary>
        /// Helper class for restoring pin and staged tag values.
        /// </summary>
        private readonly RestorePinTagHelper pinTagHelper;

        /// <summary>
        /// The connectionService used to communicate with the associated controller.
        /// </summary>
        private readonly IRemoteConnection connection;

        /// <summary>
        /// The constructor as RemoteSequenceRunnerFactory calls it: the services are shared, the
        /// results provider is the runner's own, and the connection is the default controller's.
        /// </summary>
        public RemoteSequenceRunner(IDeploymentService deploymentService, IRemoteConnectionService connectionService,
            ITagSynchronizer webHmiTagSynchronizer, RemoteSynchronizationService remoteSynchronizationService,
            IResultProviderFactory resultProviderFactory, Sequences.Internal.Sequence sequence)
        {
            this.deploymentService = deploymentService;
            this.webHmiTagSynchronizer = webHmiTagSynchronizer;
            this.remoteSynchronizationService = remoteSynchronizationService;
            this.sequence = sequence;
            this.connection = connectionService.GetDefaultConnection();
            this.resultProvider = resultProviderFactory.CreateResultsProviderFor(sequence);
            this.pinTagHelper = new RestorePinTagHelper(sequence, this.resultProvider, this.connection);
        }

        /// <summary>
        /// Executes the whole sequence without saving or restoring pin and tag values.
        /// </summary>
        public System.Threading.Tasks.Task Run()
        {
            // Passes false, so a full run never saves, restores or disposes pin and tag values;
            // whatever the sequence leaves on the controller stays there.
            ExecuteAction(CreateAction("RunSequence", new object[0]),
                          false);
            return System.Threading.Tasks.Task.CompletedTask; // the action has run to its end inside the wait dialog
        }

        /// <summary>
        /// Runs the sequence starting from the given block through the end of the sequence.
        /// </summary>
        /// <param name="blockFrom">The block to start execution from.</param>
        public System.Threading.Tasks.Task RunBlocksToEnd(string blockFrom)
        {
            // Passes true, so pins and tags are saved before deployment and put back before the
            // partial run starts.
            ExecuteAction(CreateAction("RunBlocksToEnd", new object[] { blockFrom }), true);
            return System.Threading.Tasks.Task.CompletedTask; // the action has run to its end inside the wait dialog
        }

        /// <summary>
        /// Runs the sequence between the two blocks inclusive.
        /// </summary>
        /// <param name="blockFrom">The block to start execution from.</param>
        /// <param name="blockTo">The block to stop execution at.</param>
        public System.Threading.Tasks.Task RunBlocksFromTo(string blockFrom, string blockTo)
        {
            // The block names are passed through unchanged; checking them and the inclusive range
            // is left to the controller's sequence runner.
            ExecuteAction(CreateAction("RunBlocksFromTo", new object[] { blockFrom, blockTo }), true);
            return System.Threading.Tasks.Task.CompletedTask; // the action has run to its end inside the wait dialog
        }

        /// <summary>
        /// Runs the given blocks in order.
        /// </summary>
        /// <param name="blocks">The blocks to run in order.</param>
        public System.Threading.Tasks.Task RunBlocks(string[] blocks)
        {
            // The array is wrapped in an object array so it goes over as one argument rather than
            // being spread by the params parameter of CreateAction.
            ExecuteAction(CreateAction("RunBlocks", new object[] { blocks }), true);
            return System.Threading.Tasks.Task.CompletedTask; // the action has run to its end inside the wait dialog
        }


        /// <summary>
        /// Creates an action that will call a function with the given arguments on the sequence runner on the controller
        /// </summary>
        /// <param name="functionName">The function to call.</param>
        /// <param name="args">Arguments to use for the function call.</param>
        /// <returns>An action that calls the function on the controller's sequence runner and waits for it.</returns>
        private Action CreateAction(string functionName, params object[] args)
        {
            // Nothing runs here; the returned delegate only posts when ExecuteAction invokes it
            // inside the wait dialog, so the connection and sequence handle are read at that
            // point.
            return () =>
            {
                // We want to make this synchronous with our request.
                // The Post request here really just wraps a request/response in the postmessage/messagehandler. 
                // Calling wait here shouldn't block the UI any more than calling the method in sync would.
                connection.Post($"EditorAction/{sequence.Handle.Name}/SequenceRunner/{functionName}", args).Wait();
            };
        }

        /// <summary>
        /// Executes the given action, and then copies files from the controller back to the editor.
        /// </summary>
        /// <param name="runAction">Action to execute. (Optional.)</param>
        /// <param name="restore">True to restore the original tag/pin state at the end of the action.</param>
        private void ExecuteAction(Action runAction, bool restore = true)
        {
            // Wrap the call to the controller in a Wait dialog, to ensure that we block the UI.
            WaitingDialog.StartAction(() =>
            {
                // Order matters: save values, deploy files, put the saved values back, then run,
                // because the deployment can change pin and tag values on the controller.
                try
                {
                    // Back up the current values of pins and tags before executing this action
                    if (restore)
                    {
                        // Saving happens before SendToController so the backup holds the values
                        // from before deployment, not the ones deployment leaves behind.
                        pinTagHelper.Save();
                    }

                    // Send the files to the controller
                    deploymentService.SendToController(FilesToSend).Wait();

                    // Restore the backed up pin and tag values before running.
                    if (restore)
                    {
                        // Restore has to come after the deployment wait returns, or the deployment
                        // could overwrite the restored values before the run starts.
                        pinTagHelper.Restore();
                    }

                    // Now actually run the sequence.
                    runAction?.Invoke();
                }
                catch (Exception e)
                {
                    // The exception is logged here and then rethrown unchanged, so callers of the
                    // wait dialog still see the failure.
                    Logger.ErrorException(Res.ErrorOnRunSequence, e);
                    // A bare throw keeps the original stack trace; the finally block below still
                    // runs first.
                    throw;
                }
                finally
                {
                    // Now that we're done running, restore our original tag/pin state.
                    if (restore)
                    {
                        // This is the only call that ends the pin saver's work, and it happens
                        // even if deployment or the run threw. It runs only when Save was
                        // requested, so a full run never touches the helper.
                        pinTagHelper.Dispose();
                    }
                    
                    // Sync the results and mirrors.
                    webHmiTagSynchronizer.SyncOnce();
                    // Tags and files are synced back even after a failed run, so the editor shows
                    // whatever state the controller was left in.
                    remoteSynchronizationService.CopyFilesFromController();

                    // This is logged from finally, so it appears after failed runs as well as
                    // successful ones.
                    Logger.Info(Res.ExecutingCompleted);
                }
            }, Res.ExecutingPleaseWait);
        }

        /// <summary>
        /// Disposes of the result provider on the sequence.
        /// </summary>
        public void Dispose()
        {
            // Only the result provider is released here; the services and the connection are
            // shared and are not disposed by this runner.
            resultProvider.Dispose();
        }
    }
}
