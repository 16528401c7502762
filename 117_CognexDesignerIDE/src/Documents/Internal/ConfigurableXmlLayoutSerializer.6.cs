/*
 * Wraps the AvalonDock XML layout serializer for one DockingManager and carries two flags, skip
 * documents and skip protected, set through the constructor (both false by default) and changeable
 * afterwards through their properties.
 */
using System.Windows;
using System.Xml.Serialization;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace Cognex.Designer.IDE.Documents.Internal
{
	public class ConfigurableXmlLayoutSerializer : XmlLayoutSerializer
	{
		private bool skipDocuments;
		private bool skipProtected;

		public ConfigurableXmlLayoutSerializer(DockingManager manager, bool skipDocuments = false, bool skipProtected = false)
			: base(manager)
		{
			SkipDocuments = skipDocuments;
			SkipProtected = skipProtected;
		}

		public bool SkipDocuments
		{
			get => skipDocuments;
			set => skipDocuments = value;
		}

		public bool SkipProtected
		{
			get => skipProtected;
			set => skipProtected = value;
		}
	}
}
