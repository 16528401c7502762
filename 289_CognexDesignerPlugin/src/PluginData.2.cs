/*
 * Value type that pairs a plugin name with the paths of its assemblies.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Security.Policy;

namespace Cognex.Designer.Plugin
{
    public struct PluginData
    {
        /// <summary>
        /// May hold a deferred LINQ query, because PluginDataProvider assigns one here.
        /// </summary>
        public IEnumerable<string> AssemblyPaths { get; set; }

        public string PluginName { get; set; }

    }
}
