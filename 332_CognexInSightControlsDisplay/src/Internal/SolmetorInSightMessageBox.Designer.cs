using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    partial class SolmetorInSightMessageBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private System.Windows.Forms.TableLayoutPanel pnlButtons;
        private Cognex.InSight.Controls.UI.Button btnOK;
        private Cognex.InSight.Controls.UI.Button btnNo;
        private Cognex.InSight.Controls.UI.Button btnClose;
        private Cognex.InSight.Controls.UI.Button btnCancel;
        private Cognex.InSight.Controls.UI.Button btnYes;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorInSightMessageBox));
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new Cognex.InSight.Controls.UI.Button();
            this.btnNo = new Cognex.InSight.Controls.UI.Button();
            this.btnClose = new Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.btnYes = new Cognex.InSight.Controls.UI.Button();
            this.pnlLayout.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.pnlLayout.SetColumnSpan(this.lblMessage, 2);
            this.lblMessage.Name = "lblMessage";
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.pnlButtons, 1, 1);
            this.pnlLayout.Controls.Add(this.lblMessage, 0, 0);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnOK, 0, 0);
            this.pnlButtons.Controls.Add(this.btnNo, 3, 0);
            this.pnlButtons.Controls.Add(this.btnClose, 4, 0);
            this.pnlButtons.Controls.Add(this.btnCancel, 1, 0);
            this.pnlButtons.Controls.Add(this.btnYes, 2, 0);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.RootElement.AccessibleDescription = resources.GetString("btnOK.RootElement.AccessibleDescription");
            this.btnOK.RootElement.AccessibleName = resources.GetString("btnOK.RootElement.AccessibleName");
            this.btnOK.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.RootElement.Alignment")));
            this.btnOK.RootElement.AngleTransform = ((float)(resources.GetObject("btnOK.RootElement.AngleTransform")));
            this.btnOK.RootElement.FlipText = ((bool)(resources.GetObject("btnOK.RootElement.FlipText")));
            this.btnOK.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnOK.RootElement.Margin")));
            this.btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnOK.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnOK.RootElement.Padding")));
            this.btnOK.RootElement.Text = resources.GetString("btnOK.RootElement.Text");
            this.btnOK.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnOK.RootElement.TextOrientation")));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.RootElement.AccessibleDescription = resources.GetString("btnNo.RootElement.AccessibleDescription");
            this.btnNo.RootElement.AccessibleName = resources.GetString("btnNo.RootElement.AccessibleName");
            this.btnNo.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnNo.RootElement.Alignment")));
            this.btnNo.RootElement.AngleTransform = ((float)(resources.GetObject("btnNo.RootElement.AngleTransform")));
            this.btnNo.RootElement.FlipText = ((bool)(resources.GetObject("btnNo.RootElement.FlipText")));
            this.btnNo.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnNo.RootElement.Margin")));
            this.btnNo.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnNo.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnNo.RootElement.Padding")));
            this.btnNo.RootElement.Text = resources.GetString("btnNo.RootElement.Text");
            this.btnNo.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnNo.RootElement.TextOrientation")));
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.RootElement.AccessibleDescription = resources.GetString("btnClose.RootElement.AccessibleDescription");
            this.btnClose.RootElement.AccessibleName = resources.GetString("btnClose.RootElement.AccessibleName");
            this.btnClose.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.RootElement.Alignment")));
            this.btnClose.RootElement.AngleTransform = ((float)(resources.GetObject("btnClose.RootElement.AngleTransform")));
            this.btnClose.RootElement.FlipText = ((bool)(resources.GetObject("btnClose.RootElement.FlipText")));
            this.btnClose.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnClose.RootElement.Margin")));
            this.btnClose.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnClose.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnClose.RootElement.Padding")));
            this.btnClose.RootElement.Text = resources.GetString("btnClose.RootElement.Text");
            this.btnClose.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnClose.RootElement.TextOrientation")));
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
            this.btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
            this.btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
            this.btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
            this.btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
            this.btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Padding")));
            this.btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
            this.btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.RootElement.AccessibleDescription = resources.GetString("btnYes.RootElement.AccessibleDescription");
            this.btnYes.RootElement.AccessibleName = resources.GetString("btnYes.RootElement.AccessibleName");
            this.btnYes.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnYes.RootElement.Alignment")));
            this.btnYes.RootElement.AngleTransform = ((float)(resources.GetObject("btnYes.RootElement.AngleTransform")));
            this.btnYes.RootElement.FlipText = ((bool)(resources.GetObject("btnYes.RootElement.FlipText")));
            this.btnYes.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnYes.RootElement.Margin")));
            this.btnYes.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnYes.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnYes.RootElement.Padding")));
            this.btnYes.RootElement.Text = resources.GetString("btnYes.RootElement.Text");
            this.btnYes.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnYes.RootElement.TextOrientation")));
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // SolmetorInSightMessageBox
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolmetorInSightMessageBox";
            this.RootElement.ApplyShapeToControl = true;
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
