/*
 * Edits Type-valued properties through a TypeSelectorControl. Its SelectedValue replaces whatever
 * value property the base call assigned.
 */
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("Type")]
    internal class TypeTypeEditor : TypeEditor<TypeSelectorControl>
    {
        protected override void SetValueDependencyProperty()
        {
            base.SetValueDependencyProperty();
            ValueProperty = TypeSelectorControl.SelectedValueProperty;
        }
    }
}
