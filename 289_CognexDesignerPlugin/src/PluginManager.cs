/*
 * Finds plugin configurations on disk, merges them with the settings stored in a project archive
 * and loads the chosen plugins' assemblies. GetAndUpdatePluginSettings reads ProjectPlugins.config
 * from the project zip, then scans the plugin folders and reconciles both through
 * UpdateSettingsFromStartupInfo. LoadPluginAssemblies runs a fixed chain of checks and dialogs,
 * any of which can abort startup, before yielding each plugin DLL and then each DLL stored under
 * Assemblies/ in the project zip. CurrentSettings is static state shared by both steps, and each
 * of them overwrites it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Plugin.Properties;
using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.Plugin.Window;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.Extensions;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.IO.SharpZip;
using Cognex.Diagnostics.Logging;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;

[assembly: CLSCompliant(false)]

namespace Cognex.Designer.Plugin
{
	public abstract class PluginManager
	{
		public const string ProjectPluginsConfigFileName = "ProjectPlugins.config";

		/// <summary>
		/// Initialized from ApiVersionString, so the parsed value is 1.0 and the two cannot drift
		/// apart.
		/// </summary>
		public static readonly Version ApiVersion = new Version(ApiVersionString);

		public static readonly string ContinueAtOwnRisk = Resources.IfYouChooseToContinueThenSomePartsOfYourProjectMay;

		private static readonly ILogger _log;

		public static string ApiVersionString => "1.0";

		public static string CommonFolder { get; private set; }

		public static ProjectPluginSettings CurrentSettings { get; private set; }

		static PluginManager()
		{
			_log = LogManager.GetLogger(nameof(PluginManager));
			// Set once per process, so every caller gets the same machine-wide default root when
			// no runtime path or override is given.
			CommonFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Company.Cognex, ProductName.DesignerPlugin, "Plugins");
		}

		/// <summary>
		/// When startup info carries "settingsPath", the project zip is skipped and settings start
		/// out null, so UpdateSettingsFromStartupInfo builds new ones from the detected plugins. A
		/// zip without the config entry also yields null and goes down the same path.
		/// </summary>
		public static ProjectPluginSettings GetAndUpdatePluginSettings(ISystemInformation sysInfo, IStartupInfo startupInfo)
		{
			ProjectPluginSettings settings = null;
			var pluginFolder = GetPluginFolder(startupInfo);
			if (!startupInfo.Exists("settingsPath") && !string.IsNullOrEmpty(pluginFolder))
			{
				_log.Trace("Trying to load the plugin settings from the project at '" + pluginFolder + "'.");
				var entryName = ProjectPluginsConfigFileName;
				var password = startupInfo.Get("projectPassword");
				// Registers the settings type's assembly with SystemTypeResolver before the JSON
				// is deserialized.
				SystemTypeResolver.Add(typeof(ProjectPluginSettings).Assembly);
				settings = GetZipEntryAsObject<ProjectPluginSettings>(pluginFolder, entryName, password, new DefaultJsonSerializer());
				_log.Trace("Loaded the plugin settings from the project at '" + pluginFolder + "'.");
			}

			UpdateSettingsFromStartupInfo(ref settings, sysInfo.IsFeatureSupported("8"), startupInfo);
			return settings;
		}

		public static List<PluginConfig> GetDuplicatePlugins(IEnumerable<PluginConfig> detectedPlugins)
		{
			// Example: detected A (compatible), A2 (compatible, same plugin as A) and A3
			// (incompatible, same plugin) give [A, A2]. Each member of a duplicate pair is
			// returned, and A3 is ignored.
			var allPlugins = detectedPlugins.Where(p => p.IsCompatible).ToArray(); //dont do duplicate check on incompatible plugins
			return allPlugins.Where(plugin => allPlugins.Any(p => !p.Equals(plugin) && p.IsSamePlugin(plugin))).ToList();
		}

		public static IEnumerable<Assembly> GetPluginAssemblies(ISystemInformation sysInfo, IStartupInfo startupInfo)
		{
			// Settings are resolved right away, but the returned sequence is lazy, so the checks
			// and loading in LoadPluginAssemblies run only when the caller enumerates it.
			var projectPluginSettings = GetAndUpdatePluginSettings(sysInfo, startupInfo);
			return LoadPluginAssemblies(startupInfo, projectPluginSettings);
		}

		public static bool IsPluginAlreadyInCodebase(string pluginName)
		{
			return ProjectPluginSettings.PluginsInDesignerCodebase.Any(p => p.Equals(pluginName));
		}

		/// <summary>
		/// This is an iterator, so none of the checks, dialogs or CurrentSettings updates run until
		/// enumeration starts. Their order matters: config duplicates throw first, updates may
		/// change which plugins are required, and only then are incompatibility, duplicate DLLs and
		/// names checked against the final selection.
		/// </summary>
		public static IEnumerable<Assembly> LoadPluginAssemblies(IStartupInfo startupInfo, ProjectPluginSettings pluginSettings)
		{
			VerifyNoDuplicatePluginConfigsExist(pluginSettings);
			UpdateAnyPluginsToUpdate(pluginSettings);
			VerifyNoIncompatiblePluginsExist(pluginSettings);
			VerifyNoDuplicatePluginsExist(pluginSettings);

			VerifySettingsAreRequiredPluginsAreValid(pluginSettings);

			// Snapshots the final plugin list as history and publishes the settings before any
			// assembly loads, so a load failure part-way through leaves CurrentSettings already
			// replaced.
			pluginSettings.HistoryPlugins = pluginSettings.Plugins.ToArray();
			CurrentSettings = pluginSettings;

			foreach (var plugin in pluginSettings.PluginsToLoad)
			foreach (var dll in plugin.GetDllsToLoad())
			{
				Assembly assembly;
				try
				{
					assembly = Assembly.LoadFrom(dll.FullName);
				}
				catch (BadImageFormatException e)
				{
					// Only a BadImageFormatException whose message contains this exact HRESULT
					// text gets the extra guidance. Every other failure is rethrown unchanged.
					if (!e.Message.Contains("HRESULT: 0x80131058"))
					{
						throw;
					}

					var pluginDll = dll.Name + " (plugin assembly)";
					var resolution = new[] { e.Message, Environment.NewLine, "Try updating ", pluginDll, " or contact its creator for a compatible version." };
					throw new Exception(string.Concat(resolution), e);
				}

				yield return assembly;
			}

			foreach (var assembly in LoadProjectAssemblies(startupInfo))
			{
				yield return assembly;
			}
		}

		/// <summary>
		/// In runtime mode, only &lt;runtimePath&gt;\Plugins is searched, and the override and
		/// additional folders are ignored. Otherwise the common folder, or the override with
		/// environment variables expanded, comes first, followed by the additional folders as
		/// given, without expansion.
		/// </summary>
		internal static List<string> GetRootPluginLocations(bool isRuntimeMode, string runtimePath, string pluginFolderOverride, string[] addPluginFolders)
		{
			var rootPluginLocations = new List<string>();
			if (isRuntimeMode)
			{
				rootPluginLocations.Add(Path.Combine(runtimePath, "Plugins"));
			}
			else
			{
				var pluginFolder = CommonFolder;
				if (!string.IsNullOrWhiteSpace(pluginFolderOverride))
				{
					pluginFolder = Environment.ExpandEnvironmentVariables(pluginFolderOverride);
				}

				rootPluginLocations.Add(pluginFolder);
				if (addPluginFolders != null)
				{
					rootPluginLocations.AddRange(addPluginFolders);
				}
			}

			return rootPluginLocations;
		}

		/// <summary>
		/// Needs an equal major version and a minor version at or above the required one; build and
		/// revision are ignored. With 1.2 required, 1.5 passes, while 1.1 and 2.0 fail.
		/// </summary>
		internal static bool IsVersionCompatible(Version requiredVersion, Version versionToTest)
		{
			if (versionToTest.Major != requiredVersion.Major)
			{
				return false;
			}

			return versionToTest.Minor >= requiredVersion.Minor;
		}

		[SuppressMessage("ReSharper", "NotResolvedInText")]
		private static void VerifyNoDuplicatePluginsExist(ProjectPluginSettings pluginSettings)
		{
			var duplicates = pluginSettings.GetDuplicateDlls();
			if (!duplicates.Any())
			{
				return;
			}

			// Closing the dialog without a result and answering false both abort startup with the
			// same message listing every duplicate DLL path. Only a true result lets loading
			// continue.
			var duplicateDllsErrorWindow = new DuplicateDllsErrorWindow();
			duplicateDllsErrorWindow.SetDuplicates(duplicates);
			var result = duplicateDllsErrorWindow.ShowDialog();
			if (!result.HasValue)
			{
				throw new AbortStartupException(string.Format(Resources.DuplicateDLLsDetected0, string.Join(", ", duplicates.Select(d => d.FullName))), true);
			}

			if (result.Value == false)
			{
				throw new AbortStartupException(string.Format(Resources.DuplicateDLLsDetected0, string.Join(", ", duplicates.Select(d => d.FullName))), true);
			}
		}

		[SuppressMessage("ReSharper", "NotResolvedInText")]
		private static void VerifyNoDuplicatePluginConfigsExist(ProjectPluginSettings pluginSettings)
		{
			var duplicates = GetDuplicatePlugins(pluginSettings.Plugins);
			if (!duplicates.Any())
			{
				return;
			}

			var plugins = "These plugins are all duplicates: ";
			foreach (var duplicatePlugin in duplicates)
			{
				plugins += Environment.NewLine + duplicatePlugin.DirectoryPath;
			}

			// Throws a plain Exception, not AbortStartupException, with one directory per
			// duplicate config.
			throw new Exception(plugins);
		}

		private static void VerifyNoIncompatiblePluginsExist(ProjectPluginSettings pluginSettings)
		{
			if (!pluginSettings.ContainsRequiredIncompatiblePlugins())
			{
				return;
			}

			_log.Warn("Incompatible Plugins Detected");
			var viewModel = new IncompatiblePluginsViewModel
			{
				SelectorVm = new PluginSelectorViewModel()
			};

			bool? result = null;
			// The local function captures result, so the value the view model sends through
			// RequestClose is still available after ShowDialog returns.
			void CloseRequest(object s, RequestCloseEventArgs e) => result = e.DialogResult;
			viewModel.SelectorVm.SetModel(pluginSettings);
			viewModel.RequestClose += CloseRequest;
			var confirmationWindow = new IncompatiblePluginsWindow { DataContext = viewModel };
			confirmationWindow.ShowDialog();
			if (!result.HasValue)
			{
				throw new AbortStartupException(Resources.UserHasChosenToCancelThePluginLoading, true);
			}

			if (result.Value)
			{
				return;
			}

			throw new AbortStartupException(Resources.UserHasChosenToCancelThePluginLoading, true);
		}

		private static void VerifySettingsAreRequiredPluginsAreValid(ProjectPluginSettings projectPluginSettings)
		{
			// The check covers every plugin to load, but the message lists only the required ones.
			var invalidCharacters = Path.GetInvalidPathChars();
			var hasInvalidPluginEntry = projectPluginSettings.PluginsToLoad.Any(p => p.Name.IndexOfAny(invalidCharacters) != -1 || p.CompanyName.IndexOfAny(invalidCharacters) != -1);
			if (!hasInvalidPluginEntry)
			{
				return;
			}

			var message = Resources.InvalidCharactersDetectedInPluginConfiguration + Environment.NewLine + Resources.PleaseEnsureThatAllPluginNamesAndCompanyNamesAreValid + Environment.NewLine;
			foreach (var plugin in projectPluginSettings.PluginsToLoad
				.Where(p => p.IsRequired &&
				            (p.Name.IndexOfAny(invalidCharacters) != -1 ||
				             p.CompanyName.IndexOfAny(invalidCharacters) != -1)))
			{
				if (plugin.Name.IndexOfAny(invalidCharacters) != -1)
				{
					message += Environment.NewLine + plugin.DirectoryPath +
					           Environment.NewLine + string.Format(Resources.PluginName0, plugin.Name);
				}

				if (plugin.CompanyName.IndexOfAny(invalidCharacters) != -1)
				{
					message += Environment.NewLine + plugin.DirectoryPath +
					           Environment.NewLine + string.Format(Resources.PluginCompanyName0, plugin.CompanyName);
				}
			}

			throw new Exception(message);
		}

		/// <summary>
		/// Lookup order is an explicit "pluginFolder", then the Base64-decoded "runtimePath" plus
		/// Plugins, then a zip named after the project folder. For a projectFolder of C:\P\MyProj,
		/// the result is C:\P\MyProj\MyProj.zip. Null means none of these is available.
		/// </summary>
		private static string GetPluginFolder(IStartupInfo startupInfo)
		{
			if (startupInfo.Exists("pluginFolder"))
			{
				return startupInfo.Get("pluginFolder");
			}

			if (startupInfo.Exists("runtimePath"))
			{
				return Path.Combine(StringUtil.FromBase64String(startupInfo.Get("runtimePath")), "Plugins");
			}

			var projectFolder = startupInfo.Get("projectFolder");
			if (string.IsNullOrEmpty(projectFolder))
			{
				return null;
			}

			return Path.Combine(projectFolder, Path.GetFileName(projectFolder)) + ".zip";
		}

		private static IEnumerable<Assembly> LoadProjectAssemblies(IStartupInfo startupInfo)
		{
			var projectPath = GetPluginFolder(startupInfo);
			// CleanName turns the backslash into a forward slash, matching the "Assemblies/"
			// prefix tested below.
			var assembliesFolder = ZipEntry.CleanName("Assemblies\\");
			var assemblyExtension = ".dll";
			var password = startupInfo.Get("projectPassword");
			// Also covers a folder path or a null path, since File.Exists returns false for both,
			// so nothing is yielded.
			if (!File.Exists(projectPath))
			{
				yield break;
			}

			using (var zip = ZipHelper.GetZip(projectPath, password))
			{
				var folderEntry = zip.GetEntry(assembliesFolder);
				// Archives without an explicit Assemblies directory entry yield nothing, even when
				// they contain files under that prefix.
				if (folderEntry is null || !folderEntry.IsDirectory)
				{
					yield break;
				}

				foreach (ZipEntry entry in zip)
				{
					if (entry.IsDirectory)
					{
						continue;
					}

					if (!entry.Name.StartsWith("Assemblies/") || !entry.Name.EndsWith(assemblyExtension))
					{
						continue;
					}

					using (var stream = zip.GetInputStream(entry))
					{
						var memoryStream = new MemoryStream();
						stream.CopyTo(memoryStream);
						// Each DLL is loaded from its bytes, so it has no file location on disk.
						yield return Assembly.Load(memoryStream.ToArray());
					}
				}
			}
		}

		/// <summary>
		/// A directory counts as a plugin when it has at least one top-level *.json file. Only the
		/// alphabetically first one is read, and the directory's subfolders are not searched.
		/// Directories without JSON are descended into. Parse errors go into the shared exceptions
		/// list so that scanning continues.
		/// </summary>
		private static List<PluginConfig> ParseDirectoryRecursively(string[] locations, ref List<Exception> exceptions, in string overrideFolder)
		{
			var plugins = new List<PluginConfig>();
			foreach (var location in locations)
			{
				var dir = new DirectoryInfo(location);
				if (!dir.Exists)
				{
					continue;
				}

				var config = dir.GetFiles("*.json", SearchOption.TopDirectoryOnly).OrderBy(f => f.Name).ToArray();
				if (config.Length == 0)
				{
					foreach (var directory in dir.GetDirectories())
					{
						plugins.AddRange(ParseDirectoryRecursively(new[] { directory.FullName }, ref exceptions, in overrideFolder));
					}

					continue;
				}
				try
				{
					PluginConfig pluginConfig = null;
					// A file named <plugin directory name>.config in the override folder replaces
					// the plugin's own JSON. DirectoryPath is reset so the plugin still points at
					// its installed folder.
					var overridePluginConfig = Path.Combine(overrideFolder, dir.Name + ".config");
					if (File.Exists(overridePluginConfig))
                    {
						pluginConfig = PluginConfig.Deserialize(new FileInfo(overridePluginConfig).FullName);
						pluginConfig.DirectoryPath = Path.GetDirectoryName(config[0].FullName);
					}
					else
                    {
						pluginConfig = PluginConfig.Deserialize(config[0].FullName);
					}
						
					pluginConfig.IsInstalled = true;
					plugins.Add(pluginConfig);
				}
				catch (Exception e)
				{
					exceptions.Add(new Exception("Error parsing plugin.config file " + config[0].FullName + ".", e));
				}
			}

			return plugins;
		}

		private static void UpdateAnyPluginsToUpdate(ProjectPluginSettings pluginSettings)
		{
			foreach (var pluginConfig in pluginSettings.GetUpdatablePluginsList())
			{
				var updateWindow = new PluginUpdateWindow
				{
					PluginConfig = pluginConfig
				};

				var result = updateWindow.ShowDialog();
				// Cancelling any single update dialog aborts startup, and plugins after it in the
				// list are not offered.
				if (result is null || !result.Value)
				{
					throw new AbortStartupException(string.Format(Resources.UserHasExitedInsteadOfUpdatingThe0Plugin, pluginConfig), true);
				}

				pluginConfig.IsRequired = false;
				// The replaced config stops being required and the option picked in the dialog
				// becomes required. First throws if no option is selected.
				updateWindow.ViewModel.UpdateOptions.First(p => p.IsSelected).Model.IsRequired = true;
			}
		}

		private static void UpdateSettingsFromStartupInfo(ref ProjectPluginSettings projectPluginSettings, bool allowUnsignedPlugins, IStartupInfo startupInfo)
		{
			var isRuntimeMode = startupInfo.Exists("runtimePath");
			var runtimePath = isRuntimeMode ? StringUtil.FromBase64String(startupInfo.Get("runtimePath")) : null;
			var pluginFolderOverride = startupInfo.Exists("pluginFolderOverride") ? startupInfo.Get("pluginFolderOverride") : null;
			var additionalPluginFolders =
				startupInfo.Exists("addPluginFolders")
					? startupInfo.Get("addPluginFolders").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray()
					: null;

			//root is either runtime or common root with the override folder already added.
			var locations = GetRootPluginLocations(isRuntimeMode, runtimePath, pluginFolderOverride, additionalPluginFolders);
			var exceptions = new List<Exception>();
			var overrideFolder = Path.Combine(CommonFolder, Company.Cognex);
			var detectedPlugins = ParseDirectoryRecursively(locations.ToArray(), ref exceptions, in overrideFolder);
			// A single error is rethrown as it is, and several are wrapped in an
			// AggregateException, so any parse failure stops startup before the settings are
			// touched.
			if (exceptions.Count == 1)
			{
				throw exceptions.First();
			}

			if (exceptions.Any())
			{
				throw new AggregateException("Multiple exceptions when parsing plugins", exceptions);
			}

			if (projectPluginSettings is null)
			{
				// Only new settings are filtered by signature, unless unsigned plugins are
				// allowed. If loaded settings have no plugin list, every detected plugin is taken
				// without that filter.
				var loadedPluginsWithSignCheckIfEnabled =
					detectedPlugins.Where(config => allowUnsignedPlugins || config.IsSigned);
				projectPluginSettings = new ProjectPluginSettings(loadedPluginsWithSignCheckIfEnabled.ToList());
			}
			else if (projectPluginSettings.Plugins is null)
			{
				projectPluginSettings.Plugins = detectedPlugins;
			}

			foreach (var historyPlugin in projectPluginSettings.HistoryPlugins.Where(p => p.IsRequired))
			{
				// History entries matching the company constant and the name "EV" stop being
				// required before the history is merged back into the plugin list.
				if (historyPlugin.CompanyName == Company.Cognex && historyPlugin.Name == "EV")
				{
					historyPlugin.IsRequired = false;
				}
			}

			projectPluginSettings.UpdatePluginsFromHistory();
			projectPluginSettings.RunPostDetectionProcessing(allowUnsignedPlugins);
			CurrentSettings = projectPluginSettings;
		}

		private static T GetZipEntryAsObject<T>(string zipPath, string entryName, string password, ISerializer serializer) where T : class
		{
			using (var zip = ZipHelper.GetZip(zipPath, password))
			using (var entry = zip.GetEntryAsStream(ZipEntry.CleanName(entryName)))
			{
				// Returns null instead of throwing when the archive has no such entry.
				return entry is null ? null : serializer.Deserialize<T>(entry);
			}
		}
	}
}
