namespace Cognex.InSight.EZBuilderView {
    using Cognex.InSight;
    using Cognex.InSight.EZBuilderView.Controls;
    
    
    partial class AddEditToolControl {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code



        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditToolControl));
            this.cboAddToolImage = new Cognex.InSight.Controls.UI.DropDownList();
            this.panelInstructions = new System.Windows.Forms.Panel();
            this.lblDirections = new Cognex.InSight.Controls.UI.Label();
            this.cboRegionOption0 = new Cognex.InSight.Controls.UI.DropDownList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new Cognex.InSight.EZBuilderView.Controls.EZButton();
            this.btnOK = new Cognex.InSight.EZBuilderView.Controls.EZButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cboRegionOption1 = new Cognex.InSight.Controls.UI.DropDownList();
            this.labelToolImage = new Cognex.InSight.Controls.UI.Label();
            this.labelRegionOption0 = new Cognex.InSight.Controls.UI.Label();
            this.labelRegionOption1 = new Cognex.InSight.Controls.UI.Label();
            this.mActionObjectList = new Cognex.InSight.Controls.SolmetorActionObjectList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cboAddToolImage)).BeginInit();
            this.panelInstructions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDirections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRegionOption0)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboRegionOption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelToolImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRegionOption0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRegionOption1)).BeginInit();
            this.SuspendLayout();
            // 
            // cboAddToolImage
            // 
            this.cboAddToolImage.AutoCompleteDisplayMember = "Text";
            resources.ApplyResources(this.cboAddToolImage, "cboAddToolImage");
            this.cboAddToolImage.DisplayMember = "Text";
            this.cboAddToolImage.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboAddToolImage.Name = "cboAddToolImage";
            this.cboAddToolImage.RootElement.AccessibleDescription = resources.GetString("cboAddToolImage.RootElement.AccessibleDescription");
            this.cboAddToolImage.RootElement.AccessibleName = resources.GetString("cboAddToolImage.RootElement.AccessibleName");
            this.cboAddToolImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboAddToolImage.RootElement.Alignment")));
            this.cboAddToolImage.RootElement.AngleTransform = ((float)(resources.GetObject("cboAddToolImage.RootElement.AngleTransform")));
            this.cboAddToolImage.RootElement.FlipText = ((bool)(resources.GetObject("cboAddToolImage.RootElement.FlipText")));
            this.cboAddToolImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboAddToolImage.RootElement.Margin")));
            this.cboAddToolImage.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboAddToolImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboAddToolImage.RootElement.Padding")));
            this.cboAddToolImage.RootElement.Text = resources.GetString("cboAddToolImage.RootElement.Text");
            this.cboAddToolImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboAddToolImage.RootElement.TextOrientation")));
            this.cboAddToolImage.SelectedTextValue = null;
            this.cboAddToolImage.SuspendSelectionEvents = false;
            this.cboAddToolImage.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CboAddToolImageSelectedIndexChanged);
            // 
            // panelInstructions
            // 
            resources.ApplyResources(this.panelInstructions, "panelInstructions");
            this.panelInstructions.Controls.Add(this.lblDirections);
            this.panelInstructions.Name = "panelInstructions";
            // 
            // lblDirections
            // 
            this.lblDirections.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.lblDirections, "lblDirections");
            this.lblDirections.Name = "lblDirections";
            this.lblDirections.RootElement.AccessibleDescription = resources.GetString("lblDirections.RootElement.AccessibleDescription");
            this.lblDirections.RootElement.AccessibleName = resources.GetString("lblDirections.RootElement.AccessibleName");
            this.lblDirections.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDirections.RootElement.Alignment")));
            this.lblDirections.RootElement.AngleTransform = ((float)(resources.GetObject("lblDirections.RootElement.AngleTransform")));
            this.lblDirections.RootElement.FlipText = ((bool)(resources.GetObject("lblDirections.RootElement.FlipText")));
            this.lblDirections.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblDirections.RootElement.Margin")));
            this.lblDirections.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblDirections.RootElement.Padding")));
            this.lblDirections.RootElement.Text = resources.GetString("lblDirections.RootElement.Text");
            this.lblDirections.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblDirections.RootElement.TextOrientation")));
            // 
            // cboRegionOption0
            // 
            this.cboRegionOption0.AutoCompleteDisplayMember = "Text";
            resources.ApplyResources(this.cboRegionOption0, "cboRegionOption0");
            this.cboRegionOption0.DisplayMember = "Text";
            this.cboRegionOption0.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboRegionOption0.Name = "cboRegionOption0";
            this.cboRegionOption0.RootElement.AccessibleDescription = resources.GetString("cboRegionOption0.RootElement.AccessibleDescription");
            this.cboRegionOption0.RootElement.AccessibleName = resources.GetString("cboRegionOption0.RootElement.AccessibleName");
            this.cboRegionOption0.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboRegionOption0.RootElement.Alignment")));
            this.cboRegionOption0.RootElement.AngleTransform = ((float)(resources.GetObject("cboRegionOption0.RootElement.AngleTransform")));
            this.cboRegionOption0.RootElement.FlipText = ((bool)(resources.GetObject("cboRegionOption0.RootElement.FlipText")));
            this.cboRegionOption0.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboRegionOption0.RootElement.Margin")));
            this.cboRegionOption0.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboRegionOption0.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboRegionOption0.RootElement.Padding")));
            this.cboRegionOption0.RootElement.Text = resources.GetString("cboRegionOption0.RootElement.Text");
            this.cboRegionOption0.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboRegionOption0.RootElement.TextOrientation")));
            this.cboRegionOption0.SelectedTextValue = null;
            this.cboRegionOption0.SuspendSelectionEvents = false;
            this.cboRegionOption0.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CboRegionSelectionSelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Image = null;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Image = null;
            this.btnOK.Name = "btnOK";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cboRegionOption1, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboRegionOption0, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboAddToolImage, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelToolImage, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelRegionOption0, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelRegionOption1, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cboRegionOption1
            // 
            this.cboRegionOption1.AutoCompleteDisplayMember = "Text";
            resources.ApplyResources(this.cboRegionOption1, "cboRegionOption1");
            this.cboRegionOption1.DisplayMember = "Text";
            this.cboRegionOption1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboRegionOption1.Name = "cboRegionOption1";
            this.cboRegionOption1.RootElement.AccessibleDescription = resources.GetString("cboRegionOption1.RootElement.AccessibleDescription");
            this.cboRegionOption1.RootElement.AccessibleName = resources.GetString("cboRegionOption1.RootElement.AccessibleName");
            this.cboRegionOption1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboRegionOption1.RootElement.Alignment")));
            this.cboRegionOption1.RootElement.AngleTransform = ((float)(resources.GetObject("cboRegionOption1.RootElement.AngleTransform")));
            this.cboRegionOption1.RootElement.FlipText = ((bool)(resources.GetObject("cboRegionOption1.RootElement.FlipText")));
            this.cboRegionOption1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboRegionOption1.RootElement.Margin")));
            this.cboRegionOption1.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboRegionOption1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboRegionOption1.RootElement.Padding")));
            this.cboRegionOption1.RootElement.Text = resources.GetString("cboRegionOption1.RootElement.Text");
            this.cboRegionOption1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboRegionOption1.RootElement.TextOrientation")));
            this.cboRegionOption1.SelectedTextValue = null;
            this.cboRegionOption1.SuspendSelectionEvents = false;
            this.cboRegionOption1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CboRegionSelectionSelectedIndexChanged);
            // 
            // labelToolImage
            // 
            this.labelToolImage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelToolImage, "labelToolImage");
            this.labelToolImage.Name = "labelToolImage";
            this.labelToolImage.RootElement.AccessibleDescription = resources.GetString("labelToolImage.RootElement.AccessibleDescription");
            this.labelToolImage.RootElement.AccessibleName = resources.GetString("labelToolImage.RootElement.AccessibleName");
            this.labelToolImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("labelToolImage.RootElement.Alignment")));
            this.labelToolImage.RootElement.AngleTransform = ((float)(resources.GetObject("labelToolImage.RootElement.AngleTransform")));
            this.labelToolImage.RootElement.FlipText = ((bool)(resources.GetObject("labelToolImage.RootElement.FlipText")));
            this.labelToolImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("labelToolImage.RootElement.Margin")));
            this.labelToolImage.RootElement.MinSize = new System.Drawing.Size(0, 5);
            this.labelToolImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("labelToolImage.RootElement.Padding")));
            this.labelToolImage.RootElement.Text = resources.GetString("labelToolImage.RootElement.Text");
            this.labelToolImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("labelToolImage.RootElement.TextOrientation")));
            // 
            // labelRegionOption0
            // 
            this.labelRegionOption0.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelRegionOption0, "labelRegionOption0");
            this.labelRegionOption0.Name = "labelRegionOption0";
            this.labelRegionOption0.RootElement.AccessibleDescription = resources.GetString("labelRegionOption0.RootElement.AccessibleDescription");
            this.labelRegionOption0.RootElement.AccessibleName = resources.GetString("labelRegionOption0.RootElement.AccessibleName");
            this.labelRegionOption0.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRegionOption0.RootElement.Alignment")));
            this.labelRegionOption0.RootElement.AngleTransform = ((float)(resources.GetObject("labelRegionOption0.RootElement.AngleTransform")));
            this.labelRegionOption0.RootElement.FlipText = ((bool)(resources.GetObject("labelRegionOption0.RootElement.FlipText")));
            this.labelRegionOption0.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("labelRegionOption0.RootElement.Margin")));
            this.labelRegionOption0.RootElement.MinSize = new System.Drawing.Size(0, 5);
            this.labelRegionOption0.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("labelRegionOption0.RootElement.Padding")));
            this.labelRegionOption0.RootElement.Text = resources.GetString("labelRegionOption0.RootElement.Text");
            this.labelRegionOption0.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("labelRegionOption0.RootElement.TextOrientation")));
            // 
            // labelRegionOption1
            // 
            this.labelRegionOption1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelRegionOption1, "labelRegionOption1");
            this.labelRegionOption1.Name = "labelRegionOption1";
            this.labelRegionOption1.RootElement.AccessibleDescription = resources.GetString("labelRegionOption1.RootElement.AccessibleDescription");
            this.labelRegionOption1.RootElement.AccessibleName = resources.GetString("labelRegionOption1.RootElement.AccessibleName");
            this.labelRegionOption1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRegionOption1.RootElement.Alignment")));
            this.labelRegionOption1.RootElement.AngleTransform = ((float)(resources.GetObject("labelRegionOption1.RootElement.AngleTransform")));
            this.labelRegionOption1.RootElement.FlipText = ((bool)(resources.GetObject("labelRegionOption1.RootElement.FlipText")));
            this.labelRegionOption1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("labelRegionOption1.RootElement.Margin")));
            this.labelRegionOption1.RootElement.MinSize = new System.Drawing.Size(0, 5);
            this.labelRegionOption1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("labelRegionOption1.RootElement.Padding")));
            this.labelRegionOption1.RootElement.Text = resources.GetString("labelRegionOption1.RootElement.Text");
            this.labelRegionOption1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("labelRegionOption1.RootElement.TextOrientation")));
            // 
            // AddEditToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelInstructions);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddEditToolControl";
            ((System.ComponentModel.ISupportInitialize)(this.cboAddToolImage)).EndInit();
            this.panelInstructions.ResumeLayout(false);
            this.panelInstructions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDirections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRegionOption0)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboRegionOption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelToolImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRegionOption0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRegionOption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Cognex.InSight.Controls.UI.DropDownList cboAddToolImage;
        private Cognex.InSight.EZBuilderView.Controls.EZButton btnOK;
        private Cognex.InSight.EZBuilderView.Controls.EZButton btnCancel;
        private System.Windows.Forms.Panel panelInstructions;
        private Cognex.InSight.Controls.UI.Label lblDirections;
        private Cognex.InSight.Controls.UI.DropDownList cboRegionOption0;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Cognex.InSight.Controls.UI.DropDownList cboRegionOption1;
        private Cognex.InSight.Controls.UI.Label labelToolImage;
        private Cognex.InSight.Controls.UI.Label labelRegionOption0;
        private Cognex.InSight.Controls.UI.Label labelRegionOption1;
        private Cognex.InSight.Controls.SolmetorActionObjectList mActionObjectList;
    }
}
