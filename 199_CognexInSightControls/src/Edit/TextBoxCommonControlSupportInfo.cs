/*
 * Two adapters expose a text box's selection and its clipboard and select-all operations through
 * the CommonControlSupportInfo members. One adapter wraps a WinForms TextBox and the other a
 * UI.TextBox. Each stores its box once in the constructor and forwards every member directly to
 * it, with no state or logic of its own.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Edit {
    public sealed class TextBoxCommonControlSupportInfo : CommonControlSupportInfo
    {
        private readonly TextBox mTextBox;

        /// <summary>
        /// The box is stored without a check, so passing null makes the first member call throw
        /// NullReferenceException.
        /// </summary>
        public TextBoxCommonControlSupportInfo(TextBox textBox)
        {
            mTextBox = textBox;
        }

        /// <summary>
        /// Read live from the box on each access, so the values always reflect the current
        /// selection.
        /// </summary>
        internal override string SelectedText => this.mTextBox.SelectedText;

        internal override int SelectionLength => this.mTextBox.SelectionLength;

        internal override int SelectionStart => this.mTextBox.SelectionStart;

        internal override void Copy()
        {
            mTextBox.Copy();
        }

        internal override void Cut()
        {
            mTextBox.Cut();
        }

        internal override void Paste()
        {
            mTextBox.Paste();
        }

        internal override void SelectAll()
        {
            mTextBox.SelectAll();
        }
    }

    public sealed class UITextBoxCommonControlSupportInfo : CommonControlSupportInfo
    {
        private readonly UI.TextBox mTextBox;

        /// <summary>
        /// Same forwarding as the WinForms adapter, with the same behaviour when given null.
        /// </summary>
        public UITextBoxCommonControlSupportInfo(UI.TextBox textBox)
        {
            mTextBox = textBox;
        }

        internal override string SelectedText => this.mTextBox.SelectedText;

        internal override int SelectionLength => this.mTextBox.SelectionLength;

        internal override int SelectionStart => this.mTextBox.SelectionStart;

        internal override void Copy()
        {
            mTextBox.Copy();
        }

        internal override void Cut()
        {
            mTextBox.Cut();
        }

        internal override void Paste()
        {
            mTextBox.Paste();
        }

        internal override void SelectAll()
        {
            mTextBox.SelectAll();
        }
    }
}
