namespace Cognex.InSight.Controls.Display.Internal
{
    partial class FormatStringDialog
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatStringDialog));
            this.lstItems = new Cognex.InSight.Controls.UI.GridView();
            this.btnMoveUp = new Cognex.InSight.Controls.UI.Button();
            this.btnMoveDown = new Cognex.InSight.Controls.UI.Button();
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnRemove = new Cognex.InSight.Controls.UI.Button();
            this.cboDataType = new Cognex.InSight.Controls.UI.DropDownList();
            this.updDecimalPlaces = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblDataType = new System.Windows.Forms.Label();
            this.lblDecimalPlaces = new System.Windows.Forms.Label();
            this.txtBufferDisplay = new System.Windows.Forms.RichTextBox();
            this.lblOutputString = new System.Windows.Forms.Label();
            this.lblLeadingText = new System.Windows.Forms.Label();
            this.txtLeadingText = new System.Windows.Forms.TextBox();
            this.txtTrailingText = new System.Windows.Forms.TextBox();
            this.lblTrailingText = new System.Windows.Forms.Label();
            this.lblTeminators = new System.Windows.Forms.Label();
            this.cboTerminators = new Cognex.InSight.Controls.UI.DropDownList();
            this.chkUseDelimiter = new Cognex.InSight.Controls.UI.CheckBox();
            this.grpDelimiter = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCustomDelimiter = new System.Windows.Forms.TextBox();
            this.cboDelimiter = new Cognex.InSight.Controls.UI.DropDownList();
            this.optStandard = new Cognex.InSight.Controls.UI.RadioButton();
            this.optOther = new Cognex.InSight.Controls.UI.RadioButton();
            this.lblLabel = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.chkIncludeLabel = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblCharacterCount = new System.Windows.Forms.Label();
            this.errExpressionLength = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.txtCells = new Cognex.InSight.Controls.Display.Internal.SolmetorFormulaTextBox();
            this.lblCells = new System.Windows.Forms.Label();
            this.pnlDelimiter = new Cognex.InSight.Controls.UI.Panel();
            this.pnlFixedWidth = new Cognex.InSight.Controls.UI.Panel();
            this.chkFixedWidth = new Cognex.InSight.Controls.UI.CheckBox();
            this.grpFixedWidth = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cboPad = new Cognex.InSight.Controls.UI.DropDownList();
            this.updFieldWidth = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblPad = new System.Windows.Forms.Label();
            this.lblFieldWidth = new System.Windows.Forms.Label();
            this.flowPnlOutputString = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updDecimalPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTerminators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDelimiter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDelimiter)).BeginInit();
            this.grpDelimiter.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDelimiter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errExpressionLength)).BeginInit();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDelimiter)).BeginInit();
            this.pnlDelimiter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFixedWidth)).BeginInit();
            this.pnlFixedWidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFixedWidth)).BeginInit();
            this.grpFixedWidth.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updFieldWidth)).BeginInit();
            this.flowPnlOutputString.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            base.SuspendLayout();
            // 
            // lstItems
            // 
            resources.ApplyResources(this.lstItems, "lstItems");
            this.pnlLayout.SetColumnSpan(this.lstItems, 4);
            // 
            // 
            // 
            this.lstItems.MasterTemplate.AllowCellContextMenu = false;
            this.lstItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstItems.Name = "lstItems";
            this.pnlLayout.SetRowSpan(this.lstItems, 5);
            this.lstItems.ShowNoDataText = false;
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            // 
            // 
            // 
            this.btnMoveUp.RootElement.AccessibleDescription = resources.GetString("btnMoveUp.RootElement.AccessibleDescription");
            this.btnMoveUp.RootElement.AccessibleName = resources.GetString("btnMoveUp.RootElement.AccessibleName");
            this.btnMoveUp.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMoveUp.RootElement.Alignment")));
            this.btnMoveUp.RootElement.AngleTransform = ((float)(resources.GetObject("btnMoveUp.RootElement.AngleTransform")));
            this.btnMoveUp.RootElement.FlipText = ((bool)(resources.GetObject("btnMoveUp.RootElement.FlipText")));
            this.btnMoveUp.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveUp.RootElement.Margin")));
            this.btnMoveUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnMoveUp.RootElement.Text = resources.GetString("btnMoveUp.RootElement.Text");
            this.btnMoveUp.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnMoveUp.RootElement.TextOrientation")));
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            // 
            // 
            // 
            this.btnMoveDown.RootElement.AccessibleDescription = resources.GetString("btnMoveDown.RootElement.AccessibleDescription");
            this.btnMoveDown.RootElement.AccessibleName = resources.GetString("btnMoveDown.RootElement.AccessibleName");
            this.btnMoveDown.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnMoveDown.RootElement.Alignment")));
            this.btnMoveDown.RootElement.AngleTransform = ((float)(resources.GetObject("btnMoveDown.RootElement.AngleTransform")));
            this.btnMoveDown.RootElement.FlipText = ((bool)(resources.GetObject("btnMoveDown.RootElement.FlipText")));
            this.btnMoveDown.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveDown.RootElement.Margin")));
            this.btnMoveDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnMoveDown.RootElement.Text = resources.GetString("btnMoveDown.RootElement.Text");
            this.btnMoveDown.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnMoveDown.RootElement.TextOrientation")));
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnAdd
            // 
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
            // cboDataType
            // 
            resources.ApplyResources(this.cboDataType, "cboDataType");
            this.cboDataType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboDataType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataType.Name = "cboDataType";
            // 
            // 
            // 
            this.cboDataType.RootElement.AccessibleDescription = resources.GetString("cboDataType.RootElement.AccessibleDescription");
            this.cboDataType.RootElement.AccessibleName = resources.GetString("cboDataType.RootElement.AccessibleName");
            this.cboDataType.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboDataType.RootElement.Alignment")));
            this.cboDataType.RootElement.AngleTransform = ((float)(resources.GetObject("cboDataType.RootElement.AngleTransform")));
            this.cboDataType.RootElement.FlipText = ((bool)(resources.GetObject("cboDataType.RootElement.FlipText")));
            this.cboDataType.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboDataType.RootElement.Margin")));
            this.cboDataType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDataType.RootElement.Text = resources.GetString("cboDataType.RootElement.Text");
            this.cboDataType.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboDataType.RootElement.TextOrientation")));
            this.cboDataType.SelectedTextValue = null;
            this.cboDataType.SuspendSelectionEvents = false;
            this.cboDataType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataType_SelectedIndexChanged);
            // 
            // updDecimalPlaces
            // 
            resources.ApplyResources(this.updDecimalPlaces, "updDecimalPlaces");
            this.updDecimalPlaces.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.updDecimalPlaces.Name = "updDecimalPlaces";
            // 
            // 
            // 
            this.updDecimalPlaces.RootElement.AccessibleDescription = resources.GetString("updDecimalPlaces.RootElement.AccessibleDescription");
            this.updDecimalPlaces.RootElement.AccessibleName = resources.GetString("updDecimalPlaces.RootElement.AccessibleName");
            this.updDecimalPlaces.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("updDecimalPlaces.RootElement.Alignment")));
            this.updDecimalPlaces.RootElement.AngleTransform = ((float)(resources.GetObject("updDecimalPlaces.RootElement.AngleTransform")));
            this.updDecimalPlaces.RootElement.FlipText = ((bool)(resources.GetObject("updDecimalPlaces.RootElement.FlipText")));
            this.updDecimalPlaces.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("updDecimalPlaces.RootElement.Margin")));
            this.updDecimalPlaces.RootElement.Text = resources.GetString("updDecimalPlaces.RootElement.Text");
            this.updDecimalPlaces.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("updDecimalPlaces.RootElement.TextOrientation")));
            this.updDecimalPlaces.TabStop = false;
            this.updDecimalPlaces.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.updDecimalPlaces.ValueChanged += new System.EventHandler(this.updDecimalPlaces_ValueChanged);
            this.updDecimalPlaces.Leave += new System.EventHandler(this.updDecimalPlaces_Leave);
            // 
            // lblDataType
            // 
            resources.ApplyResources(this.lblDataType, "lblDataType");
            this.lblDataType.Name = "lblDataType";
            // 
            // lblDecimalPlaces
            // 
            resources.ApplyResources(this.lblDecimalPlaces, "lblDecimalPlaces");
            this.lblDecimalPlaces.Name = "lblDecimalPlaces";
            // 
            // txtBufferDisplay
            // 
            resources.ApplyResources(this.txtBufferDisplay, "txtBufferDisplay");
            this.txtBufferDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLayout.SetColumnSpan(this.txtBufferDisplay, 5);
            this.txtBufferDisplay.Name = "txtBufferDisplay";
            this.txtBufferDisplay.ReadOnly = true;
            this.txtBufferDisplay.TabStop = false;
            // 
            // lblOutputString
            // 
            resources.ApplyResources(this.lblOutputString, "lblOutputString");
            this.lblOutputString.Name = "lblOutputString";
            // 
            // lblLeadingText
            // 
            resources.ApplyResources(this.lblLeadingText, "lblLeadingText");
            this.lblLeadingText.Name = "lblLeadingText";
            // 
            // txtLeadingText
            // 
            resources.ApplyResources(this.txtLeadingText, "txtLeadingText");
            this.txtLeadingText.Name = "txtLeadingText";
            this.txtLeadingText.TextChanged += new System.EventHandler(this.txtLeadingText_TextChanged);
            this.txtLeadingText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterDoubleQuote);
            // 
            // txtTrailingText
            // 
            resources.ApplyResources(this.txtTrailingText, "txtTrailingText");
            this.txtTrailingText.Name = "txtTrailingText";
            this.txtTrailingText.TextChanged += new System.EventHandler(this.txtTrailingText_TextChanged);
            this.txtTrailingText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterDoubleQuote);
            // 
            // lblTrailingText
            // 
            resources.ApplyResources(this.lblTrailingText, "lblTrailingText");
            this.lblTrailingText.Name = "lblTrailingText";
            // 
            // lblTeminators
            // 
            resources.ApplyResources(this.lblTeminators, "lblTeminators");
            this.lblTeminators.Name = "lblTeminators";
            // 
            // cboTerminators
            // 
            resources.ApplyResources(this.cboTerminators, "cboTerminators");
            this.cboTerminators.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboTerminators.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTerminators.Name = "cboTerminators";
            // 
            // 
            // 
            this.cboTerminators.RootElement.AccessibleDescription = resources.GetString("cboTerminators.RootElement.AccessibleDescription");
            this.cboTerminators.RootElement.AccessibleName = resources.GetString("cboTerminators.RootElement.AccessibleName");
            this.cboTerminators.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboTerminators.RootElement.Alignment")));
            this.cboTerminators.RootElement.AngleTransform = ((float)(resources.GetObject("cboTerminators.RootElement.AngleTransform")));
            this.cboTerminators.RootElement.FlipText = ((bool)(resources.GetObject("cboTerminators.RootElement.FlipText")));
            this.cboTerminators.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboTerminators.RootElement.Margin")));
            this.cboTerminators.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboTerminators.RootElement.Text = resources.GetString("cboTerminators.RootElement.Text");
            this.cboTerminators.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboTerminators.RootElement.TextOrientation")));
            this.cboTerminators.SelectedTextValue = null;
            this.cboTerminators.SuspendSelectionEvents = false;
            // 
            // chkUseDelimiter
            // 
            resources.ApplyResources(this.chkUseDelimiter, "chkUseDelimiter");
            this.chkUseDelimiter.Name = "chkUseDelimiter";
            this.chkUseDelimiter.CheckedChanged += new System.EventHandler(this.chkUseDelimiter_CheckedChanged);
            // 
            // grpDelimiter
            // 
            this.grpDelimiter.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpDelimiter.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpDelimiter, "grpDelimiter");
            this.grpDelimiter.Name = "grpDelimiter";
            this.grpDelimiter.RootElement.MinSize = new System.Drawing.Size(0,0);
            this.grpDelimiter.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.txtCustomDelimiter, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboDelimiter, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.optStandard, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.optOther, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // txtCustomDelimiter
            // 
            resources.ApplyResources(this.txtCustomDelimiter, "txtCustomDelimiter");
            this.txtCustomDelimiter.Name = "txtCustomDelimiter";
            this.txtCustomDelimiter.TextChanged += new System.EventHandler(this.txtCustomDelimiter_TextChanged);
            this.txtCustomDelimiter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterDoubleQuote);
            // 
            // cboDelimiter
            // 
            resources.ApplyResources(this.cboDelimiter, "cboDelimiter");
            this.cboDelimiter.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboDelimiter.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDelimiter.Name = "cboDelimiter";
            // 
            // 
            // 
            this.cboDelimiter.RootElement.MinSize = new System.Drawing.Size(140, 0);
            this.cboDelimiter.SelectedTextValue = null;
            this.cboDelimiter.SuspendSelectionEvents = false;
            // 
            // optStandard
            // 
            resources.ApplyResources(this.optStandard, "optStandard");
            this.optStandard.Checked = true;
            this.optStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optStandard.Name = "optStandard";
            // 
            // 
            // 
            this.optStandard.RootElement.MinSize = new System.Drawing.Size(90, 0);
            this.optStandard.TabStop = true;
            this.optStandard.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.optStandard.CheckedChanged += new System.EventHandler(this.optStandard_CheckedChanged);
            // 
            // optOther
            // 
            resources.ApplyResources(this.optOther, "optOther");
            this.optOther.Checked = false;
            this.optOther.Name = "optOther";
            // 
            // lblLabel
            // 
            resources.ApplyResources(this.lblLabel, "lblLabel");
            this.lblLabel.Name = "lblLabel";
            // 
            // txtLabel
            // 
            resources.ApplyResources(this.txtLabel, "txtLabel");
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.TextChanged += new System.EventHandler(this.txtLabel_TextChanged);
            this.txtLabel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterDoubleQuote);
            // 
            // chkIncludeLabel
            // 
            resources.ApplyResources(this.chkIncludeLabel, "chkIncludeLabel");
            this.pnlLayout.SetColumnSpan(this.chkIncludeLabel, 2);
            this.chkIncludeLabel.Name = "chkIncludeLabel";
            // 
            // 
            // 
            this.chkIncludeLabel.RootElement.AccessibleDescription = resources.GetString("chkIncludeLabel.RootElement.AccessibleDescription");
            this.chkIncludeLabel.RootElement.AccessibleName = resources.GetString("chkIncludeLabel.RootElement.AccessibleName");
            this.chkIncludeLabel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIncludeLabel.RootElement.Alignment")));
            this.chkIncludeLabel.RootElement.AngleTransform = ((float)(resources.GetObject("chkIncludeLabel.RootElement.AngleTransform")));
            this.chkIncludeLabel.RootElement.FlipText = ((bool)(resources.GetObject("chkIncludeLabel.RootElement.FlipText")));
            this.chkIncludeLabel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkIncludeLabel.RootElement.Margin")));
            this.chkIncludeLabel.RootElement.Text = resources.GetString("chkIncludeLabel.RootElement.Text");
            this.chkIncludeLabel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkIncludeLabel.RootElement.TextOrientation")));
            this.chkIncludeLabel.CheckedChanged += new System.EventHandler(this.chkIncludeLabel_CheckedChanged);
            // 
            // lblCharacterCount
            // 
            resources.ApplyResources(this.lblCharacterCount, "lblCharacterCount");
            this.lblCharacterCount.Name = "lblCharacterCount";
            // 
            // errExpressionLength
            // 
            this.errExpressionLength.ContainerControl = this;
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlLayout.SetColumnSpan(this.pnlOkayCancel, 5);
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.pnlOkayCancel, 0, 16);
            this.pnlLayout.Controls.Add(this.lblLeadingText, 0, 0);
            this.pnlLayout.Controls.Add(this.lblTrailingText, 0, 1);
            this.pnlLayout.Controls.Add(this.lblTeminators, 0, 2);
            this.pnlLayout.Controls.Add(this.txtLeadingText, 1, 0);
            this.pnlLayout.Controls.Add(this.txtBufferDisplay, 0, 15);
            this.pnlLayout.Controls.Add(this.btnMoveDown, 4, 6);
            this.pnlLayout.Controls.Add(this.btnRemove, 4, 4);
            this.pnlLayout.Controls.Add(this.btnMoveUp, 4, 5);
            this.pnlLayout.Controls.Add(this.btnAdd, 4, 3);
            this.pnlLayout.Controls.Add(this.txtTrailingText, 1, 1);
            this.pnlLayout.Controls.Add(this.cboTerminators, 1, 2);
            this.pnlLayout.Controls.Add(this.txtLabel, 1, 8);
            this.pnlLayout.Controls.Add(this.lblLabel, 0, 8);
            this.pnlLayout.Controls.Add(this.txtCells, 1, 9);
            this.pnlLayout.Controls.Add(this.lblCells, 0, 9);
            this.pnlLayout.Controls.Add(this.lblDataType, 0, 10);
            this.pnlLayout.Controls.Add(this.lblDecimalPlaces, 0, 11);
            this.pnlLayout.Controls.Add(this.updDecimalPlaces, 1, 11);
            this.pnlLayout.Controls.Add(this.cboDataType, 1, 10);
            this.pnlLayout.Controls.Add(this.lstItems, 0, 3);
            this.pnlLayout.Controls.Add(this.pnlDelimiter, 3, 0);
            this.pnlLayout.Controls.Add(this.pnlFixedWidth, 3, 9);
            this.pnlLayout.Controls.Add(this.chkIncludeLabel, 3, 8);
            this.pnlLayout.Controls.Add(this.flowPnlOutputString, 0, 14);
            this.pnlLayout.Name = "pnlLayout";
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
            this.txtCells.SensorText = "";
            this.txtCells.ToolTipHelpEnabled = false;
            this.txtCells.UseInternalParser = true;
            this.txtCells.ResultsChanged += new System.EventHandler(this.txtCells_ResultsChanged);
            // 
            // lblCells
            // 
            resources.ApplyResources(this.lblCells, "lblCells");
            this.lblCells.Name = "lblCells";
            // 
            // pnlDelimiter
            // 
            this.pnlLayout.SetColumnSpan(this.pnlDelimiter, 2);
            this.pnlDelimiter.Controls.Add(this.chkUseDelimiter);
            this.pnlDelimiter.Controls.Add(this.grpDelimiter);
            resources.ApplyResources(this.pnlDelimiter, "pnlDelimiter");
            this.pnlDelimiter.Name = "pnlDelimiter";
            // 
            // 
            // 
            this.pnlDelimiter.RootElement.AccessibleDescription = resources.GetString("pnlDelimiter.RootElement.AccessibleDescription");
            this.pnlDelimiter.RootElement.AccessibleName = resources.GetString("pnlDelimiter.RootElement.AccessibleName");
            this.pnlDelimiter.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("pnlDelimiter.RootElement.Alignment")));
            this.pnlDelimiter.RootElement.AngleTransform = ((float)(resources.GetObject("pnlDelimiter.RootElement.AngleTransform")));
            this.pnlDelimiter.RootElement.FlipText = ((bool)(resources.GetObject("pnlDelimiter.RootElement.FlipText")));
            this.pnlDelimiter.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("pnlDelimiter.RootElement.Margin")));
            this.pnlDelimiter.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.pnlDelimiter.RootElement.Text = resources.GetString("pnlDelimiter.RootElement.Text");
            this.pnlDelimiter.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("pnlDelimiter.RootElement.TextOrientation")));
            this.pnlLayout.SetRowSpan(this.pnlDelimiter, 3);
            // 
            // pnlFixedWidth
            // 
            this.pnlLayout.SetColumnSpan(this.pnlFixedWidth, 2);
            this.pnlFixedWidth.Controls.Add(this.chkFixedWidth);
            this.pnlFixedWidth.Controls.Add(this.grpFixedWidth);
            resources.ApplyResources(this.pnlFixedWidth, "pnlFixedWidth");
            this.pnlFixedWidth.Name = "pnlFixedWidth";
            // 
            // 
            // 
            this.pnlFixedWidth.RootElement.AccessibleDescription = resources.GetString("pnlFixedWidth.RootElement.AccessibleDescription");
            this.pnlFixedWidth.RootElement.AccessibleName = resources.GetString("pnlFixedWidth.RootElement.AccessibleName");
            this.pnlFixedWidth.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("pnlFixedWidth.RootElement.Alignment")));
            this.pnlFixedWidth.RootElement.AngleTransform = ((float)(resources.GetObject("pnlFixedWidth.RootElement.AngleTransform")));
            this.pnlFixedWidth.RootElement.FlipText = ((bool)(resources.GetObject("pnlFixedWidth.RootElement.FlipText")));
            this.pnlFixedWidth.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("pnlFixedWidth.RootElement.Margin")));
            this.pnlFixedWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.pnlFixedWidth.RootElement.Text = resources.GetString("pnlFixedWidth.RootElement.Text");
            this.pnlFixedWidth.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("pnlFixedWidth.RootElement.TextOrientation")));
            this.pnlLayout.SetRowSpan(this.pnlFixedWidth, 5);
            // 
            // chkFixedWidth
            // 
            resources.ApplyResources(this.chkFixedWidth, "chkFixedWidth");
            this.chkFixedWidth.Name = "chkFixedWidth";
            // 
            // 
            // 
            this.chkFixedWidth.RootElement.AccessibleDescription = resources.GetString("chkFixedWidth.RootElement.AccessibleDescription");
            this.chkFixedWidth.RootElement.AccessibleName = resources.GetString("chkFixedWidth.RootElement.AccessibleName");
            this.chkFixedWidth.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFixedWidth.RootElement.Alignment")));
            this.chkFixedWidth.RootElement.AngleTransform = ((float)(resources.GetObject("chkFixedWidth.RootElement.AngleTransform")));
            this.chkFixedWidth.RootElement.FlipText = ((bool)(resources.GetObject("chkFixedWidth.RootElement.FlipText")));
            this.chkFixedWidth.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkFixedWidth.RootElement.Margin")));
            this.chkFixedWidth.RootElement.Text = resources.GetString("chkFixedWidth.RootElement.Text");
            this.chkFixedWidth.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkFixedWidth.RootElement.TextOrientation")));
            this.chkFixedWidth.CheckedChanged += new System.EventHandler(this.chkFixedWidth_CheckedChanged);
            // 
            // grpFixedWidth
            // 
            this.grpFixedWidth.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpFixedWidth.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.grpFixedWidth, "grpFixedWidth");
            this.grpFixedWidth.Name = "grpFixedWidth";
            // 
            // 
            // 
            this.grpFixedWidth.RootElement.AccessibleDescription = resources.GetString("grpFixedWidth.RootElement.AccessibleDescription");
            this.grpFixedWidth.RootElement.AccessibleName = resources.GetString("grpFixedWidth.RootElement.AccessibleName");
            this.grpFixedWidth.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpFixedWidth.RootElement.Alignment")));
            this.grpFixedWidth.RootElement.AngleTransform = ((float)(resources.GetObject("grpFixedWidth.RootElement.AngleTransform")));
            this.grpFixedWidth.RootElement.FlipText = ((bool)(resources.GetObject("grpFixedWidth.RootElement.FlipText")));
            this.grpFixedWidth.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpFixedWidth.RootElement.Margin")));
            this.grpFixedWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.grpFixedWidth.RootElement.Text = resources.GetString("grpFixedWidth.RootElement.Text");
            this.grpFixedWidth.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpFixedWidth.RootElement.TextOrientation")));
            this.grpFixedWidth.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cboPad, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.updFieldWidth, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblPad, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblFieldWidth, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cboPad
            // 
            resources.ApplyResources(this.cboPad, "cboPad");
            this.cboPad.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboPad.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboPad.Name = "cboPad";
            // 
            // 
            // 
            this.cboPad.RootElement.AccessibleDescription = resources.GetString("cboPad.RootElement.AccessibleDescription");
            this.cboPad.RootElement.AccessibleName = resources.GetString("cboPad.RootElement.AccessibleName");
            this.cboPad.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboPad.RootElement.Alignment")));
            this.cboPad.RootElement.AngleTransform = ((float)(resources.GetObject("cboPad.RootElement.AngleTransform")));
            this.cboPad.RootElement.FlipText = ((bool)(resources.GetObject("cboPad.RootElement.FlipText")));
            this.cboPad.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboPad.RootElement.Margin")));
            this.cboPad.RootElement.MinSize = new System.Drawing.Size(140, 0);
            this.cboPad.RootElement.StretchVertically = true;
            this.cboPad.RootElement.Text = resources.GetString("cboPad.RootElement.Text");
            this.cboPad.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboPad.RootElement.TextOrientation")));
            this.cboPad.SelectedTextValue = null;
            this.cboPad.SuspendSelectionEvents = false;
            this.cboPad.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboPad_SelectedIndexChanged);
            // 
            // updFieldWidth
            // 
            resources.ApplyResources(this.updFieldWidth, "updFieldWidth");
            this.updFieldWidth.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.updFieldWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updFieldWidth.Name = "updFieldWidth";
            // 
            // 
            // 
            this.updFieldWidth.RootElement.AccessibleDescription = resources.GetString("updFieldWidth.RootElement.AccessibleDescription");
            this.updFieldWidth.RootElement.AccessibleName = resources.GetString("updFieldWidth.RootElement.AccessibleName");
            this.updFieldWidth.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("updFieldWidth.RootElement.Alignment")));
            this.updFieldWidth.RootElement.AngleTransform = ((float)(resources.GetObject("updFieldWidth.RootElement.AngleTransform")));
            this.updFieldWidth.RootElement.FlipText = ((bool)(resources.GetObject("updFieldWidth.RootElement.FlipText")));
            this.updFieldWidth.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("updFieldWidth.RootElement.Margin")));
            this.updFieldWidth.RootElement.StretchVertically = true;
            this.updFieldWidth.RootElement.Text = resources.GetString("updFieldWidth.RootElement.Text");
            this.updFieldWidth.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("updFieldWidth.RootElement.TextOrientation")));
            this.updFieldWidth.TabStop = false;
            this.updFieldWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.updFieldWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updFieldWidth.ValueChanged += new System.EventHandler(this.updFieldWidth_ValueChanged);
            this.updFieldWidth.Leave += new System.EventHandler(this.updFieldWidth_Leave);
            // 
            // lblPad
            // 
            resources.ApplyResources(this.lblPad, "lblPad");
            this.lblPad.Name = "lblPad";
            // 
            // lblFieldWidth
            // 
            resources.ApplyResources(this.lblFieldWidth, "lblFieldWidth");
            this.lblFieldWidth.Name = "lblFieldWidth";
            // 
            // flowPnlOutputString
            // 
            resources.ApplyResources(this.flowPnlOutputString, "flowPnlOutputString");
            this.pnlLayout.SetColumnSpan(this.flowPnlOutputString, 5);
            this.flowPnlOutputString.Controls.Add(this.lblOutputString);
            this.flowPnlOutputString.Controls.Add(this.lblCharacterCount);
            this.flowPnlOutputString.Name = "flowPnlOutputString";
            // 
            // FormatStringDialog
            // 
            this.AutoResizeIfChildRequests = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlLayout);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatStringDialog";
            // 
            // 
            // 
            this.RootElement.AccessibleDescription = resources.GetString("FormatStringDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("FormatStringDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("FormatStringDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("FormatStringDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("FormatStringDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("FormatStringDialog.RootElement.Margin")));
            this.RootElement.Text = resources.GetString("FormatStringDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("FormatStringDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormatStringDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.lstItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updDecimalPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTerminators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDelimiter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDelimiter)).EndInit();
            this.grpDelimiter.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDelimiter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errExpressionLength)).EndInit();
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDelimiter)).EndInit();
            this.pnlDelimiter.ResumeLayout(false);
            this.pnlDelimiter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFixedWidth)).EndInit();
            this.pnlFixedWidth.ResumeLayout(false);
            this.pnlFixedWidth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFixedWidth)).EndInit();
            this.grpFixedWidth.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updFieldWidth)).EndInit();
            this.flowPnlOutputString.ResumeLayout(false);
            this.flowPnlOutputString.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.OkayCancelPanel pnlOkayCancel;
        private UI.Button btnAdd;
        private UI.Button btnMoveDown;
        private UI.Button btnMoveUp;
        private UI.Button btnRemove;
        private UI.CheckBox chkIncludeLabel;
        private UI.CheckBox chkUseDelimiter;
        private UI.DropDownList cboDataType;
        private UI.DropDownList cboDelimiter;
        private UI.DropDownList cboTerminators;
        private System.Windows.Forms.ErrorProvider errExpressionLength;
        private UI.GroupBox grpDelimiter;
        private System.Windows.Forms.Label lblCharacterCount;
        private System.Windows.Forms.Label lblDataType;
        private System.Windows.Forms.Label lblDecimalPlaces;
        private System.Windows.Forms.Label lblLabel;
        private System.Windows.Forms.Label lblLeadingText;
        private System.Windows.Forms.Label lblOutputString;
        private System.Windows.Forms.Label lblTeminators;
        private System.Windows.Forms.Label lblTrailingText;
        private UI.GridView lstItems;
        private UI.NumericEdit updDecimalPlaces;
        private UI.RadioButton optOther;
        private UI.RadioButton optStandard;
        private System.Windows.Forms.RichTextBox txtBufferDisplay;
        private System.Windows.Forms.TextBox txtCustomDelimiter;
        private System.Windows.Forms.TextBox txtLabel;
        private System.Windows.Forms.TextBox txtLeadingText;
        private System.Windows.Forms.TextBox txtTrailingText;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private UI.Panel pnlDelimiter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private SolmetorFormulaTextBox txtCells;
        private System.Windows.Forms.Label lblCells;
        private UI.Panel pnlFixedWidth;
        private UI.CheckBox chkFixedWidth;
        private UI.GroupBox grpFixedWidth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private UI.DropDownList cboPad;
        private UI.NumericEdit updFieldWidth;
        private System.Windows.Forms.Label lblPad;
        private System.Windows.Forms.Label lblFieldWidth;
        private System.Windows.Forms.FlowLayoutPanel flowPnlOutputString;

    }
}
