/*
 * Adds an Open entry to the Main/File menu that lets the user pick a project file and load it, and
 * it is offered only in Edit mode. Running it first settles unsaved changes, then asks for a file,
 * then loads it behind a wait indicator. When the project rejects a password, the load is retried
 * with other passwords. On success it logs the elapsed time and switches the mode controller to
 * its startup state, and load failures are shown as warning or error message boxes instead of
 * propagating.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Implementation;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote.Editor.Projects;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace Cognex.Designer.InSight.IDE.Exports.Menu
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Exported as IMenuAction so the menu host finds it through System.Composition, which also
    /// supplies the importing constructor's parameters.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class OpenProjectAction : MenuActionBase
    {
        private readonly IDocumentManager _documentManager;
        private readonly IProjectSource _projectSource;
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly IProjectDialogService _projectDialog;
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly ModeController _modeController;
        private readonly IComponentTokenService _componentTokenService;
        /// <summary>
        /// Used only to record how long a successful load took.
        /// </summary>
        private readonly ILogger _logger = LogManager.GetLogger<OpenProjectAction>();

        [ImportingConstructor]
        public OpenProjectAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager,
                                 IProjectSource projectSource, IBackgroundWaiter backgroundWaiter,
                                 IProjectDialogService projectDialog, ModeController modeController,
            IComponentTokenService componentTokenService)
        {
            _projectDialog = projectDialog;
            _modeProvider = modeProvider;
            Image = AssemblyResourceLoader.GetImage(new Uri("/Images/OpenProject.bmp", UriKind.Relative));
            _modeController = modeController;
            _backgroundWaiter = backgroundWaiter;

            _documentManager = documentManager;
            _projectSource = projectSource;

            // Add separator
            PutSeparatorAfterItem = true;
            _componentTokenService = componentTokenService;
            DisplayName = Resources._Open;
            ToolTip = Resources.OpenProject;
            Path = "Main/File";
            ActionType = ActionType.ReplaceMain;
            Position = 0.2;
        }

        protected override bool CanExecute(object obj)
        {
            // Opening is only offered in Edit mode, as creating a project is.
            return _modeProvider.Mode == DevEnvMode.Edit;
        }

        protected override void OnExecute(object obj)
        {
            // A false result ends the command before any dialog, leaving the current project as it
            // is.
            if (!_documentManager.ApplyUnsavedChanges())
            {
                return;
            }

            Uri fileName = _projectDialog.Open();
            // A null Uri means the dialog was dismissed without choosing a file.
            if (fileName == null)
            {
                return;
            }

            try
            {
                // The wait indicator is disposed when the using block exits, so it is already gone
                // by the time any catch block shows its message box.
                using (_backgroundWaiter.Wait(Resources.Loading))
                {
                    var stopwatch = Stopwatch.StartNew();
                    // Only a true result logs and changes state; false means the user cancelled
                    // the password prompt.
                    if (OpenProject(fileName))
                    {
                        _logger.Info(string.Format("Project opened in {0} s", stopwatch.Elapsed.TotalSeconds));
                        _modeController.SwitchToStartupState();
                    }
                }
            }
            catch (WarningException)
            {
                // A WarningException gets a fixed deployment-failed warning rather than its own
                // message.
                MessageBoxHelper.ShowWarning(Resources.OpenProject_DeploymentFailed, Resources.Warning);
            }
            catch (FileNotFoundException ex)
            {
                MessageBoxHelper.ShowError(ex.Message, Resources.Error);
            }
            catch (ProjectFileException ex)
            {
                MessageBoxHelper.ShowError(ex.Message, Resources.Error);
            }
            catch (Exception)
            {
                // Every other exception, including any thrown by the password prompt or the token
                // lookup, is reduced to a generic message.
                MessageBoxHelper.ShowError(Resources.UnableToOpenProject, Resources.Error);
            }
        }

        private bool OpenProject(Uri fileName)
        {
            // GetToken runs on a thread-pool thread while this thread blocks on Result; a failure
            // there arrives wrapped in an AggregateException and reaches the generic handler in
            // OnExecute.
            var token = Task.Run(() => _componentTokenService.GetToken()).Result;
            string password = token;
            bool isPasswordCorrect;
            // Flips after every rejected attempt, so retries alternate between prefixing the
            // current password with the token and prompting the user.
            bool asked = false;
            do
            {
                try
                {
                    // The layout is saved before every load attempt, retries included.
                    _documentManager.SaveLayout("CurrentProject.view.xml");
                    _projectSource.Load(fileName, password);
                    isPasswordCorrect = true;
                }
                catch (IncorrectProjectPasswordException)
                {
                    if (asked)
                    {
                        if (!AskPassword(ref password))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Example with token T: attempts use T, then TT, then the typed password
                        // P, then TP, then a new prompt, until a load succeeds or the prompt is
                        // cancelled.
                        password = string.Format("{0}{1}", token, password);
                    }
                    isPasswordCorrect = false;
                    asked = !asked;
                }
            } while (!isPasswordCorrect);
            return true;
        }

        /// <summary>
        /// Shows the dialog centered and overwrites password only when the dialog returns true; a
        /// false or null result leaves password unchanged and returns false.
        /// </summary>
        private bool AskPassword(ref string password)
        {
            PasswordEntryWindow passwordEntryWindow;
            bool? result;
            passwordEntryWindow = new PasswordEntryWindow();
            result = WindowManager.ShowCenteredDialog(passwordEntryWindow);
            if (result == true)
            {
                password = passwordEntryWindow.Password;
                return true;
            }
            return false;
        }
    }
}
