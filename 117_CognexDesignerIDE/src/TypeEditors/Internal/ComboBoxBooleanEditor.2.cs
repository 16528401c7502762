/*
 * Registers under the "comboBox_boolean" key an editor whose value is ComboBoxBooleanEditControl's
 * own Value property.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal {

using Cognex.Designer.IDE.Controls.Internal;

[ExportTypeEditor("comboBox_boolean")]
internal class ComboBoxBooleanEditor : TypeEditor<ComboBoxBooleanEditControl> {
    protected override void SetValueDependencyProperty() {
        this.ValueProperty = ComboBoxBooleanEditControl.ValueProperty;
    }
}
}
