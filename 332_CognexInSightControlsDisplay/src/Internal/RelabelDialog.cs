// Written for this project: the OCV font and OmniFont trainers relabel a character or a segment
// through RelabelDialog(index), LabelString and the dialog result; no part holds the dialog.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Asks for a new label. Index is the segment (or 0 for the selected character) the label is for,
    /// handed back to the Closed handler; LabelString is the text shown first and, after OK, the text entered.
    /// </summary>
    internal class RelabelDialog : Form
    {
        private readonly TextBox mLabel = new TextBox();

        public RelabelDialog(int index)
        {
            Index = index;
            Text = "Relabel";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 72);

            mLabel.SetBounds(10, 10, 240, 20);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.SetBounds(94, 40, 75, 23);
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(175, 40, 75, 23);
            Controls.AddRange(new Control[] { mLabel, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public int Index { get; private set; }

        public string LabelString
        {
            get { return mLabel.Text; }
            set { mLabel.Text = value ?? string.Empty; }
        }
    }
}
