/*
 * Mirrors the recipe files of every RecipeGroup found in the register between the local project
 * storage and an InSight controller over an IRemoteConnection. Each group's handle short name
 * serves as both its remote folder name and its local folder key, so the remote path helpers at
 * the bottom and FileRecipeDataService resolve matching locations. Pushing clears the controller's
 * recipe area, then recreates each group folder and sends the group file followed by each
 * configuration file. Pulling downloads each group's configuration list and its files, deletes
 * local recipe files the controller no longer lists, and reloads each group from disk. Failures
 * are logged per file and per group so one bad item does not stop the rest.
 */
namespace Cognex.Designer.InSight.IDE.Exports.RecipeSync
{
    using System;
    using System.Composition;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Recipes.Internal;
    using Cognex.Designer.Recipes.Internal.Data;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Remote.IDE;
    using Cognex.Designer.Utils.IO;
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;

    /// <summary>Controls the recipe synchronization between the project and an InSight controller.</summary>
    [Export(typeof(IRemoteSynchronizer))]
    [Shared]
    public class RecipeSynchronizer : IRemoteSynchronizer
    {
        /// <summary>
        /// Source of the RecipeGroup components that define which folders and files are
        /// synchronized.
        /// </summary>
        private readonly IRegister register;
        /// <summary>
        /// Project storage used to resolve local recipe file paths for the size estimate and the
        /// job manager folder.
        /// </summary>
        private readonly IProjectLocalStorage projectLocalStorage;

        /// <summary>
        /// Shared by all instances; every caught failure is reported here rather than rethrown.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeSynchronizer));

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeSynchronizer"/> class.
        /// </summary>
        /// <param name="register">The register.</param>
        /// <param name="projectLocalStorage">The project local storage.</param>
        [ImportingConstructor]
        public RecipeSynchronizer(IRegister register, IProjectLocalStorage projectLocalStorage)
        {
            this.register = register;
            this.projectLocalStorage = projectLocalStorage;
        }

