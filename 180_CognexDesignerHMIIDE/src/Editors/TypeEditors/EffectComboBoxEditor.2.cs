/*
 * Base type editor that hosts an EffectComboBox and uses its RealValue property as the edited
 * value.
 */
#region COGNEX
using Cognex.Designer.IDE.TypeEditors;
using Extensibility;
#endregion

namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    /// <summary>
    /// EffectComboBoxEditor combobox drop-down editor
    /// </summary>
     internal abstract class EffectComboBoxEditor : TypeEditor<EffectComboBox>
    {
        protected override void SetValueDependencyProperty()
        {
            base.ValueProperty = EffectComboBox.RealValueProperty;
        }
    }
}
