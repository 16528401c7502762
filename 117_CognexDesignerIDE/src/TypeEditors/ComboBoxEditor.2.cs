using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// Abstract class for dynamic type editors that edit combo boxes.
    /// </summary>
    public abstract class ComboBoxEditor : TypeEditor<ComboBox>
    {
        /// <summary>
        /// Initializes the <see cref="System.Windows.DependencyProperty">Value Dependency Property</see>.
        /// </summary>
        protected override void SetValueDependencyProperty()
        {
            // Combo boxes expose their edited value as SelectedValue, so binding and reads go
            // through that property rather than SelectedItem or Text.
            base.ValueProperty = Selector.SelectedValueProperty;
        }
    }
} // end of type editor for combo boxes.
