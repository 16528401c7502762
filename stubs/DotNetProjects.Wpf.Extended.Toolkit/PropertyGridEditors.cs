// Stands in for the property grid's numeric editors of the Extended WPF Toolkit (Xceed.Wpf.Toolkit.PropertyGrid.Editors):
// each is the up-down control of its type, as the grid shows it.
namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors
{
    public class PropertyGridEditorSByteUpDown : SByteUpDown
    {
    }

    public class PropertyGridEditorUIntegerUpDown : UIntegerUpDown
    {
    }

    public class PropertyGridEditorULongUpDown : ULongUpDown
    {
    }

    public class PropertyGridEditorUShortUpDown : UShortUpDown
    {
    }
}
