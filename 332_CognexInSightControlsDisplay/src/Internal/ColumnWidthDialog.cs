using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Modal dialog that sets the width of the selected columns, as RowHeightDialog sets row
    /// heights: the width starts at the current column's, in the sheet's width units (1 to 2000).
    /// </summary>
    internal class ColumnWidthDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private readonly NumericUpDown numColumnWidth;

        /// <summary>Initializes the dialog with the initial column width and the sensor name shown in the title.</summary>
        public ColumnWidthDialog(int initialColumnWidth, string sensorName)
        {
            Label lblColumnWidth = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            numColumnWidth = new NumericUpDown();

            SuspendLayout();
            Text = (string.IsNullOrEmpty(sensorName) ? "" : sensorName + " - ") + "Column Width";
            lblColumnWidth.Text = "Column width:";
            lblColumnWidth.AutoSize = true;
            lblColumnWidth.Location = new Point(10, 14);
            numColumnWidth.Minimum = 1;
            numColumnWidth.Maximum = 2000;
            numColumnWidth.Location = new Point(110, 10);
            numColumnWidth.Width = 80;
            numColumnWidth.Value = Math.Max(numColumnWidth.Minimum, Math.Min(initialColumnWidth, numColumnWidth.Maximum));
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(34, 44);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(115, 44);
            ClientSize = new Size(200, 78);
            Controls.AddRange(new Control[] { lblColumnWidth, numColumnWidth, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            HelpRequested += (sender, e) => SolmetorHelpProvider.ShowHelp(e, InSightDisplay.ColumnWidthDialogHelpTopic);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>The column width that was entered.</summary>
        public int ColumnWidth
        {
            get { return (int)numColumnWidth.Value; }
        }
    }
}
