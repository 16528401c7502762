/*
 * Edits a boolean through a ComboBoxBooleanEditControl, binding the value to that control's own
 * Value dependency property.
 */
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("comboBox_boolean")]
    internal class ComboBoxBooleanEditor : TypeEditor<ComboBoxBooleanEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = ComboBoxBooleanEditControl.ValueProperty;
        }
    }
}
