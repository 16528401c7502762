/*
 * Provides a text box editor, registered under the "asciiStringEditorKey" key, that keeps its text
 * to ASCII characters only. Typed input containing any non-ASCII character is rejected before it
 * reaches the box. Any non-ASCII text that still arrives by other routes is stripped after the
 * change. The box's Text is two-way bound to the source, so only the filtered string is pushed
 * back.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal {

using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using System.Windows;
using Xceed.Wpf.Toolkit;
using Cognex.Designer.IDE.Controls.Internal;
using System.Windows.Data;

[ExportTypeEditor("asciiStringEditorKey")]
internal class AsciiStringEditor : TypeEditor<TextBox> {
    public override void BindTo(object source, string path) {
        // Binding errors and exceptions thrown by the source setter both surface as validation
        // errors, and the source updates on every keystroke.
        var binding = new Binding(path)
         {
            Source = source,
            ValidatesOnDataErrors = true,
        };

        binding.ValidatesOnExceptions = true;
        binding.Mode = BindingMode.TwoWay;
        binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

        BindingOperations.SetBinding(this.Editor, ValueProperty, binding);
    }

    public override void Attach(object initialValue, Type expectedDataType, object[] options) {
        base.Attach(initialValue, expectedDataType, options);

        // Handlers are attached after base.Attach so that Editor is ready when they are added.
        Editor.PreviewTextInput += this.OnPreviewTextInput;
        Editor.TextChanged += this.HandleTextChange;

        this.Editor.VerticalContentAlignment = VerticalAlignment.Center;
    }

    protected override void SetValueDependencyProperty() {
        this.ValueProperty = TextBox.TextProperty;
    }

    private void HandleTextChange(object sender, TextChangedEventArgs e)
    {
        // Runs only when the text holds a character outside the ASCII range.
        while (this.Editor.Text.Any(c => !this.OnlyAcceptAscii(c)))
        {
            // Unsubscribing keeps the Text assignment below from re-entering this handler.
            this.Editor.TextChanged -= this.HandleTextChange;

            var InvalidCharCount = this.Editor.Text.Count(c => !this.OnlyAcceptAscii(c));

            this.Editor.Text = new String(this.Editor.Text.Where(c => this.OnlyAcceptAscii(c)).ToArray());

            this.Editor.TextChanged += this.HandleTextChange;

            if (e.Changes.Count == 1)
            {
                var change = e.Changes.Single();

                // The caret is moved back by the number of removed characters. For example, if
                // "aéb" is inserted at offset 2, then AddedLength is 3 with one invalid character,
                // so the caret lands at 2+3-1=4.
                this.Editor.SelectionStart = change.Offset + change.AddedLength - InvalidCharCount;
            }

            return;
        }
    }

    private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        // Lets the input through only when every character is ASCII. Otherwise it marks the input
        // handled, which drops the whole composition.
        if (!e.Text.Any(c => !this.OnlyAcceptAscii(c)))
        {
            return;
        }

        e.Handled = true;
    }

    private bool OnlyAcceptAscii(char c)
    {
        // True for character codes 0 through 127.
        return ((int)c >= (int)'\u0000') && ((int)c < (int)'\u0080');
    }
}
}
