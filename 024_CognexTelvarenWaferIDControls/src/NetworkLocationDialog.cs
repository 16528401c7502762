using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferID.Controls
{
    /// <summary>
    /// Asks for the path of a network location (e.g. \\server\share) for the file dialog's tree:
    /// <see cref="UserText"/> holds what was typed, <see cref="OKWasClicked"/> whether it was accepted.
    /// </summary>
    public class NetworkLocationDialog : Form
    {
        private readonly Label label;
        private readonly TextBox pathTextBox;
        private readonly Button okButton;
        private readonly Button cancelButton;

        public NetworkLocationDialog()
        {
            label = new Label { Text = "Network location:", Location = new Point(12, 15), AutoSize = true };
            pathTextBox = new TextBox { Location = new Point(12, 35), Width = 360 };
            okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, 70) };
            cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 70) };
            okButton.Click += new EventHandler(okButton_Click);

            Text = "Add Network Location";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(384, 105);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { label, pathTextBox, okButton, cancelButton });
        }

        /// <summary>
        /// True once the path was accepted with OK.
        /// </summary>
        public bool OKWasClicked { get; private set; }

        /// <summary>
        /// The path that was typed.
        /// </summary>
        public string UserText
        {
            get { return pathTextBox.Text; }
            set { pathTextBox.Text = value; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            OKWasClicked = true;
        }
    }
}
