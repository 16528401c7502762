/*
 * Lets the user set the display's grid opacity as a transparency percentage and applies each
 * change to the SolmetorInSightDisplay at once, as a live preview. The opacity at construction is
 * kept, so closing with any result other than OK puts it back. A flag set at that point stops a
 * later focus-loss event from writing the edited value again. The OK button and the number field
 * are enabled only when the explorer user has modify permission.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.UI;

using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;


namespace Cognex.InSight.Controls.Display.Internal {
    using Resources;


    class GridOpacityDialog : Dialog, IFenvavelPermissionBased {
        private System.ComponentModel.Container components;
        private Cognex.InSight.Controls.UI.NumericEdit numTransparency;
        private System.Windows.Forms.Label lblTransparency;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        private readonly SolmetorInSightDisplay mDisplay;
        private bool mChangesCancelled;
        private readonly double mInitialGridOpacity;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridOpacityDialog));
            this.numTransparency = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblTransparency = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize) (this.numTransparency)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this)).BeginInit();
            this.SuspendLayout();
            // 
            // numTransparency
            // 
            resources.ApplyResources(this.numTransparency, "numTransparency");
            this.numTransparency.Name = "numTransparency";
            // 
            // lblTransparency
            // 
            resources.ApplyResources(this.lblTransparency, "lblTransparency");
            this.lblTransparency.Name = "lblTransparency";
            // 
            // lblPercent
            // 
            resources.ApplyResources(this.lblPercent, "lblPercent");
            this.lblPercent.Name = "lblPercent";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblTransparency, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPercent, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.numTransparency, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkayCancel, 5);
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // GridOpacityDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GridOpacityDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GridOpacityDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize) (this.numTransparency)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this)).EndInit();
            this.ResumeLayout(false);
        }

        private GridOpacityDialog() {
            InitializeComponent();
        }

        public GridOpacityDialog(SolmetorInSightDisplay display, string sensorName)
            : this() {
            mDisplay = display;
            // Captured before any edit so that OnClosing can restore it on cancel.
            mInitialGridOpacity = display.GridOpacity;
            string prefix = "";
            if (!sensorName.Equals("")) {
                prefix = sensorName + " - ";
            }
            Text = prefix + Text;

            // Transparency is the complement of opacity, so an opacity of 0.25 shows as 75. The
            // handlers are attached only after this, so setting the starting value does not write
            // back to the display.
            numTransparency.Value = (decimal) ((1.0 - mInitialGridOpacity) * 100.0);
            this.numTransparency.ValueChanged += numTransparency_ValueChanged;
            this.numTransparency.LostFocus += numTransparency_LostFocus;

            this.UpdatePermissionsFromISE();
        }


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            // Any result except OK counts as a cancel, including closing from the title bar.
            if (this.DialogResult != DialogResult.OK) {
                mChangesCancelled = true;
                if (mDisplay != null) {
                    mDisplay.GridOpacity = mInitialGridOpacity;
                }
            }
            base.OnClosing(e);
        }

        private void numTransparency_ValueChanged(object sender, EventArgs e) {
            mDisplay.GridOpacity = 1.0 - ((double) numTransparency.Value / 100.0);
        }

        /// <summary>
        /// Once a cancel has been recorded, the value is not applied again, because doing so would
        /// overwrite the restored opacity.
        /// </summary>
        private void numTransparency_LostFocus(object sender, EventArgs e) {
            if (!mChangesCancelled) {
                mDisplay.GridOpacity = 1.0 - ((double) numTransparency.Value / 100.0);
            }
        }

        private void GridOpacityDialog_HelpRequested(object sender, HelpEventArgs hlpevent) {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.GridOpacityDialogHelpTopic);
        }

        /// <summary>
        /// Only explorerUser is consulted; inSightUser plays no part.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser) {
            var userCanModify = explorerUser.HasModifyPermission("ISE.OPS");
            this.pnlOkayCancel.OkEnabled = userCanModify;
            this.numTransparency.Enabled = userCanModify;
        }
    }
}
