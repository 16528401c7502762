namespace Cognex.InSight.Validation.Wizard
{
    partial class SelectFailedImagesControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Cognex.InSight.Controls.UI.TreeView treeImageDirectories;
        private System.Windows.Forms.ImageList imgTreeIcons;
        private System.Windows.Forms.Panel pnlGoodBad;
        private Cognex.InSight.Controls.UI.RadioButton rbtnBad;
        private Cognex.InSight.Controls.UI.RadioButton rbtnGood;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Label lblNoImage;
        private Telerik.WinControls.UI.RadContextMenu radContextMenu1;
        private Telerik.WinControls.UI.RadMenuItem mnuGood;
        private Telerik.WinControls.UI.RadMenuItem mnuBad;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFailedImagesControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlGoodBad = new System.Windows.Forms.Panel();
            this.rbtnBad = new Cognex.InSight.Controls.UI.RadioButton();
            this.rbtnGood = new Cognex.InSight.Controls.UI.RadioButton();
            this.treeImageDirectories = new Cognex.InSight.Controls.UI.TreeView();
            this.imgTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.radContextMenu1 = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuGood = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuBad = new Telerik.WinControls.UI.RadMenuItem();
            this.lblNoImage = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlGoodBad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnBad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnGood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageDirectories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlGoodBad);
            this.splitContainer1.Panel1.Controls.Add(this.treeImageDirectories);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblNoImage);
            this.splitContainer1.Panel2.Controls.Add(this.txtComment);
            this.splitContainer1.Panel2.Controls.Add(this.lblComment);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox);
            // 
            // pnlGoodBad
            // 
            resources.ApplyResources(this.pnlGoodBad, "pnlGoodBad");
            this.pnlGoodBad.Controls.Add(this.rbtnBad);
            this.pnlGoodBad.Controls.Add(this.rbtnGood);
            this.pnlGoodBad.Name = "pnlGoodBad";
            // 
            // rbtnBad
            // 
            this.rbtnBad.Checked = false;
            resources.ApplyResources(this.rbtnBad, "rbtnBad");
            this.rbtnBad.Name = "rbtnBad";
            this.rbtnBad.TabStop = true;
            // 
            // rbtnGood
            // 
            this.rbtnGood.Checked = false;
            resources.ApplyResources(this.rbtnGood, "rbtnGood");
            this.rbtnGood.Name = "rbtnGood";
            this.rbtnGood.TabStop = true;
            this.rbtnGood.CheckedChanged += new System.EventHandler(this.rbtnGoodBad_CheckedChanged);
            // 
            // treeImageDirectories
            // 
            resources.ApplyResources(this.treeImageDirectories, "treeImageDirectories");
            this.treeImageDirectories.CheckBoxes = true;
            this.treeImageDirectories.HideSelection = false;
            this.treeImageDirectories.ImageIndex = 0;
            this.treeImageDirectories.ImageList = this.imgTreeIcons;
            this.treeImageDirectories.Name = "treeImageDirectories";
            this.treeImageDirectories.RadContextMenu = this.radContextMenu1;
            this.treeImageDirectories.SpacingBetweenNodes = -1;
            this.treeImageDirectories.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeImageDirectories_SelectedNodeChanged);
            this.treeImageDirectories.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.treeImageDirectories_NodeCheckedChanged);
            this.treeImageDirectories.DoubleClick += new System.EventHandler(this.treeImageDirectories_DoubleClick);
            // 
            // imgTreeIcons
            // 
            this.imgTreeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgTreeIcons, "imgTreeIcons");
            this.imgTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // radContextMenu1
            // 
            this.radContextMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuGood,
            this.mnuBad});
            // 
            // mnuGood
            // 
            resources.ApplyResources(this.mnuGood, "mnuGood");
            this.mnuGood.IsChecked = true;
            this.mnuGood.Name = "mnuGood";
            this.mnuGood.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.mnuGood.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuGood.Click += new System.EventHandler(this.mnuGood_Activate);
            // 
            // mnuBad
            // 
            resources.ApplyResources(this.mnuBad, "mnuBad");
            this.mnuBad.Name = "mnuBad";
            this.mnuBad.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuBad.Click += new System.EventHandler(this.mnuBad_Activate);
            // 
            // lblNoImage
            // 
            resources.ApplyResources(this.lblNoImage, "lblNoImage");
            this.lblNoImage.Name = "lblNoImage";
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // lblComment
            // 
            resources.ApplyResources(this.lblComment, "lblComment");
            this.lblComment.Name = "lblComment";
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            // 
            // SelectFailedImagesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SelectFailedImagesControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.pnlGoodBad.ResumeLayout(false);
            this.pnlGoodBad.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnBad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnGood)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageDirectories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
