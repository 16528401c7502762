namespace Cognex.InSight.Controls.Display.Internal
{
    public partial class FormatOutputBufferDialog
    {
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                mBoldFont.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatOutputBufferDialog));
            this.lstItems = new Cognex.InSight.Controls.UI.GridView();
            this.btnMoveUp = new Cognex.InSight.Controls.UI.Button();
            this.btnMoveDown = new Cognex.InSight.Controls.UI.Button();
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnRemove = new Cognex.InSight.Controls.UI.Button();
            this.cboDataType = new Cognex.InSight.Controls.UI.DropDownList();
            this.updSizeInBytes = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblDataType = new System.Windows.Forms.Label();
            this.lblSizeInBytes = new System.Windows.Forms.Label();
            this.txtCells = new SolmetorFormulaTextBox();
            this.lblCells = new System.Windows.Forms.Label();
            this.txtBufferDisplay = new System.Windows.Forms.RichTextBox();
            this.lblMessageSize = new System.Windows.Forms.Label();
            this.txtTotalBytes = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updSizeInBytes)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lstItems
            // 
            resources.ApplyResources(this.lstItems, "lstItems");
            this.lstItems.MasterTemplate.AllowCellContextMenu = false;
            this.lstItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstItems.Name = "lstItems";
            this.tableLayoutPanel1.SetRowSpan(this.lstItems, 5);
            this.lstItems.ShowCellToolTips = false;
            this.lstItems.ShowNoDataText = false;
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnMoveUp.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveUp.RootElement.Padding")));
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnMoveDown.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveDown.RootElement.Padding")));
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAdd.RootElement.Padding")));
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemove.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRemove.RootElement.Padding")));
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // cboDataType
            // 
            resources.ApplyResources(this.cboDataType, "cboDataType");
            this.cboDataType.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.cboDataType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataType.Name = "cboDataType";
            this.cboDataType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDataType.SelectedTextValue = null;
            this.cboDataType.SuspendSelectionEvents = false;
            this.cboDataType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataType_SelectedIndexChanged);
            // 
            // updSizeInBytes
            // 
            resources.ApplyResources(this.updSizeInBytes, "updSizeInBytes");
            this.updSizeInBytes.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.updSizeInBytes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updSizeInBytes.Name = "updSizeInBytes";
            this.updSizeInBytes.TabStop = false;
            this.updSizeInBytes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updSizeInBytes.ValueChanged += new System.EventHandler(this.updSizeInBytes_ValueChanged);
            this.updSizeInBytes.Leave += new System.EventHandler(this.updSizeInBytes_Leave);
            // 
            // lblDataType
            // 
            resources.ApplyResources(this.lblDataType, "lblDataType");
            this.lblDataType.Name = "lblDataType";
            // 
            // lblSizeInBytes
            // 
            resources.ApplyResources(this.lblSizeInBytes, "lblSizeInBytes");
            this.lblSizeInBytes.Name = "lblSizeInBytes";
            // 
            // txtCells
            // 
            this.txtCells.AcceptsTab = true;
            resources.ApplyResources(this.txtCells, "txtCells");
            this.txtCells.ColorEnabled = true;
            this.txtCells.Display = null;
            this.txtCells.FunctionListEnabled = false;
            this.txtCells.InFormulaEditor = false;
            this.txtCells.Name = "txtCells";
            this.txtCells.ToolTipHelpEnabled = true;
            this.txtCells.UseInternalParser = true;
            this.txtCells.ResultsChanged += new System.EventHandler(this.txtCells_ResultsChanged);
            // 
            // lblCells
            // 
            resources.ApplyResources(this.lblCells, "lblCells");
            this.lblCells.Name = "lblCells";
            // 
            // txtBufferDisplay
            // 
            resources.ApplyResources(this.txtBufferDisplay, "txtBufferDisplay");
            this.txtBufferDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.txtBufferDisplay, 2);
            this.txtBufferDisplay.Name = "txtBufferDisplay";
            this.txtBufferDisplay.ReadOnly = true;
            // 
            // lblMessageSize
            // 
            resources.ApplyResources(this.lblMessageSize, "lblMessageSize");
            this.lblMessageSize.Name = "lblMessageSize";
            // 
            // txtTotalBytes
            // 
            resources.ApplyResources(this.txtTotalBytes, "txtTotalBytes");
            this.txtTotalBytes.Name = "txtTotalBytes";
            this.txtTotalBytes.ReadOnly = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtBufferDisplay, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRemove, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnMoveUp, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnMoveDown, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lstItems, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblCells, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDataType, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblMessageSize, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtTotalBytes, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtCells, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboDataType, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSizeInBytes, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.updSizeInBytes, 1, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkCancel, 2);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // FormatOutputBufferDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatOutputBufferDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.VisibleChanged += new System.EventHandler(this.FormatOutputBufferDialog_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormatOutputBufferDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.lstItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updSizeInBytes)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private SolmetorFormulaTextBox txtCells;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
        private Cognex.InSight.Controls.UI.Button btnAdd;
        private Cognex.InSight.Controls.UI.Button btnMoveDown;
        private Cognex.InSight.Controls.UI.Button btnMoveUp;
        private Cognex.InSight.Controls.UI.Button btnRemove;
        private Cognex.InSight.Controls.UI.DropDownList cboDataType;
        private System.Windows.Forms.Label lblCells;
        private System.Windows.Forms.Label lblDataType;
        private System.Windows.Forms.Label lblMessageSize;
        private System.Windows.Forms.Label lblSizeInBytes;
        private Cognex.InSight.Controls.UI.GridView lstItems;
        private Cognex.InSight.Controls.UI.NumericEdit updSizeInBytes;
        private System.Windows.Forms.RichTextBox txtBufferDisplay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox txtTotalBytes;

        #endregion
    }
}
