/*
 * Provides plugin data entries and a sequence of plugin configurations through a getter-only
 * property.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Plugin
{
    public interface IPluginDataProvider
    {
        IEnumerable<PluginData> GetPluginData();

        IEnumerable<PluginConfig> PluginConfigs { get; }
    }
}
