/*
 * Lets the user set a SolmetorInSightDisplay's sheet zoom as a whole percentage, and writes each
 * change to the display's GridScale at once so the result shows while the dialog is open. The edit
 * and the display are linked both ways. Edits write GridScale, and the display's GridScaleChanged
 * rewrites the edit. mIgnoreSheetZoomChangeEvent stops each write from echoing back. Closing with
 * anything but OK restores the scale read in the constructor, and Cleanup detaches the handler
 * from the display.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class SheetZoomDialog : Dialog, IFenvavelPermissionBased
    {
        #region Private data fields

        /// <summary>
        /// Display whose GridScale is edited live; the dialog subscribes to its GridScaleChanged
        /// event in the constructor and unsubscribes in Cleanup.
        /// </summary>
        readonly SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// Set once the dialog closes without OK, so a late LostFocus from the edit cannot reapply
        /// the percentage after the scale was restored.
        /// </summary>
        bool mChangesCancelled;

        /// <summary>
        /// GridScale at the moment the dialog opened, put back when the dialog is cancelled.
        /// </summary>
        readonly double mInitialSheetZoomValue;
        /// <summary>
        /// True while this dialog is itself writing either the edit or GridScale, so the change
        /// event raised by that write is ignored instead of writing back; after a cancel it stays
        /// true for good.
        /// </summary>
        bool mIgnoreSheetZoomChangeEvent;

        #endregion

        #region Private methods

        public SheetZoomDialog(SolmetorInSightDisplay display, string sensorName)
        {
            this.InitializeComponent();

            string dialogTitlePrefix = "";
            // sensorName must not be null, since Equals is called on it; an empty name leaves the
            // title unprefixed, while "Cam1" yields "Cam1 - " in front of the designer title.
            if (!sensorName.Equals(""))
            {
                dialogTitlePrefix = sensorName + " - ";
            }
            this.Text = dialogTitlePrefix + this.Text;

            mDisplay = display;

            mInitialSheetZoomValue = display.GridScale;
            // The handlers are attached only after this assignment, so setting the starting
            // percentage (GridScale 1.5 gives 150) does not write back to the display.
            numSheetZoom.Value = (decimal)(mInitialSheetZoomValue * 100);

            mDisplay.GridScaleChanged += mDisplay_GridScaleChanged;
            this.numSheetZoom.ValueChanged += numSheetZoom_ValueChanged;
            this.numSheetZoom.LostFocus += numSheetZoom_LostFocus;

            ((IFenvavelPermissionBased)this).UpdatePermissionsFromISE();
        }

        void mDisplay_GridScaleChanged(object sender, EventArgs e)
        {
            UpdateSheetZoomText();
        }

        void UpdateSheetZoomText()
        {
            if (!mIgnoreSheetZoomChangeEvent)
            {
                double editValue = mDisplay.GridScale*100;
                int intEditValue = (int)editValue;

                double test = intEditValue;

                // Rounds half up to a whole percent: GridScale 1.235 gives 123.5, truncated to
                // 123, and since 123.5 >= 123.5 the edit shows 124; 0.994 gives 99.4 and stays 99.
                if (editValue >= test + 0.5)
                {
                    intEditValue++;
                }

                // The flag keeps the edit's ValueChanged from writing the rounded percentage back
                // into GridScale and dropping the fractional scale.
                mIgnoreSheetZoomChangeEvent = true;
                numSheetZoom.Value = intEditValue;
                mIgnoreSheetZoomChangeEvent = false;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                mChangesCancelled = true;
                // The flag is left set so the GridScaleChanged raised by the restore does not
                // touch the edit and no later edit event can change GridScale again.
                mIgnoreSheetZoomChangeEvent = true;
                mDisplay.GridScale = mInitialSheetZoomValue;
            }

            base.OnClosing(e);
        }

        protected override void Cleanup()
        {
            // Only the display's event needs detaching; the edit's handlers are on a control owned
            // by this dialog.
            mDisplay.GridScaleChanged -= mDisplay_GridScaleChanged;

            base.Cleanup();
        }

        void ProcessSheetZoomChange()
        {
            if (!mIgnoreSheetZoomChangeEvent)
            {
                // Setting the flag first stops the GridScaleChanged raised by this write from
                // rounding and rewriting the edit while the user types; 150 percent becomes
                // GridScale 1.5.
                mIgnoreSheetZoomChangeEvent = true;
                mDisplay.GridScale = (double)numSheetZoom.Value / 100;
                mIgnoreSheetZoomChangeEvent = false;
            }
        }

        void numSheetZoom_ValueChanged(object sender, EventArgs e)
        {
            ProcessSheetZoomChange();
        }

        void numSheetZoom_LostFocus(object sender, EventArgs e)
        {
            // Focus loss reapplies the current percentage, except once the dialog is closing after
            // a cancel.
            if (!mChangesCancelled)
            {
                ProcessSheetZoomChange();
            }
        }

        private void SheetZoomDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, global::Cognex.InSight.Controls.Display.Resources.InSightDisplay.SheetZoomDialogHelpTopic);
        }

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // The OK button and the edit are enabled only when the explorer user has modify
            // permission for "ISE.OPS"; the constructor requests a permission update via
            // UpdatePermissionsFromISE as its last step.
            bool hasModifyTaskPermission = explorerUser.HasModifyPermission("ISE.OPS");
            this.pnlOkCancel.OkEnabled = hasModifyTaskPermission;
            this.numSheetZoom.Enabled = hasModifyTaskPermission;
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetZoomDialog));
            this.lblSheetZoom = new System.Windows.Forms.Label();
            this.numSheetZoom = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblPercent = new System.Windows.Forms.Label();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.numSheetZoom)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSheetZoom
            // 
            resources.ApplyResources(this.lblSheetZoom, "lblSheetZoom");
            this.lblSheetZoom.Name = "lblSheetZoom";
            // 
            // numSheetZoom
            // 
            resources.ApplyResources(this.numSheetZoom, "numSheetZoom");
            this.numSheetZoom.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numSheetZoom.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSheetZoom.Name = "numSheetZoom";
            this.numSheetZoom.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblPercent
            // 
            resources.ApplyResources(this.lblPercent, "lblPercent");
            this.lblPercent.Name = "lblPercent";
            // 
            // pnlOkCancel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkCancel, 4);
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            this.pnlOkCancel.ShowCancelAsClose = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblSheetZoom, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.numSheetZoom, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPercent, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SheetZoomDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SheetZoomDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SheetZoomDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.numSheetZoom)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Components
        private System.ComponentModel.Container components;

        private System.Windows.Forms.Label lblSheetZoom;
        /// <summary>
        /// Holds the zoom as a percentage that InitializeComponent limits to 10 through 400, that
        /// is GridScale 0.1 to 4.0.
        /// </summary>
        private NumericEdit numSheetZoom;
        private System.Windows.Forms.Label lblPercent;
        private OkayCancelPanel pnlOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        #endregion
    }
}
