namespace Cognex.InSight.Validation.Editor
{
    partial class TestCasesControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestCasesControl));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grpTestCases = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.treeTestCases = new Cognex.InSight.Controls.UI.TreeView();
            this.btnAddFolder = new Cognex.InSight.Controls.UI.Button();
            this.btnAddAction = new Cognex.InSight.Controls.UI.Button();
            this.btnRename = new Cognex.InSight.Controls.UI.Button();
            this.btnMoveDown = new Cognex.InSight.Controls.UI.Button();
            this.btnDelete = new Cognex.InSight.Controls.UI.Button();
            this.btnMoveUp = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnPass = new Cognex.InSight.Controls.UI.RadioButton();
            this.rbtnBad = new Cognex.InSight.Controls.UI.RadioButton();
            this.grpResources = new Cognex.InSight.Controls.UI.GroupBox();
            this.tabControl = new Cognex.InSight.Controls.UI.TabControl();
            this.tabImageActions = new Telerik.WinControls.UI.RadPageViewPage();
            this.treeImageActions = new Cognex.InSight.Controls.UI.TreeView();
            this.tabSetupActions = new Telerik.WinControls.UI.RadPageViewPage();
            this.treeSetupActions = new Cognex.InSight.Controls.UI.TreeView();
            this.tabTestActions = new Telerik.WinControls.UI.RadPageViewPage();
            this.treeTestActions = new Cognex.InSight.Controls.UI.TreeView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpTestCases.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeTestCases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnBad)).BeginInit();
            this.grpResources.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabImageActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageActions)).BeginInit();
            this.tabSetupActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeSetupActions)).BeginInit();
            this.tabTestActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeTestActions)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grpTestCases);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grpResources);
            // 
            // grpTestCases
            // 
            this.grpTestCases.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpTestCases, "grpTestCases");
            this.grpTestCases.Name = "grpTestCases";
            this.grpTestCases.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnAddFolder, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.treeTestCases, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAddAction, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnRename, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnMoveDown, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnDelete, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnMoveUp, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // treeTestCases
            // 
            this.treeTestCases.AllowEdit = true;
            resources.ApplyResources(this.treeTestCases, "treeTestCases");
            this.treeTestCases.HideSelection = false;
            this.treeTestCases.ImageIndex = 0;
            this.treeTestCases.ImageList = this.imageList;
            this.treeTestCases.Name = "treeTestCases";
            this.tableLayoutPanel1.SetRowSpan(this.treeTestCases, 8);
            this.treeTestCases.SpacingBetweenNodes = -1;
            this.treeTestCases.ValueChanging += new Telerik.WinControls.UI.TreeNodeValueChangingEventHandler(this.treeTestCases_ValueChanging);
            this.treeTestCases.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeTestCases_SelectedNodeChanged);
            this.treeTestCases.DoubleClick += new System.EventHandler(this.treeTestCases_DoubleClick);
            // 
            // btnAddFolder
            // 
            resources.ApplyResources(this.btnAddFolder, "btnAddFolder");
            this.btnAddFolder.Name = "btnAddFolder";
            ((Telerik.WinControls.RadElement)(this.btnAddFolder.RootElement)).MinSize = new System.Drawing.Size(74, 24);
            ((Telerik.WinControls.RadElement)(this.btnAddFolder.RootElement)).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddFolder.RootElement.Padding")));
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddTestCase_Click);
            // 
            // btnAddAction
            // 
            resources.ApplyResources(this.btnAddAction, "btnAddAction");
            this.btnAddAction.Name = "btnAddAction";
            ((Telerik.WinControls.RadElement)(this.btnAddAction.RootElement)).MinSize = new System.Drawing.Size(74, 24);
            ((Telerik.WinControls.RadElement)(this.btnAddAction.RootElement)).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddAction.RootElement.Padding")));
            this.btnAddAction.Click += new System.EventHandler(this.btnAddToTestCase_Click);
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.Name = "btnRename";
            ((Telerik.WinControls.RadElement)(this.btnRename.RootElement)).MinSize = new System.Drawing.Size(74, 24);
            ((Telerik.WinControls.RadElement)(this.btnRename.RootElement)).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRename.RootElement.Padding")));
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            ((Telerik.WinControls.RadElement)(this.btnMoveDown.RootElement)).MinSize = new System.Drawing.Size(74, 24);
            ((Telerik.WinControls.RadElement)(this.btnMoveDown.RootElement)).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveDown.RootElement.Padding")));
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            ((Telerik.WinControls.RadElement)(this.btnDelete.RootElement)).MinSize = new System.Drawing.Size(74, 24);
            ((Telerik.WinControls.RadElement)(this.btnDelete.RootElement)).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDelete.RootElement.Padding")));
            this.btnDelete.Click += new System.EventHandler(this.btnDeleteTestCase_Click);
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            ((Telerik.WinControls.RadElement)(this.btnMoveUp.RootElement)).MinSize = new System.Drawing.Size(74, 24);
            ((Telerik.WinControls.RadElement)(this.btnMoveUp.RootElement)).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveUp.RootElement.Padding")));
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.rbtnPass, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbtnBad, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // rbtnPass
            // 
            resources.ApplyResources(this.rbtnPass, "rbtnPass");
            this.rbtnPass.Checked = false;
            this.rbtnPass.Name = "rbtnPass";
            this.rbtnPass.TabStop = true;
            this.rbtnPass.CheckedChanged += new System.EventHandler(this.rbtnPass_CheckedChanged);
            // 
            // rbtnBad
            // 
            resources.ApplyResources(this.rbtnBad, "rbtnBad");
            this.rbtnBad.Checked = false;
            this.rbtnBad.Name = "rbtnBad";
            this.rbtnBad.TabStop = true;
            // 
            // grpResources
            // 
            this.grpResources.Controls.Add(this.tabControl);
            resources.ApplyResources(this.grpResources, "grpResources");
            this.grpResources.Name = "grpResources";
            this.grpResources.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabImageActions);
            this.tabControl.Controls.Add(this.tabSetupActions);
            this.tabControl.Controls.Add(this.tabTestActions);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedPage = this.tabImageActions;
            this.tabControl.SelectedPageChanged += new System.EventHandler(this.tabControl_SelectedPageChanged);
            // 
            // tabImageActions
            // 
            this.tabImageActions.Controls.Add(this.treeImageActions);
            resources.ApplyResources(this.tabImageActions, "tabImageActions");
            this.tabImageActions.Name = "tabImageActions";
            // 
            // treeImageActions
            // 
            resources.ApplyResources(this.treeImageActions, "treeImageActions");
            this.treeImageActions.HideSelection = false;
            this.treeImageActions.Name = "treeImageActions";
            this.treeImageActions.SpacingBetweenNodes = -1;
            this.treeImageActions.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeImageActions_SelectedNodeChanged);
            // 
            // tabSetupActions
            // 
            this.tabSetupActions.Controls.Add(this.treeSetupActions);
            resources.ApplyResources(this.tabSetupActions, "tabSetupActions");
            this.tabSetupActions.Name = "tabSetupActions";
            // 
            // treeSetupActions
            // 
            resources.ApplyResources(this.treeSetupActions, "treeSetupActions");
            this.treeSetupActions.HideSelection = false;
            this.treeSetupActions.Name = "treeSetupActions";
            this.treeSetupActions.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeSetupActions_SelectedNodeChanged);
            // 
            // tabTestActions
            // 
            this.tabTestActions.Controls.Add(this.treeTestActions);
            resources.ApplyResources(this.tabTestActions, "tabTestActions");
            this.tabTestActions.Name = "tabTestActions";
            // 
            // treeTestActions
            // 
            resources.ApplyResources(this.treeTestActions, "treeTestActions");
            this.treeTestActions.HideSelection = false;
            this.treeTestActions.Name = "treeTestActions";
            this.treeTestActions.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeTestActions_SelectedNodeChanged);
            // 
            // TestCasesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "TestCasesControl";
            this.VisibleChanged += new System.EventHandler(this.TestCasesControl_VisibleChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.grpTestCases.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeTestCases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtnBad)).EndInit();
            this.grpResources.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabImageActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeImageActions)).EndInit();
            this.tabSetupActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeSetupActions)).EndInit();
            this.tabTestActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeTestActions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Cognex.InSight.Controls.UI.GroupBox grpTestCases;
        private Cognex.InSight.Controls.UI.TreeView treeTestCases;
        private Cognex.InSight.Controls.UI.GroupBox grpResources;
        private Cognex.InSight.Controls.UI.TabControl tabControl;
        private Telerik.WinControls.UI.RadPageViewPage tabImageActions;
        private Cognex.InSight.Controls.UI.TreeView treeImageActions;
        private Telerik.WinControls.UI.RadPageViewPage tabSetupActions;
        private Cognex.InSight.Controls.UI.TreeView treeSetupActions;
        private Telerik.WinControls.UI.RadPageViewPage tabTestActions;
        private Cognex.InSight.Controls.UI.TreeView treeTestActions;
        private Cognex.InSight.Controls.UI.Button btnMoveDown;
        private Cognex.InSight.Controls.UI.Button btnMoveUp;
        private Cognex.InSight.Controls.UI.Button btnAddFolder;
        private Cognex.InSight.Controls.UI.Button btnDelete;
        private Cognex.InSight.Controls.UI.Button btnAddAction;
        private Cognex.InSight.Controls.UI.Button btnRename;
        private Cognex.InSight.Controls.UI.RadioButton rbtnBad;
        private Cognex.InSight.Controls.UI.RadioButton rbtnPass;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
