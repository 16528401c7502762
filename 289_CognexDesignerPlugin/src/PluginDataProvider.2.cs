/*
 * Exposed as a single shared System.Composition export, and turns each plugin configuration from
 * the current settings into a PluginData holding its name and full DLL paths.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Plugin
{
    [Export(typeof(IPluginDataProvider))]
    [Shared]
    internal class PluginDataProvider : IPluginDataProvider
    {
        /// <summary>
        /// Yields an empty list when CurrentSettings or its PluginsToLoad is null.
        /// </summary>
        public IEnumerable<PluginConfig> PluginConfigs => PluginManager.CurrentSettings?.PluginsToLoad ?? new List<PluginConfig>();

        /// <summary>
        /// Gets the list of plugin information currently loaded in the system.
        /// </summary>
        public IEnumerable<PluginData> GetPluginData()
        {
            // Both projections are deferred, so every enumeration reads the settings again and
            // calls GetDllsToLoad again.
            return PluginConfigs.Select(pluginConfig => new PluginData
            {
                PluginName = pluginConfig.Name,
                AssemblyPaths = pluginConfig.GetDllsToLoad().Select(file => file.FullName)
            });
        }
    }
}
