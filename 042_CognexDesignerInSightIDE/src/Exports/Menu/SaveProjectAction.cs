using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.Projects;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using InSightResources = Cognex.Designer.InSight.IDE.Properties.Resources;
using System;
using System.Composition;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.InSight.IDE.Exports.Menu
{
    /// <summary>
    /// Menu entry to save the current open project.
    /// </summary>
    [Export(typeof(IMenuAction))]
    [Export(typeof(ISaveProjectAction))]
    [System.Composition.Shared]
    public class SaveProjectAction : MenuActionBase, ISaveProjectAction
    {
        private readonly ILogger log;
        
        private readonly IProjectSource _projectSource;
        private readonly IDocumentManager _documentManager;
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly IWindowManager _windowManager;
        private readonly IProjectDialogService _projectDialog;
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IDeploymentService _deploymentService;

        /// <summary>
        /// Creates a new instance of the <see cref="SaveProjectAction"/> class.
        /// </summary>
        /// <param name="projectSource">The project source being edited.</param>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="waiter">Background waiter.</param>
        /// <param name="modeProvider">Development environment mode provider.</param>
        /// <param name="windowManager">Window manager.</param>
        /// <param name="projectDialog">Project dialog</param>
        /// <param name="deploymentService">The deploymnet service instance</param>
        [ImportingConstructor]
        public SaveProjectAction(IDevEnvModeProvider modeProvider, IProjectSource projectSource, IDocumentManager documentManager, IBackgroundWaiter waiter, IWindowManager windowManager, IProjectDialogService projectDialog, IDeploymentService deploymentService)
        {
            log = LogManager.GetLogger<SaveProjectAction>();
            _modeProvider = modeProvider;
            _projectSource = projectSource;
            _backgroundWaiter = waiter;
            _windowManager = windowManager;
            _projectDialog = projectDialog;
            _deploymentService = deploymentService;
            _documentManager = documentManager;

            // setup command details
            DisplayName = InSightResources._SaveAll;
            Path = InSightResources.SaveAll;
            ToolTip = InSightResources.SaveAll;
            KeyGesture = new KeyGesture(Key.S, ModifierKeys.Control, "Ctrl+S");
            ActionType = ActionType.Save;
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.InSight.IDE;component/Images/SaveAll.svg"));
            Position = 1.1;
        }

        /// <summary>
        /// Whether the last save wrote the project (a failed deployment still counts as saved).
        /// </summary>
        public bool? WasLastExecutionSuccessful { get; private set; }

        /// <summary>
        /// Is the command enabled.
        /// </summary>
        /// <param name="obj"></param>
        protected override bool CanExecute(object obj)
        {
            // The command is enabled only in Home mode, so Ctrl+S does nothing while another mode
            // is active.
            return _modeProvider.Mode == DevEnvMode.Home;
        }

        /// <summary>
        /// Save current project, asking for a location when it has not been saved before.
        /// </summary>
        /// <param name="obj"></param>
        protected override void OnExecute(object obj)
        {
            Exception exception = null;
            WasLastExecutionSuccessful = false; // stays false when the save is cancelled or cannot start

            // Pending editor changes are applied first so the save writes them; if applying them
            // fails, nothing is saved and no dialog is shown.
            if (!_documentManager.ApplyUnsavedChanges())
            {
                return;
            }
            var uri = (Uri)_projectSource.ProjectPath;

            // A project without a path has never been saved, so the user must choose a location
            // before anything is written.
            if (string.Equals(uri, null))
            {
                // User is saving for the first time; need to ask for the project name/location to store it
                uri = _projectDialog.SaveAs();

                // Cancelled?
                if (string.Equals(uri, null))
                {
                    // A null result from SaveAs means the user cancelled, so nothing is saved.
                    return;
                }
            }

            try
            {
                // Show progress spinner
                using (this._backgroundWaiter.Wait(InSightResources.Saving))
                {
                    // The project is saved inside the spinner scope, so the indicator stays up
                    // through both saving and deployment.
                    this._projectSource.Save(uri);

                    // Deployment failure is caught here so that it shows only a warning: the
                    // project is already saved locally and is not reported as a save error.
                    try
                    {
                        // Deploy the project to the controller
                        _deploymentService.SendToController().Wait();
                        // This is reached only when SendToController completes without throwing,
                        // because Wait rethrows a task fault.
                        log.Info("Saving");
                    }
                    catch (Exception)
                    {
                        MessageBoxHelper.ShowWarning(InSightResources.SaveProject_DeploymentFailed, InSightResources.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure other than deployment, most likely from Save, is kept and reported
                // in the error list below, after the spinner has been disposed.
                LogUtil.LogException(log, LogLevel.Error, "Saving", ex);
                exception = ex;
            }
            // A successful save, including one whose deployment failed, ends here without the
            // error dialog.
            WasLastExecutionSuccessful = exception == null;
            if (exception == null)
            {
                return;
            }

            var view = new ErrorListWindow();

            view.Title = InSightResources.SaveErrors;
            view.ErrorMessage = string.Format(InSightResources.OneOrMoreErrorsOccurredWhileSavingPleaseReview + InSightResources.AndManuallyRevertToAPreviousVersionIfRequired);
            // Only the single caught exception is listed, even though the message speaks of one or
            // more errors.
            view.Collection = new[] { new ErrorItem(exception.Message, exception, InSightResources.SaveError) };
            view.ButtonsToUse = ErrorDialogButtons.Continue;

            _windowManager.ShowCenteredDialog(view);
        }
    }
}
