namespace Cognex.InSight.Controls.UI
{
    partial class OkayCancelPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnCancel;
        private Button btnOkay;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private System.Windows.Forms.ErrorProvider erpOkayButtonError;
        private Button btnExtra;
        private System.Windows.Forms.ErrorProvider erpOkayButtonWarning;
        private Button btnApply;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OkayCancelPanel));
            pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            erpOkayButtonError = new System.Windows.Forms.ErrorProvider(components);
            erpOkayButtonWarning = new System.Windows.Forms.ErrorProvider(components);
            btnCancel = new Button();
            btnOkay = new Button();
            btnExtra = new Button();
            btnApply = new Button();
            pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(erpOkayButtonError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(erpOkayButtonWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnOkay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnExtra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnApply)).BeginInit();
            SuspendLayout();
            // 
            // pnlLayout
            // 
            resources.ApplyResources(pnlLayout, "pnlLayout");
            pnlLayout.Controls.Add(btnCancel, 3, 0);
            pnlLayout.Controls.Add(btnOkay, 2, 0);
            pnlLayout.Controls.Add(btnExtra, 1, 0);
            pnlLayout.Controls.Add(btnApply, 4, 0);
            pnlLayout.Name = "pnlLayout";
            // 
            // erpOkayButtonError
            // 
            erpOkayButtonError.ContainerControl = this;
            // 
            // erpOkayButtonWarning
            // 
            erpOkayButtonWarning.ContainerControl = this;
            resources.ApplyResources(erpOkayButtonWarning, "erpOkayButtonWarning");
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
            btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
            btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
            btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
            btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
            btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
            btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            btnCancel.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Padding")));
            btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
            btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnOkay
            // 
            resources.ApplyResources(btnOkay, "btnOkay");
            btnOkay.Name = "btnOkay";
            btnOkay.RootElement.AccessibleDescription = resources.GetString("btnOkay.RootElement.AccessibleDescription");
            btnOkay.RootElement.AccessibleName = resources.GetString("btnOkay.RootElement.AccessibleName");
            btnOkay.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOkay.RootElement.Alignment")));
            btnOkay.RootElement.AngleTransform = ((float)(resources.GetObject("btnOkay.RootElement.AngleTransform")));
            btnOkay.RootElement.FlipText = ((bool)(resources.GetObject("btnOkay.RootElement.FlipText")));
            btnOkay.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnOkay.RootElement.Margin")));
            btnOkay.RootElement.MinSize = new System.Drawing.Size(74, 24);
            btnOkay.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnOkay.RootElement.Padding")));
            btnOkay.RootElement.Text = resources.GetString("btnOkay.RootElement.Text");
            btnOkay.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnOkay.RootElement.TextOrientation")));
            btnOkay.Click += new System.EventHandler(btnOkay_Click);
            // 
            // btnExtra
            // 
            resources.ApplyResources(btnExtra, "btnExtra");
            btnExtra.Name = "btnExtra";
            btnExtra.RootElement.AccessibleDescription = resources.GetString("btnExtra.RootElement.AccessibleDescription");
            btnExtra.RootElement.AccessibleName = resources.GetString("btnExtra.RootElement.AccessibleName");
            btnExtra.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnExtra.RootElement.Alignment")));
            btnExtra.RootElement.AngleTransform = ((float)(resources.GetObject("btnExtra.RootElement.AngleTransform")));
            btnExtra.RootElement.FlipText = ((bool)(resources.GetObject("btnExtra.RootElement.FlipText")));
            btnExtra.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnExtra.RootElement.Margin")));
            btnExtra.RootElement.MinSize = new System.Drawing.Size(74, 24);
            btnExtra.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnExtra.RootElement.Padding")));
            btnExtra.RootElement.Text = resources.GetString("btnExtra.RootElement.Text");
            btnExtra.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnExtra.RootElement.TextOrientation")));
            btnExtra.Click += new System.EventHandler(OnExtraButtonClicked);
            // 
            // btnApply
            // 
            resources.ApplyResources(btnApply, "btnApply");
            btnApply.Name = "btnApply";
            btnApply.RootElement.AccessibleDescription = resources.GetString("btnApply.RootElement.AccessibleDescription");
            btnApply.RootElement.AccessibleName = resources.GetString("btnApply.RootElement.AccessibleName");
            btnApply.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnApply.RootElement.Alignment")));
            btnApply.RootElement.AngleTransform = ((float)(resources.GetObject("btnApply.RootElement.AngleTransform")));
            btnApply.RootElement.FlipText = ((bool)(resources.GetObject("btnApply.RootElement.FlipText")));
            btnApply.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnApply.RootElement.Margin")));
            btnApply.RootElement.MinSize = new System.Drawing.Size(74, 24);
            btnApply.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnApply.RootElement.Padding")));
            btnApply.RootElement.Text = resources.GetString("btnApply.RootElement.Text");
            btnApply.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnApply.RootElement.TextOrientation")));
            btnApply.Click += new System.EventHandler(OnApplyButtonClicked);
            // 
            // OkayCancelPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlLayout);
            Name = "OkayCancelPanel";
            pnlLayout.ResumeLayout(false);
            pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(erpOkayButtonError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(erpOkayButtonWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnOkay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnExtra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnApply)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
