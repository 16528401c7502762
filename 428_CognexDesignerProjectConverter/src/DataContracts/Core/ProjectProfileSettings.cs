/*
 * Profile settings whose Name defaults to "VisionPro"; VersionStr is written to XML as an element
 * named Version.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core
{
	[DataContract]
	public class ProjectProfileSettings
	{
		public ProjectProfileSettings()
		{
			Name = "VisionPro";
		}


		[DataMember]
		[XmlElement]
		// ReSharper disable once InconsistentNaming
		public string Name;

		[XmlElement(ElementName = "Version")]
		[DataMember]
		public string VersionStr;
	}
}
