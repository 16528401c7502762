namespace Cognex.InSight.EZBuilderView.ContextPane
{
    partial class DisplayAndRecord
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayAndRecord));
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.folderBrowserDialogSave = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpRecordOptions = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPlayback = new Cognex.InSight.Controls.UI.Button();
            this.grpQueueSettings = new Cognex.InSight.Controls.UI.GroupBox();
            this.pnlAnchorHelp1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.lblQueueMode = new System.Windows.Forms.Label();
            this.cboQueueMode = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblQueueSize = new System.Windows.Forms.Label();
            this.pnlQueueSize = new System.Windows.Forms.TableLayoutPanel();
            this.numQueueSize = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblResults = new System.Windows.Forms.Label();
            this.lblPassQueueSize = new System.Windows.Forms.Label();
            this.pnlPassQueueSize = new System.Windows.Forms.TableLayoutPanel();
            this.numPassQueueSize = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblPassQueueSizeResults = new System.Windows.Forms.Label();
            this.chkClearOnline = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblQueueType = new System.Windows.Forms.Label();
            this.cboQueueType = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblFailQueueSize = new System.Windows.Forms.Label();
            this.pnlFailQueueSize = new System.Windows.Forms.TableLayoutPanel();
            this.numFailQueueSize = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblFailQueueSizeResults = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSavePath = new Cognex.InSight.Controls.UI.Button();
            this.lblDisplayAction = new System.Windows.Forms.Label();
            this.txtSavePath = new Cognex.InSight.Controls.UI.TextBox();
            this.lblSavePath = new System.Windows.Forms.Label();
            this.cboDisplayAction = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblPauseDelay = new System.Windows.Forms.Label();
            this.cboLedStyle = new Cognex.InSight.Controls.UI.DropDownList();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.numPauseDelay = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.lblLedStyle = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxWarnIcon = new System.Windows.Forms.PictureBox();
            this.pictureBoxFailIcon = new System.Windows.Forms.PictureBox();
            this.pictureBoxPassIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRecordOptions)).BeginInit();
            this.grpRecordOptions.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlayback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpQueueSettings)).BeginInit();
            this.grpQueueSettings.SuspendLayout();
            this.pnlAnchorHelp1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboQueueMode)).BeginInit();
            this.pnlQueueSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQueueSize)).BeginInit();
            this.pnlPassQueueSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPassQueueSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClearOnline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQueueType)).BeginInit();
            this.pnlFailQueueSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFailQueueSize)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSavePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSavePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDisplayAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLedStyle)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPauseDelay)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarnIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFailIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPassIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // folderBrowserDialogSave
            // 
            resources.ApplyResources(this.folderBrowserDialogSave, "folderBrowserDialogSave");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpRecordOptions, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpQueueSettings, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grpRecordOptions
            // 
            this.grpRecordOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpRecordOptions.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpRecordOptions, "grpRecordOptions");
            this.grpRecordOptions.Name = "grpRecordOptions";
            this.grpRecordOptions.RootElement.AccessibleDescription = resources.GetString("grpRecordOptions.RootElement.AccessibleDescription");
            this.grpRecordOptions.RootElement.AccessibleName = resources.GetString("grpRecordOptions.RootElement.AccessibleName");
            this.grpRecordOptions.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpRecordOptions.RootElement.Alignment")));
            this.grpRecordOptions.RootElement.AngleTransform = ((float)(resources.GetObject("grpRecordOptions.RootElement.AngleTransform")));
            this.grpRecordOptions.RootElement.FlipText = ((bool)(resources.GetObject("grpRecordOptions.RootElement.FlipText")));
            this.grpRecordOptions.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpRecordOptions.RootElement.Margin")));
            this.grpRecordOptions.RootElement.Text = resources.GetString("grpRecordOptions.RootElement.Text");
            this.grpRecordOptions.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpRecordOptions.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnPlayback, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnPlayback
            // 
            this.btnPlayback.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnPlayback, "btnPlayback");
            this.btnPlayback.Name = "btnPlayback";
            this.btnPlayback.RootElement.AccessibleDescription = resources.GetString("btnPlayback.RootElement.AccessibleDescription");
            this.btnPlayback.RootElement.AccessibleName = resources.GetString("btnPlayback.RootElement.AccessibleName");
            this.btnPlayback.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPlayback.RootElement.Alignment")));
            this.btnPlayback.RootElement.AngleTransform = ((float)(resources.GetObject("btnPlayback.RootElement.AngleTransform")));
            this.btnPlayback.RootElement.FlipText = ((bool)(resources.GetObject("btnPlayback.RootElement.FlipText")));
            this.btnPlayback.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnPlayback.RootElement.Margin")));
            this.btnPlayback.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnPlayback.RootElement.Text = resources.GetString("btnPlayback.RootElement.Text");
            this.btnPlayback.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnPlayback.RootElement.TextOrientation")));
            // 
            // grpQueueSettings
            // 
            this.grpQueueSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpQueueSettings.Controls.Add(this.pnlAnchorHelp1);
            resources.ApplyResources(this.grpQueueSettings, "grpQueueSettings");
            this.grpQueueSettings.Name = "grpQueueSettings";
            this.grpQueueSettings.RootElement.AccessibleDescription = resources.GetString("grpQueueSettings.RootElement.AccessibleDescription");
            this.grpQueueSettings.RootElement.AccessibleName = resources.GetString("grpQueueSettings.RootElement.AccessibleName");
            this.grpQueueSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpQueueSettings.RootElement.Alignment")));
            this.grpQueueSettings.RootElement.AngleTransform = ((float)(resources.GetObject("grpQueueSettings.RootElement.AngleTransform")));
            this.grpQueueSettings.RootElement.FlipText = ((bool)(resources.GetObject("grpQueueSettings.RootElement.FlipText")));
            this.grpQueueSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpQueueSettings.RootElement.Margin")));
            this.grpQueueSettings.RootElement.Text = resources.GetString("grpQueueSettings.RootElement.Text");
            this.grpQueueSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpQueueSettings.RootElement.TextOrientation")));
            // 
            // pnlAnchorHelp1
            // 
            resources.ApplyResources(this.pnlAnchorHelp1, "pnlAnchorHelp1");
            this.pnlAnchorHelp1.Controls.Add(this.tableLayoutPanel6, 1, 0);
            this.pnlAnchorHelp1.Controls.Add(this.tableLayoutPanel4, 3, 0);
            this.pnlAnchorHelp1.Name = "pnlAnchorHelp1";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.lblQueueMode, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cboQueueMode, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblQueueSize, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.pnlQueueSize, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.lblPassQueueSize, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.pnlPassQueueSize, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.chkClearOnline, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.lblQueueType, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.cboQueueType, 1, 4);
            this.tableLayoutPanel6.Controls.Add(this.lblFailQueueSize, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.pnlFailQueueSize, 1, 3);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // lblQueueMode
            // 
            resources.ApplyResources(this.lblQueueMode, "lblQueueMode");
            this.lblQueueMode.BackColor = System.Drawing.Color.Transparent;
            this.lblQueueMode.Name = "lblQueueMode";
            // 
            // cboQueueMode
            // 
            resources.ApplyResources(this.cboQueueMode, "cboQueueMode");
            this.cboQueueMode.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboQueueMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboQueueMode.Name = "cboQueueMode";
            this.cboQueueMode.RootElement.AccessibleDescription = resources.GetString("cboQueueMode.RootElement.AccessibleDescription");
            this.cboQueueMode.RootElement.AccessibleName = resources.GetString("cboQueueMode.RootElement.AccessibleName");
            this.cboQueueMode.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboQueueMode.RootElement.Alignment")));
            this.cboQueueMode.RootElement.AngleTransform = ((float)(resources.GetObject("cboQueueMode.RootElement.AngleTransform")));
            this.cboQueueMode.RootElement.FlipText = ((bool)(resources.GetObject("cboQueueMode.RootElement.FlipText")));
            this.cboQueueMode.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboQueueMode.RootElement.Margin")));
            this.cboQueueMode.RootElement.MinSize = new System.Drawing.Size(40, 13);
            this.cboQueueMode.RootElement.Text = resources.GetString("cboQueueMode.RootElement.Text");
            this.cboQueueMode.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboQueueMode.RootElement.TextOrientation")));
            this.cboQueueMode.SelectedTextValue = null;
            this.cboQueueMode.SuspendSelectionEvents = false;
            // 
            // lblQueueSize
            // 
            resources.ApplyResources(this.lblQueueSize, "lblQueueSize");
            this.lblQueueSize.BackColor = System.Drawing.Color.Transparent;
            this.lblQueueSize.Name = "lblQueueSize";
            // 
            // pnlQueueSize
            // 
            resources.ApplyResources(this.pnlQueueSize, "pnlQueueSize");
            this.pnlQueueSize.Controls.Add(this.numQueueSize, 0, 0);
            this.pnlQueueSize.Controls.Add(this.lblResults, 1, 0);
            this.pnlQueueSize.Name = "pnlQueueSize";
            // 
            // numQueueSize
            // 
            resources.ApplyResources(this.numQueueSize, "numQueueSize");
            this.numQueueSize.Name = "numQueueSize";
            this.numQueueSize.RootElement.AccessibleDescription = resources.GetString("numQueueSize.RootElement.AccessibleDescription");
            this.numQueueSize.RootElement.AccessibleName = resources.GetString("numQueueSize.RootElement.AccessibleName");
            this.numQueueSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numQueueSize.RootElement.Alignment")));
            this.numQueueSize.RootElement.AngleTransform = ((float)(resources.GetObject("numQueueSize.RootElement.AngleTransform")));
            this.numQueueSize.RootElement.FlipText = ((bool)(resources.GetObject("numQueueSize.RootElement.FlipText")));
            this.numQueueSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numQueueSize.RootElement.Margin")));
            this.numQueueSize.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numQueueSize.RootElement.Text = resources.GetString("numQueueSize.RootElement.Text");
            this.numQueueSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numQueueSize.RootElement.TextOrientation")));
            this.numQueueSize.TabStop = false;
            this.numQueueSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numQueueSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblResults
            // 
            resources.ApplyResources(this.lblResults, "lblResults");
            this.lblResults.BackColor = System.Drawing.Color.Transparent;
            this.lblResults.Name = "lblResults";
            // 
            // lblPassQueueSize
            // 
            resources.ApplyResources(this.lblPassQueueSize, "lblPassQueueSize");
            this.lblPassQueueSize.BackColor = System.Drawing.Color.Transparent;
            this.lblPassQueueSize.Name = "lblPassQueueSize";
            // 
            // pnlPassQueueSize
            // 
            resources.ApplyResources(this.pnlPassQueueSize, "pnlPassQueueSize");
            this.pnlPassQueueSize.Controls.Add(this.numPassQueueSize, 0, 0);
            this.pnlPassQueueSize.Controls.Add(this.lblPassQueueSizeResults, 1, 0);
            this.pnlPassQueueSize.Name = "pnlPassQueueSize";
            // 
            // numPassQueueSize
            // 
            resources.ApplyResources(this.numPassQueueSize, "numPassQueueSize");
            this.numPassQueueSize.Name = "numPassQueueSize";
            this.numPassQueueSize.RootElement.AccessibleDescription = resources.GetString("numPassQueueSize.RootElement.AccessibleDescription");
            this.numPassQueueSize.RootElement.AccessibleName = resources.GetString("numPassQueueSize.RootElement.AccessibleName");
            this.numPassQueueSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numPassQueueSize.RootElement.Alignment")));
            this.numPassQueueSize.RootElement.AngleTransform = ((float)(resources.GetObject("numPassQueueSize.RootElement.AngleTransform")));
            this.numPassQueueSize.RootElement.FlipText = ((bool)(resources.GetObject("numPassQueueSize.RootElement.FlipText")));
            this.numPassQueueSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numPassQueueSize.RootElement.Margin")));
            this.numPassQueueSize.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numPassQueueSize.RootElement.Text = resources.GetString("numPassQueueSize.RootElement.Text");
            this.numPassQueueSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numPassQueueSize.RootElement.TextOrientation")));
            this.numPassQueueSize.TabStop = false;
            this.numPassQueueSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numPassQueueSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblPassQueueSizeResults
            // 
            resources.ApplyResources(this.lblPassQueueSizeResults, "lblPassQueueSizeResults");
            this.lblPassQueueSizeResults.BackColor = System.Drawing.Color.Transparent;
            this.lblPassQueueSizeResults.Name = "lblPassQueueSizeResults";
            // 
            // chkClearOnline
            // 
            resources.ApplyResources(this.chkClearOnline, "chkClearOnline");
            this.tableLayoutPanel6.SetColumnSpan(this.chkClearOnline, 3);
            this.chkClearOnline.Name = "chkClearOnline";
            this.chkClearOnline.RootElement.AccessibleDescription = resources.GetString("chkClearOnline.RootElement.AccessibleDescription");
            this.chkClearOnline.RootElement.AccessibleName = resources.GetString("chkClearOnline.RootElement.AccessibleName");
            this.chkClearOnline.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkClearOnline.RootElement.Alignment")));
            this.chkClearOnline.RootElement.AngleTransform = ((float)(resources.GetObject("chkClearOnline.RootElement.AngleTransform")));
            this.chkClearOnline.RootElement.FlipText = ((bool)(resources.GetObject("chkClearOnline.RootElement.FlipText")));
            this.chkClearOnline.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkClearOnline.RootElement.Margin")));
            this.chkClearOnline.RootElement.Text = resources.GetString("chkClearOnline.RootElement.Text");
            this.chkClearOnline.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkClearOnline.RootElement.TextOrientation")));
            // 
            // lblQueueType
            // 
            resources.ApplyResources(this.lblQueueType, "lblQueueType");
            this.lblQueueType.BackColor = System.Drawing.Color.Transparent;
            this.lblQueueType.Name = "lblQueueType";
            // 
            // cboQueueType
            // 
            resources.ApplyResources(this.cboQueueType, "cboQueueType");
            this.cboQueueType.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboQueueType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboQueueType.Name = "cboQueueType";
            this.cboQueueType.RootElement.AccessibleDescription = resources.GetString("cboQueueType.RootElement.AccessibleDescription");
            this.cboQueueType.RootElement.AccessibleName = resources.GetString("cboQueueType.RootElement.AccessibleName");
            this.cboQueueType.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboQueueType.RootElement.Alignment")));
            this.cboQueueType.RootElement.AngleTransform = ((float)(resources.GetObject("cboQueueType.RootElement.AngleTransform")));
            this.cboQueueType.RootElement.FlipText = ((bool)(resources.GetObject("cboQueueType.RootElement.FlipText")));
            this.cboQueueType.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboQueueType.RootElement.Margin")));
            this.cboQueueType.RootElement.MinSize = new System.Drawing.Size(40, 13);
            this.cboQueueType.RootElement.Text = resources.GetString("cboQueueType.RootElement.Text");
            this.cboQueueType.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboQueueType.RootElement.TextOrientation")));
            this.cboQueueType.SelectedTextValue = null;
            this.cboQueueType.SuspendSelectionEvents = false;
            // 
            // lblFailQueueSize
            // 
            resources.ApplyResources(this.lblFailQueueSize, "lblFailQueueSize");
            this.lblFailQueueSize.BackColor = System.Drawing.Color.Transparent;
            this.lblFailQueueSize.Name = "lblFailQueueSize";
            // 
            // pnlFailQueueSize
            // 
            resources.ApplyResources(this.pnlFailQueueSize, "pnlFailQueueSize");
            this.pnlFailQueueSize.Controls.Add(this.numFailQueueSize, 0, 0);
            this.pnlFailQueueSize.Controls.Add(this.lblFailQueueSizeResults, 1, 0);
            this.pnlFailQueueSize.Name = "pnlFailQueueSize";
            // 
            // numFailQueueSize
            // 
            resources.ApplyResources(this.numFailQueueSize, "numFailQueueSize");
            this.numFailQueueSize.Name = "numFailQueueSize";
            this.numFailQueueSize.RootElement.AccessibleDescription = resources.GetString("numFailQueueSize.RootElement.AccessibleDescription");
            this.numFailQueueSize.RootElement.AccessibleName = resources.GetString("numFailQueueSize.RootElement.AccessibleName");
            this.numFailQueueSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numFailQueueSize.RootElement.Alignment")));
            this.numFailQueueSize.RootElement.AngleTransform = ((float)(resources.GetObject("numFailQueueSize.RootElement.AngleTransform")));
            this.numFailQueueSize.RootElement.FlipText = ((bool)(resources.GetObject("numFailQueueSize.RootElement.FlipText")));
            this.numFailQueueSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numFailQueueSize.RootElement.Margin")));
            this.numFailQueueSize.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numFailQueueSize.RootElement.Text = resources.GetString("numFailQueueSize.RootElement.Text");
            this.numFailQueueSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numFailQueueSize.RootElement.TextOrientation")));
            this.numFailQueueSize.TabStop = false;
            this.numFailQueueSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numFailQueueSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblFailQueueSizeResults
            // 
            resources.ApplyResources(this.lblFailQueueSizeResults, "lblFailQueueSizeResults");
            this.lblFailQueueSizeResults.BackColor = System.Drawing.Color.Transparent;
            this.lblFailQueueSizeResults.Name = "lblFailQueueSizeResults";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btnSavePath, 4, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblDisplayAction, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtSavePath, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblSavePath, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.cboDisplayAction, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblPauseDelay, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.cboLedStyle, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblLedStyle, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel3, 2, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // btnSavePath
            // 
            this.btnSavePath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSavePath, "btnSavePath");
            this.btnSavePath.Name = "btnSavePath";
            this.btnSavePath.RootElement.AccessibleDescription = resources.GetString("btnSavePath.RootElement.AccessibleDescription");
            this.btnSavePath.RootElement.AccessibleName = resources.GetString("btnSavePath.RootElement.AccessibleName");
            this.btnSavePath.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSavePath.RootElement.Alignment")));
            this.btnSavePath.RootElement.AngleTransform = ((float)(resources.GetObject("btnSavePath.RootElement.AngleTransform")));
            this.btnSavePath.RootElement.FlipText = ((bool)(resources.GetObject("btnSavePath.RootElement.FlipText")));
            this.btnSavePath.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnSavePath.RootElement.Margin")));
            this.btnSavePath.RootElement.MinSize = new System.Drawing.Size(16, 16);
            this.btnSavePath.RootElement.Text = resources.GetString("btnSavePath.RootElement.Text");
            this.btnSavePath.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnSavePath.RootElement.TextOrientation")));
            this.btnSavePath.Click += new System.EventHandler(this.btnSavePath_Click);
            // 
            // lblDisplayAction
            // 
            resources.ApplyResources(this.lblDisplayAction, "lblDisplayAction");
            this.lblDisplayAction.BackColor = System.Drawing.Color.Transparent;
            this.lblDisplayAction.Name = "lblDisplayAction";
            // 
            // txtSavePath
            // 
            resources.ApplyResources(this.txtSavePath, "txtSavePath");
            this.tableLayoutPanel4.SetColumnSpan(this.txtSavePath, 2);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.RootElement.AccessibleDescription = resources.GetString("txtSavePath.RootElement.AccessibleDescription");
            this.txtSavePath.RootElement.AccessibleName = resources.GetString("txtSavePath.RootElement.AccessibleName");
            this.txtSavePath.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtSavePath.RootElement.Alignment")));
            this.txtSavePath.RootElement.AngleTransform = ((float)(resources.GetObject("txtSavePath.RootElement.AngleTransform")));
            this.txtSavePath.RootElement.FlipText = ((bool)(resources.GetObject("txtSavePath.RootElement.FlipText")));
            this.txtSavePath.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtSavePath.RootElement.Margin")));
            this.txtSavePath.RootElement.Text = resources.GetString("txtSavePath.RootElement.Text");
            this.txtSavePath.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtSavePath.RootElement.TextOrientation")));
            // 
            // lblSavePath
            // 
            resources.ApplyResources(this.lblSavePath, "lblSavePath");
            this.lblSavePath.BackColor = System.Drawing.Color.Transparent;
            this.lblSavePath.Name = "lblSavePath";
            // 
            // cboDisplayAction
            // 
            resources.ApplyResources(this.cboDisplayAction, "cboDisplayAction");
            this.cboDisplayAction.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboDisplayAction.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDisplayAction.Name = "cboDisplayAction";
            this.cboDisplayAction.RootElement.AccessibleDescription = resources.GetString("cboDisplayAction.RootElement.AccessibleDescription");
            this.cboDisplayAction.RootElement.AccessibleName = resources.GetString("cboDisplayAction.RootElement.AccessibleName");
            this.cboDisplayAction.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboDisplayAction.RootElement.Alignment")));
            this.cboDisplayAction.RootElement.AngleTransform = ((float)(resources.GetObject("cboDisplayAction.RootElement.AngleTransform")));
            this.cboDisplayAction.RootElement.FlipText = ((bool)(resources.GetObject("cboDisplayAction.RootElement.FlipText")));
            this.cboDisplayAction.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboDisplayAction.RootElement.Margin")));
            this.cboDisplayAction.RootElement.MinSize = new System.Drawing.Size(40, 13);
            this.cboDisplayAction.RootElement.Text = resources.GetString("cboDisplayAction.RootElement.Text");
            this.cboDisplayAction.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboDisplayAction.RootElement.TextOrientation")));
            this.cboDisplayAction.SelectedTextValue = null;
            this.cboDisplayAction.SuspendSelectionEvents = false;
            // 
            // lblPauseDelay
            // 
            resources.ApplyResources(this.lblPauseDelay, "lblPauseDelay");
            this.lblPauseDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblPauseDelay.Name = "lblPauseDelay";
            // 
            // cboLedStyle
            // 
            resources.ApplyResources(this.cboLedStyle, "cboLedStyle");
            this.cboLedStyle.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboLedStyle.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboLedStyle.Name = "cboLedStyle";
            this.cboLedStyle.RootElement.AccessibleDescription = resources.GetString("cboLedStyle.RootElement.AccessibleDescription");
            this.cboLedStyle.RootElement.AccessibleName = resources.GetString("cboLedStyle.RootElement.AccessibleName");
            this.cboLedStyle.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboLedStyle.RootElement.Alignment")));
            this.cboLedStyle.RootElement.AngleTransform = ((float)(resources.GetObject("cboLedStyle.RootElement.AngleTransform")));
            this.cboLedStyle.RootElement.FlipText = ((bool)(resources.GetObject("cboLedStyle.RootElement.FlipText")));
            this.cboLedStyle.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboLedStyle.RootElement.Margin")));
            this.cboLedStyle.RootElement.MinSize = new System.Drawing.Size(40, 13);
            this.cboLedStyle.RootElement.Text = resources.GetString("cboLedStyle.RootElement.Text");
            this.cboLedStyle.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboLedStyle.RootElement.TextOrientation")));
            this.cboLedStyle.SelectedTextValue = null;
            this.cboLedStyle.SuspendSelectionEvents = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.numPauseDelay, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblSeconds, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // numPauseDelay
            // 
            resources.ApplyResources(this.numPauseDelay, "numPauseDelay");
            this.numPauseDelay.Name = "numPauseDelay";
            this.numPauseDelay.RootElement.AccessibleDescription = resources.GetString("numPauseDelay.RootElement.AccessibleDescription");
            this.numPauseDelay.RootElement.AccessibleName = resources.GetString("numPauseDelay.RootElement.AccessibleName");
            this.numPauseDelay.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numPauseDelay.RootElement.Alignment")));
            this.numPauseDelay.RootElement.AngleTransform = ((float)(resources.GetObject("numPauseDelay.RootElement.AngleTransform")));
            this.numPauseDelay.RootElement.FlipText = ((bool)(resources.GetObject("numPauseDelay.RootElement.FlipText")));
            this.numPauseDelay.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numPauseDelay.RootElement.Margin")));
            this.numPauseDelay.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.numPauseDelay.RootElement.Text = resources.GetString("numPauseDelay.RootElement.Text");
            this.numPauseDelay.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numPauseDelay.RootElement.TextOrientation")));
            this.numPauseDelay.TabStop = false;
            this.numPauseDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numPauseDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // lblSeconds
            // 
            resources.ApplyResources(this.lblSeconds, "lblSeconds");
            this.lblSeconds.BackColor = System.Drawing.Color.Transparent;
            this.lblSeconds.Name = "lblSeconds";
            // 
            // lblLedStyle
            // 
            resources.ApplyResources(this.lblLedStyle, "lblLedStyle");
            this.lblLedStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblLedStyle.Name = "lblLedStyle";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel4.SetColumnSpan(this.tableLayoutPanel3, 3);
            this.tableLayoutPanel3.Controls.Add(this.pictureBoxWarnIcon, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.pictureBoxFailIcon, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.pictureBoxPassIcon, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // pictureBoxWarnIcon
            // 
            resources.ApplyResources(this.pictureBoxWarnIcon, "pictureBoxWarnIcon");
            this.pictureBoxWarnIcon.Name = "pictureBoxWarnIcon";
            this.pictureBoxWarnIcon.TabStop = false;
            // 
            // pictureBoxFailIcon
            // 
            resources.ApplyResources(this.pictureBoxFailIcon, "pictureBoxFailIcon");
            this.pictureBoxFailIcon.Name = "pictureBoxFailIcon";
            this.pictureBoxFailIcon.TabStop = false;
            // 
            // pictureBoxPassIcon
            // 
            resources.ApplyResources(this.pictureBoxPassIcon, "pictureBoxPassIcon");
            this.pictureBoxPassIcon.Name = "pictureBoxPassIcon";
            this.pictureBoxPassIcon.TabStop = false;
            // 
            // DisplayAndRecord
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DisplayAndRecord";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRecordOptions)).EndInit();
            this.grpRecordOptions.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlayback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpQueueSettings)).EndInit();
            this.grpQueueSettings.ResumeLayout(false);
            this.pnlAnchorHelp1.ResumeLayout(false);
            this.pnlAnchorHelp1.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboQueueMode)).EndInit();
            this.pnlQueueSize.ResumeLayout(false);
            this.pnlQueueSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQueueSize)).EndInit();
            this.pnlPassQueueSize.ResumeLayout(false);
            this.pnlPassQueueSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPassQueueSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClearOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQueueType)).EndInit();
            this.pnlFailQueueSize.ResumeLayout(false);
            this.pnlFailQueueSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFailQueueSize)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSavePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSavePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDisplayAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLedStyle)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPauseDelay)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarnIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFailIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPassIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDisplayAction;
        private System.Windows.Forms.Label lblLedStyle;
        private System.Windows.Forms.Label lblPauseDelay;
        private System.Windows.Forms.Label lblQueueMode;
        private System.Windows.Forms.Label lblQueueSize;
        private System.Windows.Forms.Label lblQueueType;
        private System.Windows.Forms.Label lblResults;
        private System.Windows.Forms.Label lblSavePath;
        private System.Windows.Forms.Label lblSeconds;
        private Cognex.InSight.Controls.UI.Button btnPlayback;
        private Cognex.InSight.Controls.UI.Button btnSavePath;
        private Cognex.InSight.Controls.UI.CheckBox chkClearOnline;
        private Cognex.InSight.Controls.UI.DropDownList cboDisplayAction;
        private Cognex.InSight.Controls.UI.DropDownList cboLedStyle;
        private Cognex.InSight.Controls.UI.DropDownList cboQueueMode;
        private Cognex.InSight.Controls.UI.DropDownList cboQueueType;
        private Cognex.InSight.Controls.UI.GroupBox grpQueueSettings;
        private Cognex.InSight.Controls.UI.GroupBox grpRecordOptions;
        private Cognex.InSight.Controls.UI.NumericEdit numPauseDelay;
        private Cognex.InSight.Controls.UI.NumericEdit numQueueSize;
        private Cognex.InSight.Controls.UI.TextBox txtSavePath;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSave;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel pnlQueueSize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label lblPassQueueSize;
        private System.Windows.Forms.Label lblFailQueueSize;
        private System.Windows.Forms.TableLayoutPanel pnlPassQueueSize;
        private Cognex.InSight.Controls.UI.NumericEdit numPassQueueSize;
        private System.Windows.Forms.Label lblPassQueueSizeResults;
        private System.Windows.Forms.TableLayoutPanel pnlFailQueueSize;
        private Cognex.InSight.Controls.UI.NumericEdit numFailQueueSize;
        private System.Windows.Forms.Label lblFailQueueSizeResults;
        private System.Windows.Forms.TableLayoutPanel pnlAnchorHelp1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.PictureBox pictureBoxWarnIcon;
        private System.Windows.Forms.PictureBox pictureBoxFailIcon;
        private System.Windows.Forms.PictureBox pictureBoxPassIcon;
    }
}
