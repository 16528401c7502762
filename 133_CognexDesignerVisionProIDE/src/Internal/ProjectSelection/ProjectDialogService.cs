using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Deployer;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.Plugin;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Projects;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    /// <summary>
    /// Service to display modal dialogs.
    /// </summary>
    [Shared]
    [Export(typeof(IProjectDialogService))]
    internal class ProjectDialogService : IProjectDialogService
    {
        private readonly IApplicationFolders applicationFolders;
        private readonly IDocumentManager documentManager;
        private readonly IGeneralProjectSettings generalProjectSettings;
        private readonly IHostApplication hostApplication;
        private readonly ILogger logger;
        private readonly IVisionProProjectSource projectSource;
        private readonly IRecentProjectsProvider recentProjectsProvider;
        private readonly IStartupInfo startupInfo;
        private readonly ISystemInformation systemInformation;
        private readonly IVproGeneralSettingsService vproSettings;
        private readonly IWindowManager windowManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDialogService"/> class.
        /// </summary>
        /// <param name="documentManager">Document manager.</param>
        /// <param name="projectSource">Project source.</param>
        /// <param name="applicationFolders">Application folders.</param>
        /// <param name="windowManager">The window maanger.</param>
        /// <param name="recentProjectsProvider">Recent projects provider.</param>
        /// <param name="hostApplication">The host application interface.</param>
        /// <param name="systemInformation"><see cref="ISystemInformation"/> Provides information about the current system.</param>
        /// <param name="startupInfo">Startup info.</param>
        /// <param name="generalProjectSettings">The general project setting's implementation.</param>
        /// <param name="vproSettings">The VPro General Settings implementation.</param>
        [ImportingConstructor]
        public ProjectDialogService(IDocumentManager documentManager, IVisionProProjectSource projectSource, IApplicationFolders applicationFolders, IWindowManager windowManager, IRecentProjectsProvider recentProjectsProvider, IHostApplication hostApplication, ISystemInformation systemInformation, IStartupInfo startupInfo, IGeneralProjectSettings generalProjectSettings, IVproGeneralSettingsService vproSettings)
        {
            this.logger = LogManager.GetLogger<ProjectDialogService>();
            this.documentManager = documentManager;
            this.projectSource = projectSource;
            this.applicationFolders = applicationFolders;
            this.windowManager = windowManager;
            this.recentProjectsProvider = recentProjectsProvider;
            this.hostApplication = hostApplication;
            this.systemInformation = systemInformation;
            this.startupInfo = startupInfo;
            #pragma warning disable 612
            this.generalProjectSettings = generalProjectSettings;
            #pragma warning restore 612
            this.vproSettings = vproSettings;
        }

        /// <summary>
        /// Open a dialog to create a new project.
        /// </summary>
        /// <returns>Created project URI, or <c>null</c> if cancel.</returns>
        public Uri New()
        {
            // If pending edits cannot be applied, no dialog is shown and nothing changes.
            if (!this.documentManager.ApplyUnsavedChanges())
            {
                return null;
            }

            var vm = new NewProjectViewModel(Path.Combine(this.applicationFolders.GetPublicUserDataFolder(), "Projects"), this.systemInformation, this.startupInfo);

            // A null or false result both mean the dialog was dismissed without accepting.
            bool? isProjectAccepted = ViewDialog.ShowDialog(vm, Resources.ProjectNameRequired);
            if (isProjectAccepted != true)
            {
                return null;
            }

            var isEmptyProject = vm.SelectedProjectType == vm.EmptyProject;
            // When the chosen location is the current project path, or the open project is
            // temporary, this value skips the save prompt in OpenProjectOrRestart.
            var bShouldRestart = this.projectSource.ProjectPath.Equals(vm.ProjectUri)
                || this.projectSource.ProjectPath.LocalPath.Contains(this.projectSource.TemporaryProjectFolderBase);
            // Exactly one of useQuickWizard and isRestart is true here, so exactly one of
            // /quickNewProject and /restartApp is appended.
            this.OpenProjectOrRestart(vm.ProjectUri, isEmptyProject, bShouldRestart, vm.NewProjectPluginPaths, !isEmptyProject);

            return vm.ProjectUri;
        }

        /// <summary>
        /// Display a dialog to open another project.
        /// </summary>
        /// <returns>Selected project URI, or <c>null</c> if cancel.</returns>
        public Uri Open()
        {
            if (!this.documentManager.ApplyUnsavedChanges())
            {
                return null;
            }

            var vm = new SelectProjectViewModel(
                new IProjectsProvider[]
                {
                    new RecentProjectsProvider(this.applicationFolders),
                    new LocalProjectsProvider(this.applicationFolders),
                    new SampleProjectsProvider(this.systemInformation, this.applicationFolders, this.startupInfo)
                });

            // The dialog result is not used; cancellation is detected by SelectedProject being
            // null.
            ViewDialog.ShowDialog(vm, Resources.OpenProject);

            var singleProjectModel = vm.SelectedProject;
            if (singleProjectModel == null)
            {
                return null;
            }

            // Opening an existing project always goes through the save prompt before the restart.
            this.OpenProjectOrRestart(singleProjectModel.FullPath, false, false, null, false);

            return singleProjectModel.FullPath;
        }

        /// <summary>
        /// Prompts the user to save unsaved changes.
        /// </summary>
        /// <returns>User selected action to take regarding unsaved changes.</returns>
        public SaveDialogResult PromptToSaveDontSaveOrCancel()
        {
            var dialog = new ApplicationClosingDialog();
            this.windowManager.ShowCenteredDialog(dialog);
            // When the save itself fails, Cancel is returned instead of the chosen result.
            if (dialog.Result == SaveDialogResult.Save && !this.Save())
            {
                return SaveDialogResult.Cancel;
            }

            return dialog.Result;
        }

        /// <summary>
        /// Save the project.  If the project was never saved, ask the user for a save location.
        /// </summary>
        /// <returns><c>true</c> if save successful; otherwise <c>false</c> if user opted to cancel save.</returns>
        public bool Save()
        {
            if (!this.documentManager.ApplyUnsavedChanges())
            {
                return false;
            }

            var path = this.projectSource.ProjectPath;
            // A project still under the temporary folder base has no location chosen by the user.
            // It is routed through the new-project dialog instead of being saved in place.
            if (!path.LocalPath.Contains(this.projectSource.TemporaryProjectFolderBase))
            {
                return this.SaveProject(path);
            }

            return this.New() != null;
        }

        /// <summary>
        /// Display a dialog to save project as another name and location.
        /// </summary>
        /// <returns>Selected project URI, or <c>null</c> if cancel.</returns>
        public Uri SaveAs()
        {
            if (!this.documentManager.ApplyUnsavedChanges())
            {
                return null;
            }

            // The current name, version and project id are captured before the overwrites below,
            // so the original project can be saved with its own identity afterwards.
            var oldPath = this.projectSource.ProjectPath;
            var oldSettings = PluginManager.CurrentSettings;
            var oldProjectName = this.generalProjectSettings.Settings.ProjectName;
            var oldVersion = this.generalProjectSettings.Settings.Version;
            var oldProjectId = this.vproSettings.VproSettings.ProjectId;
            var vm = new NewProjectViewModel(Path.Combine(this.applicationFolders.GetPublicUserDataFolder(), "Projects"), this.systemInformation, this.startupInfo)
            {
                IsSaveAs = true
            };
            bool? isProjectAccepted = ViewDialog.ShowDialog(vm, Resources.SaveAs);
            if (isProjectAccepted != true)
            {
                return null;
            }

            // This is checked before any setting is changed, so declining the overwrite leaves the
            // open project as it was.
            if (!ShouldOverwriteProjectAlreadyExists(vm.ProjectUri.LocalPath))
            {
                return null;
            }

            PluginManager.CurrentSettings.HistoryPlugins = oldSettings.HistoryPlugins;
            this.generalProjectSettings.Settings.ProjectName = vm.ProjectName;
            this.generalProjectSettings.Settings.Version = new Version(1, 0, 0, 0);
            this.vproSettings.VproSettings.ProjectId = Guid.NewGuid();
            if (!this.SaveProject(vm.ProjectUri))
            {
                this.generalProjectSettings.Settings.ProjectName = oldProjectName;
                this.generalProjectSettings.Settings.Version = oldVersion;
                this.vproSettings.VproSettings.ProjectId = oldProjectId;
                return null;
            }

            // A second prompt is shown only when the copy went to a different location. Saving
            // over the same path leaves no separate original to save.
            if (!oldPath.Equals(vm.ProjectUri))
            {
                // Cancel is hidden because the copy has already been written. The user can only
                // choose whether the original is saved too.
                var dialog = new ApplicationClosingDialog { CancelButtonVisible = Visibility.Collapsed };
                dialog.ShowDialog();
                if (dialog.Result == SaveDialogResult.Save)
                {
                    // Restore the original project's settings before saving it.
                    this.generalProjectSettings.Settings.ProjectName = oldProjectName;
                    this.generalProjectSettings.Settings.Version = oldVersion;
                    this.vproSettings.VproSettings.ProjectId = oldProjectId;
                    this.projectSource.Save(oldPath);
                }
            }

            // The user was already asked above, so newProject is true and no further save prompt
            // appears.
            this.OpenProjectOrRestart(vm.ProjectUri, false, true, null, false);

            return vm.ProjectUri;
        }

        /// <summary>
        /// Shows the dialog to save project if the directory does not already exist.
        /// </summary>
        /// <param name="path">Path to the project directory.</param>
        /// <returns>Returns <c>true</c> if project is allowed to be overwritten else return <c>false</c>.</returns>
        internal static bool ShouldOverwriteProjectAlreadyExists(string path)
        {
            if (!Directory.Exists(path))
            {
                return true;
            }

            // Only an explicit Yes allows the overwrite; any other answer returns false.
            return MessageBoxHelper.ShowQuestion(string.Format(Resources.TheProjectFolder0alreadyExistsWouldYouLikeTo, path), Resources.OverwriteWarning) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Add the project to the recent project list.
        /// Failure to do so is not significant, so log exceptions rather than propagate.
        /// </summary>
        /// <param name="projectToAdd">Project to add.</param>
        private void AddToRecent(Uri projectToAdd)
        {
            // A failure to update the recent list is only logged and never stops the caller.
            try
            {
                this.recentProjectsProvider.AddToRecent(new ProjectDirViewModel(projectToAdd));
            }
            catch (Exception exception)
            {
                this.logger.WarnException("Could not add project to recent project list", exception);
            }
        }

        /// <summary>
        /// Open the Designer using the selected project file and then close this instance.
        /// </summary>
        /// <param name="projectFile">Project to open.</param>
        /// <param name="useQuickWizard">if set to <c>true</c> [use quick wizard].</param>
        /// <param name="newProject">Do not prompt for save.</param>
        /// <param name="pluginPaths">if not null, these plugins will be added to the project when it opens</param>
        /// <param name="isRestart">if set to <c>true</c> app is restarted. </param>
        private void OpenProjectOrRestart(Uri projectFile, bool useQuickWizard = false, bool newProject = false, IList<string> pluginPaths = null, bool isRestart = false)
        {
            if (!newProject)
            {
                SaveDialogResult saveResults = this.PromptToSaveDontSaveOrCancel();
                // Cancel and the value -1 both leave this instance running; nothing is shut down
                // and no process is started.
                if (saveResults == SaveDialogResult.Cancel || saveResults == (SaveDialogResult)(-1))
                {
                    return;
                }
            }

            // The host is shut down before the replacement process is started. The new process
            // runs the same executable as this one.
            this.hostApplication.Shutdown();
            var args = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName)
            {
                Arguments = "/newProj /file \"" + projectFile.LocalPath + "\"",
            };

            // "quickNewProject" means we are loading a new blank project prior to loading a plugin's template
            // in that case we want to suppress the template wizard since we will instead load the plugin template
            if (useQuickWizard)
            {
                args.Arguments += " /quickNewProject";
            }
            else if (isRestart)
            {
                args.Arguments += " /restartApp";
            }

            // Login and password given to this instance are passed on to the new process.
            if (this.startupInfo.Exists("login"))
            {
                args.Arguments += " /login \"" + this.startupInfo.Get("login") + "\"";
            }

            if (this.startupInfo.Exists("password"))
            {
                args.Arguments += " /password " + this.startupInfo.Get("password");
            }

            if (pluginPaths != null && pluginPaths.Any())
            {
                // For paths a.dll and b.dll this builds /nocdp /openplugin
                // "a.dll"<tab>"b.dll"<tab>, with every path quoted and followed by a tab.
                string pluginArguments = pluginPaths.Aggregate("/nocdp /openplugin ", (current, pluginPath) => current + "\"" + pluginPath + "\"\t");
                // The list is non-empty here, so a tab is always present and LastIndexOf never
                // returns -1. Removing from it drops only the trailing tab.
                args.Arguments += " " + pluginArguments.Remove(pluginArguments.LastIndexOf("\t", StringComparison.Ordinal));
            }
            
            Process.Start(args);
        }

        /// <summary>
        /// Saves the project in a background thread.
        /// Displays a modal dialog indicating progress and disabling parent window.
        /// </summary>
        /// <param name="path">Path to project.</param>
        /// <returns><c>true</c> if successful, else <c>false</c></returns>
        private bool SaveProject(Uri path)
        {
            // The read-only check runs only for an existing directory. A new target has nothing to
            // clear.
            if (Directory.Exists(path.LocalPath))
            {
                if (FileHelper.IsReadOnly(ProjectUtilities.GetDefaultProjectCdp(path.LocalPath)))
                {
                    if (MessageBoxHelper.ShowQuestion(Resources.UnableToSaveTheProjectAsItIsMarkedAsReadOnlyWould, Resources.RemoveReadOnlyAttribute, MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        return false;
                    }

                    // The attribute is cleared on the project folder, not just the default project
                    // file that was checked.
                    FileHelper.ClearAttributes(path.LocalPath, FileAttributes.ReadOnly, true);
                }
            }

            // The save runs inside the dialog's task, so a failure is captured here rather than
            // thrown to the caller.
            Exception exception = null;
            var waitingDialog = new WaitingDialog { Message = Resources.SavingPleaseWait };
            waitingDialog.TaskToExecute = () =>
                {
                    try
                    {
                        this.projectSource.Save(path);
                        this.logger.Info("Project has been saved, adding history entry");
                    }
                    catch (Exception caughtException)
                    {
                        LogUtil.LogException(
                            this.logger,
                            LogLevel.Fatal,
                            "Possible problem when saving file.",
                            caughtException);
                        exception = caughtException;
                    }
                };

            // The dialog is modal, so the captured exception is read only after it closes.
            this.windowManager.ShowCenteredDialog(waitingDialog);

            if (exception != null)
            {
                var exceptionMessage = new ExceptionMessageBox(exception, Resources.AnErrorOccurredDuringTheSave);
                this.windowManager.ShowCenteredDialog(exceptionMessage);
            }
            else
            {
                this.AddToRecent(path);
            }

            return exception == null;
        }
    }
}
