/*
 * Base editor that ties the shared TypeEditor plumbing to EffectComboBox, using its RealValue
 * property as the edited value.
 */
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.HMI.IDE.Editors.TypeEditors;

namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    internal abstract class EffectComboBoxEditor : TypeEditor<EffectComboBox>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = EffectComboBox.RealValueProperty;
        }
    }

}
