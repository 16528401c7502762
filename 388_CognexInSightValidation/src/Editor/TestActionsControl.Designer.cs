namespace Cognex.InSight.Validation.Editor
{
    partial class TestActionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestActionsControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grpTests = new Cognex.InSight.Controls.UI.GroupBox();
            this.pnlTests = new System.Windows.Forms.TableLayoutPanel();
            this.treeAssertions = new Cognex.InSight.Controls.UI.TreeView();
            this.imgAssertions = new System.Windows.Forms.ImageList(this.components);
            this.btnAddSettings = new Cognex.InSight.Controls.UI.Button();
            this.btnRename = new Cognex.InSight.Controls.UI.Button();
            this.btnDelete = new Cognex.InSight.Controls.UI.Button();
            this.btnAddFolder = new Cognex.InSight.Controls.UI.Button();
            this.btnAddAssertion = new Cognex.InSight.Controls.UI.Button();
            this.grpSymbols = new Cognex.InSight.Controls.UI.GroupBox();
            this.treeSymbols = new Cognex.InSight.Controls.UI.TreeView();
            this.imgSymbols = new System.Windows.Forms.ImageList(this.components);
            this.grpAssertion = new Cognex.InSight.Controls.UI.GroupBox();
            this.lblAssertionType = new System.Windows.Forms.Label();
            this.cboAssertionType = new Cognex.InSight.Controls.UI.DropDownList();
            this.pnlEditControl = new System.Windows.Forms.Panel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpTests.SuspendLayout();
            this.pnlTests.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeAssertions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAssertion)).BeginInit();
            this.grpSymbols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeSymbols)).BeginInit();
            this.grpAssertion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAssertionType)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grpTests);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grpSymbols);
            // 
            // grpTests
            // 
            this.grpTests.Controls.Add(this.pnlTests);
            resources.ApplyResources(this.grpTests, "grpTests");
            this.grpTests.Name = "grpTests";
            this.grpTests.TabStop = false;
            // 
            // pnlTests
            // 
            resources.ApplyResources(this.pnlTests, "pnlTests");
            this.pnlTests.Controls.Add(this.treeAssertions, 0, 0);
            this.pnlTests.Controls.Add(this.btnAddSettings, 1, 4);
            this.pnlTests.Controls.Add(this.btnRename, 1, 2);
            this.pnlTests.Controls.Add(this.btnDelete, 1, 3);
            this.pnlTests.Controls.Add(this.btnAddFolder, 1, 0);
            this.pnlTests.Controls.Add(this.btnAddAssertion, 1, 1);
            this.pnlTests.Name = "pnlTests";
            // 
            // treeAssertions
            // 
            this.treeAssertions.AllowEdit = true;
            resources.ApplyResources(this.treeAssertions, "treeAssertions");
            this.treeAssertions.HideSelection = false;
            this.treeAssertions.ImageIndex = 0;
            this.treeAssertions.ImageList = this.imgAssertions;
            this.treeAssertions.Name = "treeAssertions";
            this.treeAssertions.PathSeparator = ".";
            // 
            // 
            // 
            this.treeAssertions.RootElement.AccessibleDescription = resources.GetString("treeAssertions.RootElement.AccessibleDescription");
            this.treeAssertions.RootElement.AccessibleName = resources.GetString("treeAssertions.RootElement.AccessibleName");
            this.treeAssertions.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("treeAssertions.RootElement.Alignment")));
            this.treeAssertions.RootElement.AngleTransform = ((float)(resources.GetObject("treeAssertions.RootElement.AngleTransform")));
            this.treeAssertions.RootElement.FlipText = ((bool)(resources.GetObject("treeAssertions.RootElement.FlipText")));
            this.treeAssertions.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("treeAssertions.RootElement.Margin")));
            this.treeAssertions.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("treeAssertions.RootElement.Padding")));
            this.treeAssertions.RootElement.Text = resources.GetString("treeAssertions.RootElement.Text");
            this.treeAssertions.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("treeAssertions.RootElement.TextOrientation")));
            this.pnlTests.SetRowSpan(this.treeAssertions, 6);
            this.treeAssertions.SpacingBetweenNodes = -1;
            this.treeAssertions.ValueChanging += new Telerik.WinControls.UI.TreeNodeValueChangingEventHandler(this.treeAssertions_ValueChanging);
            this.treeAssertions.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeAssertions_SelectedNodeChanged);
            // 
            // imgAssertions
            // 
            this.imgAssertions.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgAssertions, "imgAssertions");
            this.imgAssertions.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnAddSettings
            // 
            resources.ApplyResources(this.btnAddSettings, "btnAddSettings");
            this.btnAddSettings.Name = "btnAddSettings";
            // 
            // 
            // 
            this.btnAddSettings.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAddSettings.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddSettings.RootElement.Padding")));
            this.btnAddSettings.Click += new System.EventHandler(this.btnAddSettings_Click);
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.Name = "btnRename";
            // 
            // 
            // 
            this.btnRename.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRename.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRename.RootElement.Padding")));
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            // 
            // 
            // 
            this.btnDelete.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDelete.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDelete.RootElement.Padding")));
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddFolder
            // 
            resources.ApplyResources(this.btnAddFolder, "btnAddFolder");
            this.btnAddFolder.Name = "btnAddFolder";
            // 
            // 
            // 
            this.btnAddFolder.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAddFolder.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddFolder.RootElement.Padding")));
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnAddAssertion
            // 
            resources.ApplyResources(this.btnAddAssertion, "btnAddAssertion");
            this.btnAddAssertion.Name = "btnAddAssertion";
            // 
            // 
            // 
            this.btnAddAssertion.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAddAssertion.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddAssertion.RootElement.Padding")));
            this.btnAddAssertion.Click += new System.EventHandler(this.btnAddAssertion_Click);
            // 
            // grpSymbols
            // 
            this.grpSymbols.Controls.Add(this.treeSymbols);
            resources.ApplyResources(this.grpSymbols, "grpSymbols");
            this.grpSymbols.Name = "grpSymbols";
            this.grpSymbols.TabStop = false;
            // 
            // treeSymbols
            // 
            resources.ApplyResources(this.treeSymbols, "treeSymbols");
            this.treeSymbols.HideSelection = false;
            this.treeSymbols.ImageIndex = 0;
            this.treeSymbols.ImageList = this.imgSymbols;
            this.treeSymbols.Name = "treeSymbols";
            this.treeSymbols.PathSeparator = ".";
            this.treeSymbols.SpacingBetweenNodes = -1;
            this.treeSymbols.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeSymbols_SelectedNodeChanged);
            // 
            // imgSymbols
            // 
            this.imgSymbols.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgSymbols, "imgSymbols");
            this.imgSymbols.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // grpAssertion
            // 
            resources.ApplyResources(this.grpAssertion, "grpAssertion");
            this.grpAssertion.Controls.Add(this.lblAssertionType);
            this.grpAssertion.Controls.Add(this.cboAssertionType);
            this.grpAssertion.Controls.Add(this.pnlEditControl);
            this.grpAssertion.Name = "grpAssertion";
            this.grpAssertion.TabStop = false;
            // 
            // lblAssertionType
            // 
            resources.ApplyResources(this.lblAssertionType, "lblAssertionType");
            this.lblAssertionType.Name = "lblAssertionType";
            // 
            // cboAssertionType
            // 
            resources.ApplyResources(this.cboAssertionType, "cboAssertionType");
            this.cboAssertionType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboAssertionType.Name = "cboAssertionType";
            // 
            // 
            // 
            this.cboAssertionType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboAssertionType.SelectedTextValue = null;
            // 
            // pnlEditControl
            // 
            resources.ApplyResources(this.pnlEditControl, "pnlEditControl");
            this.pnlEditControl.Name = "pnlEditControl";
            // 
            // TestActionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.grpAssertion);
            this.Name = "TestActionsControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.grpTests.ResumeLayout(false);
            this.pnlTests.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeAssertions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAssertion)).EndInit();
            this.grpSymbols.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeSymbols)).EndInit();
            this.grpAssertion.ResumeLayout(false);
            this.grpAssertion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboAssertionType)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Cognex.InSight.Controls.UI.GroupBox grpAssertion;
        private System.Windows.Forms.ImageList imgSymbols;
        private System.Windows.Forms.ImageList imgAssertions;
        private System.Windows.Forms.Label lblAssertionType;
        private Cognex.InSight.Controls.UI.DropDownList cboAssertionType;
        private System.Windows.Forms.Panel pnlEditControl;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Cognex.InSight.Controls.UI.GroupBox grpTests;
        private Cognex.InSight.Controls.UI.TreeView treeAssertions;
        private Cognex.InSight.Controls.UI.GroupBox grpSymbols;
        private Cognex.InSight.Controls.UI.TreeView treeSymbols;
        private Cognex.InSight.Controls.UI.Button btnRename;
        private Cognex.InSight.Controls.UI.Button btnAddSettings;
        private Cognex.InSight.Controls.UI.Button btnAddFolder;
        private Cognex.InSight.Controls.UI.Button btnDelete;
        private Cognex.InSight.Controls.UI.Button btnAddAssertion;
        private System.Windows.Forms.TableLayoutPanel pnlTests;
    }
}
