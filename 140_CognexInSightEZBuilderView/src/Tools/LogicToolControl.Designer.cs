namespace Cognex.InSight.EZBuilderView.Tools
{
    partial class LogicToolControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Cognex.Explorer.ExplorerImageList explorerImageList;
        private System.Windows.Forms.ImageList imgList;
        private LogicToolFormulaTextBox txtExpression;
        private Cognex.InSight.Controls.UI.Label lblExpression;
        private Cognex.InSight.Controls.UI.TreeView treeData;
        private Cognex.InSight.Controls.UI.Button btnInsert;
        private Cognex.InSight.Controls.UI.Button btnOpenParen;
        private Cognex.InSight.Controls.UI.Button btnComma;
        private Cognex.InSight.Controls.UI.Button btnCloseParen;
        private System.Windows.Forms.ToolTip toolTip;
        public event System.EventHandler ExpressionChanged;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager toolStripTabResources = new System.ComponentModel.ComponentResourceManager(typeof(LogicToolControl));
            this.lblExpression = new Cognex.InSight.Controls.UI.Label();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.btnInsert = new Cognex.InSight.Controls.UI.Button();
            this.btnOpenParen = new Cognex.InSight.Controls.UI.Button();
            this.btnComma = new Cognex.InSight.Controls.UI.Button();
            this.btnCloseParen = new Cognex.InSight.Controls.UI.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.treeData = new Cognex.InSight.Controls.UI.TreeView();
            this.txtExpression = new Cognex.InSight.EZBuilderView.Tools.LogicToolFormulaTextBox();
            this.explorerImageList = new Cognex.Explorer.ExplorerImageList(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDelete = new Cognex.InSight.Controls.UI.Button();
            this.btnAnd = new Cognex.InSight.Controls.UI.Button();
            this.btnOr = new Cognex.InSight.Controls.UI.Button();
            this.btnNot = new Cognex.InSight.Controls.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenParen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnComma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseParen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNot)).BeginInit();
            this.SuspendLayout();
            toolStripTabResources.ApplyResources(this.lblExpression, "lblExpression");
            this.lblExpression.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.lblExpression, 4);
            this.lblExpression.Name = "lblExpression";
            this.lblExpression.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 62, 16);
            this.lblExpression.RootElement.StretchHorizontally = true;
            this.lblExpression.RootElement.StretchVertically = true;
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            toolStripTabResources.ApplyResources(this.imgList, "imgList");
            this.imgList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // btnInsert
            // 
            this.btnInsert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            toolStripTabResources.ApplyResources(this.btnInsert, "btnInsert");
            this.tableLayoutPanel1.SetColumnSpan(this.btnInsert, 3);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.RootElement.ControlBounds = new System.Drawing.Rectangle(370, 45, 120, 24);
            this.btnInsert.RootElement.MinSize = new System.Drawing.Size(102, 24);
            this.btnInsert.RootElement.StretchHorizontally = true;
            this.btnInsert.RootElement.StretchVertically = true;
            this.btnInsert.Click += new System.EventHandler(this.BtnInsertClick);

            // 
            // btnOpenParen
            // 
            this.btnOpenParen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            toolStripTabResources.ApplyResources(this.btnOpenParen, "btnOpenParen");
            this.btnOpenParen.Name = "btnOpenParen";
            this.btnOpenParen.RootElement.ControlBounds = new System.Drawing.Rectangle(370, 75, 36, 24);
            this.btnOpenParen.RootElement.MinSize = new System.Drawing.Size(30, 24);
            this.btnOpenParen.RootElement.StretchHorizontally = true;
            this.btnOpenParen.RootElement.StretchVertically = true;
            this.btnOpenParen.Click += new System.EventHandler(this.BtnOpenParenClick);
            // 
            // btnComma
            // 
            this.btnComma.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            toolStripTabResources.ApplyResources(this.btnComma, "btnComma");
            this.btnComma.Name = "btnComma";
            this.btnComma.RootElement.ControlBounds = new System.Drawing.Rectangle(412, 75, 36, 24);
            this.btnComma.RootElement.MinSize = new System.Drawing.Size(30, 24);
            this.btnComma.RootElement.StretchHorizontally = true;
            this.btnComma.RootElement.StretchVertically = true;
            this.btnComma.Click += new System.EventHandler(this.BtnCommaClick);
            // 
            // btnCloseParen
            // 
            this.btnCloseParen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            toolStripTabResources.ApplyResources(this.btnCloseParen, "btnCloseParen");
            this.btnCloseParen.Name = "btnCloseParen";
            this.btnCloseParen.RootElement.ControlBounds = new System.Drawing.Rectangle(454, 75, 36, 24);
            this.btnCloseParen.RootElement.MinSize = new System.Drawing.Size(30, 24);
            this.btnCloseParen.RootElement.StretchHorizontally = true;
            this.btnCloseParen.RootElement.StretchVertically = true;
            this.btnCloseParen.Click += new System.EventHandler(this.BtnCloseParenClick);
            // 
            // treeData
            // 
            toolStripTabResources.ApplyResources(this.treeData, "treeData");
            this.treeData.HideSelection = false;
            this.treeData.ImageIndex = 0;
            this.treeData.ImageList = this.imgList;
            this.treeData.Name = "treeData";
            this.treeData.PathSeparator = ".";
            this.treeData.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 45, 361, 132);
            this.tableLayoutPanel1.SetRowSpan(this.treeData, 5);
            this.treeData.ShowNodeToolTips = true;
            this.treeData.SpacingBetweenNodes = -1;
            this.treeData.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.TreeDataSelectedNodeChanged);
            this.treeData.NodeMouseHover += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.TreeDataNodeMouseHover);
            this.treeData.NodeMouseDoubleClick += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.TreeDataNodeMouseDoubleClick);

            // 
            // txtExpression
            // 
            this.txtExpression.AcceptsTab = true;
            this.txtExpression.AllowTyping = false;
            toolStripTabResources.ApplyResources(this.txtExpression, "txtExpression");
            this.txtExpression.ColorEnabled = true;
            this.tableLayoutPanel1.SetColumnSpan(this.txtExpression, 4);
            this.txtExpression.Display = null;
            this.txtExpression.FunctionListEnabled = true;
            this.txtExpression.HideSelection = false;
            this.txtExpression.InFormulaEditor = true;
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.SensorText = "";
            this.txtExpression.ToolTipHelpEnabled = true;
            this.txtExpression.UseInternalParser = true;
            this.txtExpression.ResultsChanged += new System.EventHandler(this.TxtExpressionResultsChanged);
            this.txtExpression.ChangesAccepted += new System.EventHandler(this.TxtEnableExpressionChangesAccepted);
            this.txtExpression.EnabledChanged += new System.EventHandler(this.TxtExpressionEnabledChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            toolStripTabResources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnDelete, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblExpression, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtExpression, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.treeData, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnInsert, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnOpenParen, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnComma, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCloseParen, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnAnd, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnOr, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnNot, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            toolStripTabResources.ApplyResources(this.btnDelete, "btnDelete");
            this.tableLayoutPanel1.SetColumnSpan(this.btnDelete, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RootElement.AccessibleDescription = toolStripTabResources.GetString("btnDelete.RootElement.AccessibleDescription");
            this.btnDelete.RootElement.AccessibleName = toolStripTabResources.GetString("btnDelete.RootElement.AccessibleName");
            this.btnDelete.RootElement.Alignment = ((System.Drawing.ContentAlignment)(toolStripTabResources.GetObject("btnDelete.RootElement.Alignment")));
            this.btnDelete.RootElement.AngleTransform = ((float)(toolStripTabResources.GetObject("btnDelete.RootElement.AngleTransform")));
            this.btnDelete.RootElement.ControlBounds = new System.Drawing.Rectangle(370, 153, 120, 24);
            this.btnDelete.RootElement.FlipText = ((bool)(toolStripTabResources.GetObject("btnDelete.RootElement.FlipText")));
            this.btnDelete.RootElement.Margin = ((System.Windows.Forms.Padding)(toolStripTabResources.GetObject("btnDelete.RootElement.Margin")));
            this.btnDelete.RootElement.MinSize = new System.Drawing.Size(102, 24);
            this.btnDelete.RootElement.StretchHorizontally = true;
            this.btnDelete.RootElement.StretchVertically = true;
            this.btnDelete.RootElement.Text = toolStripTabResources.GetString("btnDelete.RootElement.Text");
            this.btnDelete.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(toolStripTabResources.GetObject("btnDelete.RootElement.TextOrientation")));
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // btnAnd
            // 
            this.btnAnd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            toolStripTabResources.ApplyResources(this.btnAnd, "btnAnd");
            this.btnAnd.Name = "btnAnd";
            this.btnAnd.RootElement.ControlBounds = new System.Drawing.Rectangle(370, 105, 36, 24);
            this.btnAnd.RootElement.MinSize = new System.Drawing.Size(30, 24);
            this.btnAnd.RootElement.StretchHorizontally = true;
            this.btnAnd.RootElement.StretchVertically = true;
            this.btnAnd.Click += new System.EventHandler(this.BtnAndClick);
            // 
            // btnOr
            // 
            this.btnOr.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            toolStripTabResources.ApplyResources(this.btnOr, "btnOr");
            this.btnOr.Name = "btnOr";
            this.btnOr.RootElement.ControlBounds = new System.Drawing.Rectangle(412, 105, 36, 24);
            this.btnOr.RootElement.MinSize = new System.Drawing.Size(30, 24);
            this.btnOr.RootElement.StretchHorizontally = true;
            this.btnOr.RootElement.StretchVertically = true;
            this.btnOr.Click += new System.EventHandler(this.BtnOrClick);
            // 
            // btnNot
            // 
            this.btnNot.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            toolStripTabResources.ApplyResources(this.btnNot, "btnNot");
            this.btnNot.Name = "btnNot";
            this.btnNot.RootElement.ControlBounds = new System.Drawing.Rectangle(454, 105, 36, 24);
            this.btnNot.RootElement.MinSize = new System.Drawing.Size(30, 24);
            this.btnNot.RootElement.StretchHorizontally = true;
            this.btnNot.RootElement.StretchVertically = true;
            this.btnNot.Click += new System.EventHandler(this.BtnNotClick);
            // 
            // LogicToolControl
            // 
            toolStripTabResources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "LogicToolControl";
            ((System.ComponentModel.ISupportInitialize)(this.lblExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenParen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnComma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseParen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNot)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.Button btnNot;
        private Cognex.InSight.Controls.UI.Button btnOr;
        private Cognex.InSight.Controls.UI.Button btnAnd;
        private Cognex.InSight.Controls.UI.Button btnDelete;
    }
}
