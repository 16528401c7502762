using System;

using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.Operations;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.InSight.IDE.Exports.Menu
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// The save project base action.
    /// </summary>
    /// <seealso cref="MenuActionBase" />
    public abstract class SaveProjectBaseAction : MenuActionBase
    {
        private readonly IOperationProgressManager _progress;
        private readonly IDeploymentService _deploymentService;
        private readonly IWindowManager _windowManager;
        private readonly ILogger _logger;
        private readonly IProjectSource _projectSource;
        /// <summary>
        /// Null until the first save; set after each save.
        /// </summary>
        private bool? wasLastExecutionSuccessful;

        /// <summary>Gets the project source.</summary>
        /// <value>The project source.</value>
        protected IProjectSource ProjectSource
        {
            get
            {
                return this._projectSource;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the last execution was successful.
        /// </summary>
        /// <value>True if the last execution was successful, false otherwise.</value>
        public bool? WasLastExecutionSuccessful
        {
            get
            {
                return this.wasLastExecutionSuccessful;
            }

            protected set
            {
                this.wasLastExecutionSuccessful = value;
            }
        }

        /// <summary>
        /// Saves the project to the specified path.
        /// </summary>
        /// <param name="projectPathToSave">The project path to save.</param>
        protected void SaveProjectTo(Uri projectPathToSave)
        {
            Exception lastException = null;

            // Both steps have equal weight, so progress shows half when saving finishes and
            // deployment starts.
            StepDescriptor savingStep = new StepDescriptor(Resources.SavingComponents, (OperationTime)100);
            StepDescriptor deployingStep = new StepDescriptor(Resources.Deploying, (OperationTime)100);

            using (ITopLevelProgressableOperation operation = this._progress.StartOperation(
                Resources.SavingJob,
                new[] { savingStep, deployingStep }))
            {
                // A failure to save skips deployment, because the exception leaves the try block
                // before it.
                try
                {
                    // Save the project.
                    using (operation.EnterStep(savingStep))
                    {
                        this.ProjectSource.Save(projectPathToSave);
                    }

                    // Send to controller.
                    try
                    {
                        // Deployment is synchronous and blocks the calling thread until
                        // SendToController finishes.
                        using (operation.EnterStep(deployingStep))
                        {
                            this._deploymentService.SendToController().Wait();

                            this._logger.Info("Saved");
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxHelper.ShowWarning(Resources.SaveJob_DeploymentFailed, Resources.Warning);
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.LogException(this._logger, LogLevel.Error, "Failed to save one or more files.", ex);
                    // Kept so the error window is shown after the progress operation has been
                    // disposed.
                    lastException = ex;
                }
            }

            if (lastException != null)
            {
                var errorWindow = new ErrorListWindow();
                errorWindow.Collection = new[] {
                    new ErrorItem(lastException.Message, lastException, Resources.SaveError)
                };
                errorWindow.ButtonsToUse = ErrorDialogButtons.OK;

                errorWindow.Title = Resources.SaveErrors;
                errorWindow.ErrorMessage = string.Format(Resources.OneOrMoreErrorsOccurredWhileSavingPleaseReview + Resources.AndManuallyRevertToAPreviousVersionIfRequired);

                this._windowManager.ShowCenteredDialog(errorWindow);
                // A failed save is recorded as unsuccessful.
                this.WasLastExecutionSuccessful = false;
            }
            else
            {
                this.WasLastExecutionSuccessful = true;
            }
        }
    }
}
