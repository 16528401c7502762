/*
 * Data contract named Plugin that holds a plugin's company, name and version text; VersionStr is
 * written as Version.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Plugin
{
    [DataContract(Name = "Plugin")]
    public class PluginInfo
    {
        [DataMember(Order = 1)]
        public string CompanyName { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = "Version", Order = 3)]
        public string VersionStr { get; set; }
    }
}
