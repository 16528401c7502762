/*
 * A dialog for editing a constant value, optionally restricted to an expected type held by the
 * embedded value editor. Value prefers the value held by the editor's current sub-editor. On OK,
 * focus is moved on first, and then the value is checked. A valid value closes the dialog with
 * DialogResult true; an invalid one shows a message naming the expected type.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    internal partial class ConstantValueEditorDialog : DesignerDialogWindow
    {
        public ConstantValueEditorDialog()
        {
            InitializeComponent();
            OkButtonClicked += OnOkButtonClicked;
        }

        public Type ExpectedDataType
        {
            get { return valueEditor.ExpectedDataType; }
            set { valueEditor.ExpectedDataType = value; }
        }

        public object Value
        {
            get
            {
                if (valueEditor.CurrentEditor != null)
                {
                    return valueEditor.CurrentEditor.GetEditorValue();
                }
                return valueEditor.Value;
            }
            set { valueEditor.Value = value; }
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Moving focus on first lets edits that apply when the editor loses focus take effect
            // before Value is read.
            valueEditor.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            if (IsValueValid())
            {
                DialogResult = true;
                return;
            }

            Type expectedType = ExpectedDataType;
            string typeName = expectedType != null ? expectedType.Name : null;
            MessageBox.Show(string.Format(Properties.Resources.InvalidConstantValue, typeName), Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        private bool IsValueValid()
        {
            // With no expected type, any value, including null, is accepted.
            if (ExpectedDataType == null)
            {
                return true;
            }

            object value = Value;
            if (value != null)
            {
                // For example, an int passes when object is expected, but a string fails when int
                // is expected.
                return ExpectedDataType.IsAssignableFrom(value.GetType());
            }

            // A null value passes for reference types and for Nullable<int>, whose underlying type
            // is int, but fails for a plain int.
            if (!ExpectedDataType.IsValueType)
            {
                return true;
            }

            return Nullable.GetUnderlyingType(ExpectedDataType) != null;
        }
    }
}
