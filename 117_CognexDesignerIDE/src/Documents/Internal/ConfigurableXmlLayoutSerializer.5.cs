/*
 * Extends AvalonDock's XML layout serializer for a docking manager with two settable flags,
 * SkipDocuments and SkipProtected.
 */
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace Cognex.Designer.IDE.Documents.Internal;

public class ConfigurableXmlLayoutSerializer : XmlLayoutSerializer
{
    public ConfigurableXmlLayoutSerializer(DockingManager manager)
        : base(manager)
    {
    }

    public bool SkipDocuments { get; set; }
    public bool SkipProtected { get; set; }
}
