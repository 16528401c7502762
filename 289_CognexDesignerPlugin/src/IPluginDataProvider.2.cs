/*
 * Contract exposing plugin configurations as a property and plugin data through a method.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Plugin;

public interface IPluginDataProvider
{
	IEnumerable<PluginConfig> PluginConfigs { get; }

	IEnumerable<PluginData> GetPluginData();
}
