using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Plugin;
using Cognex.Designer.Plugin.IDE.ViewModel;
using Cognex.Designer.Plugin.IDE.Window;
using Cognex.Designer.Plugin.Profile;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using NLog;

namespace Cognex.Designer.Project
{
    public static partial class ProjectSourceHelper
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        
        /// <summary>
        /// Opens the plug-in selection dialog
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditProjectPlugins()
        {
            try
            {
                var cdpPath = CommandLineArgs.CdpPath;
                if (string.IsNullOrEmpty(cdpPath))
                    throw new Exception("Open Project CDP");

                Log.Info("EditProjectPlugins: Open " + cdpPath);

                var source = CreateZipProjectSource(cdpPath);
                if (source == null)
                    return false;

                var profileSettings = source.GetMetaData<ProjectProfileSettings>(s_PROJECT_PROFILE);
                var profileConfiguration = ProfileManager.GetProjectProfileConfiguration(profileSettings);
                var ppSettings = source.GetMetaData<ProjectPluginSettings>(s_PROJECT_PLUGIN_SETTINGS);
                // Settings are adjusted to the profile configuration before duplicates are
                // checked. The saved settings therefore include that adjustment even if the user
                // changes nothing.
                PluginManager.UpdateSettings(ref ppSettings, profileConfiguration);

                // Plug-ins that share an ID are refused before the selector opens, so a
                // conflicting set is never shown or saved.
                var these = PluginManager.GetDuplicatePlugins(ppSettings.Plugins);
                if (these.Count > 0)
                {
                    var msg = "There are plugins with conflicting CDF* IDs:";
                    foreach (var pc in these)
                        msg += Environment.NewLine + pc.DirectoryPath;

                    throw new Exception(msg);
                }

                var vm = new PluginSelectorViewModel();
                vm.SetModel(ppSettings);

                var result = new PluginSelectorWindow
                {
                    DataContext = vm
                }.ShowDialog();

                // A dialog closed without a result (null) counts the same as Cancel. Nothing is
                // backed up or written, and false is returned.
                if (result.HasValue && result.Value)
                {
                    // Backup the project file
                    ProjectUtilities.BackupFile(cdpPath);

                    source.StoreMetaData(s_PROJECT_PLUGIN_SETTINGS, ppSettings);

                    // Save returns a separate temporary file. The original is only replaced after
                    // the save succeeds, and the backup above is taken before anything is written.
                    var tempFile = source.Save();

                    // Overwrite the existing file
                    File.Delete(cdpPath);
                    // Delete comes first because File.Move throws when the target already exists.
                    File.Move(tempFile, cdpPath);
                }
                return result.HasValue && result.Value;
            }
            catch (Exception ex)
            {
                // Every failure in this method, including the missing-path exception, ends here as
                // a dialog, and the method then returns false.
                MessageBoxHelper.ShowException("Plugin Selection Error", ex);
            }

            return false;
        }


