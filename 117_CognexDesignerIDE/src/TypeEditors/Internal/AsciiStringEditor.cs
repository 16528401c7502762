using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    /// <summary>
    /// Text box that keeps only characters 0 to 127. Typed input is blocked before it lands, and
    /// pasted or bound text is stripped afterwards.
    /// </summary>
    [ExportTypeEditor("asciiStringEditorKey")]
    internal class AsciiStringEditor: TypeEditor<TextBox>
    {
        public override void BindTo(object source, string path)
        {
            var binding = new Binding(path) { Source = source, ValidatesOnDataErrors = true, ValidatesOnExceptions = true };
            binding.Mode = BindingMode.TwoWay;

            // PropertyChanged pushes every keystroke to the source, so validation errors appear
            // while typing rather than on focus loss.
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            var asciiBinding = binding;

            BindingOperations.SetBinding(Editor, ValueProperty, asciiBinding);
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            Editor.VerticalContentAlignment = VerticalAlignment.Center;

            // PreviewTextInput only covers typed text; paste and programmatic changes reach the
            // TextChanged handler instead.
            Editor.PreviewTextInput += PlaceStringValueIntoEditor;

            Editor.TextChanged += EditorOnTextChanged;
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = TextBox.TextProperty;
        }

        private void EditorOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            if (Editor.Text.Any(t => !IsAscii(t)))
            {
                // To prevent multiple events being fired unsubscribe
                Editor.TextChanged -= EditorOnTextChanged;

                // Get the number of characters that will get removed
                int nonAscii = Editor.Text.Count(c => !IsAscii(c));

                // Simply remove any non-Ascii characters
                Editor.Text = new string(Editor.Text.Where(IsAscii).ToArray());

                // Resubscribe
                Editor.TextChanged += EditorOnTextChanged;

                // The caret can only be placed from a single change. With several changes it stays
                // where resetting Text left it.
                if (textChangedEventArgs.Changes.Count != 1)
                {
                    return;
                }

                // Update the cursor location from the point it was pre-edit
                var textChange = textChangedEventArgs.Changes.Single();
                // nonAscii counts the whole text. Example: pasting 5 characters at offset 2, one
                // of them non-ASCII, puts the caret at 2 + 5 - 1 = 6.
                Editor.SelectionStart = textChange.Offset + textChange.AddedLength - nonAscii;
            }
        }

        private void PlaceStringValueIntoEditor(object sender, TextCompositionEventArgs e)
        {
            // Look for any character that is not within the Ascii allowable range, and
            // if we find one we want to prevent it from being entered
            if (e.Text.Any(c => !IsAscii(c)))
            {
                e.Handled = true;
            }
        }

        private bool IsAscii(char c)
        {
            const int DelPosition = 127;
            // 127 is DEL, the highest ASCII code. char is unsigned, so the lower bound always
            // holds.
            return (c >= 0) && (c <= DelPosition);
        }
    }
}
