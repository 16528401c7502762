using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.Plugin
{
    /// <summary>
    /// Contains information about detected plug-ins for project
    /// </summary>
    [DataContract(Name = "ProjectPluginSettings")]
    public class ProjectPluginSettings : IProjectSetting
    {
        public const string Key = "Plug-ins";
        /// <summary>The project document's extension (133's sample copy renames NAME + this to the project file).</summary>
        public const string DefaultDocumentFileExtension = Cognex.Designer.Utils.Project.ProjectUtilities.ProjectExtension;
        public static readonly string[] PluginsInDesignerCodebase = {
            "System.Windows.Controls.DataVisualization.Toolkit.dll",
            "WpfToolkit.dll",
            "Magnum.Shared.dll"
        };

        private PluginConfig[] historyPlugins;

        /// <summary>
        /// Plugins stays null through the parameterless constructor and after data-contract
        /// deserialization, which runs no constructor. The filtering properties enumerate it, so it
        /// must be assigned first.
        /// </summary>
        public ProjectPluginSettings(List<PluginConfig> detectedPlugins)
        {
            this.historyPlugins = new PluginConfig[0];
            this.Plugins = detectedPlugins;
        }

        public ProjectPluginSettings()
            : this(null)
        {
        }

        public IReadOnlyCollection<PluginConfig> ErroneousPlugins
        {
            get
            {
                return this.Plugins.Where(p => p.IsRequired && (!p.IsInstalled || !p.IsCompatible)).ToArray();
            }
        }

        [DataMember]
        public PluginConfig[] HistoryPlugins
        {
            get
            {
                return this.historyPlugins;
            }

            set
            {
                this.historyPlugins = value;
            }
        }

        public string Name
        {
            get
            {
                return Key;
            }
        }

        public List<PluginConfig> Plugins { get; set; }

        public IReadOnlyCollection<PluginConfig> PluginsToLoad
        {
            get
            {
                return this.Plugins.Where(p => p.IsRequired && p.IsInstalled && p.IsCompatible).ToArray();
            }
        }

        public string RequiredFeature
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Checks that as a result of compatibility tests, the list of plug-ins contains outdated or invalid plug-ins.
        /// If there are such plugins, the Serializer should return false.
        /// In this case, the loading of plugins will not occur, which allows you to load them correctly after updating them.
        /// </summary>
        /// <returns>true - there are outdated plugins which other versions could not be found; otherwise - false</returns>
        public bool ContainsRequiredIncompatiblePlugins()
        {
            // True when any required plugin is missing or incompatible.
            return this.ErroneousPlugins.Any();
        }

        /// <summary>
        /// Unselect old versions of plugins
        /// </summary>
        public void EnableLatestPlugins(bool allowUnsignedPlugins)
        {
            // Grouping only covers compatible plugins that pass the signature rule, so the rest
            // keep their IsRequired as it is. In each group, which is keyed on company and name,
            // exactly one version ends up required. For example, versions 2.1, 2.0 and 1.5 give
            // 2.1 required and the other two unselected.
            foreach (var plugins in this.Plugins.Where(p => p.IsCompatible && (allowUnsignedPlugins || p.IsSigned)).GroupBy(p => p.CompanyName + p.Name))
            {
                var orderedPlugins = plugins.OrderByDescending(p => p.Version);
                var latestPlugin = orderedPlugins.First();
                latestPlugin.IsRequired = true;
                var outdatedPlugins = orderedPlugins.Skip(1);
                foreach (var plugin in outdatedPlugins)
                {
                    plugin.IsRequired = false;
                }
            }
        }

        public List<FileInfo> GetDuplicateDlls()
        {
            var dlls = new List<FileInfo>();
            var registeredDlls = new List<FileInfo>();

            var assemblyPath = new DirectoryInfo(Path.GetDirectoryName(this.GetType().Assembly.Location));
            registeredDlls.AddRange(assemblyPath.GetFilesByExtension(".dll", SearchOption.TopDirectoryOnly));

            // registeredDlls grows by each plugin's files, so every plugin is checked against the
            // host folder and against all plugins before it.
            foreach (var plugin in this.PluginsToLoad)
            {
                var pluginDlls = plugin.GetDllsToLoad();

                var duplicates = new List<FileInfo>();

                foreach (var registeredDll in registeredDlls)
                {
                    foreach (var pluginDll in pluginDlls)
                    {
                        // Files match on name alone, ignoring case, so a host "Foo.dll" and a
                        // plugin "foo.dll" are both reported. A file that clashes more than once
                        // appears more than once.
                        if (registeredDll.Name.Equals(pluginDll.Name, System.StringComparison.OrdinalIgnoreCase))
                        {
                            duplicates.Add(registeredDll);
                            duplicates.Add(pluginDll);
                            break;
                        }
                    }
                }

                if (duplicates.Count > 0)
                {
                    dlls.AddRange(duplicates);
                }

                registeredDlls.AddRange(pluginDlls);
            }

            return dlls;
        }

        /// <summary>
        /// Get list of updated version plug-ins
        /// </summary>
        /// <returns>List of plugins required to update</returns>
        public List<PluginConfig> GetUpdatablePluginsList()
        {
            System.Func<PluginConfig, PluginConfig, bool> isNewerInstalledVersion =
                (p, hp) => hp.IsInstalled && hp.IsCompatible && hp.Version > p.Version;

            var registrablePlugins = this.PluginsToLoad.Where(
                                                       p =>
                {
                    // List of plugins that has more actual versions of plugins installed
                return p.OtherVersions != null && p.OtherVersions.Any(
                           op => p.Version.Major == op.Version.Major && isNewerInstalledVersion(p, op)
                           && !this.HistoryPlugins.Any(uph => uph.IsSamePlugin(op)));
                }).ToList();

            var toBeRemoved = new List<PluginConfig>();

            // Go via list of plugins that has problems with registration
            foreach (var erroneousPlugin in this.ErroneousPlugins)
            {
                if (erroneousPlugin.OtherVersions != null && erroneousPlugin.OtherVersions.Any())
                {
                    // 1. Check whether another version of the plugin is already going to be loaded or not
                    if (erroneousPlugin.OtherVersions.Any(op => this.PluginsToLoad.Any(ptl => ptl.IsSamePlugin(op))))
                    {
                        erroneousPlugin.IsRequired = false;
                        continue;
                    }

                    // 2. Select other version that matches erroneous and in correct
                    if (erroneousPlugin.OtherVersions.Any(p => p.IsCompatible))
                    {
                        // 3. Order by descending versions
                        var plugin = erroneousPlugin.OtherVersions.Where(p => p.IsCompatible).OrderByDescending(p => p.Version).ToList().First();

                        // 4. Check whether found plugin has version compatible with erroneous plugin
                        if (plugin != null && plugin.Version < erroneousPlugin.Version &&
                            PluginManager.IsVersionCompatible(erroneousPlugin.Version, plugin.Version))
                        {
                            plugin.IsRequired = true;

                            // Don't repeat errors for required plugin
                            erroneousPlugin.IsRequired = false;
                            continue;
                        }
                    }

                    toBeRemoved.Add(erroneousPlugin);
                }
            }

            return registrablePlugins.Union(toBeRemoved).ToList();
        }

        /// <summary>
        /// Inform the typeProvider about the list of plug-ins to be loaded.
        /// </summary>
        public void RegisterPluginTypes(ISupportedTypes typeProvider)
        {
            // Providers that cannot load plugin assemblies are skipped without notice.
            if (!(typeProvider is ILoadedPluginTypeProvider pluginTypeProvider))
            {
                return;
            }

            // ToDictionary is keyed on Name only and throws ArgumentException if two plugins to
            // load share a name.
            var assemblies = this.PluginsToLoad.Where(p => p.IsCompatible && p.IsInstalled).ToDictionary(p => p.Name, p => p.GetDllsToLoad().Select(file => file.FullName));
            pluginTypeProvider.LoadPluginAssemblies(assemblies);
        }

        public void RemovePluginFromProject(string pluginName)
        {
            // Name matching is exact and case-sensitive, and only the first required match is
            // unselected. A missing name changes nothing.
            var plugin = this.Plugins.FirstOrDefault(p => p.Name == pluginName && p.IsRequired);
            if (plugin != null)
            {
                plugin.IsRequired = false;
            }
        }

        /// <summary>
        /// Perform post-processing of plugin detection, such as compatibility assessment
        /// </summary>
        public void RunPostDetectionProcessing(bool allowUnsignedPlugins = true)
        {
            // Compatibility checks must finish for every plugin before any plugin builds its
            // other-versions list from the full set.
            foreach (var plugin in this.Plugins)
            {
                plugin.RunCompatibilityChecks(allowUnsignedPlugins);
            }

            foreach (var plugin in this.Plugins)
            {
                plugin.SetOtherVersionsList(this.Plugins);
            }
        }

        /// <summary>
        /// Update the detected plugins from history plugins list
        /// </summary>
        public void UpdatePluginsFromHistory()
        {
            foreach (var historyPlugin in this.HistoryPlugins)
            {
                var plugin = this.Plugins.FirstOrDefault(p => p.IsSamePlugin(historyPlugin));
                if (plugin != null)
                {
                    // The project's saved choice overrides the detected one.
                    plugin.IsRequired = historyPlugin.IsRequired;
                    continue;
                }

                // Saved plugins that were not detected are kept. If they are required, they count
                // as erroneous unless installed and compatible.
                this.Plugins.Add(historyPlugin);
            }
        }
    }
}
