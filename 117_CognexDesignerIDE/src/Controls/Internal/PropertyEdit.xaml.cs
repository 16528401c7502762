/*
 * A user control that shows a label and a type editor for one Parameter. Assigning Parameter
 * copies the parameter's display name, editor id, options, default value and data type into these
 * child controls. Value reads and writes the editor directly, so it reflects later user edits.
 * Focus given to the control is passed on to the editor.
 */
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Core;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.IDE.Controls.Internal
{    
    public partial class PropertyEdit : UserControl
    {
        public PropertyEdit()
        {
            InitializeComponent();

            // Lets the control take focus by tabbing or a Focus call, so it can pass that focus to
            // the editor.
            Focusable = true;
            GotFocus += PropertyEdit_GotFocus;
        }

        private void PropertyEdit_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus is routed and also fires when a child gains focus; this check skips that
            // case so a focused child keeps its focus.
            if(IsFocused || IsKeyboardFocusWithin == false)
            {
                editor.Focus();
            }
        }

        private Parameter m_Parameter;
        public Parameter Parameter
        {
            get { return m_Parameter; }
            // Update runs on every assignment; assigning null throws a NullReferenceException
            // inside Update.
            set { m_Parameter = value; Update(); }
        }

        public object Value
        {
            get { return editor.Value; }
            set { editor.Value = value; }
        }

        private void Update()
        {
            lblName.Content = m_Parameter.DisplayName;

            editor.TypeEditorID = m_Parameter.EditorName;
            // EditorOptions must be null or an object[]; any other type throws
            // InvalidCastException.
            editor.TypeEditorOptions = (object[])m_Parameter.EditorOptions;
            // Each Parameter assignment resets Value to the default, so Value should be set after
            // Parameter.
            editor.Value = m_Parameter.DefaultValue;
            editor.ExpectedDataType = m_Parameter.DataType;
        }
    }
}