        /// <summary>
        /// Copies the files to controller.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public async Task CopyFilesToController(IRemoteConnection connection)
        {
            RecipeGroup[] groups = this.register.FindComponents<RecipeGroup>();

            try
            {
                // Passing an empty folder name targets the root recipe path, wiping all groups on
                // the controller. A failure here is only logged, and the groups are still sent.
                await connection.Post(Constants.RemoteMethodNames.ClearRecipeConfigurations, RecipeSynchronizer.FolderPath(""));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(Resources.ClearRecipeConfigurationsFailed, ex);
            }

            // A failure anywhere in one group, such as an unreadable group file, skips the rest of
            // that group but not later groups.
            foreach (RecipeGroup group in groups)
            {
                try
                {
                    string remoteFolder = group.Handle.ShortName;

                    // The folder must exist on the controller before files can be copied into it.
                    await connection.Post(Constants.RemoteMethodNames.CreateRecipeGroup, RecipeSynchronizer.FolderPath(remoteFolder));

                    string groupFileName = RecipeSynchronizer.FilePath(remoteFolder, Constants.FriendlyName.RecipeGroupFileName);

                    string groupFileContent = File.ReadAllText(FileRecipeDataService.GetFileName(remoteFolder, Constants.FriendlyName.RecipeGroupFileName, Locator.Current.GetInstance<IProjectLocalStorage>()));

                    // The group file is sent before any configuration file of the same group.
                    await connection.Post(Constants.RemoteMethodNames.CopyRecipeConfiguration, groupFileName, groupFileContent);

                    foreach (RecipeConfigurationModel configuration in group.ConfigurationCollection)
                    {
                        // Per-file try, so one missing or failed configuration does not abort its
                        // siblings.
                        try
                        {
                            string fileName = RecipeSynchronizer.FilePath(remoteFolder, configuration.Name);

                            // Despite its name, this holds the file's text content, which is
                            // posted as-is.
                            string filePathLocal = File.ReadAllText(FileRecipeDataService.GetFileName(remoteFolder, configuration.Name, Locator.Current.GetInstance<IProjectLocalStorage>()));

                            await connection.Post(Constants.RemoteMethodNames.CopyRecipeConfiguration, fileName, filePathLocal);
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorException(string.Format(Resources.CopyFileToControllerFailed, configuration.Name), ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(Resources.SyncToControllerFailed, ex);
                }
            }
        }

        /// <summary>
        /// Copies the files from the controller.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public void CopyFilesFromController(IRemoteConnection connection)
        {
            // Runs synchronously; each remote call blocks on .Result, so a faulted post surfaces
            // as an exception caught below.
            foreach (RecipeGroup group in this.register.FindComponents<RecipeGroup>())
            {
                try
                {
                    string remoteFolder = group.Handle.ShortName;

                    string localPath = FileRecipeDataService.GetRecipeGroupFolderPath(remoteFolder, Locator.Current.GetInstance<IProjectLocalStorage>());
                    string error;
                    // SafeCreateFolder returns null on failure; its error text is appended and the
                    // throw is caught by the group-level handler.
                    if (FileHelper.SafeCreateFolder(localPath, out error) == null)
                        throw new Exception(Resources.SyncFailed + error);

                    // The controller's answer is taken as an object array of file names. Each
                    // element is cast to string by the loop below, so a non-string entry ends the
                    // group in the outer catch.
                    object[] configurationNames = (object[])connection.Post(Constants.RemoteMethodNames.GetRecipeConfigurationNames, FolderPath(remoteFolder)).Result;

                    foreach (string configName in configurationNames)
                    {
                        try
                        {
                            // The remote name's extension is dropped because both path helpers
                            // take a bare configuration name.
                            string fileName = Path.GetFileNameWithoutExtension(configName);
                            string fileNameLocal = FileRecipeDataService.GetFileName(remoteFolder, fileName, Locator.Current.GetInstance<IProjectLocalStorage>());

                            string fileRemote = FilePath(remoteFolder, fileName);
                            string filePathLocal = (string)connection.Post(Constants.RemoteMethodNames.ReadRecipeConfiguration, fileRemote).Result;

                            // The old local copy is removed first; if that fails, the downloaded
                            // text is not written and the file is logged as failed.
                            if (!FileHelper.TryForceDelete(fileNameLocal, out error, 1))
                                throw new Exception(error);

                            File.WriteAllText(fileNameLocal, filePathLocal);
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorException(Resources.CopyFileFailed + configName + Resources.FromController, ex);
                        }
                    }

                    // Cleanup pass. Any local file matching the recipe filter whose name with
                    // extension is not in the controller's list is deleted, compared
                    // case-insensitively. For example, a local "A.rcp" survives when the
                    // controller lists "a.rcp".
                    string[] files = Directory.GetFiles(localPath, Constants.FriendlyName.RecipeConfigFilter);
                    foreach (string file in files)
                    {
                        if (!configurationNames.Cast<string>().Contains(Path.GetFileName(file), StringComparer.OrdinalIgnoreCase))
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch (Exception ex)
                            {
                                Logger.ErrorException(Resources.DeleteFileFailed + file, ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(Resources.CopyFileFailed + group.Name + Resources.FromController, ex);
                }

                // Outside the try, so the group reloads from disk even when its download failed
                // partway.
                group.RefreshFromSource();
            }
        }

        /// <summary>
        /// Estimated as the other synchronizers do: one second a thousand bytes of the recipe files to send.
        /// </summary>
        public TimeSpan GetEstimatedCopyToControllerTime()
        {
            long bytes = 0;
            foreach (RecipeGroup group in this.register.FindComponents<RecipeGroup>())
            {
                string remoteFolder = group.Handle.ShortName;
                // The same files the push sends: the group file plus one file per configuration
                // name.
                var names = new[] { Constants.FriendlyName.RecipeGroupFileName }.Concat(group.ConfigurationCollection.Select(configuration => configuration.Name));
                foreach (string name in names)
                {
                    var file = new FileInfo(FileRecipeDataService.GetFileName(remoteFolder, name, this.projectLocalStorage));
                    // Missing files count as zero bytes instead of throwing.
                    bytes += file.Exists ? file.Length : 0;
                }
            }
            // Integer division truncates before conversion: 2500 bytes gives 2 seconds, and
            // anything under 1000 bytes gives zero.
            return TimeSpan.FromSeconds(bytes / 1000);
        }

        /// <summary>
        /// Copying from the controller is estimated as zero seconds, as the other synchronizers do.
        /// </summary>
        public TimeSpan GetEstimatedCopyFromControllerTime()
        {
            return TimeSpan.FromSeconds(0.0);
        }

        /// <summary>
        /// Called when [start].
        /// </summary>
        public void OnStart()
        {
            // Resolves the job manager folder inside the project and creates it if absent, so
            // later file work has a parent directory.
            string projectFolder = this.projectLocalStorage.GetAbsoluteProjectPath(Resources.JobManagerFolderName);
            if (!Directory.Exists(projectFolder))
            {
                Directory.CreateDirectory(projectFolder);
            }
        }

        /// <summary>
        /// Fills the RemoteGroupPath template with the group folder name; an empty name yields the
        /// root path used when clearing.
        /// </summary>
        private static string FolderPath(string folder)
        {
            return string.Format(Constants.FriendlyName.RemoteGroupPath, folder);
        }

        /// <summary>
        /// Fills the RemoteConfigPath template with the group folder and the bare configuration
        /// name to address one remote file.
        /// </summary>
        private static string FilePath(string folder, string name)
        {
            return string.Format(Constants.FriendlyName.RemoteConfigPath, folder, name);
        }
    }
}
