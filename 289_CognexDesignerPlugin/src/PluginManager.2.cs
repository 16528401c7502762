/*
 * Finds plugins on disk and inside a project archive, reconciles them with the plugin settings
 * stored in the project, and loads the chosen plugin assemblies. GetPluginAssemblies first calls
 * GetAndUpdatePluginSettings, which reads saved settings from the project zip and merges them with
 * manifests found by GetPluginConfigs in UpdateSettings. It then calls LoadPluginAssemblies, which
 * checks for duplicates, asks the user about updates, incompatible plugins and duplicate DLLs, and
 * validates names before loading DLLs. All members are static and share CommonFolder, Logger and
 * CurrentSettings. CurrentSettings is assigned both after settings are merged and again when
 * loading starts.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Plugin.Properties;
using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.Plugin.Window;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using Ionic.Crc;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.Plugin
{
   using Resources = Cognex.Designer.Plugin.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   /// <summary>
   /// Class for managing the detection/loading of plugins.
   /// </summary>
   public abstract class PluginManager
   {
      /// <summary>
      /// Returns the CameraSuite API Version as a string.
      /// </summary>
      public static string ApiVersionString => "1.0";

      /// <summary>
      /// The file name to be used for the project plugin configurations.
      /// </summary>
      public const string ProjectPluginsConfigFileName = "ProjectPlugins.config";

      /// <summary>
      /// The API version of the current training framework.
      /// </summary>
      public static readonly Version ApiVersion;

      /// <summary>
      /// A message to append to any warnings/errors that the system will continue in spite of.
      /// </summary>
      public static readonly string ContinueAtOwnRisk;

      /// <summary>
      /// Shared by every static method here; the static constructor creates it before any of them
      /// can run.
      /// </summary>
      private static readonly ILogger Logger;

      /// <summary>
      /// The path to the location used to store common application data.  
      /// This will be "%ProgramData%\Cognex\VisionPro-ViDi\Plugins".
      /// </summary>
      public static string CommonFolder { get; private set; }

      /// <summary>
      /// Information about the plugins being used for the current project.
      /// </summary>
      public static ProjectPluginSettings CurrentSettings { get; private set; }

      /// <summary>
      /// ApiVersion is parsed from ApiVersionString, so "1.0" yields a Version with Major 1 and
      /// Minor 0 for IsVersionCompatible-style checks.
      /// </summary>
      static PluginManager()
      {
         Logger = LogManager.GetLogger("PluginManager");
         // CommonFolder is the default plugin root when no override is given, and its "Cognex"
         // subfolder holds manifests that override detected ones.
         CommonFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cognex", "VisionPro-ViDi", "Plugins");
         ApiVersion = new Version(PluginManager.ApiVersionString);
         ContinueAtOwnRisk = Resources.IfYouChooseToContinueThenSomePartsOfYourProjectMay;
      }

      /// <summary>
      /// This method retrieves and updates the plugin settings for the current session.
      /// </summary>
      /// <param name="sysInfo">
      /// Information about the system configuration.
      /// </param>
      /// <param name="startupInfo">
      /// Information about the startup configuration.
      /// </param>
      public static ProjectPluginSettings GetAndUpdatePluginSettings(ISystemInformation sysInfo, IStartupInfo startupInfo)
      {
         // Stays null when nothing can be read, which tells UpdateSettings to build fresh settings
         // from the detected plugins.
         ProjectPluginSettings pluginSettings = null;

         string projectSettingsLocation = GetProjectSettingsLocation(startupInfo);

         // A new project, or a start with no resolvable location, skips the archive, so only
         // detected plugins are used.
         if (!startupInfo.Exists("NewProject") && !String.IsNullOrEmpty(projectSettingsLocation))
         {
            Logger.Trace("Last known plugins for project located at '" + projectSettingsLocation + "'.");

            using (ZipFile zipFile = new ZipFile(projectSettingsLocation))
            {
               // The archive may be encrypted, and the key from startup info must be set before
               // any entry is opened.
               zipFile.Password = startupInfo.Get("EncryptionKey");

               string configFile = "ProjectPluginSettings.json";
               if (zipFile.ContainsEntry(configFile))
               {
                  using (CrcCalculatorStream stream = zipFile[configFile].OpenReader())
                  {
                     // The assembly that defines ProjectPluginSettings is registered with
                     // SystemTypeResolver before the JSON is deserialized.
                     SystemTypeResolver.Add((typeof(ProjectPluginSettings)).Assembly);

                     pluginSettings = new DefaultJsonSerializer().Deserialize<ProjectPluginSettings>(stream);
                  }
               }
            }

            Logger.Trace("Last known plugins for project: '" + projectSettingsLocation + "' read.");
         }

         // UpdateSettings receives the settings by ref because it replaces a null value with a new
         // instance. The "Origami" feature flag decides whether unsigned plugins are kept.
         UpdateSettings(ref pluginSettings, sysInfo.IsFeatureSupported("Origami"), startupInfo);

         return pluginSettings;
      }

      /// <summary>
      /// Keys are tried in a fixed order and the first match wins: an explicit ProjectLocation,
      /// then a runtime ProjectTypePath, then a temporary project folder. Null means none of them
      /// gave a usable value.
      /// </summary>
      static string GetProjectSettingsLocation(IStartupInfo startupInfo)
      {
         if (startupInfo.Exists("ProjectLocation"))
         {
            return startupInfo.Get("ProjectLocation");
         }

         if (startupInfo.Exists("ProjectTypePath"))
         {
            // ProjectTypePath is Base64 encoded, and the decoded folder is joined with the
            // ProjectPlugins.config file name.
            return Path.Combine(StringUtil.FromBase64String(startupInfo.Get("ProjectTypePath")), ProjectPluginsConfigFileName);
         }

         string value = startupInfo.Get("TemporaryProjectLocation");
         if (!String.IsNullOrEmpty(value))
         {
            // The archive is named after its own folder, so "C:\Temp\Proj" gives
            // "C:\Temp\Proj\Proj.v4".
            return Path.Combine(value, Path.GetFileName(value)) + ".v4";
         }

         return null;
      }

      /// <summary>
      /// Checks for duplicates among the passed plugins.
      /// </summary>
      /// <param name="detectedPlugins">
      /// The plugins that are to be checked for duplicates.</param>
      public static List<PluginConfig> GetDuplicatePlugins(IEnumerable<PluginConfig> detectedPlugins)
      {
         // Incompatible plugins are dropped first, so they never count as duplicates.
         IEnumerable<PluginConfig> compatiblePlugins = detectedPlugins.Where(p => p.IsCompatible);
         PluginConfig[] availablePlugins = compatiblePlugins.ToArray();
         
         // The array is materialized so the filter is not re-run for every comparison. Each plugin
         // that has a different entry reporting IsSamePlugin is returned, so for a clashing pair A
         // and A2 both are in the result.
         return availablePlugins.Where(plugin => availablePlugins.Any(p => !p.Equals(plugin) && p.IsSamePlugin(plugin))).ToList();
      }

      /// <summary>
      /// This method retrieves all the plugin assemblies from the correct plugin folders for the current session.
      /// </summary>
      /// <param name="sysInfo">
      /// Information about the system configuration.
      /// </param>
      /// <param name="startupInfo">
      /// Information about the startup configuration.
      /// </param>
      public static IEnumerable<Assembly> GetPluginAssemblies(ISystemInformation sysInfo, IStartupInfo startupInfo)
      {
         // The returned settings feed straight into loading, and CurrentSettings has already been
         // set by UpdateSettings.
         ProjectPluginSettings pluginSettings = GetAndUpdatePluginSettings(sysInfo, startupInfo);
         return LoadPluginAssemblies(startupInfo, pluginSettings);
      }

        /// <summary>
        /// As an iterator, none of this runs until the caller starts enumerating. That is when the
        /// checks and dialogs happen, and any of them can throw to stop startup. The order matters:
        /// duplicates fail first, then user update choices change IsRequired before the
        /// incompatibility, DLL and name checks see the final selection.
        /// </summary>
        public static IEnumerable<Assembly> LoadPluginAssemblies(IStartupInfo startupInfo, ProjectPluginSettings pluginSettings)
        {
            ComputeDuplicatedPlugins(pluginSettings);
            GetUserOverrides(pluginSettings);
            ShowIncompatiblePluginWindow(pluginSettings);
            ShowDuplicateDetectedWindow(pluginSettings);
            ValidateOurPlugins(pluginSettings);

            // Takes a snapshot of the plugin list as history before anything is loaded, so a later
            // session can compare against it.
            pluginSettings.HistoryPlugins = pluginSettings.Plugins.ToArray();
            CurrentSettings = pluginSettings;

            foreach (PluginConfig plugin in pluginSettings.PluginsToLoad)
            {
                foreach (FileInfo dllFile in plugin.GetDllsToLoad())
                {
                    Assembly assembly = null;
                    try
                    {
                        assembly = Assembly.LoadFrom(dllFile.FullName);
                    }
                    catch (BadImageFormatException ex)
                    {
                        // Only the "incorrect format" case is wrapped with the DLL file name;
                        // every other BadImageFormatException is rethrown unchanged.
                        if (ex.Message.Contains("incorrect format"))
                        {
                            string dllName = dllFile.Name + "'";
                            throw new Exception(ex.Message + Environment.NewLine + "The plugin library '" + dllName + " could not be loaded.", ex);
                        }

                        throw;
                    }

                    yield return assembly;
                }
            }

            // Assemblies packed in the project archive are yielded after all disk plugins.
            foreach (Assembly embeddedAssembly in LoadEmbeddedPluginAssemblies(startupInfo))
            {
                yield return embeddedAssembly;
            }
        }

        /// <summary>
        /// Resolves the archive through the same lookup as the settings read, so it opens the same
        /// project file.
        /// </summary>
        private static IEnumerable<Assembly> LoadEmbeddedPluginAssemblies(IStartupInfo startupInfo)
        {
            string projectSettingsLocation = GetProjectSettingsLocation(startupInfo);

            // Because this using block is inside an iterator, the zip stays open while the caller
            // enumerates and is disposed when enumeration finishes or is abandoned.
            using (ZipFile zipFile = new ZipFile(projectSettingsLocation))
            {
                zipFile.Password = startupInfo.Get("EncryptionKey");

                // Embedded DLLs are only looked for when the archive has an explicit "Plugins/"
                // directory entry.
                if (zipFile.ContainsEntry("Plugins/") && zipFile["Plugins/"].IsDirectory)
                {
                    IEnumerable<ZipEntry> dllEntries = zipFile.Entries.Where(e => e.FileName.StartsWith("Plugins/") && e.FileName.EndsWith(".dll") && !e.IsDirectory);

                    foreach (ZipEntry entry in dllEntries)
                    {
                        using (CrcCalculatorStream stream = entry.OpenReader())
                        {
                            // The buffer is sized from the entry stream's length, and the loop
                            // keeps reading because one Read call may return fewer bytes than
                            // asked. It stops early if the stream ends.
                            byte[] rawAssembly = new byte[stream.Length];
                            int offset = 0;
                            int read;
                            while (offset < rawAssembly.Length && (read = stream.Read(rawAssembly, offset, rawAssembly.Length - offset)) > 0)
                            {
                                offset += read;
                            }

                            // Loading from a byte array means no extracted file is needed on disk.
                            yield return Assembly.Load(rawAssembly);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In runtime mode only the "Plugins" folder under runtimePath is used, and the override
        /// and extra folders are ignored. Otherwise the default or override folder comes first,
        /// followed by extra folders in the order given.
        /// </summary>
        internal static List<string> GetRootPluginLocations(bool isRuntimeMode, string runtimePath, string pluginFolderOverride, string[] addPluginFolders)
      {
         List<string> pluginFolders = new List<string>();

         if (isRuntimeMode)
         {
            pluginFolders.Add(Path.Combine(runtimePath, "Plugins"));
         }
         else
         {
            string pluginFolder = CommonFolder;

            // If an override folder is specified, use that instead of the default
            if (!String.IsNullOrWhiteSpace(pluginFolderOverride))
            {
               // Only the override gets environment variables expanded, so "%ProgramData%\X"
               // becomes a real path; the extra folders are used as given.
               pluginFolder = Environment.ExpandEnvironmentVariables(pluginFolderOverride);
            }

            // First, add the default location (which by default is in the CommonFolder) to the list of folders we should use
            pluginFolders.Add(pluginFolder);

            // Now add any other plugin directories that may be getting passed in
            if (addPluginFolders != null)
            {
               pluginFolders.AddRange(addPluginFolders);
            }
         }

         return pluginFolders;
      }

      /// <summary>
      /// Build and revision are ignored. With required 1.2, version 1.5 passes, 1.1 fails, and 2.3
      /// fails because the major differs.
      /// </summary>
      internal static bool IsVersionCompatible(Version requiredVersion, Version versionToTest)
      {
         // First make sure the major versions match
         if (versionToTest.Major != requiredVersion.Major)
         {
            return false;
         }

         return versionToTest.Minor >= requiredVersion.Minor;
      }

      /// <summary>
      /// Detects installed plugins and merges them into the settings read from the project,
      /// creating settings when none were read.
      /// </summary>
      private static void UpdateSettings(ref ProjectPluginSettings pluginSettings, bool vidiFeatureEnabled, IStartupInfo startupInfo)
      {
         // The same key that supplies a runtime project path also switches folder discovery into
         // runtime mode.
         bool isRuntimeMode = startupInfo.Exists("ProjectTypePath");

         string startupLocation;
         if (isRuntimeMode)
         {
            startupLocation = StringUtil.FromBase64String(startupInfo.Get("ProjectTypePath"));
         }
         else
         {
            startupLocation = null;
         }

         string pluginFolderOverride = startupInfo.Exists("PluginFolderOverride") ? startupInfo.Get("PluginFolderOverride") : null;

         string[] pluginFolders;
         if (startupInfo.Exists("PluginFolders"))
         {
            // PluginFolders is a semicolon-separated list. "C:\A; C:\B;" becomes ["C:\A", "C:\B"],
            // and empty pieces are dropped before trimming.
            pluginFolders = startupInfo.Get("PluginFolders").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
         }
         else
         {
            pluginFolders = null;
         }

         List<string> rootPluginLocations = GetRootPluginLocations(isRuntimeMode, startupLocation, pluginFolderOverride, pluginFolders);
         List<Exception> exceptions = new List<Exception>();
         string[] folders = rootPluginLocations.ToArray();
         // Manifests in CommonFolder\Cognex replace those found in the plugin folders; see
         // GetPluginConfigs.
         string projectOriginalLocation = Path.Combine(PluginManager.CommonFolder, "Cognex");

         // Manifests in this folder override the ones found in the plugin folders
         List<PluginConfig> detectedPlugins = GetPluginConfigs(folders, ref exceptions, in projectOriginalLocation);

         // Discovery collects every error first, so one bad plugin does not hide the others. The
         // errors are only thrown after the whole search is done.
         if (exceptions.Count == 1)
         {
            // If we have one error, just return it as is
            throw exceptions.First();
         }

         if (exceptions.Any())
         {
            throw new AggregateException("One or more errors occurred while searching for plugins.", exceptions);
         }

         if (pluginSettings == null)
         {
            // Without stored settings, unsigned plugins are kept only when the feature flag is on.
            // When only the plugin list is missing, all detected plugins are taken with no such
            // filter.
            pluginSettings = new ProjectPluginSettings(detectedPlugins.Where(config => vidiFeatureEnabled || config.IsSigned).ToList());
         }
         else if (pluginSettings.Plugins == null)
         {
            // Keep the list we just got, since the stored settings hold no plugins
            pluginSettings.Plugins = detectedPlugins;
         }

         // Stored history can mark the Cognex CameraSuite entry as required, and that flag is
         // cleared here so it never forces that plugin.
         foreach (PluginConfig config in pluginSettings.HistoryPlugins.Where(p => p.IsRequired))
         {
            if (config.CompanyName == "Cognex" && config.Name == "CameraSuite")
            {
               config.IsRequired = false;
            }
         }

         // History is applied to the plugin list first, and then post-detection processing runs on
         // the merged result.
         pluginSettings.UpdatePluginsFromHistory();
         pluginSettings.RunPostDetectionProcessing(vidiFeatureEnabled);

         CurrentSettings = pluginSettings;
      }

      /// <summary>
      /// Shown only when a required plugin is incompatible. The result comes from the view model's
      /// RequestClose event, not from ShowDialog.
      /// </summary>
      private static void ShowIncompatiblePluginWindow(ProjectPluginSettings pluginSettings)
      {
         if (pluginSettings.ContainsRequiredIncompatiblePlugins())
         {
            Logger.Warn("Replacing the incompatible plugins");
            bool? dialogResult = null;
            IncompatiblePluginsViewModel incompatiblePluginsViewModel = new IncompatiblePluginsViewModel()
            {
               SelectorVm = new PluginSelectorViewModel()
            };
            ((ViewModelBase)incompatiblePluginsViewModel.SelectorVm).SetModel(pluginSettings);
            incompatiblePluginsViewModel.RequestClose += delegate (object s, RequestCloseEventArgs e)
            {
               dialogResult = e.DialogResult;
            };
            new IncompatiblePluginsWindow()
            {
               DataContext = incompatiblePluginsViewModel
            }.ShowDialog();
            // If the window closes without raising RequestClose the result stays null; that and an
            // explicit false both abort startup, so only true continues.
            if (!dialogResult.HasValue)
            {
               throw new AbortStartupException(Resources.UserHasChosenToCancelThePluginLoading, true);
            }
            if (!dialogResult.Value)
            {
               throw new AbortStartupException(Resources.UserHasChosenToCancelThePluginLoading, true);
            }
         }
      }

      private static void ShowDuplicateDetectedWindow(ProjectPluginSettings pluginSettings)
      {
         // Unlike the incompatible-plugin window, this one uses ShowDialog's own return value, and
         // anything other than true aborts with the full paths of the clashing DLLs.
         List<FileInfo> duplicateDlls = pluginSettings.GetDuplicateDlls();
         if (duplicateDlls.Any())
         {
            DuplicateDllsErrorWindow duplicateDllsErrorWindow = new DuplicateDllsErrorWindow();
            duplicateDllsErrorWindow.SetDuplicates(duplicateDlls);
            bool? duplicateWindowExitMode = duplicateDllsErrorWindow.ShowDialog();
            if (duplicateWindowExitMode != true)
            {
               throw new AbortStartupException(string.Format(Resources.DuplicateDLLsDetected0, string.Join(", ", duplicateDlls.Select(f => f.FullName))), true);
            }
         }
      }

      /// <summary>
      /// Any duplicate among compatible plugins is fatal, and the message lists the directory of
      /// every plugin involved, so a pair shows both folders.
      /// </summary>
      private static void ComputeDuplicatedPlugins(ProjectPluginSettings pluginSettings)
      {
         List<PluginConfig> duplicatePlugins = PluginManager.GetDuplicatePlugins(pluginSettings.Plugins);
         if (duplicatePlugins.Any())
         {
            string str = "Duplicate display plugins detected.";
            foreach (PluginConfig config in duplicatePlugins)
            {
               str += Environment.NewLine;
               str += config.DirectoryPath;
            }
            throw new System.Exception(str);
         }
      }

      /// <summary>
      /// Check for invalid characters in plugin names and company names
      /// </summary>
      private static void ValidateOurPlugins(ProjectPluginSettings pluginSettings)
      {
         char[] invalidPathChars = Path.GetInvalidPathChars();

         // Every plugin to be loaded is checked, but the message below only itemizes required
         // ones. One plugin can add two entries when both its name and company are invalid.
         if (pluginSettings.PluginsToLoad.Any(p => p.Name.IndexOfAny(invalidPathChars) != -1 || p.CompanyName.IndexOfAny(invalidPathChars) != -1))
         {
            string errorString = Resources.InvalidCharactersDetectedInPluginConfiguration + Environment.NewLine + Resources.PleaseEnsureThatAllPluginNamesAndCompanyNamesAreValid + Environment.NewLine;

            foreach (PluginConfig plugin in pluginSettings.PluginsToLoad.Where(p => p.IsRequired && (p.Name.IndexOfAny(invalidPathChars) != -1 || p.CompanyName.IndexOfAny(invalidPathChars) != -1)))
            {
               if (plugin.Name.IndexOfAny(invalidPathChars) != -1)
               {
                  errorString += Environment.NewLine + plugin.DirectoryPath + Environment.NewLine + String.Format(Resources.PluginName0, plugin.Name);
               }
               if (plugin.CompanyName.IndexOfAny(invalidPathChars) != -1)
               {
                  errorString += Environment.NewLine + plugin.DirectoryPath + Environment.NewLine + String.Format(Resources.PluginCompanyName0, plugin.CompanyName);
               }
            }

            throw new Exception(errorString);
         }
      }

        /// <summary>
        /// Used where a caller needs the list even when some manifests fail to load.
        /// </summary>
        internal static List<PluginConfig> TryDiscoverPlugins(string[] folders, out List<System.Exception> exceptions)
      {
         // Like UpdateSettings, but the errors are handed back instead of thrown
         exceptions = new List<System.Exception>();
         string projectOriginalLocation = Path.Combine(PluginManager.CommonFolder, "Cognex");
         return GetPluginConfigs(folders, ref exceptions, in projectOriginalLocation);
      }

        /// <summary>
        /// Searches depth first. A folder with a manifest is one plugin and its subfolders are not
        /// searched; a folder without one is searched through each of its subfolders. Folders that
        /// do not exist are skipped without error, and every failure is added to the shared
        /// exceptions list.
        /// </summary>
        private static List<PluginConfig> GetPluginConfigs(string[] folders, ref List<System.Exception> exceptions, in string overrideFolder)
      {
         List<PluginConfig> detectedPlugins = new List<PluginConfig>();

         foreach (string folder in folders)
         {
            DirectoryInfo directoryInfo = new DirectoryInfo(folder);

            if (directoryInfo.Exists)
            {
               // First check if the folder itself contains a plugin, or go to its subfolders
               FileInfo[] manifestFiles = directoryInfo.GetFiles("*.PluginManifestLatest", SearchOption.TopDirectoryOnly).OrderBy(f => f.Name).ToArray();

               if (manifestFiles.Length != 0)
               {
                  try
                  {
                     // Load the manifest
                     PluginConfig pluginConfiguration = null;

                     // Check to see if the override folder contains an overriding setting for this plugin
                     string overrideConfigPath = Path.Combine(overrideFolder, directoryInfo.Name + ".PluginManifestLatest");

                     if (System.IO.File.Exists(overrideConfigPath))
                     {
                        pluginConfiguration = PluginConfig.Deserialize(new FileInfo(overrideConfigPath).FullName);
                        // An override manifest lives elsewhere, so DirectoryPath is pointed back
                        // at the real plugin folder so that its DLLs are found there.
                        pluginConfiguration.DirectoryPath = Path.GetDirectoryName(manifestFiles[0].FullName);
                     }
                     else
                     {
                        pluginConfiguration = PluginConfig.Deserialize(manifestFiles[0].FullName);
                     }

                     // Marked as installed because it was found on disk, which sets it apart from
                     // entries that only come from saved settings.
                     pluginConfiguration.IsInstalled = true;

                     detectedPlugins.Add(pluginConfiguration);
                  }
                  catch (Exception ex)
                  {
                     // The failure is recorded with the manifest path, and the search goes on with
                     // the next folder.
                     exceptions.Add(new Exception(@"Detected errors while loading plugin from folder: " + manifestFiles[0].FullName + @" plugin may not load properly", ex));
                     continue;
                  }
               }
               else
               {
                  // This folder doesn't have any manifest, check subfolders for manifest directoryInfo
                  foreach (DirectoryInfo subdir in directoryInfo.GetDirectories())
                  {
                     // These detections are recursive to look for deeper manifest's
                     detectedPlugins.AddRange(GetPluginConfigs(new[] { subdir.FullName }, ref exceptions, in overrideFolder));
                  }
               }
            }
         }

         return detectedPlugins;
      }

      /// <summary>
      /// Each updatable plugin gets its own modal window, and closing or cancelling any of them
      /// aborts startup.
      /// </summary>
      private static void GetUserOverrides(ProjectPluginSettings pluginSettings)
      {
         List<PluginConfig> pluginsToUpdate = pluginSettings.GetUpdatablePluginsList();
         foreach (PluginConfig plugin in pluginsToUpdate)
         {
            PluginUpdateWindow updateWindow = new PluginUpdateWindow()
            {
               PluginConfig = plugin
            };

            bool? shouldUpdate = updateWindow.ShowDialog();
            if (!shouldUpdate.HasValue || !shouldUpdate.Value)
            {
               throw new AbortStartupException(string.Format(Resources.UserHasExitedInsteadOfUpdatingThe0Plugin, plugin), true);
            }

            // The old entry is no longer required, and the option the user picked becomes
            // required. First throws if no option is selected.
            plugin.IsRequired = false;

            updateWindow.ViewModel.UpdateOptions.First(p => p.IsSelected).Model.IsRequired = true;
         }
      }
   }
}
