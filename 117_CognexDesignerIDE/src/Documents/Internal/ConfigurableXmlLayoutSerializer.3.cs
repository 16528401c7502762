/*
 * Extends the AvalonDock XML layout serializer, built around a docking manager, with a settable
 * SkipDocuments flag that starts out false.
 */
using System.Xml.Serialization;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace Cognex.Designer.IDE.Documents.Internal
{
	public class ConfigurableXmlLayoutSerializer : XmlLayoutSerializer
	{
		public ConfigurableXmlLayoutSerializer(DockingManager manager)
			: base(manager)
		{
		}

		public bool SkipDocuments { get; set; } = false;
	}
}
