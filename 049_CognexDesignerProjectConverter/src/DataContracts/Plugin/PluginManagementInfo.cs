/*
 * Defines plugin descriptions in three shapes. PluginConfig fields serialize both as data contract
 * members and as XML elements. PluginInfo is a smaller contract of company, name and version.
 * ProjectPluginSettings wraps an array of PluginConfig. PluginConfig and PluginInfo share the
 * contract name Plugin.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Plugin
{
    [DataContract(Name = "Plugin")]
    public class PluginConfig
    {
        [XmlElement] [DataMember] public string CompanyName;
        [DataMember] [XmlElement] public string Name;

        [DataMember]  [XmlElement] public string DisplayVersion;
        [DataMember]  [XmlElement] public string Version;
        [DataMember]  [XmlElement] public string TargetApi;
        [XmlElement] [DataMember] public string Architecture;

        /// <summary>
        /// IsEnabled is written under the data contract name IsRequired, while XML serialization
        /// keeps the field name.
        /// </summary>
        [XmlElement]
        [DataMember(Name = "IsRequired")]
        public bool IsEnabled;
    }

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

    [DataContract(Name = "ProjectPluginSettings")]
    public class ProjectPluginSettings
    {
        /// <summary>
        /// The array appears as HistoryPlugins in data contract output, but as a Plugins element
        /// holding Plugin items in XML.
        /// </summary>
        [DataMember(Name = "HistoryPlugins")]
        [XmlArray("Plugins")]
        [XmlArrayItem("Plugin")]
        public PluginConfig[] Plugins;
    }
}
