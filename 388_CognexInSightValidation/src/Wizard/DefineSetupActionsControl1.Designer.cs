namespace Cognex.InSight.Validation.Wizard
{
    partial class DefineSetupActionsControl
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefineSetupActionsControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeSettings = new Cognex.InSight.Controls.UI.TreeView();
            this.imgSettings = new System.Windows.Forms.ImageList(this.components);
            this.lblSymbols = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnMoveDown = new Cognex.InSight.Controls.UI.Button();
            this.btnMoveUp = new Cognex.InSight.Controls.UI.Button();
            this.treeActions = new Cognex.InSight.Controls.UI.TreeView();
            this.lblSetupActions = new System.Windows.Forms.Label();
            this.groupBox1 = new Cognex.InSight.Controls.UI.GroupBox();
            this.pnlEditControl = new System.Windows.Forms.Panel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeSettings)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeSettings);
            this.splitContainer1.Panel1.Controls.Add(this.lblSymbols);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.lblSetupActions);
            // 
            // treeSettings
            // 
            resources.ApplyResources(this.treeSettings, "treeSettings");
            this.treeSettings.CheckBoxes = true;
            this.treeSettings.HideSelection = false;
            this.treeSettings.ImageIndex = 0;
            this.treeSettings.ImageList = this.imgSettings;
            this.treeSettings.Name = "treeSettings";
            this.treeSettings.PathSeparator = ".";
            this.treeSettings.RootElement.AccessibleDescription = resources.GetString("treeSettings.RootElement.AccessibleDescription");
            this.treeSettings.RootElement.AccessibleName = resources.GetString("treeSettings.RootElement.AccessibleName");
            this.treeSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("treeSettings.RootElement.Alignment")));
            this.treeSettings.RootElement.AngleTransform = ((float)(resources.GetObject("treeSettings.RootElement.AngleTransform")));
            this.treeSettings.RootElement.FlipText = ((bool)(resources.GetObject("treeSettings.RootElement.FlipText")));
            this.treeSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("treeSettings.RootElement.Margin")));
            this.treeSettings.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("treeSettings.RootElement.Padding")));
            this.treeSettings.RootElement.Text = resources.GetString("treeSettings.RootElement.Text");
            this.treeSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("treeSettings.RootElement.TextOrientation")));
            this.treeSettings.SpacingBetweenNodes = -1;
            this.treeSettings.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeSettings_SelectedNodeChanged);
            this.treeSettings.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.treeSettings_NodeCheckedChanged);
            // 
            // imgSettings
            // 
            this.imgSettings.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgSettings, "imgSettings");
            this.imgSettings.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblSymbols
            // 
            resources.ApplyResources(this.lblSymbols, "lblSymbols");
            this.lblSymbols.Name = "lblSymbols";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnMoveDown, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnMoveUp, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.treeActions, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.RootElement.AccessibleDescription = resources.GetString("btnMoveDown.RootElement.AccessibleDescription");
            this.btnMoveDown.RootElement.AccessibleName = resources.GetString("btnMoveDown.RootElement.AccessibleName");
            this.btnMoveDown.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMoveDown.RootElement.Alignment")));
            this.btnMoveDown.RootElement.AngleTransform = ((float)(resources.GetObject("btnMoveDown.RootElement.AngleTransform")));
            this.btnMoveDown.RootElement.FlipText = ((bool)(resources.GetObject("btnMoveDown.RootElement.FlipText")));
            this.btnMoveDown.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveDown.RootElement.Margin")));
            this.btnMoveDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnMoveDown.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveDown.RootElement.Padding")));
            this.btnMoveDown.RootElement.Text = resources.GetString("btnMoveDown.RootElement.Text");
            this.btnMoveDown.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnMoveDown.RootElement.TextOrientation")));
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.RootElement.AccessibleDescription = resources.GetString("btnMoveUp.RootElement.AccessibleDescription");
            this.btnMoveUp.RootElement.AccessibleName = resources.GetString("btnMoveUp.RootElement.AccessibleName");
            this.btnMoveUp.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMoveUp.RootElement.Alignment")));
            this.btnMoveUp.RootElement.AngleTransform = ((float)(resources.GetObject("btnMoveUp.RootElement.AngleTransform")));
            this.btnMoveUp.RootElement.FlipText = ((bool)(resources.GetObject("btnMoveUp.RootElement.FlipText")));
            this.btnMoveUp.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveUp.RootElement.Margin")));
            this.btnMoveUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnMoveUp.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveUp.RootElement.Padding")));
            this.btnMoveUp.RootElement.Text = resources.GetString("btnMoveUp.RootElement.Text");
            this.btnMoveUp.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnMoveUp.RootElement.TextOrientation")));
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // treeActions
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.treeActions, 3);
            resources.ApplyResources(this.treeActions, "treeActions");
            this.treeActions.HideSelection = false;
            this.treeActions.Name = "treeActions";
            this.treeActions.RootElement.AccessibleDescription = resources.GetString("treeActions.RootElement.AccessibleDescription");
            this.treeActions.RootElement.AccessibleName = resources.GetString("treeActions.RootElement.AccessibleName");
            this.treeActions.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("treeActions.RootElement.Alignment")));
            this.treeActions.RootElement.AngleTransform = ((float)(resources.GetObject("treeActions.RootElement.AngleTransform")));
            this.treeActions.RootElement.FlipText = ((bool)(resources.GetObject("treeActions.RootElement.FlipText")));
            this.treeActions.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("treeActions.RootElement.Margin")));
            this.treeActions.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("treeActions.RootElement.Padding")));
            this.treeActions.RootElement.Text = resources.GetString("treeActions.RootElement.Text");
            this.treeActions.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("treeActions.RootElement.TextOrientation")));
            this.treeActions.ShowRootLines = false;
            this.treeActions.SpacingBetweenNodes = -1;
            this.treeActions.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeActions_SelectedNodeChanged);
            // 
            // lblSetupActions
            // 
            resources.ApplyResources(this.lblSetupActions, "lblSetupActions");
            this.lblSetupActions.Name = "lblSetupActions";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.pnlEditControl);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RootElement.AccessibleDescription = resources.GetString("groupBox1.RootElement.AccessibleDescription");
            this.groupBox1.RootElement.AccessibleName = resources.GetString("groupBox1.RootElement.AccessibleName");
            this.groupBox1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupBox1.RootElement.Alignment")));
            this.groupBox1.RootElement.AngleTransform = ((float)(resources.GetObject("groupBox1.RootElement.AngleTransform")));
            this.groupBox1.RootElement.FlipText = ((bool)(resources.GetObject("groupBox1.RootElement.FlipText")));
            this.groupBox1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("groupBox1.RootElement.Margin")));
            this.groupBox1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupBox1.RootElement.Padding")));
            this.groupBox1.RootElement.Text = resources.GetString("groupBox1.RootElement.Text");
            this.groupBox1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("groupBox1.RootElement.TextOrientation")));
            this.groupBox1.TabStop = false;
            // 
            // pnlEditControl
            // 
            resources.ApplyResources(this.pnlEditControl, "pnlEditControl");
            this.pnlEditControl.Name = "pnlEditControl";
            // 
            // DefineSetupActionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.splitContainer1);
            this.Name = "DefineSetupActionsControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeSettings)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imgSettings;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Cognex.InSight.Controls.UI.TreeView treeSettings;
        private System.Windows.Forms.Label lblSymbols;
        private Cognex.InSight.Controls.UI.TreeView treeActions;
        private System.Windows.Forms.Label lblSetupActions;
        private Cognex.InSight.Controls.UI.Button btnMoveDown;
        private Cognex.InSight.Controls.UI.Button btnMoveUp;
        private Cognex.InSight.Controls.UI.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlEditControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
