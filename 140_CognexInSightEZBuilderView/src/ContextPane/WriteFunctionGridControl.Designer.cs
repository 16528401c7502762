namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class WriteFunctionGridControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel1;
        private Cognex.InSight.Controls.UI.GroupBox mGrpImageSettings;
        private Telerik.WinControls.UI.RadScrollablePanel mScrollablePanel1;
        private Cognex.InSight.Controls.UI.ScrollPanel mPanelSettings;
        private System.Windows.Forms.TableLayoutPanel pnlImageSettings;
        private Cognex.InSight.Controls.UI.Label lblName;
        private Cognex.InSight.Controls.UI.CheckBox chkAppendCounter;
        private Cognex.InSight.Controls.UI.Label lblCondition;
        private Cognex.InSight.Controls.UI.TextBox txtName;
        private Cognex.InSight.Controls.UI.MultiColumnDropDownList cboCondition;
        private Cognex.InSight.Controls.UI.CheckBox chkAppendLink;
        private Cognex.InSight.Controls.UI.CheckBox chkAppendTimestamp;
        private Cognex.InSight.Controls.UI.Label lblDevice;
        private Cognex.InSight.Controls.UI.DropDownList cboDevice;
        private Cognex.InSight.Controls.UI.Label lblFileFormat;
        private Cognex.InSight.Controls.UI.DropDownList cboFileFormat;
        private Cognex.InSight.Controls.UI.CheckBox chkSaveGraphicOverlays;
        private Cognex.InSight.Controls.UI.TextBox txtFileName;
        private Cognex.InSight.Controls.UI.DropDownList cboImageSize;
        private Cognex.InSight.Controls.UI.Label lblFileName;
        private Cognex.InSight.Controls.UI.Label lblImageSize;
        private Cognex.InSight.Controls.UI.MultiColumnDropDownList cboSelectedLink;
        private Cognex.InSight.Controls.UI.DropDownList cboDateTimeFormat;
        private Cognex.InSight.Controls.UI.NumericEdit numMaxAppend;
        private Cognex.InSight.Controls.UI.Label lblMaxAppend;
        private Cognex.InSight.Controls.UI.GridView gridItems;
        private System.Windows.Forms.TableLayoutPanel pnlImageListControls;
        private Cognex.InSight.Controls.UI.Button btnResetAppendValues;
        private Cognex.InSight.Controls.UI.Button btnAdd;
        private Cognex.InSight.Controls.UI.Button btnRemove;
        private Cognex.InSight.Controls.UI.Label lblFileType;
        private Cognex.InSight.Controls.UI.DropDownList cboFileType;
        private Cognex.InSight.Controls.UI.Label lblFileContents;
        private Cognex.InSight.Controls.UI.Button btnFormatString;
        private Cognex.Controls.Label lblGeneralError;
        private Cognex.InSight.Controls.UI.Label lblFileWriteType;
        private Cognex.InSight.Controls.UI.DropDownList cboFileWriteType;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriteFunctionGridControl));
            this.mScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.mPanelSettings = new Cognex.InSight.Controls.UI.ScrollPanel();
            this.pnlImageSettings = new System.Windows.Forms.TableLayoutPanel();
            this.cboFileWriteType = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblName = new Cognex.InSight.Controls.UI.Label();
            this.chkAppendCounter = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblCondition = new Cognex.InSight.Controls.UI.Label();
            this.txtName = new Cognex.InSight.Controls.UI.TextBox();
            this.cboCondition = new Cognex.InSight.Controls.UI.MultiColumnDropDownList();
            this.chkAppendLink = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkAppendTimestamp = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblDevice = new Cognex.InSight.Controls.UI.Label();
            this.cboDevice = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblFileFormat = new Cognex.InSight.Controls.UI.Label();
            this.cboFileFormat = new Cognex.InSight.Controls.UI.DropDownList();
            this.chkSaveGraphicOverlays = new Cognex.InSight.Controls.UI.CheckBox();
            this.txtFileName = new Cognex.InSight.Controls.UI.TextBox();
            this.cboImageSize = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblFileName = new Cognex.InSight.Controls.UI.Label();
            this.lblImageSize = new Cognex.InSight.Controls.UI.Label();
            this.cboSelectedLink = new Cognex.InSight.Controls.UI.MultiColumnDropDownList();
            this.cboDateTimeFormat = new Cognex.InSight.Controls.UI.DropDownList();
            this.numMaxAppend = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblMaxAppend = new Cognex.InSight.Controls.UI.Label();
            this.lblFileType = new Cognex.InSight.Controls.UI.Label();
            this.cboFileType = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblFileContents = new Cognex.InSight.Controls.UI.Label();
            this.btnFormatString = new Cognex.InSight.Controls.UI.Button();
            this.lblFileWriteType = new Cognex.InSight.Controls.UI.Label();
            this.mTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mGrpImageSettings = new Cognex.InSight.Controls.UI.GroupBox();
            this.gridItems = new Cognex.InSight.Controls.UI.GridView();
            this.pnlImageListControls = new System.Windows.Forms.TableLayoutPanel();
            this.btnResetAppendValues = new Cognex.InSight.Controls.UI.Button();
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnRemove = new Cognex.InSight.Controls.UI.Button();
            this.lblGeneralError = new Cognex.Controls.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel1)).BeginInit();
            this.mScrollablePanel1.PanelContainer.SuspendLayout();
            this.mScrollablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPanelSettings)).BeginInit();
            this.mPanelSettings.PanelContainer.SuspendLayout();
            this.mPanelSettings.SuspendLayout();
            this.pnlImageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileWriteType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition.EditorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition.EditorControl.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendTimestamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveGraphicOverlays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblImageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSelectedLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSelectedLink.EditorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSelectedLink.EditorControl.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateTimeFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxAppend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMaxAppend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileContents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileWriteType)).BeginInit();
            this.mTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGrpImageSettings)).BeginInit();
            this.mGrpImageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems.MasterTemplate)).BeginInit();
            this.pnlImageListControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnResetAppendValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            this.SuspendLayout();
            // 
            // mScrollablePanel1
            // 
            resources.ApplyResources(this.mScrollablePanel1, "mScrollablePanel1");
            this.mScrollablePanel1.Name = "mScrollablePanel1";
            // 
            // mScrollablePanel1.PanelContainer
            // 
            this.mScrollablePanel1.PanelContainer.Controls.Add(this.mPanelSettings);
            resources.ApplyResources(this.mScrollablePanel1.PanelContainer, "mScrollablePanel1.PanelContainer");
            // 
            // 
            // 
            this.mScrollablePanel1.RootElement.AccessibleDescription = resources.GetString("mScrollablePanel1.RootElement.AccessibleDescription");
            this.mScrollablePanel1.RootElement.AccessibleName = resources.GetString("mScrollablePanel1.RootElement.AccessibleName");
            this.mScrollablePanel1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mScrollablePanel1.RootElement.Alignment")));
            this.mScrollablePanel1.RootElement.AngleTransform = ((float)(resources.GetObject("mScrollablePanel1.RootElement.AngleTransform")));
            this.mScrollablePanel1.RootElement.FlipText = ((bool)(resources.GetObject("mScrollablePanel1.RootElement.FlipText")));
            this.mScrollablePanel1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mScrollablePanel1.RootElement.Margin")));
            this.mScrollablePanel1.RootElement.Text = resources.GetString("mScrollablePanel1.RootElement.Text");
            this.mScrollablePanel1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mScrollablePanel1.RootElement.TextOrientation")));
            this.mScrollablePanel1.TabStop = false;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.mScrollablePanel1.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mPanelSettings
            // 
            resources.ApplyResources(this.mPanelSettings, "mPanelSettings");
            this.mPanelSettings.Name = "mPanelSettings";
            // 
            // mPanelSettings.PanelContainer
            // 
            this.mPanelSettings.PanelContainer.Controls.Add(this.pnlImageSettings);
            resources.ApplyResources(this.mPanelSettings.PanelContainer, "mPanelSettings.PanelContainer");
            // 
            // 
            // 
            this.mPanelSettings.RootElement.AccessibleDescription = resources.GetString("mPanelSettings.RootElement.AccessibleDescription");
            this.mPanelSettings.RootElement.AccessibleName = resources.GetString("mPanelSettings.RootElement.AccessibleName");
            this.mPanelSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mPanelSettings.RootElement.Alignment")));
            this.mPanelSettings.RootElement.AngleTransform = ((float)(resources.GetObject("mPanelSettings.RootElement.AngleTransform")));
            this.mPanelSettings.RootElement.FlipText = ((bool)(resources.GetObject("mPanelSettings.RootElement.FlipText")));
            this.mPanelSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mPanelSettings.RootElement.Margin")));
            this.mPanelSettings.RootElement.Text = resources.GetString("mPanelSettings.RootElement.Text");
            this.mPanelSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mPanelSettings.RootElement.TextOrientation")));
            this.mPanelSettings.TabStop = false;
            // 
            // pnlImageSettings
            // 
            resources.ApplyResources(this.pnlImageSettings, "pnlImageSettings");
            this.pnlImageSettings.Controls.Add(this.cboFileWriteType, 1, 5);
            this.pnlImageSettings.Controls.Add(this.lblName, 0, 0);
            this.pnlImageSettings.Controls.Add(this.chkAppendCounter, 0, 11);
            this.pnlImageSettings.Controls.Add(this.lblCondition, 0, 1);
            this.pnlImageSettings.Controls.Add(this.txtName, 1, 0);
            this.pnlImageSettings.Controls.Add(this.cboCondition, 1, 1);
            this.pnlImageSettings.Controls.Add(this.chkAppendLink, 0, 9);
            this.pnlImageSettings.Controls.Add(this.chkAppendTimestamp, 0, 10);
            this.pnlImageSettings.Controls.Add(this.lblDevice, 0, 2);
            this.pnlImageSettings.Controls.Add(this.cboDevice, 1, 2);
            this.pnlImageSettings.Controls.Add(this.lblFileFormat, 0, 3);
            this.pnlImageSettings.Controls.Add(this.cboFileFormat, 1, 3);
            this.pnlImageSettings.Controls.Add(this.chkSaveGraphicOverlays, 2, 3);
            this.pnlImageSettings.Controls.Add(this.txtFileName, 1, 8);
            this.pnlImageSettings.Controls.Add(this.cboImageSize, 1, 7);
            this.pnlImageSettings.Controls.Add(this.lblFileName, 0, 8);
            this.pnlImageSettings.Controls.Add(this.lblImageSize, 0, 7);
            this.pnlImageSettings.Controls.Add(this.cboSelectedLink, 1, 9);
            this.pnlImageSettings.Controls.Add(this.cboDateTimeFormat, 1, 10);
            this.pnlImageSettings.Controls.Add(this.numMaxAppend, 1, 11);
            this.pnlImageSettings.Controls.Add(this.lblMaxAppend, 2, 11);
            this.pnlImageSettings.Controls.Add(this.lblFileType, 0, 4);
            this.pnlImageSettings.Controls.Add(this.cboFileType, 1, 4);
            this.pnlImageSettings.Controls.Add(this.lblFileContents, 0, 6);
            this.pnlImageSettings.Controls.Add(this.btnFormatString, 1, 6);
            this.pnlImageSettings.Controls.Add(this.lblFileWriteType, 0, 5);
            this.pnlImageSettings.Name = "pnlImageSettings";
            // 
            // cboFileWriteType
            // 
            resources.ApplyResources(this.cboFileWriteType, "cboFileWriteType");
            this.pnlImageSettings.SetColumnSpan(this.cboFileWriteType, 3);
            this.cboFileWriteType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboFileWriteType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFileWriteType.Name = "cboFileWriteType";
            // 
            // 
            // 
            this.cboFileWriteType.RootElement.AccessibleDescription = resources.GetString("cboFileWriteMode.RootElement.AccessibleDescription");
            this.cboFileWriteType.RootElement.AccessibleName = resources.GetString("cboFileWriteMode.RootElement.AccessibleName");
            this.cboFileWriteType.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboFileWriteMode.RootElement.Alignment")));
            this.cboFileWriteType.RootElement.AngleTransform = ((float)(resources.GetObject("cboFileWriteMode.RootElement.AngleTransform")));
            this.cboFileWriteType.RootElement.FlipText = ((bool)(resources.GetObject("cboFileWriteMode.RootElement.FlipText")));
            this.cboFileWriteType.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboFileWriteMode.RootElement.Margin")));
            this.cboFileWriteType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboFileWriteType.RootElement.StretchVertically = true;
            this.cboFileWriteType.RootElement.Text = resources.GetString("cboFileWriteMode.RootElement.Text");
            this.cboFileWriteType.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboFileWriteMode.RootElement.TextOrientation")));
            this.cboFileWriteType.SelectedTextValue = null;
            this.cboFileWriteType.SuspendSelectionEvents = false;
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Name = "lblName";
            // 
            // 
            // 
            this.lblName.RootElement.AccessibleDescription = resources.GetString("lblName.RootElement.AccessibleDescription");
            this.lblName.RootElement.AccessibleName = resources.GetString("lblName.RootElement.AccessibleName");
            this.lblName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblName.RootElement.Alignment")));
            this.lblName.RootElement.AngleTransform = ((float)(resources.GetObject("lblName.RootElement.AngleTransform")));
            this.lblName.RootElement.FlipText = ((bool)(resources.GetObject("lblName.RootElement.FlipText")));
            this.lblName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblName.RootElement.Margin")));
            this.lblName.RootElement.Text = resources.GetString("lblName.RootElement.Text");
            this.lblName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblName.RootElement.TextOrientation")));
            // 
            // chkAppendCounter
            // 
            resources.ApplyResources(this.chkAppendCounter, "chkAppendCounter");
            this.chkAppendCounter.Name = "chkAppendCounter";
            // 
            // 
            // 
            this.chkAppendCounter.RootElement.AccessibleDescription = resources.GetString("chkAppendCounter.RootElement.AccessibleDescription");
            this.chkAppendCounter.RootElement.AccessibleName = resources.GetString("chkAppendCounter.RootElement.AccessibleName");
            this.chkAppendCounter.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAppendCounter.RootElement.Alignment")));
            this.chkAppendCounter.RootElement.AngleTransform = ((float)(resources.GetObject("chkAppendCounter.RootElement.AngleTransform")));
            this.chkAppendCounter.RootElement.FlipText = ((bool)(resources.GetObject("chkAppendCounter.RootElement.FlipText")));
            this.chkAppendCounter.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkAppendCounter.RootElement.Margin")));
            this.chkAppendCounter.RootElement.Text = resources.GetString("chkAppendCounter.RootElement.Text");
            this.chkAppendCounter.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkAppendCounter.RootElement.TextOrientation")));
            this.chkAppendCounter.CheckedChanged += new System.EventHandler(this.chkAppend_CheckedChanged);
            // 
            // lblCondition
            // 
            resources.ApplyResources(this.lblCondition, "lblCondition");
            this.lblCondition.BackColor = System.Drawing.Color.Transparent;
            this.lblCondition.Name = "lblCondition";
            // 
            // 
            // 
            this.lblCondition.RootElement.AccessibleDescription = resources.GetString("lblCondition.RootElement.AccessibleDescription");
            this.lblCondition.RootElement.AccessibleName = resources.GetString("lblCondition.RootElement.AccessibleName");
            this.lblCondition.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCondition.RootElement.Alignment")));
            this.lblCondition.RootElement.AngleTransform = ((float)(resources.GetObject("lblCondition.RootElement.AngleTransform")));
            this.lblCondition.RootElement.FlipText = ((bool)(resources.GetObject("lblCondition.RootElement.FlipText")));
            this.lblCondition.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblCondition.RootElement.Margin")));
            this.lblCondition.RootElement.Text = resources.GetString("lblCondition.RootElement.Text");
            this.lblCondition.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblCondition.RootElement.TextOrientation")));
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.pnlImageSettings.SetColumnSpan(this.txtName, 3);
            this.txtName.Name = "txtName";
            // 
            // 
            // 
            this.txtName.RootElement.AccessibleDescription = resources.GetString("txtName.RootElement.AccessibleDescription");
            this.txtName.RootElement.AccessibleName = resources.GetString("txtName.RootElement.AccessibleName");
            this.txtName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtName.RootElement.Alignment")));
            this.txtName.RootElement.AngleTransform = ((float)(resources.GetObject("txtName.RootElement.AngleTransform")));
            this.txtName.RootElement.FlipText = ((bool)(resources.GetObject("txtName.RootElement.FlipText")));
            this.txtName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtName.RootElement.Margin")));
            this.txtName.RootElement.Text = resources.GetString("txtName.RootElement.Text");
            this.txtName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtName.RootElement.TextOrientation")));
            this.txtName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxName_KeyUp);
            this.txtName.Leave += new System.EventHandler(this.textBoxName_Leave);
            // 
            // cboCondition
            // 
            resources.ApplyResources(this.cboCondition, "cboCondition");
            this.pnlImageSettings.SetColumnSpan(this.cboCondition, 3);
            this.cboCondition.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // cboCondition.NestedRadGridView
            // 
            this.cboCondition.EditorControl.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.cboCondition.EditorControl, "cboCondition.NestedRadGridView");
            this.cboCondition.EditorControl.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // 
            // 
            this.cboCondition.EditorControl.MasterTemplate.AllowAddNewRow = false;
            this.cboCondition.EditorControl.MasterTemplate.AllowCellContextMenu = false;
            this.cboCondition.EditorControl.MasterTemplate.AllowColumnChooser = false;
            this.cboCondition.EditorControl.MasterTemplate.EnableGrouping = false;
            this.cboCondition.EditorControl.MasterTemplate.ShowFilteringRow = false;
            this.cboCondition.EditorControl.Name = "NestedRadGridView";
            this.cboCondition.EditorControl.ReadOnly = true;
            // 
            // 
            // 
            this.cboCondition.EditorControl.RootElement.AccessibleDescription = resources.GetString("cboCondition.EditorControl.RootElement.AccessibleDescription");
            this.cboCondition.EditorControl.RootElement.AccessibleName = resources.GetString("cboCondition.EditorControl.RootElement.AccessibleName");
            this.cboCondition.EditorControl.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboCondition.EditorControl.RootElement.Alignment")));
            this.cboCondition.EditorControl.RootElement.AngleTransform = ((float)(resources.GetObject("cboCondition.EditorControl.RootElement.AngleTransform")));
            this.cboCondition.EditorControl.RootElement.FlipText = ((bool)(resources.GetObject("cboCondition.EditorControl.RootElement.FlipText")));
            this.cboCondition.EditorControl.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboCondition.EditorControl.RootElement.Margin")));
            this.cboCondition.EditorControl.RootElement.Text = resources.GetString("cboCondition.EditorControl.RootElement.Text");
            this.cboCondition.EditorControl.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboCondition.EditorControl.RootElement.TextOrientation")));
            this.cboCondition.EditorControl.ShowGroupPanel = false;
            this.cboCondition.Name = "cboCondition";
            // 
            // 
            // 
            this.cboCondition.RootElement.AccessibleDescription = resources.GetString("cboCondition.RootElement.AccessibleDescription");
            this.cboCondition.RootElement.AccessibleName = resources.GetString("cboCondition.RootElement.AccessibleName");
            this.cboCondition.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboCondition.RootElement.Alignment")));
            this.cboCondition.RootElement.AngleTransform = ((float)(resources.GetObject("cboCondition.RootElement.AngleTransform")));
            this.cboCondition.RootElement.FlipText = ((bool)(resources.GetObject("cboCondition.RootElement.FlipText")));
            this.cboCondition.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboCondition.RootElement.Margin")));
            this.cboCondition.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboCondition.RootElement.Text = resources.GetString("cboCondition.RootElement.Text");
            this.cboCondition.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboCondition.RootElement.TextOrientation")));
            this.cboCondition.TabStop = false;
            this.cboCondition.SelectedValueChanged += new System.EventHandler(this.cboCondition_ValueChanged);
            // 
            // chkAppendLink
            // 
            resources.ApplyResources(this.chkAppendLink, "chkAppendLink");
            this.chkAppendLink.Name = "chkAppendLink";
            // 
            // 
            // 
            this.chkAppendLink.RootElement.AccessibleDescription = resources.GetString("chkAppendLink.RootElement.AccessibleDescription");
            this.chkAppendLink.RootElement.AccessibleName = resources.GetString("chkAppendLink.RootElement.AccessibleName");
            this.chkAppendLink.RootElement.AngleTransform = ((float)(resources.GetObject("chkAppendLink.RootElement.AngleTransform")));
            this.chkAppendLink.RootElement.FlipText = ((bool)(resources.GetObject("chkAppendLink.RootElement.FlipText")));
            this.chkAppendLink.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkAppendLink.RootElement.Margin")));
            this.chkAppendLink.RootElement.Text = resources.GetString("chkAppendLink.RootElement.Text");
            this.chkAppendLink.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkAppendLink.RootElement.TextOrientation")));
            this.chkAppendLink.CheckedChanged += new System.EventHandler(this.chkAppend_CheckedChanged);
            // 
            // chkAppendTimestamp
            // 
            resources.ApplyResources(this.chkAppendTimestamp, "chkAppendTimestamp");
            this.chkAppendTimestamp.Name = "chkAppendTimestamp";
            // 
            // 
            // 
            this.chkAppendTimestamp.RootElement.AccessibleDescription = resources.GetString("chkAppendTimestamp.RootElement.AccessibleDescription");
            this.chkAppendTimestamp.RootElement.AccessibleName = resources.GetString("chkAppendTimestamp.RootElement.AccessibleName");
            this.chkAppendTimestamp.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAppendTimestamp.RootElement.Alignment")));
            this.chkAppendTimestamp.RootElement.AngleTransform = ((float)(resources.GetObject("chkAppendTimestamp.RootElement.AngleTransform")));
            this.chkAppendTimestamp.RootElement.FlipText = ((bool)(resources.GetObject("chkAppendTimestamp.RootElement.FlipText")));
            this.chkAppendTimestamp.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkAppendTimestamp.RootElement.Margin")));
            this.chkAppendTimestamp.RootElement.Text = resources.GetString("chkAppendTimestamp.RootElement.Text");
            this.chkAppendTimestamp.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkAppendTimestamp.RootElement.TextOrientation")));
            this.chkAppendTimestamp.CheckedChanged += new System.EventHandler(this.chkAppend_CheckedChanged);
            // 
            // lblDevice
            // 
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.BackColor = System.Drawing.Color.Transparent;
            this.lblDevice.Name = "lblDevice";
            // 
            // 
            // 
            this.lblDevice.RootElement.AccessibleDescription = resources.GetString("lblDevice.RootElement.AccessibleDescription");
            this.lblDevice.RootElement.AccessibleName = resources.GetString("lblDevice.RootElement.AccessibleName");
            this.lblDevice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDevice.RootElement.Alignment")));
            this.lblDevice.RootElement.AngleTransform = ((float)(resources.GetObject("lblDevice.RootElement.AngleTransform")));
            this.lblDevice.RootElement.FlipText = ((bool)(resources.GetObject("lblDevice.RootElement.FlipText")));
            this.lblDevice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblDevice.RootElement.Margin")));
            this.lblDevice.RootElement.Text = resources.GetString("lblDevice.RootElement.Text");
            this.lblDevice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblDevice.RootElement.TextOrientation")));
            // 
            // cboDevice
            // 
            resources.ApplyResources(this.cboDevice, "cboDevice");
            this.cboDevice.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboDevice.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDevice.Name = "cboDevice";
            // 
            // 
            // 
            this.cboDevice.RootElement.AccessibleDescription = resources.GetString("cboDevice.RootElement.AccessibleDescription");
            this.cboDevice.RootElement.AccessibleName = resources.GetString("cboDevice.RootElement.AccessibleName");
            this.cboDevice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboDevice.RootElement.Alignment")));
            this.cboDevice.RootElement.AngleTransform = ((float)(resources.GetObject("cboDevice.RootElement.AngleTransform")));
            this.cboDevice.RootElement.FlipText = ((bool)(resources.GetObject("cboDevice.RootElement.FlipText")));
            this.cboDevice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboDevice.RootElement.Margin")));
            this.cboDevice.RootElement.MinSize = new System.Drawing.Size(40, 20);
            this.cboDevice.RootElement.Text = resources.GetString("cboDevice.RootElement.Text");
            this.cboDevice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboDevice.RootElement.TextOrientation")));
            this.cboDevice.SelectedTextValue = null;
            this.cboDevice.SuspendSelectionEvents = false;
            // 
            // lblFileFormat
            // 
            resources.ApplyResources(this.lblFileFormat, "lblFileFormat");
            this.lblFileFormat.BackColor = System.Drawing.Color.Transparent;
            this.lblFileFormat.Name = "lblFileFormat";
            // 
            // 
            // 
            this.lblFileFormat.RootElement.AccessibleDescription = resources.GetString("lblFileFormat.RootElement.AccessibleDescription");
            this.lblFileFormat.RootElement.AccessibleName = resources.GetString("lblFileFormat.RootElement.AccessibleName");
            this.lblFileFormat.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFileFormat.RootElement.Alignment")));
            this.lblFileFormat.RootElement.AngleTransform = ((float)(resources.GetObject("lblFileFormat.RootElement.AngleTransform")));
            this.lblFileFormat.RootElement.FlipText = ((bool)(resources.GetObject("lblFileFormat.RootElement.FlipText")));
            this.lblFileFormat.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblFileFormat.RootElement.Margin")));
            this.lblFileFormat.RootElement.Text = resources.GetString("lblFileFormat.RootElement.Text");
            this.lblFileFormat.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblFileFormat.RootElement.TextOrientation")));
            // 
            // cboFileFormat
            // 
            resources.ApplyResources(this.cboFileFormat, "cboFileFormat");
            this.cboFileFormat.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboFileFormat.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFileFormat.Name = "cboFileFormat";
            // 
            // 
            // 
            this.cboFileFormat.RootElement.AccessibleDescription = resources.GetString("cboFileFormat.RootElement.AccessibleDescription");
            this.cboFileFormat.RootElement.AccessibleName = resources.GetString("cboFileFormat.RootElement.AccessibleName");
            this.cboFileFormat.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboFileFormat.RootElement.Alignment")));
            this.cboFileFormat.RootElement.AngleTransform = ((float)(resources.GetObject("cboFileFormat.RootElement.AngleTransform")));
            this.cboFileFormat.RootElement.FlipText = ((bool)(resources.GetObject("cboFileFormat.RootElement.FlipText")));
            this.cboFileFormat.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboFileFormat.RootElement.Margin")));
            this.cboFileFormat.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboFileFormat.RootElement.Text = resources.GetString("cboFileFormat.RootElement.Text");
            this.cboFileFormat.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboFileFormat.RootElement.TextOrientation")));
            this.cboFileFormat.SelectedTextValue = null;
            this.cboFileFormat.SuspendSelectionEvents = false;
            this.cboFileFormat.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboFileFormat_SelectedIndexChanged);
            // 
            // chkSaveGraphicOverlays
            // 
            resources.ApplyResources(this.chkSaveGraphicOverlays, "chkSaveGraphicOverlays");
            this.pnlImageSettings.SetColumnSpan(this.chkSaveGraphicOverlays, 2);
            this.chkSaveGraphicOverlays.Name = "chkSaveGraphicOverlays";
            // 
            // 
            // 
            this.chkSaveGraphicOverlays.RootElement.AccessibleDescription = resources.GetString("chkSaveGraphicOverlays.RootElement.AccessibleDescription");
            this.chkSaveGraphicOverlays.RootElement.AccessibleName = resources.GetString("chkSaveGraphicOverlays.RootElement.AccessibleName");
            this.chkSaveGraphicOverlays.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSaveGraphicOverlays.RootElement.Alignment")));
            this.chkSaveGraphicOverlays.RootElement.AngleTransform = ((float)(resources.GetObject("chkSaveGraphicOverlays.RootElement.AngleTransform")));
            this.chkSaveGraphicOverlays.RootElement.FlipText = ((bool)(resources.GetObject("chkSaveGraphicOverlays.RootElement.FlipText")));
            this.chkSaveGraphicOverlays.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkSaveGraphicOverlays.RootElement.Margin")));
            this.chkSaveGraphicOverlays.RootElement.Text = resources.GetString("chkSaveGraphicOverlays.RootElement.Text");
            this.chkSaveGraphicOverlays.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkSaveGraphicOverlays.RootElement.TextOrientation")));
            this.chkSaveGraphicOverlays.CheckedChanged += new System.EventHandler(this.chkSaveGraphicOverlays_CheckedChanged);
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.pnlImageSettings.SetColumnSpan(this.txtFileName, 3);
            this.txtFileName.MaxLength = 255;
            this.txtFileName.Name = "txtFileName";
            // 
            // 
            // 
            this.txtFileName.RootElement.AccessibleDescription = resources.GetString("txtFileName.RootElement.AccessibleDescription");
            this.txtFileName.RootElement.AccessibleName = resources.GetString("txtFileName.RootElement.AccessibleName");
            this.txtFileName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtFileName.RootElement.Alignment")));
            this.txtFileName.RootElement.AngleTransform = ((float)(resources.GetObject("txtFileName.RootElement.AngleTransform")));
            this.txtFileName.RootElement.FlipText = ((bool)(resources.GetObject("txtFileName.RootElement.FlipText")));
            this.txtFileName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtFileName.RootElement.Margin")));
            this.txtFileName.RootElement.Text = resources.GetString("txtFileName.RootElement.Text");
            this.txtFileName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtFileName.RootElement.TextOrientation")));
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // cboImageSize
            // 
            resources.ApplyResources(this.cboImageSize, "cboImageSize");
            this.cboImageSize.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImageSize.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboImageSize.Name = "cboImageSize";
            // 
            // 
            // 
            this.cboImageSize.RootElement.AccessibleDescription = resources.GetString("cboImageSize.RootElement.AccessibleDescription");
            this.cboImageSize.RootElement.AccessibleName = resources.GetString("cboImageSize.RootElement.AccessibleName");
            this.cboImageSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboImageSize.RootElement.Alignment")));
            this.cboImageSize.RootElement.AngleTransform = ((float)(resources.GetObject("cboImageSize.RootElement.AngleTransform")));
            this.cboImageSize.RootElement.FlipText = ((bool)(resources.GetObject("cboImageSize.RootElement.FlipText")));
            this.cboImageSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboImageSize.RootElement.Margin")));
            this.cboImageSize.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImageSize.RootElement.Text = resources.GetString("cboImageSize.RootElement.Text");
            this.cboImageSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboImageSize.RootElement.TextOrientation")));
            this.cboImageSize.SelectedTextValue = null;
            this.cboImageSize.SuspendSelectionEvents = false;
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblFileName.Name = "lblFileName";
            // 
            // 
            // 
            this.lblFileName.RootElement.AccessibleDescription = resources.GetString("lblFileName.RootElement.AccessibleDescription");
            this.lblFileName.RootElement.AccessibleName = resources.GetString("lblFileName.RootElement.AccessibleName");
            this.lblFileName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFileName.RootElement.Alignment")));
            this.lblFileName.RootElement.AngleTransform = ((float)(resources.GetObject("lblFileName.RootElement.AngleTransform")));
            this.lblFileName.RootElement.FlipText = ((bool)(resources.GetObject("lblFileName.RootElement.FlipText")));
            this.lblFileName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblFileName.RootElement.Margin")));
            this.lblFileName.RootElement.Text = resources.GetString("lblFileName.RootElement.Text");
            this.lblFileName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblFileName.RootElement.TextOrientation")));
            // 
            // lblImageSize
            // 
            resources.ApplyResources(this.lblImageSize, "lblImageSize");
            this.lblImageSize.BackColor = System.Drawing.Color.Transparent;
            this.lblImageSize.Name = "lblImageSize";
            // 
            // 
            // 
            this.lblImageSize.RootElement.AccessibleDescription = resources.GetString("lblImageSize.RootElement.AccessibleDescription");
            this.lblImageSize.RootElement.AccessibleName = resources.GetString("lblImageSize.RootElement.AccessibleName");
            this.lblImageSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageSize.RootElement.Alignment")));
            this.lblImageSize.RootElement.AngleTransform = ((float)(resources.GetObject("lblImageSize.RootElement.AngleTransform")));
            this.lblImageSize.RootElement.FlipText = ((bool)(resources.GetObject("lblImageSize.RootElement.FlipText")));
            this.lblImageSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblImageSize.RootElement.Margin")));
            this.lblImageSize.RootElement.Text = resources.GetString("lblImageSize.RootElement.Text");
            this.lblImageSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblImageSize.RootElement.TextOrientation")));
            // 
            // cboSelectedLink
            // 
            this.pnlImageSettings.SetColumnSpan(this.cboSelectedLink, 3);
            resources.ApplyResources(this.cboSelectedLink, "cboSelectedLink");
            this.cboSelectedLink.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            // 
            // cboSelectedLink.NestedRadGridView
            // 
            this.cboSelectedLink.EditorControl.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.cboSelectedLink.EditorControl, "cboSelectedLink.NestedRadGridView");
            this.cboSelectedLink.EditorControl.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // 
            // 
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowAddNewRow = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowCellContextMenu = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowColumnChooser = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowColumnReorder = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowColumnResize = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowDeleteRow = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowDragToGroup = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AllowEditRow = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.cboSelectedLink.EditorControl.MasterTemplate.EnableGrouping = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.ShowFilteringRow = false;
            this.cboSelectedLink.EditorControl.MasterTemplate.ShowGroupedColumns = true;
            this.cboSelectedLink.EditorControl.Name = "NestedRadGridView";
            this.cboSelectedLink.EditorControl.ReadOnly = true;
            // 
            // 
            // 
            this.cboSelectedLink.EditorControl.RootElement.AccessibleDescription = resources.GetString("cboSelectedLink.EditorControl.RootElement.AccessibleDescription");
            this.cboSelectedLink.EditorControl.RootElement.AccessibleName = resources.GetString("cboSelectedLink.EditorControl.RootElement.AccessibleName");
            this.cboSelectedLink.EditorControl.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboSelectedLink.EditorControl.RootElement.Alignment")));
            this.cboSelectedLink.EditorControl.RootElement.AngleTransform = ((float)(resources.GetObject("cboSelectedLink.EditorControl.RootElement.AngleTransform")));
            this.cboSelectedLink.EditorControl.RootElement.FlipText = ((bool)(resources.GetObject("cboSelectedLink.EditorControl.RootElement.FlipText")));
            this.cboSelectedLink.EditorControl.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboSelectedLink.EditorControl.RootElement.Margin")));
            this.cboSelectedLink.EditorControl.RootElement.Text = resources.GetString("cboSelectedLink.EditorControl.RootElement.Text");
            this.cboSelectedLink.EditorControl.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboSelectedLink.EditorControl.RootElement.TextOrientation")));
            this.cboSelectedLink.EditorControl.ShowGroupPanel = false;
            this.cboSelectedLink.Name = "cboSelectedLink";
            // 
            // 
            // 
            this.cboSelectedLink.RootElement.AccessibleDescription = resources.GetString("cboSelectedLink.RootElement.AccessibleDescription");
            this.cboSelectedLink.RootElement.AccessibleName = resources.GetString("cboSelectedLink.RootElement.AccessibleName");
            this.cboSelectedLink.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboSelectedLink.RootElement.Alignment")));
            this.cboSelectedLink.RootElement.AngleTransform = ((float)(resources.GetObject("cboSelectedLink.RootElement.AngleTransform")));
            this.cboSelectedLink.RootElement.FlipText = ((bool)(resources.GetObject("cboSelectedLink.RootElement.FlipText")));
            this.cboSelectedLink.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboSelectedLink.RootElement.Margin")));
            this.cboSelectedLink.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboSelectedLink.RootElement.Text = resources.GetString("cboSelectedLink.RootElement.Text");
            this.cboSelectedLink.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboSelectedLink.RootElement.TextOrientation")));
            this.cboSelectedLink.TabStop = false;
            // 
            // cboDateTimeFormat
            // 
            resources.ApplyResources(this.cboDateTimeFormat, "cboDateTimeFormat");
            this.pnlImageSettings.SetColumnSpan(this.cboDateTimeFormat, 3);
            this.cboDateTimeFormat.DropDownAnimationEnabled = false;
            this.cboDateTimeFormat.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboDateTimeFormat.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDateTimeFormat.Name = "cboDateTimeFormat";
            // 
            // 
            // 
            this.cboDateTimeFormat.RootElement.AccessibleDescription = resources.GetString("cboDateTimeFormat.RootElement.AccessibleDescription");
            this.cboDateTimeFormat.RootElement.AccessibleName = resources.GetString("cboDateTimeFormat.RootElement.AccessibleName");
            this.cboDateTimeFormat.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboDateTimeFormat.RootElement.Alignment")));
            this.cboDateTimeFormat.RootElement.AngleTransform = ((float)(resources.GetObject("cboDateTimeFormat.RootElement.AngleTransform")));
            this.cboDateTimeFormat.RootElement.FlipText = ((bool)(resources.GetObject("cboDateTimeFormat.RootElement.FlipText")));
            this.cboDateTimeFormat.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboDateTimeFormat.RootElement.Margin")));
            this.cboDateTimeFormat.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDateTimeFormat.RootElement.Text = resources.GetString("cboDateTimeFormat.RootElement.Text");
            this.cboDateTimeFormat.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboDateTimeFormat.RootElement.TextOrientation")));
            this.cboDateTimeFormat.SelectedTextValue = null;
            this.cboDateTimeFormat.SuspendSelectionEvents = false;
            // 
            // numMaxAppend
            // 
            resources.ApplyResources(this.numMaxAppend, "numMaxAppend");
            this.numMaxAppend.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numMaxAppend.Name = "numMaxAppend";
            // 
            // 
            // 
            this.numMaxAppend.RootElement.AccessibleDescription = resources.GetString("numMaxAppend.RootElement.AccessibleDescription");
            this.numMaxAppend.RootElement.AccessibleName = resources.GetString("numMaxAppend.RootElement.AccessibleName");
            this.numMaxAppend.RootElement.AngleTransform = ((float)(resources.GetObject("numMaxAppend.RootElement.AngleTransform")));
            this.numMaxAppend.RootElement.FlipText = ((bool)(resources.GetObject("numMaxAppend.RootElement.FlipText")));
            this.numMaxAppend.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numMaxAppend.RootElement.Margin")));
            this.numMaxAppend.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.numMaxAppend.RootElement.Text = resources.GetString("numMaxAppend.RootElement.Text");
            this.numMaxAppend.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numMaxAppend.RootElement.TextOrientation")));
            this.numMaxAppend.TabStop = false;
            this.numMaxAppend.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numMaxAppend.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxAppend.ValueChanged += new System.EventHandler(this.updMaxAppend_ValueChanged);
            // 
            // lblMaxAppend
            // 
            resources.ApplyResources(this.lblMaxAppend, "lblMaxAppend");
            this.lblMaxAppend.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxAppend.Name = "lblMaxAppend";
            // 
            // 
            // 
            this.lblMaxAppend.RootElement.AccessibleDescription = resources.GetString("lblMaxAppend.RootElement.AccessibleDescription");
            this.lblMaxAppend.RootElement.AccessibleName = resources.GetString("lblMaxAppend.RootElement.AccessibleName");
            this.lblMaxAppend.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxAppend.RootElement.Alignment")));
            this.lblMaxAppend.RootElement.AngleTransform = ((float)(resources.GetObject("lblMaxAppend.RootElement.AngleTransform")));
            this.lblMaxAppend.RootElement.FlipText = ((bool)(resources.GetObject("lblMaxAppend.RootElement.FlipText")));
            this.lblMaxAppend.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblMaxAppend.RootElement.Margin")));
            this.lblMaxAppend.RootElement.Text = resources.GetString("lblMaxAppend.RootElement.Text");
            this.lblMaxAppend.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblMaxAppend.RootElement.TextOrientation")));
            // 
            // lblFileType
            // 
            resources.ApplyResources(this.lblFileType, "lblFileType");
            this.lblFileType.BackColor = System.Drawing.Color.Transparent;
            this.lblFileType.Name = "lblFileType";
            // 
            // 
            // 
            this.lblFileType.RootElement.AccessibleDescription = resources.GetString("lblFileType.RootElement.AccessibleDescription");
            this.lblFileType.RootElement.AccessibleName = resources.GetString("lblFileType.RootElement.AccessibleName");
            this.lblFileType.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFileType.RootElement.Alignment")));
            this.lblFileType.RootElement.AngleTransform = ((float)(resources.GetObject("lblFileType.RootElement.AngleTransform")));
            this.lblFileType.RootElement.FlipText = ((bool)(resources.GetObject("lblFileType.RootElement.FlipText")));
            this.lblFileType.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblFileType.RootElement.Margin")));
            this.lblFileType.RootElement.Text = resources.GetString("lblFileType.RootElement.Text");
            this.lblFileType.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblFileType.RootElement.TextOrientation")));
            // 
            // cboFileType
            // 
            resources.ApplyResources(this.cboFileType, "cboFileType");
            this.cboFileType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboFileType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFileType.Name = "cboFileType";
            // 
            // 
            // 
            this.cboFileType.RootElement.AccessibleDescription = resources.GetString("cboFileType.RootElement.AccessibleDescription");
            this.cboFileType.RootElement.AccessibleName = resources.GetString("cboFileType.RootElement.AccessibleName");
            this.cboFileType.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboFileType.RootElement.Alignment")));
            this.cboFileType.RootElement.AngleTransform = ((float)(resources.GetObject("cboFileType.RootElement.AngleTransform")));
            this.cboFileType.RootElement.FlipText = ((bool)(resources.GetObject("cboFileType.RootElement.FlipText")));
            this.cboFileType.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboFileType.RootElement.Margin")));
            this.cboFileType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboFileType.RootElement.Text = resources.GetString("cboFileType.RootElement.Text");
            this.cboFileType.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboFileType.RootElement.TextOrientation")));
            this.cboFileType.SelectedTextValue = null;
            this.cboFileType.SuspendSelectionEvents = false;
            // 
            // lblFileContents
            // 
            resources.ApplyResources(this.lblFileContents, "lblFileContents");
            this.lblFileContents.BackColor = System.Drawing.Color.Transparent;
            this.lblFileContents.Name = "lblFileContents";
            // 
            // 
            // 
            this.lblFileContents.RootElement.AccessibleDescription = resources.GetString("lblFileContents.RootElement.AccessibleDescription");
            this.lblFileContents.RootElement.AccessibleName = resources.GetString("lblFileContents.RootElement.AccessibleName");
            this.lblFileContents.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFileContents.RootElement.Alignment")));
            this.lblFileContents.RootElement.AngleTransform = ((float)(resources.GetObject("lblFileContents.RootElement.AngleTransform")));
            this.lblFileContents.RootElement.FlipText = ((bool)(resources.GetObject("lblFileContents.RootElement.FlipText")));
            this.lblFileContents.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblFileContents.RootElement.Margin")));
            this.lblFileContents.RootElement.Text = resources.GetString("lblFileContents.RootElement.Text");
            this.lblFileContents.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblFileContents.RootElement.TextOrientation")));
            // 
            // btnFormatString
            // 
            this.btnFormatString.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.pnlImageSettings.SetColumnSpan(this.btnFormatString, 3);
            resources.ApplyResources(this.btnFormatString, "btnFormatString");
            this.btnFormatString.Name = "btnFormatString";
            // 
            // 
            // 
            this.btnFormatString.RootElement.AccessibleDescription = resources.GetString("btnFormatString.RootElement.AccessibleDescription");
            this.btnFormatString.RootElement.AccessibleName = resources.GetString("btnFormatString.RootElement.AccessibleName");
            this.btnFormatString.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFormatString.RootElement.Alignment")));
            this.btnFormatString.RootElement.AngleTransform = ((float)(resources.GetObject("btnFormatString.RootElement.AngleTransform")));
            this.btnFormatString.RootElement.FlipText = ((bool)(resources.GetObject("btnFormatString.RootElement.FlipText")));
            this.btnFormatString.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnFormatString.RootElement.Margin")));
            this.btnFormatString.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatString.RootElement.Text = resources.GetString("btnFormatString.RootElement.Text");
            this.btnFormatString.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnFormatString.RootElement.TextOrientation")));
            this.btnFormatString.Click += new System.EventHandler(this.btnFormatString_Click);
            // 
            // lblFileWriteType
            // 
            resources.ApplyResources(this.lblFileWriteType, "lblFileWriteType");
            this.lblFileWriteType.BackColor = System.Drawing.Color.Transparent;
            this.lblFileWriteType.Name = "lblFileWriteType";
            // 
            // 
            // 
            this.lblFileWriteType.RootElement.AccessibleDescription = resources.GetString("lblFileWriteMode.RootElement.AccessibleDescription");
            this.lblFileWriteType.RootElement.AccessibleName = resources.GetString("lblFileWriteMode.RootElement.AccessibleName");
            this.lblFileWriteType.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFileWriteMode.RootElement.Alignment")));
            this.lblFileWriteType.RootElement.AngleTransform = ((float)(resources.GetObject("lblFileWriteMode.RootElement.AngleTransform")));
            this.lblFileWriteType.RootElement.FlipText = ((bool)(resources.GetObject("lblFileWriteMode.RootElement.FlipText")));
            this.lblFileWriteType.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblFileWriteMode.RootElement.Margin")));
            this.lblFileWriteType.RootElement.Text = resources.GetString("lblFileWriteMode.RootElement.Text");
            this.lblFileWriteType.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblFileWriteMode.RootElement.TextOrientation")));
            // 
            // mTableLayoutPanel1
            // 
            resources.ApplyResources(this.mTableLayoutPanel1, "mTableLayoutPanel1");
            this.mTableLayoutPanel1.Controls.Add(this.mGrpImageSettings, 1, 0);
            this.mTableLayoutPanel1.Controls.Add(this.gridItems, 0, 0);
            this.mTableLayoutPanel1.Controls.Add(this.pnlImageListControls, 0, 1);
            this.mTableLayoutPanel1.Name = "mTableLayoutPanel1";
            // 
            // mGrpImageSettings
            // 
            this.mGrpImageSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.mGrpImageSettings.Controls.Add(this.mScrollablePanel1);
            resources.ApplyResources(this.mGrpImageSettings, "mGrpImageSettings");
            this.mGrpImageSettings.Name = "mGrpImageSettings";
            // 
            // 
            // 
            this.mGrpImageSettings.RootElement.AccessibleDescription = resources.GetString("mGrpImageSettings.RootElement.AccessibleDescription");
            this.mGrpImageSettings.RootElement.AccessibleName = resources.GetString("mGrpImageSettings.RootElement.AccessibleName");
            this.mGrpImageSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mGrpImageSettings.RootElement.Alignment")));
            this.mGrpImageSettings.RootElement.AngleTransform = ((float)(resources.GetObject("mGrpImageSettings.RootElement.AngleTransform")));
            this.mGrpImageSettings.RootElement.FlipText = ((bool)(resources.GetObject("mGrpImageSettings.RootElement.FlipText")));
            this.mGrpImageSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mGrpImageSettings.RootElement.Margin")));
            this.mGrpImageSettings.RootElement.Text = resources.GetString("mGrpImageSettings.RootElement.Text");
            this.mGrpImageSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mGrpImageSettings.RootElement.TextOrientation")));
            this.mTableLayoutPanel1.SetRowSpan(this.mGrpImageSettings, 2);
            this.mGrpImageSettings.TabStop = false;
            // 
            // gridItems
            // 
            resources.ApplyResources(this.gridItems, "gridItems");
            // 
            // 
            // 
            this.gridItems.MasterTemplate.AllowCellContextMenu = false;
            this.gridItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridItems.Name = "gridItems";
            // 
            // 
            // 
            this.gridItems.RootElement.AccessibleDescription = resources.GetString("gridItems.RootElement.AccessibleDescription");
            this.gridItems.RootElement.AccessibleName = resources.GetString("gridItems.RootElement.AccessibleName");
            this.gridItems.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridItems.RootElement.Alignment")));
            this.gridItems.RootElement.AngleTransform = ((float)(resources.GetObject("gridItems.RootElement.AngleTransform")));
            this.gridItems.RootElement.FlipText = ((bool)(resources.GetObject("gridItems.RootElement.FlipText")));
            this.gridItems.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridItems.RootElement.Margin")));
            this.gridItems.RootElement.Text = resources.GetString("gridItems.RootElement.Text");
            this.gridItems.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("gridItems.RootElement.TextOrientation")));
            this.gridItems.ShowNoDataText = false;
            this.gridItems.SelectionChanged += new System.EventHandler(this.gridSelections_SelectionChanged);
            // 
            // pnlImageListControls
            // 
            resources.ApplyResources(this.pnlImageListControls, "pnlImageListControls");
            this.pnlImageListControls.Controls.Add(this.btnResetAppendValues, 3, 0);
            this.pnlImageListControls.Controls.Add(this.btnAdd, 0, 0);
            this.pnlImageListControls.Controls.Add(this.btnRemove, 1, 0);
            this.pnlImageListControls.Controls.Add(this.lblGeneralError, 2, 0);
            this.pnlImageListControls.Name = "pnlImageListControls";
            // 
            // btnResetAppendValues
            // 
            this.btnResetAppendValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnResetAppendValues, "btnResetAppendValues");
            this.btnResetAppendValues.Name = "btnResetAppendValues";
            // 
            // 
            // 
            this.btnResetAppendValues.RootElement.AccessibleDescription = resources.GetString("btnResetAppendValues.RootElement.AccessibleDescription");
            this.btnResetAppendValues.RootElement.AccessibleName = resources.GetString("btnResetAppendValues.RootElement.AccessibleName");
            this.btnResetAppendValues.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetAppendValues.RootElement.Alignment")));
            this.btnResetAppendValues.RootElement.AngleTransform = ((float)(resources.GetObject("btnResetAppendValues.RootElement.AngleTransform")));
            this.btnResetAppendValues.RootElement.FlipText = ((bool)(resources.GetObject("btnResetAppendValues.RootElement.FlipText")));
            this.btnResetAppendValues.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnResetAppendValues.RootElement.Margin")));
            this.btnResetAppendValues.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnResetAppendValues.RootElement.Text = resources.GetString("btnResetAppendValues.RootElement.Text");
            this.btnResetAppendValues.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnResetAppendValues.RootElement.TextOrientation")));
            this.btnResetAppendValues.Click += new System.EventHandler(this.btnResetAppendValues_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            // 
            // 
            // 
            this.btnAdd.RootElement.AccessibleDescription = resources.GetString("btnAdd.RootElement.AccessibleDescription");
            this.btnAdd.RootElement.AccessibleName = resources.GetString("btnAdd.RootElement.AccessibleName");
            this.btnAdd.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAdd.RootElement.Alignment")));
            this.btnAdd.RootElement.AngleTransform = ((float)(resources.GetObject("btnAdd.RootElement.AngleTransform")));
            this.btnAdd.RootElement.FlipText = ((bool)(resources.GetObject("btnAdd.RootElement.FlipText")));
            this.btnAdd.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAdd.RootElement.Margin")));
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.RootElement.Text = resources.GetString("btnAdd.RootElement.Text");
            this.btnAdd.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAdd.RootElement.TextOrientation")));
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            // 
            // 
            // 
            this.btnRemove.RootElement.AccessibleDescription = resources.GetString("btnRemove.RootElement.AccessibleDescription");
            this.btnRemove.RootElement.AccessibleName = resources.GetString("btnRemove.RootElement.AccessibleName");
            this.btnRemove.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemove.RootElement.Alignment")));
            this.btnRemove.RootElement.AngleTransform = ((float)(resources.GetObject("btnRemove.RootElement.AngleTransform")));
            this.btnRemove.RootElement.FlipText = ((bool)(resources.GetObject("btnRemove.RootElement.FlipText")));
            this.btnRemove.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnRemove.RootElement.Margin")));
            this.btnRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemove.RootElement.Text = resources.GetString("btnRemove.RootElement.Text");
            this.btnRemove.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnRemove.RootElement.TextOrientation")));
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lblGeneralError
            // 
            resources.ApplyResources(this.lblGeneralError, "lblGeneralError");
            this.lblGeneralError.BackColor = System.Drawing.Color.Transparent;
            this.lblGeneralError.ForeColor = System.Drawing.Color.Red;
            this.lblGeneralError.Name = "lblGeneralError";
            // 
            // WriteFunctionGridControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayoutPanel1);
            this.Name = "WriteFunctionGridControl";
            this.mScrollablePanel1.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel1)).EndInit();
            this.mScrollablePanel1.ResumeLayout(false);
            this.mPanelSettings.PanelContainer.ResumeLayout(false);
            this.mPanelSettings.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPanelSettings)).EndInit();
            this.mPanelSettings.ResumeLayout(false);
            this.pnlImageSettings.ResumeLayout(false);
            this.pnlImageSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileWriteType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition.EditorControl.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition.EditorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendTimestamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveGraphicOverlays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblImageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSelectedLink.EditorControl.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSelectedLink.EditorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSelectedLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateTimeFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxAppend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMaxAppend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileContents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileWriteType)).EndInit();
            this.mTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGrpImageSettings)).EndInit();
            this.mGrpImageSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.pnlImageListControls.ResumeLayout(false);
            this.pnlImageListControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnResetAppendValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
