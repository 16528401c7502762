/*
 * A menu command bound to F5 switches the development environment between edit and test mode. The
 * constructor subscribes to mode changes and then applies the current mode at once, so the label,
 * tooltip, image and visibility are right before any change event arrives. Running from edit mode
 * checks that running is allowed, applies unsaved changes, asks for a project location if there is
 * none, then deploys to the controller and switches to test mode behind a waiting dialog. Running
 * from test mode switches back to edit mode. Failures in either switch are logged and rethrown.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor;
using Cognex.Designer.Remote.Editor.ProjectSelection.View;
using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Themes;
using Cognex.Diagnostics.Logging;
using System;
using System.Composition;
using System.Windows.Input;
using ResourcesStrings = Cognex.Designer.InSight.IDE.Properties.Resources;

namespace Cognex.Designer.InSight.IDE.Exports.Menu
{
    // ReSharper disable once RedundantNameQualifier
    [Export(typeof(Cognex.Designer.IDE.MainMenu.IMenuAction))]
    // ReSharper restore RedundantNameQualifier
    class StartStopTestModeAction : MenuActionBase
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(StartStopTestModeAction));

        private readonly IProjectSource projectSource;
        private readonly IDevEnvModeProvider modeProvider;
        private readonly IDocumentManager documentManager;
        private readonly IDeploymentService deploymentService;
        private readonly IActiveController controller;
        private readonly IRemoteConnectionServiceController connectionService;
        private readonly IRemoteAuthentication remoteAuthentication;

        [ImportingConstructor]
        public StartStopTestModeAction(IProjectSource projectSource,
            IDevEnvModeProvider modeProvider,
            IDocumentManager documentManager,
            IDeploymentService deploymentService,
            IActiveController controller,
            IRemoteConnectionServiceController connectionService,
            IRemoteAuthentication remoteAuthentication)
        {
            this.projectSource = projectSource;
            this.modeProvider = modeProvider;
            this.documentManager = documentManager;
            this.deploymentService = deploymentService;
            this.controller = controller;
            this.connectionService = connectionService;
            this.remoteAuthentication = remoteAuthentication;

            // Subscribing here keeps the item's appearance in step with mode changes made
            // anywhere, not only through this command.
            modeProvider.ModeChanged += ModeChanged;

            ActionType = ActionType.Debugging;
            // Cleared here; the ModeChanged call below sets a real label only in edit or test
            // mode, so in any other mode it stays empty.
            DisplayName = string.Empty;
            Position = 1;

            KeyGesture = new KeyGesture(Key.F5);
            Path = ResourcesStrings.RunStop;
            // The event argument is null, but the handler ignores its arguments, so this call only
            // sets the starting appearance.
            ModeChanged(this, null);
        }

        protected override void OnExecute(object obj)
        {
            var currentMode = modeProvider.Mode;

            // Modes other than Edit and Test fall through and do nothing, which matches CanExecute
            // returning false for them.
            if (currentMode == DevEnvMode.Edit)
            {
                StartTestMode();
            }
            else if (currentMode == DevEnvMode.Test)
            {
                StopTestMode();
            }
        }

        private void StartTestMode()
        {
            // The same check CanExecute uses is made again at execution time; if it fails, nothing
            // is saved or deployed.
            if (!RunModeChecker.CheckIfRunModeIsAllowed(documentManager))
                return;

            // If unsaved changes cannot be applied, the start is abandoned before any dialog or
            // deployment.
            if (!documentManager.ApplyUnsavedChanges())
                return;

            // With no project location the user is asked for one; if the dialog is cancelled
            // nothing is saved and the action stops.
            if (projectSource.ProjectPath == null)
            {
                var newProject = new NewProjectViewModel(controller.Info, connectionService, remoteAuthentication);
                bool? dialogResult = ViewDialog.ShowDialog(newProject, ResourcesStrings.NewProject);

                if (dialogResult != true)
                    return;

                // Saving to the URI chosen in the dialog gives the project a location before it is
                // sent to the controller.
                projectSource.Save(newProject.ProjectUri);
            }

            WaitingDialog.StartAction(
                () =>
                {
                    try
                    {
                        // Wait blocks until deployment finishes. The mode changes only after a
                        // successful send, so a failed deployment leaves the environment in edit
                        // mode.
                        deploymentService.SendToController().Wait();
                        modeProvider.ChangeMode(DevEnvMode.Test);
                    }
                    catch (Exception ex)
                    {
                        log.ErrorException("Unable to connect to controller.", ex);
                        // The exception is rethrown after logging so the failure still reaches
                        // WaitingDialog rather than being swallowed here.
                        throw;
                    }
                }, ResourcesStrings.StartingPleaseWait);
        }

        private void StopTestMode()
        {
            WaitingDialog.StartAction(
                () =>
                {
                    try
                    {
                        // Stopping only changes the mode; no deployment call is made.
                        modeProvider.ChangeMode(DevEnvMode.Edit);
                    }
                    catch (Exception ex)
                    {
                        log.ErrorException("Unable to disconnect from controller.", ex);
                        throw;
                    }
                }, ResourcesStrings.StoppingPleaseWait);
        }

        protected override bool CanExecute(object obj)
        {
            var mode = modeProvider.Mode;
            // Test mode can always be stopped, edit mode can start only when RunModeChecker allows
            // it, and every other mode disables the command.
            return mode == DevEnvMode.Test || (mode == DevEnvMode.Edit && RunModeChecker.CheckIfRunModeIsAllowed(documentManager));
        }

        private void ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            ModeChanged();
        }

        private void ModeChanged()
        {
            var mode = modeProvider.Mode;
            var inTestMode = (mode == DevEnvMode.Test);
            var inEditMode = (mode == DevEnvMode.Edit);

            // The item is hidden in any mode other than Test or Edit.
            IsVisible = inTestMode || inEditMode;

            if (inTestMode)
            {
                DisplayName = ResourcesStrings._Stop;
                Image = new System.Windows.Media.Imaging.BitmapImage(
                    new Uri(@"/InSight.IDE;component/Actions/Images/stop_icon.png", UriKind.Relative));
                ToolTip = ResourcesStrings.Stop;
            }
            else if (IsVisible)
            {
                DisplayName = ResourcesStrings._Run;
                ToolTip = ResourcesStrings.Run;
            }

            // The edit-mode image is set outside the label block, and in hidden modes the image is
            // left as it was.
            if (inEditMode)
                Image = Images.PlayBlackIcon;
        }
    }
}
