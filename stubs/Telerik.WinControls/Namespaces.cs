// Stands in for the commercial WinForms control suite Telerik.WinControls: namespaces that the parts import (and the
// one designer attribute named from them); a namespace that the parts only import holds one empty marker.
namespace Telerik.WinControls.Themes { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Styles { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Interfaces { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.GridView { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.GridView { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.TabbedForm { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.RadTaskDialog { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Design { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Design
{
    /// <summary>Names a property's default for the designer; nothing reads it at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.All)]
    public sealed class RadDefaultValueAttribute : System.Attribute
    {
        public RadDefaultValueAttribute(string propertyName, System.Type ownerType) { PropertyName = propertyName; OwnerType = ownerType; }
        public string PropertyName { get; }
        public System.Type OwnerType { get; }
    }
}
namespace Telerik.WinControls.RenderingDimensions { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.RadDock { internal static class NamespaceMarker { } }
