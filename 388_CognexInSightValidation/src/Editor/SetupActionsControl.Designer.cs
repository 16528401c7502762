namespace Cognex.InSight.Validation.Editor
{
  partial class SetupActionsControl
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupActionsControl));
      this.imgSetups = new System.Windows.Forms.ImageList(this.components);
      this.imgSymbols = new System.Windows.Forms.ImageList(this.components);
      this.grpSetup = new Cognex.InSight.Controls.UI.GroupBox();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.grpSetupActions = new Cognex.InSight.Controls.UI.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.btnAddFolder = new Cognex.InSight.Controls.UI.Button();
      this.treeSetups = new Cognex.InSight.Controls.UI.TreeView();
      this.btnDelete = new Cognex.InSight.Controls.UI.Button();
      this.btnRename = new Cognex.InSight.Controls.UI.Button();
      this.btnAddSetup = new Cognex.InSight.Controls.UI.Button();
      this.grpSymbols = new Cognex.InSight.Controls.UI.GroupBox();
      this.treeSymbols = new Cognex.InSight.Controls.UI.TreeView();
      ((System.ComponentModel.ISupportInitialize)(this.grpSetup)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpSetupActions)).BeginInit();
      this.grpSetupActions.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnAddFolder)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.treeSetups)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRename)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnAddSetup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpSymbols)).BeginInit();
      this.grpSymbols.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.treeSymbols)).BeginInit();
      this.SuspendLayout();
      // 
      // imgSetups
      // 
      this.imgSetups.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      resources.ApplyResources(this.imgSetups, "imgSetups");
      this.imgSetups.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imgSymbols
      // 
      this.imgSymbols.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      resources.ApplyResources(this.imgSymbols, "imgSymbols");
      this.imgSymbols.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // grpSetup
      // 
      this.grpSetup.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      resources.ApplyResources(this.grpSetup, "grpSetup");
      this.grpSetup.Name = "grpSetup";
      this.grpSetup.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpSetup.RootElement.Padding")));
      this.grpSetup.TabStop = false;
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Panel1.Controls.Add(this.grpSetupActions);
      this.splitContainer1.Panel2.Controls.Add(this.grpSymbols);
      // 
      // grpSetupActions
      // 
      this.grpSetupActions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.grpSetupActions.Controls.Add(this.tableLayoutPanel1);
      resources.ApplyResources(this.grpSetupActions, "grpSetupActions");
      this.grpSetupActions.Name = "grpSetupActions";
      this.grpSetupActions.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpSetupActions.RootElement.Padding")));
      this.grpSetupActions.TabStop = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.btnAddFolder, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.treeSetups, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.btnDelete, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.btnRename, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.btnAddSetup, 1, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // btnAddFolder
      // 
      resources.ApplyResources(this.btnAddFolder, "btnAddFolder");
      this.btnAddFolder.Name = "btnAddFolder";
      this.btnAddFolder.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnAddFolder.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddFolder.RootElement.Padding")));
      this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
      // 
      // treeSetups
      // 
      this.treeSetups.AllowEdit = true;
      resources.ApplyResources(this.treeSetups, "treeSetups");
      this.treeSetups.HideSelection = false;
      this.treeSetups.ImageIndex = 0;
      this.treeSetups.ImageList = this.imgSetups;
      this.treeSetups.Name = "treeSetups";
      this.treeSetups.PathSeparator = ".";
      this.tableLayoutPanel1.SetRowSpan(this.treeSetups, 5);
      this.treeSetups.SpacingBetweenNodes = -1;
      this.treeSetups.ValueChanging += new Telerik.WinControls.UI.TreeNodeValueChangingEventHandler(this.treeSetups_ValueChanging);
      this.treeSetups.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeSetups_SelectedNodeChanged);
      this.treeSetups.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeSetups_KeyDown);
      // 
      // btnDelete
      // 
      resources.ApplyResources(this.btnDelete, "btnDelete");
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnDelete.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDelete.RootElement.Padding")));
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnRename
      // 
      resources.ApplyResources(this.btnRename, "btnRename");
      this.btnRename.Name = "btnRename";
      this.btnRename.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnRename.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRename.RootElement.Padding")));
      this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
      // 
      // btnAddSetup
      // 
      resources.ApplyResources(this.btnAddSetup, "btnAddSetup");
      this.btnAddSetup.Name = "btnAddSetup";
      this.btnAddSetup.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnAddSetup.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddSetup.RootElement.Padding")));
      this.btnAddSetup.Click += new System.EventHandler(this.btnAddSetup_Click);
      // 
      // grpSymbols
      // 
      this.grpSymbols.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.grpSymbols.Controls.Add(this.treeSymbols);
      resources.ApplyResources(this.grpSymbols, "grpSymbols");
      this.grpSymbols.Name = "grpSymbols";
      this.grpSymbols.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpSymbols.RootElement.Padding")));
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
      // SetupActionsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.grpSetup);
      this.Name = "SetupActionsControl";
      ((System.ComponentModel.ISupportInitialize)(this.grpSetup)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grpSetupActions)).EndInit();
      this.grpSetupActions.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnAddFolder)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.treeSetups)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRename)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnAddSetup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpSymbols)).EndInit();
      this.grpSymbols.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.treeSymbols)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private Cognex.InSight.Controls.UI.GroupBox grpSetup;
    private System.Windows.Forms.ImageList imgSetups;
    private System.Windows.Forms.ImageList imgSymbols;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private Cognex.InSight.Controls.UI.GroupBox grpSetupActions;
    private Cognex.InSight.Controls.UI.Button btnRename;
    private Cognex.InSight.Controls.UI.Button btnAddFolder;
    private Cognex.InSight.Controls.UI.Button btnDelete;
    private Cognex.InSight.Controls.UI.Button btnAddSetup;
    private Cognex.InSight.Controls.UI.TreeView treeSetups;
    private Cognex.InSight.Controls.UI.GroupBox grpSymbols;
    private Cognex.InSight.Controls.UI.TreeView treeSymbols;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
  }
}
