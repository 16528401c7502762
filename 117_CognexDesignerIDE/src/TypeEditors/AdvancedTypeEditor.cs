/*
 * Wraps an AdvancedEditor control as a type editor whose edited value is the control's
 * ValueProperty; Attach only records the expected type and options through the base class.
 */
using System;
using System.Windows;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;

namespace Cognex.Designer.IDE.TypeEditors
{
    public class AdvancedTypeEditor : TypeEditor<AdvancedEditor>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = AdvancedEditor.ValueProperty;
        }
    }
}
