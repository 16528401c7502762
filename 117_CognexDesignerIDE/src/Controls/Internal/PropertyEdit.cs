/*
 * Presents one parameter as a labelled editor: setting Parameter pushes its name, editor id,
 * options, default value and data type into the inner editor, whose value Value then reads and
 * writes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal
{
	public partial class PropertyEdit : UserControl
	{
		public PropertyEdit()
		{
			InitializeComponent();
            GotFocus += (s, e) =>
            {
                // Forwards focus to the inner editor when the control itself got it or keyboard
                // focus is not yet inside, so typing goes to the editor.
                if (IsFocused || !IsKeyboardFocusWithin)
                {
                    editor.Focus();
                }
            };			
            Focusable=true;    
		}

		public Core.Parameter Parameter
		{
			get { return m_parameter; }
			set
			{
				m_parameter = value;
				SetPropertyEditor();
			}
		}

		public object Value
		{
			get { return editor.Value; }
			set { editor.Value = value; }
		}

		private Core.Parameter m_parameter;

		private void SetPropertyEditor()
		{
			lblName.Content = m_parameter.DisplayName;
			editor.TypeEditorID = m_parameter.EditorName;
			editor.TypeEditorOptions = (object[])m_parameter.EditorOptions;
			editor.Value = m_parameter.DefaultValue;
			editor.ExpectedDataType = m_parameter.DataType;
		}
	}
}
