using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The sensor's light settings (internal and external illumination, banks, strobe): the
    /// sensor's illumination resource through LightSettingsModel, whose properties write through
    /// to the sensor as they are set. While the dialog shows, live acquisition runs (the edit menu
    /// switches it off again on close when it had been off), so the effect is seen at once.
    /// </summary>
    internal class LightSettingsDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private readonly PropertyGrid grid;
        private readonly LightBankUserControl ctlBanks;
        private SolmetorInSightDisplay mDisplay;
        private LightSettingsModel mModel;

        public LightSettingsDialog()
        {
            grid = new PropertyGrid();
            ctlBanks = new LightBankUserControl();
            Button btnClose = new Button();

            SuspendLayout();
            Text = "Light Settings";
            ClientSize = new Size(420, 460);
            ctlBanks.SetBounds(8, 8, 404, 96);
            ctlBanks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grid.SetBounds(8, 112, 404, 304);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            grid.ToolbarVisible = false;
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.OK;
            btnClose.SetBounds(337, 426, 75, 25);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { ctlBanks, grid, btnClose });
            AcceptButton = btnClose;
            CancelButton = btnClose;
            MinimizeBox = false;
            MaximizeBox = false;
            ResumeLayout(false);

            ctlBanks.BankEnablesChanged += (sender, e) =>
            {
                if (mModel != null)
                {
                    mModel.BankEnables = ctlBanks.BankEnables;
                    grid.Refresh();
                }
            };
        }

        /// <summary>The display whose sensor's lights are set; null releases the sensor.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set
            {
                mDisplay = value;
                if (mModel != null)
                {
                    grid.SelectedObject = null;
                    mModel.Dispose();
                    mModel = null;
                }
                SolmetorInSight inSight = value != null ? value.InSightInternal : null;
                if (inSight != null && inSight.GetInternalIsp().SystemResource != null)
                {
                    mModel = new LightSettingsModel(inSight.GetInternalIsp().SystemResource);
                    ctlBanks.BankEnables = mModel.BankEnables;
                    grid.SelectedObject = mModel;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SolmetorInSight inSight = mDisplay != null ? mDisplay.InSightInternal : null;
            if (inSight != null && inSight.State != SolmetorInSightState.NotConnected && !inSight.LiveAcquisition)
            {
                inSight.LiveAcquisition = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mModel != null)
            {
                mModel.Dispose();
                mModel = null;
            }
            base.Dispose(disposing);
        }
    }
}
