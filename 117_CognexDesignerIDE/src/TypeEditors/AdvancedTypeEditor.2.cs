using System;
using System.Windows;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// Defines a type editor for the <see cref="Cognex.Designer.IDE.Controls.AdvancedEditor"/>.
    /// </summary>
    public class AdvancedTypeEditor : TypeEditor<Cognex.Designer.IDE.Controls.AdvancedEditor>
    {
        /// <summary>
        /// Initializes the property editor for use.
        /// </summary>
        /// <param name="initialValue">The initial value.</param>
        /// <param name="expectedDataType">The data type the editor is expected to edit.</param>
        /// <param name="options">The custom options.</param>
        public override void Attach(
            System.Object initialValue,
            System.Type expectedDataType,
            System.Object[] options)
        {
            // Only records the expected type and options through the base class; the advanced
            // editor needs no extra setup.
            base.Attach(initialValue, expectedDataType, options);
        }

        protected override void SetValueDependencyProperty()
        {
            // Points the shared binding and value reads at the advanced editor's own Value
            // property, so BindTo and GetEditorValue target it.
            base.ValueProperty = Cognex.Designer.IDE.Controls.AdvancedEditor.ValueProperty;
        }
    }
} // end of type editor for the advanced editor.
