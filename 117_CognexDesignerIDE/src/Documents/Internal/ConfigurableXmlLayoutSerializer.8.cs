using System.Xml.Serialization;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout.Serialization;
using Xceed.Wpf.AvalonDock.Controls;

namespace Cognex.Designer.IDE.Documents.Internal
{
    /// <summary>
    /// Adds a SkipDocuments switch to the AvalonDock XML serializer so a layout can be restored
    /// without its documents.
    /// </summary>
    public class ConfigurableXmlLayoutSerializer : XmlLayoutSerializer
    {
        public ConfigurableXmlLayoutSerializer(DockingManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Flag to determine if we should reacreate Content to restore our PersistenceId's reference
        /// to the reference a Document, Tool, or new Tool.
        /// If we do, it will be set to that reference, if not, this will be set to null
        /// <br/>
        /// Required for app <see cref="Cognex.Designer.IDE.Services.WindowLayoutService"/>. Couldn't
        /// make it internal since XmlLayoutSerializer isn't in this reference, so that's why it's public here.
        /// </summary>
        public bool SkipDocuments { get; set; }
    }
}
