/*
 * Abstract base for editors built on a WPF ComboBox, exposing the selector's SelectedValue as the
 * edited value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.IDE.TypeEditors
{
    public abstract class ComboBoxEditor : TypeEditor<ComboBox> 
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = Selector.SelectedValueProperty;
        }
    }
}
