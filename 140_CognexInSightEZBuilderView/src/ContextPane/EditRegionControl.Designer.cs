namespace Cognex.InSight.EZBuilderView.ContextPane
{
    partial class EditRegionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditRegionControl));
            this.tpnlEditRegion = new System.Windows.Forms.TableLayoutPanel();
            this.lblInstructions = new Cognex.Controls.Label();
            this.btnOK = new Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.btnReset = new Cognex.InSight.Controls.UI.Button();
            this.tpnlOKCancel = new System.Windows.Forms.TableLayoutPanel();
            this.mActionObjectList = new Cognex.InSight.Controls.SolmetorActionObjectList(this.components);
            this.tpnlEditRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            this.tpnlOKCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlEditRegion
            // 
            resources.ApplyResources(this.tpnlEditRegion, "tpnlEditRegion");
            this.tpnlEditRegion.Controls.Add(this.lblInstructions, 0, 0);
            this.tpnlEditRegion.Controls.Add(this.btnReset, 1, 2);
            this.tpnlEditRegion.Controls.Add(this.tpnlOKCancel, 1, 1);
            this.tpnlEditRegion.Name = "tpnlEditRegion";
            // 
            // lblInstructions
            // 
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
            this.tpnlEditRegion.SetColumnSpan(this.lblInstructions, 3);
            this.lblInstructions.Name = "lblInstructions";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.RootElement.AccessibleDescription = resources.GetString("btnOK.RootElement.AccessibleDescription");
            this.btnOK.RootElement.AccessibleName = resources.GetString("btnOK.RootElement.AccessibleName");
            this.btnOK.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.RootElement.Alignment")));
            this.btnOK.RootElement.AngleTransform = ((float)(resources.GetObject("btnOK.RootElement.AngleTransform")));
            this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 3, 74, 24);
            this.btnOK.RootElement.FlipText = ((bool)(resources.GetObject("btnOK.RootElement.FlipText")));
            this.btnOK.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnOK.RootElement.Margin")));
            this.btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnOK.RootElement.StretchHorizontally = true;
            this.btnOK.RootElement.StretchVertically = true;
            this.btnOK.RootElement.Text = resources.GetString("btnOK.RootElement.Text");
            this.btnOK.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnOK.RootElement.TextOrientation")));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
            this.btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
            this.btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
            this.btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(103, 3, 74, 24);
            this.btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
            this.btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.RootElement.StretchHorizontally = true;
            this.btnCancel.RootElement.StretchVertically = true;
            this.btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
            this.btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.RootElement.AccessibleDescription = resources.GetString("btnReset.RootElement.AccessibleDescription");
            this.btnReset.RootElement.AccessibleName = resources.GetString("btnReset.RootElement.AccessibleName");
            this.btnReset.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReset.RootElement.Alignment")));
            this.btnReset.RootElement.AngleTransform = ((float)(resources.GetObject("btnReset.RootElement.AngleTransform")));
            this.btnReset.RootElement.ControlBounds = new System.Drawing.Rectangle(105, 139, 174, 24);
            this.btnReset.RootElement.FlipText = ((bool)(resources.GetObject("btnReset.RootElement.FlipText")));
            this.btnReset.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnReset.RootElement.Margin")));
            this.btnReset.RootElement.MinSize = new System.Drawing.Size(174, 24);
            this.btnReset.RootElement.Text = resources.GetString("btnReset.RootElement.Text");
            this.btnReset.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnReset.RootElement.TextOrientation")));
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // tpnlOKCancel
            // 
            resources.ApplyResources(this.tpnlOKCancel, "tpnlOKCancel");
            this.tpnlOKCancel.Controls.Add(this.btnOK, 0, 0);
            this.tpnlOKCancel.Controls.Add(this.btnCancel, 2, 0);
            this.tpnlOKCancel.Name = "tpnlOKCancel";
            // 
            // EditRegionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tpnlEditRegion);
            this.Name = "EditRegionControl";
            this.tpnlEditRegion.ResumeLayout(false);
            this.tpnlEditRegion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            this.tpnlOKCancel.ResumeLayout(false);
            this.tpnlOKCancel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tpnlEditRegion;
        private Cognex.Controls.Label lblInstructions;
        private Cognex.InSight.Controls.UI.Button btnOK;
        private Cognex.InSight.Controls.UI.Button btnCancel;
        private Cognex.InSight.Controls.UI.Button btnReset;
        private Cognex.InSight.Controls.SolmetorActionObjectList mActionObjectList;
        private System.Windows.Forms.TableLayoutPanel tpnlOKCancel;
    }
}
