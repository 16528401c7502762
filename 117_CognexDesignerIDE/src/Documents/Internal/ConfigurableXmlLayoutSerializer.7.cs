/*
 * Extends AvalonDock's XML layout serializer for a given DockingManager and adds a settable
 * SkipDocuments flag.
 */
using Cognex.Designer.Base.Documents;
using Cognex.Designer.UI.Utils;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace Cognex.Designer.IDE.Documents.Internal
{
    public class ConfigurableXmlLayoutSerializer : XmlLayoutSerializer
    {
        /// <summary>
        /// Passes the manager straight to the base serializer.
        /// </summary>
        public ConfigurableXmlLayoutSerializer(DockingManager manager)
            : base(manager)
        {
        }

        public bool SkipDocuments { get; set; }
    }
}
