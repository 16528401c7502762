/*
 * Plugin contracts serialized by both DataContractSerializer and XmlSerializer, where the two can
 * use different names. A project's plugin list starts as an empty array.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Plugin
{
	/// <summary>
	/// Plugin contract
	/// </summary>
	[DataContract(Name = "Plugin")]
	public class PluginConfig
	{
		public PluginConfig()
		{
			// Name and CompanyName start empty rather than null; the other strings stay null until
			// set.
			Name = "";
			CompanyName = "";
		}

		[XmlElement]
		[DataMember]
		public string CompanyName;

		[DataMember]
		[XmlElement]
		public string Name;

		[DataMember]
		[XmlElement]
		public string DisplayVersion;

		[DataMember]
		[XmlElement]
		public string Version;

		[XmlElement]
		[DataMember]
		public string TargetApi;

		[XmlElement]
		[DataMember]
		public string Architecture;

		/// <summary>
		/// The data contract writes this field as IsRequired, while XmlSerializer writes it as
		/// IsEnabled.
		/// </summary>
		[DataMember(Name = "IsRequired")]
		[XmlElement]
		public bool IsEnabled;
	}

	/// <summary>
	/// ProjectPluginSettings contract
	/// Plugin list in project.
	/// </summary>
	[DataContract(Name = "ProjectPluginSettings")]
	public class ProjectPluginSettings
	{
		public ProjectPluginSettings()
		{
			// An empty array rather than null, so callers can iterate without a null check.
			Plugins = new PluginConfig[0];
		}

		/// <summary>
		/// XmlSerializer writes a Plugins element with one Plugin child per entry; the data
		/// contract names the member HistoryPlugins.
		/// </summary>
		[XmlArray("Plugins")]
		[XmlArrayItem("Plugin")]
		[DataMember(Name = "HistoryPlugins")]
		public PluginConfig[] Plugins;
	}
}
