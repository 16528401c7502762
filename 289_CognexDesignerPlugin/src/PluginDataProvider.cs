using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Plugin
{
	/// <summary>
	/// Provides information about all plugins the user selected to load. This information can be used by the plugin loader to find and load all such plugins. It's possible to configure 
	/// this plugin config through the "Plugin Settings" window.
	/// </summary>
	[Export(typeof(IPluginDataProvider))]
	[Shared]
	class PluginDataProvider : IPluginDataProvider
	{
		/// <summary>
		/// Missing settings or a missing list give an empty sequence, so nothing loads.
		/// </summary>
		public IEnumerable<PluginConfig> PluginConfigs => PluginManager.CurrentSettings?.PluginsToLoad ?? new List<PluginConfig>();

		/// <summary>
		/// Deferred: GetDllsToLoad runs again each time AssemblyPaths is enumerated.
		/// </summary>
		public IEnumerable<PluginData> GetPluginData()
			=> PluginConfigs.Select(pluginConfig => new PluginData
			{
				AssemblyPaths = from file in pluginConfig.GetDllsToLoad() select file.FullName,
				PluginName = pluginConfig.Name
			});
	}
}
