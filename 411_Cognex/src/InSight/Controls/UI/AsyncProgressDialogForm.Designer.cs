namespace Cognex.InSight.Controls.UI
{
    partial class AsyncProgressDialogForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private Label lblMessage;
        private System.Windows.Forms.TableLayoutPanel tblProgressBars;
        private ProgressBar progressBar;
        private Telerik.WinControls.UI.RadWaitingBar marqueeBar;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsyncProgressDialogForm));
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblMessage = new Label();
            this.tblProgressBars = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar = new ProgressBar();
            this.marqueeBar = new Telerik.WinControls.UI.RadWaitingBar();
            this.btnCancel = new Button();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).BeginInit();
            this.tblProgressBars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.lblMessage, 0, 0);
            this.pnlLayout.Controls.Add(this.tblProgressBars, 0, 1);
            this.pnlLayout.Controls.Add(this.btnCancel, 0, 2);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.RootElement.AccessibleDescription = resources.GetString("lblMessage.RootElement.AccessibleDescription");
            this.lblMessage.RootElement.AccessibleName = resources.GetString("lblMessage.RootElement.AccessibleName");
            this.lblMessage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.RootElement.Alignment")));
            this.lblMessage.RootElement.AngleTransform = ((float)(resources.GetObject("lblMessage.RootElement.AngleTransform")));
            this.lblMessage.RootElement.FlipText = ((bool)(resources.GetObject("lblMessage.RootElement.FlipText")));
            this.lblMessage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblMessage.RootElement.Margin")));
            this.lblMessage.RootElement.MinSize = new System.Drawing.Size(450, 30);
            this.lblMessage.RootElement.Text = resources.GetString("lblMessage.RootElement.Text");
            this.lblMessage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblMessage.RootElement.TextOrientation")));
            // 
            // tblProgressBars
            // 
            resources.ApplyResources(this.tblProgressBars, "tblProgressBars");
            this.tblProgressBars.Controls.Add(this.progressBar, 0, 0);
            this.tblProgressBars.Controls.Add(this.marqueeBar, 1, 0);
            this.tblProgressBars.Name = "tblProgressBars";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.RootElement.AccessibleDescription = resources.GetString("progressBar.RootElement.AccessibleDescription");
            this.progressBar.RootElement.AccessibleName = resources.GetString("progressBar.RootElement.AccessibleName");
            this.progressBar.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("progressBar.RootElement.Alignment")));
            this.progressBar.RootElement.AngleTransform = ((float)(resources.GetObject("progressBar.RootElement.AngleTransform")));
            this.progressBar.RootElement.FlipText = ((bool)(resources.GetObject("progressBar.RootElement.FlipText")));
            this.progressBar.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("progressBar.RootElement.Margin")));
            this.progressBar.RootElement.Text = resources.GetString("progressBar.RootElement.Text");
            this.progressBar.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("progressBar.RootElement.TextOrientation")));
            this.progressBar.Value = 0;
            // 
            // marqueeBar
            // 
            resources.ApplyResources(this.marqueeBar, "marqueeBar");
            this.marqueeBar.Name = "marqueeBar";
            this.marqueeBar.RootElement.AccessibleDescription = resources.GetString("marqueeBar.RootElement.AccessibleDescription");
            this.marqueeBar.RootElement.AccessibleName = resources.GetString("marqueeBar.RootElement.AccessibleName");
            this.marqueeBar.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("marqueeBar.RootElement.Alignment")));
            this.marqueeBar.RootElement.AngleTransform = ((float)(resources.GetObject("marqueeBar.RootElement.AngleTransform")));
            this.marqueeBar.RootElement.FlipText = ((bool)(resources.GetObject("marqueeBar.RootElement.FlipText")));
            this.marqueeBar.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("marqueeBar.RootElement.Margin")));
            this.marqueeBar.RootElement.Text = resources.GetString("marqueeBar.RootElement.Text");
            this.marqueeBar.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("marqueeBar.RootElement.TextOrientation")));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
            this.btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
            this.btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
            this.btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
            this.btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
            this.btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
            this.btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AsyncProgressDialogForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.pnlLayout);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AsyncProgressDialogForm";
            this.RootElement.ApplyShapeToControl = true;
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).EndInit();
            this.tblProgressBars.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