        /// <summary>
        /// Extracts the project to edit, from the command line arguments.
        /// </summary>
        /// <param name="project">The project, if successful.</param>
        /// <param name="projectPath">The path to the project, if successful.</param>
        /// <returns>True if the project was extracted successfully, false if there was an error.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryExtractProject(out IProjectSource project, out string projectPath)
        {
            try
            {
                // Runtime mode is checked first and wins over any project path, CDP path or remote
                // device. After that, a project path wins over a CDP path alone, and a remote
                // device is used only when neither path is given.
                if (CommandLineArgs.IsRuntimeMode)
                {
                    project = ExtractProjectFromRuntime(out projectPath);
                }
                else if (CommandLineArgs.HasProjectPath)
                {
                    projectPath = CommandLineArgs.ProjectPath;

                    if (!CommandLineArgs.HasCdpPath)
                    {
                        project = ExtractProjectFromPath(projectPath);
                    }
                    else if (CommandLineArgs.CdpPath == s_EMPTY_PROJECT_CDP)
                    {
                        project = CreateEmptyProjectFromRuntimeFolder(projectPath);
                    }
                    else
                    {
                        project = ExtractProjectFromCdp(CommandLineArgs.CdpPath, projectPath);
                    }
                }
                else if (CommandLineArgs.HasCdpPath)
                {
                    var cda = new FileInfo(CommandLineArgs.CdpPath);
                    // Only the folder of the given CDP is used. The file actually opened is that
                    // folder's default project CDP, which may be a different file from the one
                    // named.
                    projectPath = cda.DirectoryName;
                    project = ExtractProjectFromPath(projectPath);
                }
                else if (!string.IsNullOrEmpty(CommandLineArgs.RemoteDevice))
                {
                    // For a remote device, projectPath may be null or empty when no project path
                    // was supplied. The source depends only on the device name.
                    projectPath = CommandLineArgs.ProjectPath;
                    project = new RemoteProjectSource(CommandLineArgs.RemoteDevice);
                }
                else
                {
                    throw new Exception("No project was specified.");
                }
            }
            catch (Exception e)
            {
                project = null;
                projectPath = null;
                // A failure whose message equals CommandLineArgs.StandAloneRuntime is only logged,
                // with no dialog. The caller still gets false and both out values are null.
                if (CommandLineArgs.StandAloneRuntime == e.Message)
                {
                    Log.Info("Failed to launch application." + e.Message);
                    return false;
                }
                MessageBoxHelper.ShowError("Failed to launch application." + Environment.NewLine + e.Message, "Launch Failed!");

                return false;
            }

            // A null project with no exception means the user declined a prompt or no valid file
            // was found. The message about that was already shown, so only false is returned.
            return project != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CheckInputFile(string cdpPath)
        {
            var exists = File.Exists(cdpPath);
            var isValidZip = ZipHelper.IsValidZipFile(cdpPath);

            // is the original file usable?
            if (exists && isValidZip)
                return cdpPath;

            var str = exists ? "The project file is not valid: " : "The project file was not found: ";
            Log.Warn(str + cdpPath);

            // Backups are consulted only when the file is missing or not a valid zip. An existing,
            // valid file is never replaced by a backup.
            var backupPath = ProjectUtilities.GetLatestBackupFile(cdpPath);

            // do we have any backups?
            if (backupPath == null)
            {
                MessageBoxHelper.ShowError(str + cdpPath + Environment.NewLine + "No backup was found.", "Project Not Found!");
                return null;
            }

            var message = string.Format("{0}{1}{2}Would you like to use the backup {3} instead?", str, Path.GetFileName(cdpPath), Environment.NewLine, Path.GetFileName(backupPath));

            // if so, ask for restoration
            if (Cognex.Designer.UI.Utils.MessageBoxHelper.ShowWarningQuestion(message, "Restore Backup") != MessageBoxResult.Yes)
                return null;

            Log.Warn("Using the backup " + backupPath);

            return backupPath;

        }


        /// <summary>
        /// Extracts the project from a CDP file.
        /// </summary>
        /// <param name="cdpPath">The full path to the project CDP file.</param>
        /// <param name="projectPath">The project folder the CDP file is copied to.</param>
        /// <returns>The project, or null if the project file is not valid.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IProjectSource ExtractProjectFromCdp(string cdpPath, string projectPath)
        {
            Log.Info(string.Format("Extracting project from CDP \"{0}\" to \"{1}\"", cdpPath, projectPath));

            var projectDir = new DirectoryInfo(projectPath);
            var projectFile = Path.Combine(projectDir.FullName, projectDir.Name + ".cdf");

            // The comparison ignores case, so a CDP that already sits at the folder's default path
            // is not copied onto itself. The default path is "<folder>\<folder name>.cdf".
            if (!String.Equals(cdpPath, projectFile, StringComparison.InvariantCultureIgnoreCase))
                File.Copy(cdpPath, projectFile, true);

            if (IsValidProjectFile(projectFile))
                return CreateZipProjectSource(projectFile);

            return null;
        }

        /// <summary>
        /// Extracts the project from the runtime folder.
        /// </summary>
        /// <param name="path">The path to the runtime folder.</param>
        /// <returns>An empty <see cref="IProjectSource"/>; never null.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IProjectSource CreateEmptyProjectFromRuntimeFolder(string path)
        {
            Log.Info(@"Creating project from path: " + path);

            string errorMessage;
            // Any error reported while creating the folder is raised as an exception. This stops
            // the launch before an empty project is returned.
            FileHelper.SafeCreateFolder(path, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                throw new Exception(errorMessage);
            }

            return new EmptyProjectSource();
        }

        /// <summary>
        /// Extracts the project from the default project file of a folder.
        /// </summary>
        /// <param name="path">The path to the project folder.</param>
        /// <returns>The project, or null if none could be opened.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IProjectSource ExtractProjectFromPath(string path)
        {
            Log.Info(@"Attempting to open Cognex Designer project from path: " + path);

            var cdpPath = ProjectUtilities.GetDefaultProjectCdp(path);
            // CheckInputFile may substitute a backup path. The version check and extraction below
            // then run on that backup instead of the default file.
            cdpPath = CheckInputFile(cdpPath);
            if (string.IsNullOrEmpty(cdpPath))
            {
                return null;
            }

            if (IsValidProjectFile(cdpPath))
            {
                return CreateZipProjectSource(cdpPath);
            }

            return null;
        }

        /// <summary>
        /// Checks whether the API version of the project file can be used.
        /// </summary>
        /// <remarks>
        /// The user is asked whether to continue when the API version is older than 3.0
        /// or newer than the current API version.
        /// </remarks>
        /// <param name="path">The path to the CDP or CDF file.</param>
        /// <returns>Whether the project file may be opened.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsValidProjectFile(string path)
        {
            Version apiVersion = null;
            if (!ZipProjectSource.TryGetApiVersion(path, ref apiVersion))
            {
                // A file with no readable API version is treated as version 1.0. It then takes the
                // older-version branch, so the user is still asked before it opens.
                apiVersion = new Version(1, 0);
            }

            if (apiVersion < new Version(3, 0))
            {
                var oldQs = string.Format("The project was created for an older version of Designer.{0}" +
                                          "Opening it can cause compatibility issues.{0}" +
                                          "Consider saving it with the current version first.{0}" +
                                          "Do you want to continue?", Environment.NewLine);
                return MessageBoxHelper.ShowWarningQuestion(oldQs, "Use Old API Version") == MessageBoxResult.Yes;
            }

            // Any version from 3.0 up to and including PluginManager.ApiVersion opens without a
            // prompt. For example, 3.0 against a current 3.2 passes, while 3.3 reaches the
            // newer-version question.
            if (!(apiVersion > PluginManager.ApiVersion))
            {
                return true;
            }

            var fileName = Path.GetFileName(path);
            var qs = string.Format("The project {0}{1}" +
                                   "was created with a newer version of Designer.{1}" +
                                   "Opening it can cause compatibility issues.{1}" +
                                   "Do you want to continue?", fileName, Environment.NewLine);
            return MessageBoxHelper.ShowWarningQuestion(qs, "Use Newer API Version") == MessageBoxResult.Yes;

        }

        #region Runtime Mode

        /// <summary>
        /// Extracts the project from the command line parameters, when in runtime mode.
        /// </summary>
        /// <param name="projectPath">The path to the project, if successful.</param>
        /// <returns>The project source object.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IProjectSource ExtractProjectFromRuntime(out string projectPath)
        {
            RuntimeScreenScale scale;
            // An unrecognised or missing scale name falls back to 1920x1080 instead of failing the
            // launch.
            if (Enum.TryParse(CommandLineArgs.RuntimeScale, out scale))
            {
                HostEnvironment.RunTimeScaling = scale;
            }
            else
            {
                HostEnvironment.RunTimeScaling = RuntimeScreenScale.SCALE_1920X1080;
            }

            HostEnvironment.IsWindowedMode = CommandLineArgs.IsWindowedMode;

            projectPath = CommandLineArgs.RuntimePath;

  
            // The archive is looked up as the file named ".cdp" inside the runtime folder.
            string cdp = Path.Combine(projectPath, ".cdp");
            // In runtime mode there is no password prompt. A wrong or missing password aborts the
            // launch with an exception, which TryExtractProject turns into false.
            if (ZipHelper.CheckPassword(cdp, CommandLineArgs.Password))
                return CreateZipProjectSource(cdp, CommandLineArgs.Password);
            else
                throw new Exception("Project is password protected");

        }

        #endregion Runtime Mode

        #region CDP Mode

        /// <summary>
        /// Creates a ZIP-based <see cref="IProjectSource"/> using the password specified by the user (if any)
        /// </summary>
        /// <remarks>
        /// This method shows the password prompt if needed.
        /// </remarks>
        /// <param name="path">The full path to the CDP file.</param>
        /// <param name="password">The password of the CDP file (if known).</param>
        /// <returns>The project source, or null if the user cancelled the password prompt.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ZipProjectSource CreateZipProjectSource(string path, string password = null)
        {
            var cdpFileInfo = new FileInfo(path);
            // The prompt appears only when no password was passed and the archive needs one. A
            // caller that passes a password, as runtime mode does, never sees the dialog.
            if (password == null && ZipHelper.RequiresPassword(cdpFileInfo.FullName))
            {
                var userCancelled = false;

                // Invoke runs the dialog synchronously on the current thread's dispatcher. Because
                // of that, password and userCancelled are set before the check below reads them.
                Dispatcher.CurrentDispatcher.Invoke((Action) delegate
                {
                    var dialog = new ProjectPasswordEntryWindow
                    {
                        ZipFilePath = cdpFileInfo.FullName,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen
                    };

                    var result = dialog.ShowDialog();

                    if (result == true)
                    {
                        password = dialog.Password;
                    }
                    else
                    {
                        userCancelled = true;
                        return;
                    }
                });

                // Returning null here makes every caller that returns this value report that no
                // project could be opened.
                if (userCancelled)
                {
                    return null;
                }
            }

            // Every project opens from a copy in the roaming user's "extract" folder, so the
            // source never works on the file it was opened from. Each call overwrites the same
            // "project.cdp", so only one extracted copy exists at a time.
            var extractionFolder = Path.Combine(HostEnvironment.RoamingUserFolder, "extract");

            string errorMessage;
            FileHelper.SafeCreateFolder(extractionFolder, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                throw new Exception(errorMessage);
            }

            var projectCopy = Path.Combine(extractionFolder, "project.cdp");
            File.Copy(cdpFileInfo.FullName, projectCopy, true);

            return new ZipProjectSource(projectCopy, password, LargeObjectConverters.DefaultConverter);
        }

        #endregion CDP Mode
    }
}
