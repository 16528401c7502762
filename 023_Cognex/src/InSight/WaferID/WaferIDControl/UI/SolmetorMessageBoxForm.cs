using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
    /// <summary>
    /// The message box that <see cref="SolmetorMessageBox"/> shows: a message, a standard icon, the buttons
    /// added to <see cref="Buttons"/> (each gives its Value as <see cref="Result"/>) and, when allowed, a
    /// check box to remember the answer. Closing the box otherwise counts as the cancel button.
    /// </summary>
    public class SolmetorMessageBoxForm : Form
    {
        private readonly List<SolmetorMessageBoxButton> buttons = new List<SolmetorMessageBoxButton>();
        private readonly CheckBox saveResponseCheckBox = new CheckBox { AutoSize = true };
        private readonly ToolTip toolTip = new ToolTip();

        public SolmetorMessageBoxForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StandardIcon = MessageBoxIcon.None;
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Message { get; set; }

        public MessageBoxIcon StandardIcon { get; set; }

        /// <summary>
        /// Gets the buttons, in the order they are shown.
        /// </summary>
        public IList<SolmetorMessageBoxButton> Buttons
        {
            get { return buttons; }
        }

        /// <summary>
        /// Gets or sets the button whose value closing the box gives.
        /// </summary>
        public SolmetorMessageBoxButton CustomCancelButton { get; set; }

        public bool AllowSaveResponse { get; set; }

        public string SaveResponseText { get; set; }

        /// <summary>
        /// Gets whether the user ticked the box to remember the answer.
        /// </summary>
        public bool SaveResponse
        {
            get { return saveResponseCheckBox.Checked; }
        }

        /// <summary>
        /// Gets the Value of the button that closed the box (kept after the form is disposed).
        /// </summary>
        public string Result { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(10) };
            Icon icon = GetIcon(StandardIcon);
            if (icon != null)
            {
                layout.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Size = icon.Size, Margin = new Padding(0, 0, 10, 0) }, 0, 0);
            }
            layout.Controls.Add(new Label { Text = Message, AutoSize = true, MaximumSize = new Size(420, 0) }, 1, 0);
            if (AllowSaveResponse)
            {
                saveResponseCheckBox.Text = SaveResponseText;
                layout.Controls.Add(saveResponseCheckBox, 1, 1);
            }

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Right };
            for (int i = buttons.Count - 1; i >= 0; i--)
            {
                SolmetorMessageBoxButton messageBoxButton = buttons[i];
                Button button = new Button { Text = messageBoxButton.Text, AutoSize = true, MinimumSize = new Size(75, 25) };
                button.Click += delegate
                {
                    Result = messageBoxButton.Value;
                    DialogResult = DialogResult.OK;
                };
                if (!String.IsNullOrEmpty(messageBoxButton.HelpText))
                {
                    toolTip.SetToolTip(button, messageBoxButton.HelpText);
                }
                buttonPanel.Controls.Add(button);
                if (i == 0)
                {
                    AcceptButton = button;
                }
            }
            layout.Controls.Add(buttonPanel, 0, 2);
            layout.SetColumnSpan(buttonPanel, 2);
            Controls.Add(layout);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (Result == null && CustomCancelButton != null)
            {
                Result = CustomCancelButton.Value;
            }
            base.OnFormClosing(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes the box when it has a cancel button, like the standard message box.
            if (keyData == Keys.Escape && CustomCancelButton != null)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                default: return null;
            }
        }
    }
}
