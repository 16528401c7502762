/*
 * Edits bool values with a CheckBox whose IsChecked state is the bound editor value, and shifts
 * the box 3 units right and 5 down so it lines up with other editors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("boolean", typeof(bool))]
    internal class BooleanEditor : TypeEditor<CheckBox>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = ToggleButton.IsCheckedProperty;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            Editor.Margin = new Thickness(3, 5, 0, 0);
        } 
    }
}
