/*
 * Runs the New, Open, Save, Save As and close-prompt flows for a project. Each flow that reaches
 * the project first commits pending document edits with ApplyUnsavedChanges and stops if that
 * fails. New and Open end in OpenInNewWindow, which may ask to save the current project, shuts the
 * host down and starts a fresh process of the same executable with switches naming the project.
 * Save As also ends there after a successful save. Save sends temporary projects through New and
 * saves all others through ForceSaveUsingCurrentPath, which runs the save behind a waiting dialog
 * and adds successful saves to the recent list. SaveAs rewrites the project name, version and ID
 * before saving to the new path, and puts them back if that save fails.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Projects;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;


namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Exported under IProjectDialogService and marked Shared, so the composition container hands
    /// every importer the same instance.
    /// </summary>
    [Shared]
    [Export(typeof(IProjectDialogService))]
    internal class ProjectDialogService : IProjectDialogService
    {
        private readonly IApplicationFolders _applicationFolders;
        private readonly IDocumentManager _documentManager;
        private readonly IGeneralProjectSettings _generalProjectSettings;
        private readonly IHostApplication _hostApplication;
        private readonly ILogger _logger;
        private readonly IVisionProProjectSource _projectSource;
        private readonly IRecentProjectsProvider _recentProjectsProvider;
        private readonly IStartupInfo _startupInfo;
        private readonly ISystemInformation _systemInformation;
        private readonly IVproGeneralSettingsService _vproApplicationService;
        private readonly IWindowManager _windowManager;

        /// <summary>
        /// Returns the chosen project URI, or null when edits cannot be applied or the dialog is
        /// not confirmed.
        /// </summary>
        public Uri New()
        {
            if (!_documentManager.ApplyUnsavedChanges())
            {
                return null;
            }

            // The dialog's default location is the Local\ProjectFolderName folder under the public
            // user data folder.
            NewProjectViewModel model = new NewProjectViewModel(Path.Combine(_applicationFolders.GetPublicUserDataFolder(), $"Local\\{Resources.ProjectFolderName}"), _systemInformation, _startupInfo);

            // ShowDialog returns a nullable bool, so both false and null are treated as cancel.
            if (ViewDialog.ShowDialog(model, Resources.ProjectNameRequired) != true)
            {
                return null;
            }

            // Only the empty project type counts as a new project; any other type is opened as a
            // first open and passes the plugin paths chosen in the dialog.
            bool isNewProject = model.SelectedProjectType == model.EmptyProject;
            // The new project counts as untitled when it targets the path that is already open,
            // or when the open project is temporary, and then no save prompt is shown.
            bool isUntitled = _projectSource.ProjectPath.Equals(model.ProjectUri)
                || _projectSource.ProjectPath.LocalPath.Contains(_projectSource.TemporaryProjectFolderBase);
            // The last argument is the negation of isNewProject, so the relaunch gets exactly one
            // of the NewProject or FirstOpen switches.
            OpenInNewWindow(model.ProjectUri, isNewProject, isUntitled, model.NewProjectPluginPaths, !isNewProject);

            return model.ProjectUri;
        }

        public Uri Open()
        {
            if (!_documentManager.ApplyUnsavedChanges())
            {
                return null;
            }

            // The dialog lists projects from three sources: recent, local and sample projects.
            SelectProjectViewModel model = new SelectProjectViewModel(new IProjectsProvider[]
            {
                new RecentProjectsProvider(_applicationFolders),
                new LocalProjectsProvider(_applicationFolders),
                new SampleProjectsProvider(_systemInformation, _applicationFolders, _startupInfo),
            });

            // The dialog result is ignored; a null SelectedProject is what signals cancel.
            ViewDialog.ShowDialog(model, Resources.OpenProject);

            ProjectDirViewModel projectDirViewModel = model.SelectedProject;

            if (projectDirViewModel == null)
            {
                return null;
            }

            // The default arguments mark the project as not untitled, so the user is asked about
            // saving the current project before the relaunch.
            OpenInNewWindow(projectDirViewModel.FullPath);

            return projectDirViewModel.FullPath;
        }

        /// <summary>
        /// Save runs only for the Save choice; Don't Save, Cancel and None are returned unchanged.
        /// </summary>
        public SaveDialogResult PromptToSaveDontSaveOrCancel()
        {
            ApplicationClosingDialog dlg = new ApplicationClosingDialog();
            _windowManager.ShowCenteredDialog(dlg);

            // When the save itself fails, Cancel is returned instead of the chosen result.
            if (dlg.Result == SaveDialogResult.Save)
            {
                if (!Save())
                {
                    return SaveDialogResult.Cancel;
                }
            }

            return dlg.Result;
        }

        public bool Save()
        {
            if (!_documentManager.ApplyUnsavedChanges())
            {
                return false;
            }

            Uri currentPath = _projectSource.ProjectPath;

            // A project stored under the temporary folder has no real location yet. Save therefore
            // goes through New, which asks for a name and a folder, and it returns false when
            // that dialog is cancelled.
            if (currentPath.LocalPath.Contains(_projectSource.TemporaryProjectFolderBase))
            {
                // New finds the open project temporary, treats it as untitled and so skips a
                // second save prompt before relaunching with the new project.
                return New() != null;
            }
            else
            {
                return ForceSaveUsingCurrentPath(currentPath);
            }

            return true;
        }

        public Uri SaveAs()
        {
            if (!_documentManager.ApplyUnsavedChanges())
            {
                return null;
            }

            // The current path and identity values are captured so they can be restored after a
            // failed save or used to save the original project under its own identity.
            Uri currentPath = _projectSource.ProjectPath;
            ProjectPluginSettings defaultPluginSettings = PluginManager.CurrentSettings;
            string defaultProjectName = _generalProjectSettings.Settings.ProjectName;
            Version defaultVersion = _generalProjectSettings.Settings.Version;
            Guid defaultProjectId = _vproApplicationService.VproSettings.ProjectId;

            NewProjectViewModel viewModel =
                new NewProjectViewModel(
                    Path.Combine(
                        _applicationFolders.GetPublicUserDataFolder(), $"Local\\{Resources.ProjectFolderName}"),
                    _systemInformation,
                    _startupInfo);
            // Marks the shared new-project dialog as a Save As dialog.
            viewModel.IsSaveAs = true;

            if (ViewDialog.ShowDialog(viewModel, Resources.SaveAs) != true)
            {
                return null;
            }

            // Stops Save As when the target folder exists and the user declines to overwrite it.
            if (!ShouldOverwriteProjectAlreadyExists(viewModel.ProjectUri.LocalPath))
            {
                return null;
            }

            PluginManager.CurrentSettings.HistoryPlugins = defaultPluginSettings.HistoryPlugins;
            _generalProjectSettings.Settings.ProjectName = viewModel.ProjectName;
            _generalProjectSettings.Settings.Version = new Version(1, 0, 0, 0);
            _vproApplicationService.VproSettings.ProjectId = Guid.NewGuid();

            if (!ForceSaveUsingCurrentPath(viewModel.ProjectUri))
            {
                _generalProjectSettings.Settings.ProjectName = defaultProjectName;
                _generalProjectSettings.Settings.Version = defaultVersion;
                _vproApplicationService.VproSettings.ProjectId = defaultProjectId;
                return null;
            }

            // When the copy goes to a different path, the user is asked whether to save the
            // original too, without a Cancel button. Saving it restores the old name, version and
            // ID first, so the original keeps its own identity.
            if (!currentPath.Equals(viewModel.ProjectUri))
            {
                ApplicationClosingDialog dlg = new ApplicationClosingDialog();
                dlg.CancelButtonVisible = Visibility.Collapsed;
                dlg.ShowDialog();

                if (dlg.Result == SaveDialogResult.Save)
                {
                    _generalProjectSettings.Settings.ProjectName = defaultProjectName;
                    _generalProjectSettings.Settings.Version = defaultVersion;
                    _vproApplicationService.VproSettings.ProjectId = defaultProjectId;
                    _projectSource.Save(currentPath);
                }
            }

            // Passed as untitled, so no further save prompt is shown before switching to the copy.
            OpenInNewWindow(viewModel.ProjectUri, false, true);

            return viewModel.ProjectUri;
        }

        /// <summary>
        /// Returns true when the folder does not exist or the user answers Yes to overwriting it.
        /// </summary>
        internal static bool ShouldOverwriteProjectAlreadyExists(string path)
        {
            if (!Directory.Exists(path))
            {
                return true;
            }

            if (MessageBoxHelper.ShowQuestion(string.Format(Resources.TheProjectFolder0alreadyExistsWouldYouLikeTo, path),
                    Resources.OverwriteWarning) == MessageBoxResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Failures are logged as warnings and swallowed, so a recent-list problem never turns a
        /// successful save into a failure.
        /// </summary>
        private void AddToRecentProjectsList(Uri projectUri)
        {
            try
            {
                _recentProjectsProvider.AddToRecent(new ProjectDirViewModel(projectUri));
            }
            catch (Exception e)
            {
                _logger.WarnException("Failed to add to recent projects list", e);
            }
        }

        /// <summary>
        /// Hands the project to a new process of the same executable. For example, a first open of
        /// C:\P builds arguments of the form ProjectSwitch "C:\P" CloseExists FirstOpen.
        /// </summary>
        private void OpenInNewWindow(Uri uri, bool isNewProject = false, bool isUntitledProject = false, IList<string> pluginPaths = null, bool isFirstOpen = false)
        {
            if (!isUntitledProject)
            {
                SaveDialogResult result = PromptToSaveDontSaveOrCancel();

                // A None result is treated like Cancel, so the current process keeps running.
                if (result == SaveDialogResult.Cancel || result == SaveDialogResult.None)
                {
                    return;
                }
            }

            // The host is shut down before the new process is started.
            _hostApplication.Shutdown();

            var startInfo = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName)
            {
                Arguments = $"{StartupInfo.ProjectSwitch} \"{uri.LocalPath}\" {StartupInfo.CloseExists}"
            };

            if (isNewProject)
            {
                startInfo.Arguments += $" {StartupInfo.NewProject}";
            }
            else if (isFirstOpen)
            {
                startInfo.Arguments += $" {StartupInfo.FirstOpen}";
            }

            // Plugin start and plugin path switches given to this process are forwarded to the new
            // one.
            if (_startupInfo.Exists(StartupInfo.StartPlugin))
            {
                startInfo.Arguments += $" {StartupInfo.StartPlugin} {_startupInfo.Get(StartupInfo.StartPlugin)} {StartupInfo.CloseExists}";
            }

            if (_startupInfo.Exists(StartupInfo.PluginPaths))
            {
                startInfo.Arguments += $" {StartupInfo.PluginPaths} {_startupInfo.Get(StartupInfo.PluginPaths)}";
            }

            if (pluginPaths != null && pluginPaths.Any())
            {
                // For paths a and b the seed grows to " PluginPaths "a"  "b" ", and the Remove
                // call cuts it at the last space to drop that trailing space.
                string processPreservedPlugins = pluginPaths.Aggregate($" {StartupInfo.PluginPaths}", (current, pluginPath) => $"{current} \"{pluginPath}\" ");
                startInfo.Arguments += $" {processPreservedPlugins.Remove(processPreservedPlugins.LastIndexOf(" ", StringComparison.Ordinal))}";
            }

            Process.Start(startInfo);
        }

        /// <summary>
        /// Returns true only when the save ran without an exception. The read-only check runs only
        /// when the project folder already exists, and it looks at the default project .cdp file.
        /// </summary>
        private bool ForceSaveUsingCurrentPath(Uri currentPath)
        {
            if (Directory.Exists(currentPath.LocalPath))
            {
                if (FileHelper.IsReadOnly(ProjectUtilities.GetDefaultProjectCdp(currentPath.LocalPath)))
                {
                    // Declining to clear the read-only attribute aborts the save before anything
                    // is written.
                    if (MessageBoxHelper.ShowQuestion(Resources.UnableToSaveTheProjectAsItIsMarkedAsReadOnlyWould, Resources.RemoveReadOnlyAttribute, MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        return false;
                    }

                    FileHelper.ClearAttributes(currentPath.LocalPath, FileAttributes.ReadOnly, true);
                }
            }

            // The lambda stores any save exception in e instead of rethrowing it, and e is checked
            // after the waiting dialog returns.
            Exception e = null;
            WaitingDialog dialog = new WaitingDialog();
            dialog.Message = Resources.SavingPleaseWait;

            dialog.TaskToExecute = () =>
            {
                try
                {
                    _projectSource.Save(currentPath);
                    _logger.Info("Saved projects.");
                }
                catch (Exception ex)
                {
                    LogUtil.LogException(_logger, LogLevel.Error, "Error saving project", ex);
                    e = ex;
                }
            };

            _windowManager.ShowCenteredDialog(dialog);

            if (e != null)
            {
                ExceptionMessageBox box = new ExceptionMessageBox(e, Resources.AnErrorOccurredDuringTheSave);
                _windowManager.ShowCenteredDialog(box);
            }

            // The project is added to the recent list only when saving succeeded.
            if (e == null)
            {
                AddToRecentProjectsList(currentPath);
            }

            return e == null;
        }
    }
}
