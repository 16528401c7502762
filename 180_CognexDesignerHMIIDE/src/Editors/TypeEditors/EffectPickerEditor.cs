/*
 * Registered as the "effect" editor for EffectBase values; on attach it also calls SetEffect, so
 * the combo box shows the entry matching the initial effect, or the first entry otherwise.
 */
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.TypeEditors;
using System;

namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    [ExportTypeEditor("effect", typeof(EffectBase))]
    internal class EffectPickerEditor : EffectComboBoxEditor
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            this.Editor.SetEffect(initialValue as EffectBase);
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = EffectComboBox.RealValueProperty;
        }
    }
}
