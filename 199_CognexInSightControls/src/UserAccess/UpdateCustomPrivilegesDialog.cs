/*
 * Dialog with two radio options, the first checked by default; OverwriteFenvavel reports whether
 * the second one is selected. After designer setup, the constructor grows each label and radio
 * button to the height its text needs at its current width. It then enlarges the client height to
 * fit their sum plus padding. Through IRequestResize it reports how far the main layout panel's
 * preferred size exceeds its current size, so a host can widen or heighten the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UserAccess
{
    public class UpdateCustomPrivilegesDialog : UI.Dialog, UI.Behavior.IRequestResize
    {
        private IContainer components = null;
        private TableLayoutPanel pnlUpdateCustomPrivileges;
        private TableLayoutPanel tableLayoutPanel2;
        private UI.OkayCancelPanel pnlOkCancel;
        private UI.Label lblMessage;
        private UI.Label lblOption;
        private UI.RadioButton optUpdateJobPrivileges;
        private UI.RadioButton optOverwriteServer;

        public bool OverwriteFenvavel
        {
            get { return optOverwriteServer.Checked; }
        }

        public UpdateCustomPrivilegesDialog()
        {
            InitializeComponent();
            AutoSizeLabelHeight();
        }

        #region IRequestResize Members

        UI.Behavior.ResizeRequest UI.Behavior.IRequestResize.GetResizeRequest()
        {
            UI.Behavior.ResizeRequest request = new InSight.Controls.UI.Behavior.ResizeRequest();
            // Example: preferred 300×200 against actual 280×220 gives a delta of (20, −20), so
            // only the width should change.
            request.DeltaSize = pnlUpdateCustomPrivileges.PreferredSize - pnlUpdateCustomPrivileges.Size;

            // A negative or zero delta never asks the dialog to shrink.
            request.ShouldChangeWidth = request.DeltaSize.Width > 0;
            request.ShouldChangeHeight = request.DeltaSize.Height > 0;
            return request;
        }

        #endregion

        private void AutoSizeLabelHeight()
        {
            pnlUpdateCustomPrivileges.SuspendLayout();
            // Measuring at the control's width with unbounded height gives the wrapped text
            // height; each control only grows, never shrinks.
            Size newLabelSize = TextRenderer.MeasureText(lblMessage.Text, this.Font, new Size(lblMessage.Width, int.MaxValue));
            if (newLabelSize.Height > lblMessage.Height)
            {
                lblMessage.Height = newLabelSize.Height;
            }
            newLabelSize = TextRenderer.MeasureText(lblOption.Text, this.Font, new Size(lblOption.Width, int.MaxValue));
            if (newLabelSize.Height > lblOption.Height)
            {
                lblOption.Height = newLabelSize.Height;
            }
            newLabelSize = TextRenderer.MeasureText(optUpdateJobPrivileges.Text, this.Font, new Size(optUpdateJobPrivileges.Width, int.MaxValue));
            if (newLabelSize.Height > optUpdateJobPrivileges.Height)
            {
                optUpdateJobPrivileges.Height = newLabelSize.Height;
            }
            newLabelSize = TextRenderer.MeasureText(optOverwriteServer.Text, this.Font, new Size(optOverwriteServer.Width, int.MaxValue));
            if (newLabelSize.Height > optOverwriteServer.Height)
            {
                optOverwriteServer.Height = newLabelSize.Height;
            }
            pnlUpdateCustomPrivileges.ResumeLayout(true);
            
            this.SuspendLayout();
            const int TotalVerticalPadding = 20; // label and control locations | the layout panel padding | rounding issues
            int neededHeight = TotalVerticalPadding + lblMessage.Height + lblOption.Height + optUpdateJobPrivileges.Height + optOverwriteServer.Height;
            // Math.Max keeps the designer height when it is already larger; the width is left as
            // it is.
            this.ClientSize = new Size(this.ClientSize.Width, Math.Max(this.ClientSize.Height, neededHeight));
            this.ResumeLayout(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateCustomPrivilegesDialog));
            this.pnlUpdateCustomPrivileges = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.lblMessage = new Cognex.InSight.Controls.UI.Label();
            this.lblOption = new Cognex.InSight.Controls.UI.Label();
            this.optUpdateJobPrivileges = new Cognex.InSight.Controls.UI.RadioButton();
            this.optOverwriteServer = new Cognex.InSight.Controls.UI.RadioButton();
            this.pnlUpdateCustomPrivileges.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optUpdateJobPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optOverwriteServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUpdateCustomPrivileges
            // 
            resources.ApplyResources(this.pnlUpdateCustomPrivileges, "pnlUpdateCustomPrivileges");
            this.pnlUpdateCustomPrivileges.Controls.Add(this.tableLayoutPanel2, 0, 5);
            this.pnlUpdateCustomPrivileges.Controls.Add(this.lblMessage, 0, 0);
            this.pnlUpdateCustomPrivileges.Controls.Add(this.lblOption, 0, 2);
            this.pnlUpdateCustomPrivileges.Controls.Add(this.optUpdateJobPrivileges, 0, 3);
            this.pnlUpdateCustomPrivileges.Controls.Add(this.optOverwriteServer, 0, 4);
            this.pnlUpdateCustomPrivileges.Name = "pnlUpdateCustomPrivileges";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.pnlOkCancel, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Name = "lblMessage";
            // 
            // lblOption
            // 
            this.lblOption.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblOption, "lblOption");
            this.lblOption.Name = "lblOption";
            // 
            // optUpdateJobPrivileges
            // 
            this.optUpdateJobPrivileges.Checked = true;
            resources.ApplyResources(this.optUpdateJobPrivileges, "optUpdateJobPrivileges");
            this.optUpdateJobPrivileges.Name = "optUpdateJobPrivileges";
            this.optUpdateJobPrivileges.TabStop = true;
            this.optUpdateJobPrivileges.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // optOverwriteServer
            // 
            this.optOverwriteServer.Checked = false;
            resources.ApplyResources(this.optOverwriteServer, "optOverwriteServer");
            this.optOverwriteServer.Name = "optOverwriteServer";
            // 
            // UpdateCustomPrivilegesDialog
            // 
            this.AutoResizeIfChildRequests = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlUpdateCustomPrivileges);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateCustomPrivilegesDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.pnlUpdateCustomPrivileges.ResumeLayout(false);
            this.pnlUpdateCustomPrivileges.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optUpdateJobPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optOverwriteServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
