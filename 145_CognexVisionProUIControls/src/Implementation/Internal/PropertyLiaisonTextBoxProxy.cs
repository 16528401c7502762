/*
 * Connects a WinForms TextBox to the liaison control-proxy contract. The text is exposed as a
 * string Value, and a value change is reported when the box is validated or Return is released.
 * The background color shows whether an edit is unwritten, queued or written. The key handlers and
 * Validating all end in OnValueChanged, which compares the current text with _validatedText, the
 * last text known to be written, so validating unchanged text again raises no second change. The
 * Value setter and ResetToInitialState both reset that tracking.
 */
using MivaNix;
using EventArgs = System.EventArgs;
using ArgumentNullException = System.ArgumentNullException;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using MivaNix.Meta;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// The constructor attaches the handlers and Dispose detaches them; the proxy never disposes
    /// the TextBox itself.
    /// </summary>
    internal class PropertyLiaisonTextBoxProxy : PropertyLiaisonControlProxy
    {
        public PropertyLiaisonTextBoxProxy(TextBox textBox)
        {
            if (textBox == null)
                throw new ArgumentNullException("textBox");

            _textBox = textBox;
            _textBox.KeyUp += _textBox_KeyUp;
            _textBox.KeyDown += _textBox_KeyDown;
            // Forced on because Validating, the main commit trigger here, is raised only for
            // controls with CausesValidation set.
            _textBox.CausesValidation = true;
            _textBox.Validating += _textBox_Validating;
        }

        protected override void Dispose()
        {
            _textBox.KeyUp -= _textBox_KeyUp;
            _textBox.KeyDown -= _textBox_KeyDown;
            _textBox.Validating -= _textBox_Validating;
        }

        protected override object Value
        {
            get
            {
                return _textBox.Text;
            }
            set
            {
                _textBox.Text = (string)value;
                // Reads back Text rather than storing value, so the recorded text is exactly what
                // the box holds; the next Validating without an edit then raises no change.
                _validatedText = _textBox.Text;
                if (!_textBox.ReadOnly)
                    _textBox.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
            }
        }

        protected override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        protected override void OnValueChanged(ValueChangedEventArgs e)
        {
            // Raised on every validation, even when no change event follows, so touch listeners
            // always hear about it.
            OnControlTouched(new EventArgs());
            ValueChangedEventHandler handler = MValueChangedDelegate;

            if (handler != null)
            {
                // A null _validatedText, set after a queued update or a reset, forces the handler
                // to run even when the text looks unchanged.
                if (_validatedText == null || _validatedText != _textBox.Text)
                {
                    handler(this, e);
                    // The handler sets Queued when it defers the write; the text is then not
                    // treated as written, so a later validation with the same text reports it
                    // again.
                    if (e.Queued)
                    {
                        _validatedText = null;
                        if (!_textBox.ReadOnly)
                            _textBox.BackColor = ToolPropertyProvider.UserChangeQueuedBackColor;
                    }
                    else
                    {
                        _validatedText = _textBox.Text;
                        if (!_textBox.ReadOnly)
                            _textBox.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
                    }
                }
                else if (_validatedText == _textBox.Text && !_textBox.ReadOnly)
                    _textBox.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
            }
        }

        protected override void ResetToInitialState()
        {
            _textBox.Text = "";
            _validatedText = null;
            if (!_textBox.ReadOnly)
                _textBox.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
        }

        /// <summary>
        /// Maps each mode onto Enabled and ReadOnly; the two read-only modes get the default color,
        /// all others the written color.
        /// </summary>
        protected override void SetAccessMode(AccessModeConstants state)
        {
            if (state == AccessModeConstants.DisabledAndReadOnly)
            {
                _textBox.Enabled = false;
                _textBox.ReadOnly = true;
            }
            else if (state == AccessModeConstants.Disabled)
            {
                _textBox.Enabled = false;
                _textBox.ReadOnly = false;
            }
            else if (state == AccessModeConstants.ReadOnly)
            {
                _textBox.ReadOnly = true;
                _textBox.Enabled = true;
            }
            else
            {
                _textBox.ReadOnly = false;
                _textBox.Enabled = true;
            }
            if (state == AccessModeConstants.DisabledAndReadOnly || state == AccessModeConstants.ReadOnly)
                _textBox.BackColor = ToolPropertyProvider.DefaultBackColor;
            else
                _textBox.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
        }

        protected override void SetValidationParameters(IPropertyMeta propertyDescriptor)
        {
            if (propertyDescriptor != null)
                _ = propertyDescriptor.IsReadOnly;
        }

        private void _textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys only move the caret, so they leave the color alone; every other key,
            // modifiers included, marks the text as changed but not written.
            if ((e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)) && !_textBox.ReadOnly)
                _textBox.BackColor = ToolPropertyProvider.UserChangeNotWrittenBackColor;
        }

        private void _textBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Return commits the edit at once through the same path as Validating,
            // without moving focus.
            if (e.KeyCode == Keys.Return && !_textBox.ReadOnly)
                _textBox_Validating(_textBox, new CancelEventArgs());
        }

        private void _textBox_Validating(object sender, CancelEventArgs e)
        {
            // Never sets Cancel, so focus can always leave the box, whatever the handler decides.
            ValueChangedEventArgs args = new ValueChangedEventArgs();
            OnValueChanged(args);
        }

        private readonly TextBox _textBox;
        /// <summary>
        /// Last text known to be written to the property, or null after a reset or while an update
        /// is queued.
        /// </summary>
        private string _validatedText;
    }
}
