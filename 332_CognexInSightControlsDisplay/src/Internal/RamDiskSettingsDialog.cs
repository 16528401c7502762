using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Sets the size of the sensor's RAM disk (SolmetorSettings.RamDiskSize); the caller writes
    /// Subject back to the sensor on OK, which restarts the RAM disk with the new size.
    /// </summary>
    internal class RamDiskSettingsDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private readonly NumericUpDown numRamDiskSize;
        private SolmetorSettings mSubject;

        public RamDiskSettingsDialog()
        {
            Label lblRamDisk = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            numRamDiskSize = new NumericUpDown();

            SuspendLayout();
            Text = InSightDisplay.RamDiskSettingsDialogTitle;
            lblRamDisk.Text = InSightDisplay.RamDisk;
            lblRamDisk.AutoSize = true;
            lblRamDisk.Location = new Point(10, 14);
            numRamDiskSize.Minimum = 0;
            numRamDiskSize.Maximum = int.MaxValue;
            numRamDiskSize.Location = new Point(110, 10);
            numRamDiskSize.Width = 100;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(54, 44);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(135, 44);
            ClientSize = new Size(220, 78);
            Controls.AddRange(new Control[] { lblRamDisk, numRamDiskSize, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            HelpRequested += (sender, e) => SolmetorHelpProvider.ShowHelp(e, InSightDisplay.RamDiskDialogHelpTopic);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>The sensor the settings belong to.</summary>
        public SolmetorInSight InSight { get; set; }

        /// <summary>The sensor's settings; the size shown is read from and written to it.</summary>
        public SolmetorSettings Subject
        {
            get { return mSubject; }
            set
            {
                mSubject = value;
                numRamDiskSize.Enabled = value != null && value.RamDiskSupported;
                if (value != null)
                {
                    numRamDiskSize.Value = Math.Max(0, value.RamDiskSize);
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK && mSubject != null)
            {
                mSubject.RamDiskSize = (int)numRamDiskSize.Value;
            }
            base.OnClosing(e);
        }
    }
}
