namespace Cognex.InSight.EZBuilderView.ContextPane
{
    partial class SetUpFtpControl
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpFtpControl));
            this.mScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.mPanelSettings = new Cognex.InSight.Controls.UI.ScrollPanel();
            this.mPanelImageSettings = new System.Windows.Forms.TableLayoutPanel();
            this.mLabelX1 = new Cognex.InSight.Controls.UI.Label();
            this.mChkBoxAppendCounter = new Cognex.InSight.Controls.UI.CheckBox();
            this.mLblCondition = new Cognex.InSight.Controls.UI.Label();
            this.mTxtName = new Cognex.InSight.Controls.UI.TextBox();
            this.mComboBoxCondition = new Cognex.InSight.Controls.UI.MultiColumnDropDownList();
            this.mChkBoxAppendLink = new Cognex.InSight.Controls.UI.CheckBox();
            this.mChkBoxAppendTimestamp = new Cognex.InSight.Controls.UI.CheckBox();
            this.mlblDevice = new Cognex.InSight.Controls.UI.Label();
            this.mComboBoxDevice = new Cognex.InSight.Controls.UI.DropDownList();
            this.mlblFormat = new Cognex.InSight.Controls.UI.Label();
            this.mComboBoxFileFormat = new Cognex.InSight.Controls.UI.DropDownList();
            this.mChkBoxSaveGraphicOverlays = new Cognex.InSight.Controls.UI.CheckBox();
            this.mTxtFileName = new Cognex.InSight.Controls.UI.TextBox();
            this.mComboBoxImageSize = new Cognex.InSight.Controls.UI.DropDownList();
            this.mLblFileName = new Cognex.InSight.Controls.UI.Label();
            this.mlblSize = new Cognex.InSight.Controls.UI.Label();
            this.multiComboBoxSelectedLink = new Cognex.InSight.Controls.UI.MultiColumnDropDownList();
            this.mComboBoxDateTimeFormat = new Cognex.InSight.Controls.UI.DropDownList();
            this.mUpdMaxAppend = new Cognex.InSight.Controls.UI.NumericEdit();
            this.mlblMaxAppend = new Cognex.InSight.Controls.UI.Label();
            this.mScrollablePanel2 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.mTableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.mCboConnectionType1 = new Cognex.InSight.Controls.UI.DropDownList();
            this.mTxtUserName1 = new Cognex.InSight.Controls.UI.TextBox();
            this.mTxtPassword1 = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblConnectionType1 = new Cognex.InSight.Controls.UI.Label();
            this.mLblHost1 = new Cognex.InSight.Controls.UI.Label();
            this.mTxtHostName1 = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblUserName1 = new Cognex.InSight.Controls.UI.Label();
            this.mLblPassword1 = new Cognex.InSight.Controls.UI.Label();
            this.mScrollablePanel3 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.mTableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.mCboConnectionType2 = new Cognex.InSight.Controls.UI.DropDownList();
            this.mTxtUserName2 = new Cognex.InSight.Controls.UI.TextBox();
            this.mTxtPassword2 = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblConnectionType2 = new Cognex.InSight.Controls.UI.Label();
            this.mLblHostName2 = new Cognex.InSight.Controls.UI.Label();
            this.mTxtHostName2 = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblUserName2 = new Cognex.InSight.Controls.UI.Label();
            this.mLblPassword2 = new Cognex.InSight.Controls.UI.Label();
            this.mTabControl = new Cognex.InSight.Controls.UI.TabControl();
            this.mTabImagePanel = new Telerik.WinControls.UI.RadPageViewPage();
            this.mTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mGrpImageSettings = new Cognex.InSight.Controls.UI.GroupBox();
            this.mGridImageSelections = new Cognex.InSight.Controls.UI.GridView();
            this.mPanelImageListControls = new System.Windows.Forms.TableLayoutPanel();
            this.mBtnResetAppendValues = new Cognex.InSight.Controls.UI.Button();
            this.mBtnAdd = new Cognex.InSight.Controls.UI.Button();
            this.mBtnRemove = new Cognex.InSight.Controls.UI.Button();
            this.mTabSettingsPanel = new Telerik.WinControls.UI.RadPageViewPage();
            this.mTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.mLblLastNetworkError = new Cognex.InSight.Controls.UI.Label();
            this.mGroupBox1 = new Cognex.InSight.Controls.UI.GroupBox();
            this.mGroupBox2 = new Cognex.InSight.Controls.UI.GroupBox();
            this.mBtnEditFTPSettings = new Cognex.InSight.Controls.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel1)).BeginInit();
            this.mScrollablePanel1.PanelContainer.SuspendLayout();
            this.mScrollablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPanelSettings)).BeginInit();
            this.mPanelSettings.PanelContainer.SuspendLayout();
            this.mPanelSettings.SuspendLayout();
            this.mPanelImageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLabelX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxAppendCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxCondition.EditorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxCondition.EditorControl.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxAppendLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxAppendTimestamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mlblDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mlblFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxFileFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxSaveGraphicOverlays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxImageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mlblSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiComboBoxSelectedLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiComboBoxSelectedLink.EditorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiComboBoxSelectedLink.EditorControl.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxDateTimeFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUpdMaxAppend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mlblMaxAppend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel2)).BeginInit();
            this.mScrollablePanel2.PanelContainer.SuspendLayout();
            this.mScrollablePanel2.SuspendLayout();
            this.mTableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCboConnectionType1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtUserName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtPassword1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblConnectionType1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblHost1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHostName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblUserName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblPassword1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel3)).BeginInit();
            this.mScrollablePanel3.PanelContainer.SuspendLayout();
            this.mScrollablePanel3.SuspendLayout();
            this.mTableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCboConnectionType2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtUserName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtPassword2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblConnectionType2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblHostName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHostName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblUserName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblPassword2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTabControl)).BeginInit();
            this.mTabControl.SuspendLayout();
            this.mTabImagePanel.SuspendLayout();
            this.mTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGrpImageSettings)).BeginInit();
            this.mGrpImageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridImageSelections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridImageSelections.MasterTemplate)).BeginInit();
            this.mPanelImageListControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnResetAppendValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnRemove)).BeginInit();
            this.mTabSettingsPanel.SuspendLayout();
            this.mTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLblLastNetworkError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupBox1)).BeginInit();
            this.mGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupBox2)).BeginInit();
            this.mGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnEditFTPSettings)).BeginInit();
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
            this.mScrollablePanel1.RootElement.AccessibleDescription = resources.GetString("mScrollablePanel1.RootElement.AccessibleDescription");
            this.mScrollablePanel1.RootElement.AccessibleName = resources.GetString("mScrollablePanel1.RootElement.AccessibleName");
            this.mScrollablePanel1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mScrollablePanel1.RootElement.Alignment")));
            this.mScrollablePanel1.RootElement.AngleTransform = ((float)(resources.GetObject("mScrollablePanel1.RootElement.AngleTransform")));
            this.mScrollablePanel1.RootElement.FlipText = ((bool)(resources.GetObject("mScrollablePanel1.RootElement.FlipText")));
            this.mScrollablePanel1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mScrollablePanel1.RootElement.Margin")));
            this.mScrollablePanel1.RootElement.Text = resources.GetString("mScrollablePanel1.RootElement.Text");
            this.mScrollablePanel1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mScrollablePanel1.RootElement.TextOrientation")));
            this.mScrollablePanel1.TabStop = false;
            this.mScrollablePanel1.GetChildAt(0).GetChildAt(1).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mPanelSettings
            // 
            resources.ApplyResources(this.mPanelSettings, "mPanelSettings");
            this.mPanelSettings.Name = "mPanelSettings";
            // 
            // mPanelSettings.PanelContainer
            // 
            this.mPanelSettings.PanelContainer.Controls.Add(this.mPanelImageSettings);
            resources.ApplyResources(this.mPanelSettings.PanelContainer, "mPanelSettings.PanelContainer");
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
            // mPanelImageSettings
            // 
            resources.ApplyResources(this.mPanelImageSettings, "mPanelImageSettings");
            this.mPanelImageSettings.Controls.Add(this.mLabelX1, 0, 0);
            this.mPanelImageSettings.Controls.Add(this.mChkBoxAppendCounter, 0, 8);
            this.mPanelImageSettings.Controls.Add(this.mLblCondition, 0, 1);
            this.mPanelImageSettings.Controls.Add(this.mTxtName, 1, 0);
            this.mPanelImageSettings.Controls.Add(this.mComboBoxCondition, 1, 1);
            this.mPanelImageSettings.Controls.Add(this.mChkBoxAppendLink, 0, 6);
            this.mPanelImageSettings.Controls.Add(this.mChkBoxAppendTimestamp, 0, 7);
            this.mPanelImageSettings.Controls.Add(this.mlblDevice, 0, 2);
            this.mPanelImageSettings.Controls.Add(this.mComboBoxDevice, 1, 2);
            this.mPanelImageSettings.Controls.Add(this.mlblFormat, 0, 3);
            this.mPanelImageSettings.Controls.Add(this.mComboBoxFileFormat, 1, 3);
            this.mPanelImageSettings.Controls.Add(this.mChkBoxSaveGraphicOverlays, 2, 3);
            this.mPanelImageSettings.Controls.Add(this.mTxtFileName, 1, 5);
            this.mPanelImageSettings.Controls.Add(this.mComboBoxImageSize, 1, 4);
            this.mPanelImageSettings.Controls.Add(this.mLblFileName, 0, 5);
            this.mPanelImageSettings.Controls.Add(this.mlblSize, 0, 4);
            this.mPanelImageSettings.Controls.Add(this.multiComboBoxSelectedLink, 1, 6);
            this.mPanelImageSettings.Controls.Add(this.mComboBoxDateTimeFormat, 1, 7);
            this.mPanelImageSettings.Controls.Add(this.mUpdMaxAppend, 1, 8);
            this.mPanelImageSettings.Controls.Add(this.mlblMaxAppend, 2, 8);
            this.mPanelImageSettings.Name = "mPanelImageSettings";
            // 
            // mLabelX1
            // 
            resources.ApplyResources(this.mLabelX1, "mLabelX1");
            this.mLabelX1.BackColor = System.Drawing.Color.Transparent;
            this.mLabelX1.Name = "mLabelX1";
            this.mLabelX1.RootElement.AccessibleDescription = resources.GetString("mLabelX1.RootElement.AccessibleDescription");
            this.mLabelX1.RootElement.AccessibleName = resources.GetString("mLabelX1.RootElement.AccessibleName");
            this.mLabelX1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelX1.RootElement.Alignment")));
            this.mLabelX1.RootElement.AngleTransform = ((float)(resources.GetObject("mLabelX1.RootElement.AngleTransform")));
            this.mLabelX1.RootElement.FlipText = ((bool)(resources.GetObject("mLabelX1.RootElement.FlipText")));
            this.mLabelX1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLabelX1.RootElement.Margin")));
            this.mLabelX1.RootElement.Text = resources.GetString("mLabelX1.RootElement.Text");
            this.mLabelX1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLabelX1.RootElement.TextOrientation")));
            // 
            // mChkBoxAppendCounter
            // 
            resources.ApplyResources(this.mChkBoxAppendCounter, "mChkBoxAppendCounter");
            this.mChkBoxAppendCounter.Name = "mChkBoxAppendCounter";
            this.mChkBoxAppendCounter.RootElement.AccessibleDescription = resources.GetString("mChkBoxAppendCounter.RootElement.AccessibleDescription");
            this.mChkBoxAppendCounter.RootElement.AccessibleName = resources.GetString("mChkBoxAppendCounter.RootElement.AccessibleName");
            this.mChkBoxAppendCounter.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBoxAppendCounter.RootElement.Alignment")));
            this.mChkBoxAppendCounter.RootElement.AngleTransform = ((float)(resources.GetObject("mChkBoxAppendCounter.RootElement.AngleTransform")));
            this.mChkBoxAppendCounter.RootElement.FlipText = ((bool)(resources.GetObject("mChkBoxAppendCounter.RootElement.FlipText")));
            this.mChkBoxAppendCounter.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mChkBoxAppendCounter.RootElement.Margin")));
            this.mChkBoxAppendCounter.RootElement.Text = resources.GetString("mChkBoxAppendCounter.RootElement.Text");
            this.mChkBoxAppendCounter.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mChkBoxAppendCounter.RootElement.TextOrientation")));
            this.mChkBoxAppendCounter.CheckedChanged += new System.EventHandler(this.Append_CheckedChanged);
            // 
            // mLblCondition
            // 
            resources.ApplyResources(this.mLblCondition, "mLblCondition");
            this.mLblCondition.BackColor = System.Drawing.Color.Transparent;
            this.mLblCondition.Name = "mLblCondition";
            this.mLblCondition.RootElement.AccessibleDescription = resources.GetString("mLblCondition.RootElement.AccessibleDescription");
            this.mLblCondition.RootElement.AccessibleName = resources.GetString("mLblCondition.RootElement.AccessibleName");
            this.mLblCondition.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblCondition.RootElement.Alignment")));
            this.mLblCondition.RootElement.AngleTransform = ((float)(resources.GetObject("mLblCondition.RootElement.AngleTransform")));
            this.mLblCondition.RootElement.FlipText = ((bool)(resources.GetObject("mLblCondition.RootElement.FlipText")));
            this.mLblCondition.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblCondition.RootElement.Margin")));
            this.mLblCondition.RootElement.Text = resources.GetString("mLblCondition.RootElement.Text");
            this.mLblCondition.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblCondition.RootElement.TextOrientation")));
            // 
            // mTxtName
            // 
            resources.ApplyResources(this.mTxtName, "mTxtName");
            this.mPanelImageSettings.SetColumnSpan(this.mTxtName, 3);
            this.mTxtName.Name = "mTxtName";
            this.mTxtName.RootElement.AccessibleDescription = resources.GetString("mTxtName.RootElement.AccessibleDescription");
            this.mTxtName.RootElement.AccessibleName = resources.GetString("mTxtName.RootElement.AccessibleName");
            this.mTxtName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtName.RootElement.Alignment")));
            this.mTxtName.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtName.RootElement.AngleTransform")));
            this.mTxtName.RootElement.FlipText = ((bool)(resources.GetObject("mTxtName.RootElement.FlipText")));
            this.mTxtName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtName.RootElement.Margin")));
            this.mTxtName.RootElement.Text = resources.GetString("mTxtName.RootElement.Text");
            this.mTxtName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtName.RootElement.TextOrientation")));
            this.mTxtName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxName_KeyUp);
            this.mTxtName.Leave += new System.EventHandler(this.textBoxName_Leave);
            // 
            // mComboBoxCondition
            // 
            resources.ApplyResources(this.mComboBoxCondition, "mComboBoxCondition");
            this.mPanelImageSettings.SetColumnSpan(this.mComboBoxCondition, 3);
            this.mComboBoxCondition.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // mComboBoxCondition.EditorControl
            // 
            this.mComboBoxCondition.EditorControl.BackColor = System.Drawing.SystemColors.Window;
            // 
            // mComboBoxCondition.NestedRadGridView
            // 
            resources.ApplyResources(this.mComboBoxCondition.EditorControl, "mComboBoxCondition.NestedRadGridView");
            this.mComboBoxCondition.EditorControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mComboBoxCondition.EditorControl.MasterTemplate.AllowAddNewRow = false;
            this.mComboBoxCondition.EditorControl.MasterTemplate.AllowCellContextMenu = false;
            this.mComboBoxCondition.EditorControl.MasterTemplate.AllowColumnChooser = false;
            this.mComboBoxCondition.EditorControl.MasterTemplate.EnableGrouping = false;
            this.mComboBoxCondition.EditorControl.MasterTemplate.ShowFilteringRow = false;
            this.mComboBoxCondition.EditorControl.Name = "NestedRadGridView";
            this.mComboBoxCondition.EditorControl.ReadOnly = true;
            this.mComboBoxCondition.EditorControl.RootElement.AccessibleDescription = resources.GetString("mComboBoxCondition.EditorControl.RootElement.AccessibleDescription");
            this.mComboBoxCondition.EditorControl.RootElement.AccessibleName = resources.GetString("mComboBoxCondition.EditorControl.RootElement.AccessibleName");
            this.mComboBoxCondition.EditorControl.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mComboBoxCondition.EditorControl.RootElement.Alignment")));
            this.mComboBoxCondition.EditorControl.RootElement.AngleTransform = ((float)(resources.GetObject("mComboBoxCondition.EditorControl.RootElement.AngleTransform")));
            this.mComboBoxCondition.EditorControl.RootElement.FlipText = ((bool)(resources.GetObject("mComboBoxCondition.EditorControl.RootElement.FlipText")));
            this.mComboBoxCondition.EditorControl.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mComboBoxCondition.EditorControl.RootElement.Margin")));
            this.mComboBoxCondition.EditorControl.RootElement.Text = resources.GetString("mComboBoxCondition.EditorControl.RootElement.Text");
            this.mComboBoxCondition.EditorControl.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mComboBoxCondition.EditorControl.RootElement.TextOrientation")));
            this.mComboBoxCondition.EditorControl.ShowGroupPanel = false;
            this.mComboBoxCondition.Name = "mComboBoxCondition";
            this.mComboBoxCondition.RootElement.AccessibleDescription = resources.GetString("mComboBoxCondition.RootElement.AccessibleDescription");
            this.mComboBoxCondition.RootElement.AccessibleName = resources.GetString("mComboBoxCondition.RootElement.AccessibleName");
            this.mComboBoxCondition.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mComboBoxCondition.RootElement.Alignment")));
            this.mComboBoxCondition.RootElement.AngleTransform = ((float)(resources.GetObject("mComboBoxCondition.RootElement.AngleTransform")));
            this.mComboBoxCondition.RootElement.FlipText = ((bool)(resources.GetObject("mComboBoxCondition.RootElement.FlipText")));
            this.mComboBoxCondition.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mComboBoxCondition.RootElement.Margin")));
            this.mComboBoxCondition.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.mComboBoxCondition.RootElement.Text = resources.GetString("mComboBoxCondition.RootElement.Text");
            this.mComboBoxCondition.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mComboBoxCondition.RootElement.TextOrientation")));
            this.mComboBoxCondition.TabStop = false;
            this.mComboBoxCondition.SelectedValueChanged += new System.EventHandler(this.cboCondition_ValueChanged);
            // 
            // mChkBoxAppendLink
            // 
            resources.ApplyResources(this.mChkBoxAppendLink, "mChkBoxAppendLink");
            this.mChkBoxAppendLink.Name = "mChkBoxAppendLink";
            this.mChkBoxAppendLink.RootElement.AccessibleDescription = resources.GetString("mChkBoxAppendLink.RootElement.AccessibleDescription");
            this.mChkBoxAppendLink.RootElement.AccessibleName = resources.GetString("mChkBoxAppendLink.RootElement.AccessibleName");
            this.mChkBoxAppendLink.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBoxAppendLink.RootElement.Alignment")));
            this.mChkBoxAppendLink.RootElement.AngleTransform = ((float)(resources.GetObject("mChkBoxAppendLink.RootElement.AngleTransform")));
            this.mChkBoxAppendLink.RootElement.FlipText = ((bool)(resources.GetObject("mChkBoxAppendLink.RootElement.FlipText")));
            this.mChkBoxAppendLink.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mChkBoxAppendLink.RootElement.Margin")));
            this.mChkBoxAppendLink.RootElement.Text = resources.GetString("mChkBoxAppendLink.RootElement.Text");
            this.mChkBoxAppendLink.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mChkBoxAppendLink.RootElement.TextOrientation")));
            this.mChkBoxAppendLink.CheckedChanged += new System.EventHandler(this.Append_CheckedChanged);
            // 
            // mChkBoxAppendTimestamp
            // 
            resources.ApplyResources(this.mChkBoxAppendTimestamp, "mChkBoxAppendTimestamp");
            this.mChkBoxAppendTimestamp.Name = "mChkBoxAppendTimestamp";
            this.mChkBoxAppendTimestamp.RootElement.AccessibleDescription = resources.GetString("mChkBoxAppendTimestamp.RootElement.AccessibleDescription");
            this.mChkBoxAppendTimestamp.RootElement.AccessibleName = resources.GetString("mChkBoxAppendTimestamp.RootElement.AccessibleName");
            this.mChkBoxAppendTimestamp.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBoxAppendTimestamp.RootElement.Alignment")));
            this.mChkBoxAppendTimestamp.RootElement.AngleTransform = ((float)(resources.GetObject("mChkBoxAppendTimestamp.RootElement.AngleTransform")));
            this.mChkBoxAppendTimestamp.RootElement.FlipText = ((bool)(resources.GetObject("mChkBoxAppendTimestamp.RootElement.FlipText")));
            this.mChkBoxAppendTimestamp.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mChkBoxAppendTimestamp.RootElement.Margin")));
            this.mChkBoxAppendTimestamp.RootElement.Text = resources.GetString("mChkBoxAppendTimestamp.RootElement.Text");
            this.mChkBoxAppendTimestamp.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mChkBoxAppendTimestamp.RootElement.TextOrientation")));
            this.mChkBoxAppendTimestamp.CheckedChanged += new System.EventHandler(this.Append_CheckedChanged);
            // 
            // mlblDevice
            // 
            resources.ApplyResources(this.mlblDevice, "mlblDevice");
            this.mlblDevice.BackColor = System.Drawing.Color.Transparent;
            this.mlblDevice.Name = "mlblDevice";
            this.mlblDevice.RootElement.AccessibleDescription = resources.GetString("mlblDevice.RootElement.AccessibleDescription");
            this.mlblDevice.RootElement.AccessibleName = resources.GetString("mlblDevice.RootElement.AccessibleName");
            this.mlblDevice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mlblDevice.RootElement.Alignment")));
            this.mlblDevice.RootElement.AngleTransform = ((float)(resources.GetObject("mlblDevice.RootElement.AngleTransform")));
            this.mlblDevice.RootElement.FlipText = ((bool)(resources.GetObject("mlblDevice.RootElement.FlipText")));
            this.mlblDevice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mlblDevice.RootElement.Margin")));
            this.mlblDevice.RootElement.Text = resources.GetString("mlblDevice.RootElement.Text");
            this.mlblDevice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mlblDevice.RootElement.TextOrientation")));
            // 
            // mComboBoxDevice
            // 
            resources.ApplyResources(this.mComboBoxDevice, "mComboBoxDevice");
            this.mComboBoxDevice.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.mComboBoxDevice.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mComboBoxDevice.Name = "mComboBoxDevice";
            this.mComboBoxDevice.RootElement.AccessibleDescription = resources.GetString("mComboBoxDevice.RootElement.AccessibleDescription");
            this.mComboBoxDevice.RootElement.AccessibleName = resources.GetString("mComboBoxDevice.RootElement.AccessibleName");
            this.mComboBoxDevice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mComboBoxDevice.RootElement.Alignment")));
            this.mComboBoxDevice.RootElement.AngleTransform = ((float)(resources.GetObject("mComboBoxDevice.RootElement.AngleTransform")));
            this.mComboBoxDevice.RootElement.FlipText = ((bool)(resources.GetObject("mComboBoxDevice.RootElement.FlipText")));
            this.mComboBoxDevice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mComboBoxDevice.RootElement.Margin")));
            this.mComboBoxDevice.RootElement.MinSize = new System.Drawing.Size(40, 20);
            this.mComboBoxDevice.RootElement.Text = resources.GetString("mComboBoxDevice.RootElement.Text");
            this.mComboBoxDevice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mComboBoxDevice.RootElement.TextOrientation")));
            this.mComboBoxDevice.SelectedTextValue = null;
            this.mComboBoxDevice.SuspendSelectionEvents = false;
            // 
            // mlblFormat
            // 
            resources.ApplyResources(this.mlblFormat, "mlblFormat");
            this.mlblFormat.BackColor = System.Drawing.Color.Transparent;
            this.mlblFormat.Name = "mlblFormat";
            this.mlblFormat.RootElement.AccessibleDescription = resources.GetString("mlblFormat.RootElement.AccessibleDescription");
            this.mlblFormat.RootElement.AccessibleName = resources.GetString("mlblFormat.RootElement.AccessibleName");
            this.mlblFormat.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mlblFormat.RootElement.Alignment")));
            this.mlblFormat.RootElement.AngleTransform = ((float)(resources.GetObject("mlblFormat.RootElement.AngleTransform")));
            this.mlblFormat.RootElement.FlipText = ((bool)(resources.GetObject("mlblFormat.RootElement.FlipText")));
            this.mlblFormat.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mlblFormat.RootElement.Margin")));
            this.mlblFormat.RootElement.Text = resources.GetString("mlblFormat.RootElement.Text");
            this.mlblFormat.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mlblFormat.RootElement.TextOrientation")));
            // 
            // mComboBoxFileFormat
            // 
            resources.ApplyResources(this.mComboBoxFileFormat, "mComboBoxFileFormat");
            this.mComboBoxFileFormat.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.mComboBoxFileFormat.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mComboBoxFileFormat.Name = "mComboBoxFileFormat";
            this.mComboBoxFileFormat.RootElement.AccessibleDescription = resources.GetString("mComboBoxFileFormat.RootElement.AccessibleDescription");
            this.mComboBoxFileFormat.RootElement.AccessibleName = resources.GetString("mComboBoxFileFormat.RootElement.AccessibleName");
            this.mComboBoxFileFormat.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mComboBoxFileFormat.RootElement.Alignment")));
            this.mComboBoxFileFormat.RootElement.AngleTransform = ((float)(resources.GetObject("mComboBoxFileFormat.RootElement.AngleTransform")));
            this.mComboBoxFileFormat.RootElement.FlipText = ((bool)(resources.GetObject("mComboBoxFileFormat.RootElement.FlipText")));
            this.mComboBoxFileFormat.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mComboBoxFileFormat.RootElement.Margin")));
            this.mComboBoxFileFormat.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.mComboBoxFileFormat.RootElement.Text = resources.GetString("mComboBoxFileFormat.RootElement.Text");
            this.mComboBoxFileFormat.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mComboBoxFileFormat.RootElement.TextOrientation")));
            this.mComboBoxFileFormat.SelectedTextValue = null;
            this.mComboBoxFileFormat.SuspendSelectionEvents = false;
            this.mComboBoxFileFormat.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ComboBoxFileFormatSelectedIndexChanged);
            // 
            // mChkBoxSaveGraphicOverlays
            // 
            resources.ApplyResources(this.mChkBoxSaveGraphicOverlays, "mChkBoxSaveGraphicOverlays");
            this.mPanelImageSettings.SetColumnSpan(this.mChkBoxSaveGraphicOverlays, 2);
            this.mChkBoxSaveGraphicOverlays.Name = "mChkBoxSaveGraphicOverlays";
            this.mChkBoxSaveGraphicOverlays.RootElement.AccessibleDescription = resources.GetString("mChkBoxSaveGraphicOverlays.RootElement.AccessibleDescription");
            this.mChkBoxSaveGraphicOverlays.RootElement.AccessibleName = resources.GetString("mChkBoxSaveGraphicOverlays.RootElement.AccessibleName");
            this.mChkBoxSaveGraphicOverlays.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBoxSaveGraphicOverlays.RootElement.Alignment")));
            this.mChkBoxSaveGraphicOverlays.RootElement.AngleTransform = ((float)(resources.GetObject("mChkBoxSaveGraphicOverlays.RootElement.AngleTransform")));
            this.mChkBoxSaveGraphicOverlays.RootElement.FlipText = ((bool)(resources.GetObject("mChkBoxSaveGraphicOverlays.RootElement.FlipText")));
            this.mChkBoxSaveGraphicOverlays.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mChkBoxSaveGraphicOverlays.RootElement.Margin")));
            this.mChkBoxSaveGraphicOverlays.RootElement.Text = resources.GetString("mChkBoxSaveGraphicOverlays.RootElement.Text");
            this.mChkBoxSaveGraphicOverlays.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mChkBoxSaveGraphicOverlays.RootElement.TextOrientation")));
            this.mChkBoxSaveGraphicOverlays.CheckedChanged += new System.EventHandler(this.SaveGraphicOverlays_CheckedChanged);
            // 
            // mTxtFileName
            // 
            resources.ApplyResources(this.mTxtFileName, "mTxtFileName");
            this.mPanelImageSettings.SetColumnSpan(this.mTxtFileName, 3);
            this.mTxtFileName.MaxLength = 255;
            this.mTxtFileName.Name = "mTxtFileName";
            this.mTxtFileName.RootElement.AccessibleDescription = resources.GetString("mTxtFileName.RootElement.AccessibleDescription");
            this.mTxtFileName.RootElement.AccessibleName = resources.GetString("mTxtFileName.RootElement.AccessibleName");
            this.mTxtFileName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtFileName.RootElement.Alignment")));
            this.mTxtFileName.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtFileName.RootElement.AngleTransform")));
            this.mTxtFileName.RootElement.FlipText = ((bool)(resources.GetObject("mTxtFileName.RootElement.FlipText")));
            this.mTxtFileName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtFileName.RootElement.Margin")));
            this.mTxtFileName.RootElement.Text = resources.GetString("mTxtFileName.RootElement.Text");
            this.mTxtFileName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtFileName.RootElement.TextOrientation")));
            this.mTxtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // mComboBoxImageSize
            // 
            resources.ApplyResources(this.mComboBoxImageSize, "mComboBoxImageSize");
            this.mComboBoxImageSize.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.mComboBoxImageSize.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mComboBoxImageSize.Name = "mComboBoxImageSize";
            this.mComboBoxImageSize.RootElement.AccessibleDescription = resources.GetString("mComboBoxImageSize.RootElement.AccessibleDescription");
            this.mComboBoxImageSize.RootElement.AccessibleName = resources.GetString("mComboBoxImageSize.RootElement.AccessibleName");
            this.mComboBoxImageSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mComboBoxImageSize.RootElement.Alignment")));
            this.mComboBoxImageSize.RootElement.AngleTransform = ((float)(resources.GetObject("mComboBoxImageSize.RootElement.AngleTransform")));
            this.mComboBoxImageSize.RootElement.FlipText = ((bool)(resources.GetObject("mComboBoxImageSize.RootElement.FlipText")));
            this.mComboBoxImageSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mComboBoxImageSize.RootElement.Margin")));
            this.mComboBoxImageSize.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.mComboBoxImageSize.RootElement.Text = resources.GetString("mComboBoxImageSize.RootElement.Text");
            this.mComboBoxImageSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mComboBoxImageSize.RootElement.TextOrientation")));
            this.mComboBoxImageSize.SelectedTextValue = null;
            this.mComboBoxImageSize.SuspendSelectionEvents = false;
            this.mComboBoxImageSize.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ComboBoxImageSizeSelectedIndexChanged);
            // 
            // mLblFileName
            // 
            resources.ApplyResources(this.mLblFileName, "mLblFileName");
            this.mLblFileName.BackColor = System.Drawing.Color.Transparent;
            this.mLblFileName.Name = "mLblFileName";
            this.mLblFileName.RootElement.AccessibleDescription = resources.GetString("mLblFileName.RootElement.AccessibleDescription");
            this.mLblFileName.RootElement.AccessibleName = resources.GetString("mLblFileName.RootElement.AccessibleName");
            this.mLblFileName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblFileName.RootElement.Alignment")));
            this.mLblFileName.RootElement.AngleTransform = ((float)(resources.GetObject("mLblFileName.RootElement.AngleTransform")));
            this.mLblFileName.RootElement.FlipText = ((bool)(resources.GetObject("mLblFileName.RootElement.FlipText")));
            this.mLblFileName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblFileName.RootElement.Margin")));
            this.mLblFileName.RootElement.Text = resources.GetString("mLblFileName.RootElement.Text");
            this.mLblFileName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblFileName.RootElement.TextOrientation")));
            // 
            // mlblSize
            // 
            resources.ApplyResources(this.mlblSize, "mlblSize");
            this.mlblSize.BackColor = System.Drawing.Color.Transparent;
            this.mlblSize.Name = "mlblSize";
            this.mlblSize.RootElement.AccessibleDescription = resources.GetString("mlblSize.RootElement.AccessibleDescription");
            this.mlblSize.RootElement.AccessibleName = resources.GetString("mlblSize.RootElement.AccessibleName");
            this.mlblSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mlblSize.RootElement.Alignment")));
            this.mlblSize.RootElement.AngleTransform = ((float)(resources.GetObject("mlblSize.RootElement.AngleTransform")));
            this.mlblSize.RootElement.FlipText = ((bool)(resources.GetObject("mlblSize.RootElement.FlipText")));
            this.mlblSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mlblSize.RootElement.Margin")));
            this.mlblSize.RootElement.Text = resources.GetString("mlblSize.RootElement.Text");
            this.mlblSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mlblSize.RootElement.TextOrientation")));
            // 
            // multiComboBoxSelectedLink
            // 
            this.mPanelImageSettings.SetColumnSpan(this.multiComboBoxSelectedLink, 3);
            resources.ApplyResources(this.multiComboBoxSelectedLink, "multiComboBoxSelectedLink");
            this.multiComboBoxSelectedLink.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            // 
            // multiComboBoxSelectedLink.EditorControl
            // 
            this.multiComboBoxSelectedLink.EditorControl.BackColor = System.Drawing.SystemColors.Window;
            // 
            // multiComboBoxSelectedLink.NestedRadGridView
            // 
            resources.ApplyResources(this.multiComboBoxSelectedLink.EditorControl, "multiComboBoxSelectedLink.NestedRadGridView");
            this.multiComboBoxSelectedLink.EditorControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowAddNewRow = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowCellContextMenu = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowColumnChooser = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowColumnReorder = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowColumnResize = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowDeleteRow = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowDragToGroup = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AllowEditRow = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.EnableGrouping = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.ShowFilteringRow = false;
            this.multiComboBoxSelectedLink.EditorControl.MasterTemplate.ShowGroupedColumns = true;
            this.multiComboBoxSelectedLink.EditorControl.Name = "NestedRadGridView";
            this.multiComboBoxSelectedLink.EditorControl.ReadOnly = true;
            this.multiComboBoxSelectedLink.EditorControl.ShowGroupPanel = false;
            this.multiComboBoxSelectedLink.Name = "multiComboBoxSelectedLink";
            this.multiComboBoxSelectedLink.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.multiComboBoxSelectedLink.TabStop = false;
            // 
            // mComboBoxDateTimeFormat
            // 
            resources.ApplyResources(this.mComboBoxDateTimeFormat, "mComboBoxDateTimeFormat");
            this.mPanelImageSettings.SetColumnSpan(this.mComboBoxDateTimeFormat, 3);
            this.mComboBoxDateTimeFormat.DropDownAnimationEnabled = false;
            this.mComboBoxDateTimeFormat.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.mComboBoxDateTimeFormat.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mComboBoxDateTimeFormat.Name = "mComboBoxDateTimeFormat";
            this.mComboBoxDateTimeFormat.RootElement.AccessibleDescription = resources.GetString("mComboBoxDateTimeFormat.RootElement.AccessibleDescription");
            this.mComboBoxDateTimeFormat.RootElement.AccessibleName = resources.GetString("mComboBoxDateTimeFormat.RootElement.AccessibleName");
            this.mComboBoxDateTimeFormat.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mComboBoxDateTimeFormat.RootElement.Alignment")));
            this.mComboBoxDateTimeFormat.RootElement.AngleTransform = ((float)(resources.GetObject("mComboBoxDateTimeFormat.RootElement.AngleTransform")));
            this.mComboBoxDateTimeFormat.RootElement.FlipText = ((bool)(resources.GetObject("mComboBoxDateTimeFormat.RootElement.FlipText")));
            this.mComboBoxDateTimeFormat.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mComboBoxDateTimeFormat.RootElement.Margin")));
            this.mComboBoxDateTimeFormat.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.mComboBoxDateTimeFormat.RootElement.Text = resources.GetString("mComboBoxDateTimeFormat.RootElement.Text");
            this.mComboBoxDateTimeFormat.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mComboBoxDateTimeFormat.RootElement.TextOrientation")));
            this.mComboBoxDateTimeFormat.SelectedTextValue = null;
            this.mComboBoxDateTimeFormat.SuspendSelectionEvents = false;
            this.mComboBoxDateTimeFormat.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.TimeStampFormatIndexChanged);
            // 
            // mUpdMaxAppend
            // 
            resources.ApplyResources(this.mUpdMaxAppend, "mUpdMaxAppend");
            this.mUpdMaxAppend.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.mUpdMaxAppend.Name = "mUpdMaxAppend";
            this.mUpdMaxAppend.RootElement.AccessibleDescription = resources.GetString("mUpdMaxAppend.RootElement.AccessibleDescription");
            this.mUpdMaxAppend.RootElement.AccessibleName = resources.GetString("mUpdMaxAppend.RootElement.AccessibleName");
            this.mUpdMaxAppend.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mUpdMaxAppend.RootElement.Alignment")));
            this.mUpdMaxAppend.RootElement.AngleTransform = ((float)(resources.GetObject("mUpdMaxAppend.RootElement.AngleTransform")));
            this.mUpdMaxAppend.RootElement.FlipText = ((bool)(resources.GetObject("mUpdMaxAppend.RootElement.FlipText")));
            this.mUpdMaxAppend.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mUpdMaxAppend.RootElement.Margin")));
            this.mUpdMaxAppend.RootElement.Text = resources.GetString("mUpdMaxAppend.RootElement.Text");
            this.mUpdMaxAppend.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mUpdMaxAppend.RootElement.TextOrientation")));
            this.mUpdMaxAppend.TabStop = false;
            this.mUpdMaxAppend.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mUpdMaxAppend.ValueChanged += new System.EventHandler(this.updMaxAppend_ValueChanged);
            // 
            // mlblMaxAppend
            // 
            resources.ApplyResources(this.mlblMaxAppend, "mlblMaxAppend");
            this.mlblMaxAppend.BackColor = System.Drawing.Color.Transparent;
            this.mlblMaxAppend.Name = "mlblMaxAppend";
            this.mlblMaxAppend.RootElement.AccessibleDescription = resources.GetString("mlblMaxAppend.RootElement.AccessibleDescription");
            this.mlblMaxAppend.RootElement.AccessibleName = resources.GetString("mlblMaxAppend.RootElement.AccessibleName");
            this.mlblMaxAppend.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mlblMaxAppend.RootElement.Alignment")));
            this.mlblMaxAppend.RootElement.AngleTransform = ((float)(resources.GetObject("mlblMaxAppend.RootElement.AngleTransform")));
            this.mlblMaxAppend.RootElement.FlipText = ((bool)(resources.GetObject("mlblMaxAppend.RootElement.FlipText")));
            this.mlblMaxAppend.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mlblMaxAppend.RootElement.Margin")));
            this.mlblMaxAppend.RootElement.Text = resources.GetString("mlblMaxAppend.RootElement.Text");
            this.mlblMaxAppend.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mlblMaxAppend.RootElement.TextOrientation")));
            // 
            // mScrollablePanel2
            // 
            resources.ApplyResources(this.mScrollablePanel2, "mScrollablePanel2");
            this.mScrollablePanel2.Name = "mScrollablePanel2";
            // 
            // mScrollablePanel2.PanelContainer
            // 
            this.mScrollablePanel2.PanelContainer.Controls.Add(this.mTableLayoutPanel3);
            resources.ApplyResources(this.mScrollablePanel2.PanelContainer, "mScrollablePanel2.PanelContainer");
            this.mScrollablePanel2.RootElement.AccessibleDescription = resources.GetString("mScrollablePanel2.RootElement.AccessibleDescription");
            this.mScrollablePanel2.RootElement.AccessibleName = resources.GetString("mScrollablePanel2.RootElement.AccessibleName");
            this.mScrollablePanel2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mScrollablePanel2.RootElement.Alignment")));
            this.mScrollablePanel2.RootElement.AngleTransform = ((float)(resources.GetObject("mScrollablePanel2.RootElement.AngleTransform")));
            this.mScrollablePanel2.RootElement.FlipText = ((bool)(resources.GetObject("mScrollablePanel2.RootElement.FlipText")));
            this.mScrollablePanel2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mScrollablePanel2.RootElement.Margin")));
            this.mScrollablePanel2.RootElement.Text = resources.GetString("mScrollablePanel2.RootElement.Text");
            this.mScrollablePanel2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mScrollablePanel2.RootElement.TextOrientation")));
            this.mScrollablePanel2.TabStop = false;
            this.mScrollablePanel2.GetChildAt(0).GetChildAt(1).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mTableLayoutPanel3
            // 
            resources.ApplyResources(this.mTableLayoutPanel3, "mTableLayoutPanel3");
            this.mTableLayoutPanel3.Controls.Add(this.mCboConnectionType1, 2, 3);
            this.mTableLayoutPanel3.Controls.Add(this.mTxtUserName1, 2, 1);
            this.mTableLayoutPanel3.Controls.Add(this.mTxtPassword1, 2, 2);
            this.mTableLayoutPanel3.Controls.Add(this.mLblConnectionType1, 0, 3);
            this.mTableLayoutPanel3.Controls.Add(this.mLblHost1, 0, 0);
            this.mTableLayoutPanel3.Controls.Add(this.mTxtHostName1, 2, 0);
            this.mTableLayoutPanel3.Controls.Add(this.mLblUserName1, 0, 1);
            this.mTableLayoutPanel3.Controls.Add(this.mLblPassword1, 0, 2);
            this.mTableLayoutPanel3.Name = "mTableLayoutPanel3";
            // 
            // mCboConnectionType1
            // 
            resources.ApplyResources(this.mCboConnectionType1, "mCboConnectionType1");
            this.mCboConnectionType1.AutoCompleteDisplayMember = "Text";
            this.mCboConnectionType1.DisplayMember = "Text";
            this.mCboConnectionType1.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.mCboConnectionType1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mCboConnectionType1.Name = "mCboConnectionType1";
            this.mCboConnectionType1.RootElement.AccessibleDescription = resources.GetString("mCboConnectionType1.RootElement.AccessibleDescription");
            this.mCboConnectionType1.RootElement.AccessibleName = resources.GetString("mCboConnectionType1.RootElement.AccessibleName");
            this.mCboConnectionType1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mCboConnectionType1.RootElement.Alignment")));
            this.mCboConnectionType1.RootElement.AngleTransform = ((float)(resources.GetObject("mCboConnectionType1.RootElement.AngleTransform")));
            this.mCboConnectionType1.RootElement.FlipText = ((bool)(resources.GetObject("mCboConnectionType1.RootElement.FlipText")));
            this.mCboConnectionType1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mCboConnectionType1.RootElement.Margin")));
            this.mCboConnectionType1.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.mCboConnectionType1.RootElement.Text = resources.GetString("mCboConnectionType1.RootElement.Text");
            this.mCboConnectionType1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mCboConnectionType1.RootElement.TextOrientation")));
            this.mCboConnectionType1.SelectedTextValue = null;
            this.mCboConnectionType1.SuspendSelectionEvents = false;
            // 
            // mTxtUserName1
            // 
            resources.ApplyResources(this.mTxtUserName1, "mTxtUserName1");
            this.mTxtUserName1.MaxLength = 60;
            this.mTxtUserName1.Name = "mTxtUserName1";
            this.mTxtUserName1.RootElement.AccessibleDescription = resources.GetString("mTxtUserName1.RootElement.AccessibleDescription");
            this.mTxtUserName1.RootElement.AccessibleName = resources.GetString("mTxtUserName1.RootElement.AccessibleName");
            this.mTxtUserName1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtUserName1.RootElement.Alignment")));
            this.mTxtUserName1.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtUserName1.RootElement.AngleTransform")));
            this.mTxtUserName1.RootElement.FlipText = ((bool)(resources.GetObject("mTxtUserName1.RootElement.FlipText")));
            this.mTxtUserName1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtUserName1.RootElement.Margin")));
            this.mTxtUserName1.RootElement.Text = resources.GetString("mTxtUserName1.RootElement.Text");
            this.mTxtUserName1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtUserName1.RootElement.TextOrientation")));
            this.mTxtUserName1.TextChanged += new System.EventHandler(this.txtUserName1_TextChanged);
            // 
            // mTxtPassword1
            // 
            resources.ApplyResources(this.mTxtPassword1, "mTxtPassword1");
            this.mTxtPassword1.MaxLength = 20;
            this.mTxtPassword1.Name = "mTxtPassword1";
            this.mTxtPassword1.PasswordChar = '*';
            this.mTxtPassword1.RootElement.AccessibleDescription = resources.GetString("mTxtPassword1.RootElement.AccessibleDescription");
            this.mTxtPassword1.RootElement.AccessibleName = resources.GetString("mTxtPassword1.RootElement.AccessibleName");
            this.mTxtPassword1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtPassword1.RootElement.Alignment")));
            this.mTxtPassword1.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtPassword1.RootElement.AngleTransform")));
            this.mTxtPassword1.RootElement.FlipText = ((bool)(resources.GetObject("mTxtPassword1.RootElement.FlipText")));
            this.mTxtPassword1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtPassword1.RootElement.Margin")));
            this.mTxtPassword1.RootElement.Text = resources.GetString("mTxtPassword1.RootElement.Text");
            this.mTxtPassword1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtPassword1.RootElement.TextOrientation")));
            this.mTxtPassword1.TextChanged += new System.EventHandler(this.txtPassword1_TextChanged);
            // 
            // mLblConnectionType1
            // 
            resources.ApplyResources(this.mLblConnectionType1, "mLblConnectionType1");
            this.mLblConnectionType1.BackColor = System.Drawing.Color.Transparent;
            this.mLblConnectionType1.Name = "mLblConnectionType1";
            this.mLblConnectionType1.RootElement.AccessibleDescription = resources.GetString("mLblConnectionType1.RootElement.AccessibleDescription");
            this.mLblConnectionType1.RootElement.AccessibleName = resources.GetString("mLblConnectionType1.RootElement.AccessibleName");
            this.mLblConnectionType1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblConnectionType1.RootElement.Alignment")));
            this.mLblConnectionType1.RootElement.AngleTransform = ((float)(resources.GetObject("mLblConnectionType1.RootElement.AngleTransform")));
            this.mLblConnectionType1.RootElement.FlipText = ((bool)(resources.GetObject("mLblConnectionType1.RootElement.FlipText")));
            this.mLblConnectionType1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblConnectionType1.RootElement.Margin")));
            this.mLblConnectionType1.RootElement.Text = resources.GetString("mLblConnectionType1.RootElement.Text");
            this.mLblConnectionType1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblConnectionType1.RootElement.TextOrientation")));
            // 
            // mLblHost1
            // 
            resources.ApplyResources(this.mLblHost1, "mLblHost1");
            this.mLblHost1.BackColor = System.Drawing.Color.Transparent;
            this.mLblHost1.Name = "mLblHost1";
            this.mLblHost1.RootElement.AccessibleDescription = resources.GetString("mLblHost1.RootElement.AccessibleDescription");
            this.mLblHost1.RootElement.AccessibleName = resources.GetString("mLblHost1.RootElement.AccessibleName");
            this.mLblHost1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHost1.RootElement.Alignment")));
            this.mLblHost1.RootElement.AngleTransform = ((float)(resources.GetObject("mLblHost1.RootElement.AngleTransform")));
            this.mLblHost1.RootElement.FlipText = ((bool)(resources.GetObject("mLblHost1.RootElement.FlipText")));
            this.mLblHost1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblHost1.RootElement.Margin")));
            this.mLblHost1.RootElement.Text = resources.GetString("mLblHost1.RootElement.Text");
            this.mLblHost1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblHost1.RootElement.TextOrientation")));
            // 
            // mTxtHostName1
            // 
            resources.ApplyResources(this.mTxtHostName1, "mTxtHostName1");
            this.mTxtHostName1.MaxLength = 63;
            this.mTxtHostName1.Name = "mTxtHostName1";
            this.mTxtHostName1.RootElement.AccessibleDescription = resources.GetString("mTxtHostName1.RootElement.AccessibleDescription");
            this.mTxtHostName1.RootElement.AccessibleName = resources.GetString("mTxtHostName1.RootElement.AccessibleName");
            this.mTxtHostName1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtHostName1.RootElement.Alignment")));
            this.mTxtHostName1.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtHostName1.RootElement.AngleTransform")));
            this.mTxtHostName1.RootElement.FlipText = ((bool)(resources.GetObject("mTxtHostName1.RootElement.FlipText")));
            this.mTxtHostName1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtHostName1.RootElement.Margin")));
            this.mTxtHostName1.RootElement.Text = resources.GetString("mTxtHostName1.RootElement.Text");
            this.mTxtHostName1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtHostName1.RootElement.TextOrientation")));
            this.mTxtHostName1.TextChanged += new System.EventHandler(this.txtHostName1_TextChanged);
            // 
            // mLblUserName1
            // 
            resources.ApplyResources(this.mLblUserName1, "mLblUserName1");
            this.mLblUserName1.BackColor = System.Drawing.Color.Transparent;
            this.mLblUserName1.Name = "mLblUserName1";
            this.mLblUserName1.RootElement.AccessibleDescription = resources.GetString("mLblUserName1.RootElement.AccessibleDescription");
            this.mLblUserName1.RootElement.AccessibleName = resources.GetString("mLblUserName1.RootElement.AccessibleName");
            this.mLblUserName1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblUserName1.RootElement.Alignment")));
            this.mLblUserName1.RootElement.AngleTransform = ((float)(resources.GetObject("mLblUserName1.RootElement.AngleTransform")));
            this.mLblUserName1.RootElement.FlipText = ((bool)(resources.GetObject("mLblUserName1.RootElement.FlipText")));
            this.mLblUserName1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblUserName1.RootElement.Margin")));
            this.mLblUserName1.RootElement.Text = resources.GetString("mLblUserName1.RootElement.Text");
            this.mLblUserName1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblUserName1.RootElement.TextOrientation")));
            // 
            // mLblPassword1
            // 
            resources.ApplyResources(this.mLblPassword1, "mLblPassword1");
            this.mLblPassword1.BackColor = System.Drawing.Color.Transparent;
            this.mLblPassword1.Name = "mLblPassword1";
            this.mLblPassword1.RootElement.AccessibleDescription = resources.GetString("mLblPassword1.RootElement.AccessibleDescription");
            this.mLblPassword1.RootElement.AccessibleName = resources.GetString("mLblPassword1.RootElement.AccessibleName");
            this.mLblPassword1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblPassword1.RootElement.Alignment")));
            this.mLblPassword1.RootElement.AngleTransform = ((float)(resources.GetObject("mLblPassword1.RootElement.AngleTransform")));
            this.mLblPassword1.RootElement.FlipText = ((bool)(resources.GetObject("mLblPassword1.RootElement.FlipText")));
            this.mLblPassword1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblPassword1.RootElement.Margin")));
            this.mLblPassword1.RootElement.Text = resources.GetString("mLblPassword1.RootElement.Text");
            this.mLblPassword1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblPassword1.RootElement.TextOrientation")));
            // 
            // mScrollablePanel3
            // 
            resources.ApplyResources(this.mScrollablePanel3, "mScrollablePanel3");
            this.mScrollablePanel3.Name = "mScrollablePanel3";
            // 
            // mScrollablePanel3.PanelContainer
            // 
            this.mScrollablePanel3.PanelContainer.Controls.Add(this.mTableLayoutPanel4);
            resources.ApplyResources(this.mScrollablePanel3.PanelContainer, "mScrollablePanel3.PanelContainer");
            this.mScrollablePanel3.RootElement.AccessibleDescription = resources.GetString("mScrollablePanel3.RootElement.AccessibleDescription");
            this.mScrollablePanel3.RootElement.AccessibleName = resources.GetString("mScrollablePanel3.RootElement.AccessibleName");
            this.mScrollablePanel3.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mScrollablePanel3.RootElement.Alignment")));
            this.mScrollablePanel3.RootElement.AngleTransform = ((float)(resources.GetObject("mScrollablePanel3.RootElement.AngleTransform")));
            this.mScrollablePanel3.RootElement.FlipText = ((bool)(resources.GetObject("mScrollablePanel3.RootElement.FlipText")));
            this.mScrollablePanel3.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mScrollablePanel3.RootElement.Margin")));
            this.mScrollablePanel3.RootElement.Text = resources.GetString("mScrollablePanel3.RootElement.Text");
            this.mScrollablePanel3.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mScrollablePanel3.RootElement.TextOrientation")));
            this.mScrollablePanel3.TabStop = false;
            this.mScrollablePanel3.GetChildAt(0).GetChildAt(1).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mTableLayoutPanel4
            // 
            resources.ApplyResources(this.mTableLayoutPanel4, "mTableLayoutPanel4");
            this.mTableLayoutPanel4.Controls.Add(this.mCboConnectionType2, 2, 3);
            this.mTableLayoutPanel4.Controls.Add(this.mTxtUserName2, 2, 1);
            this.mTableLayoutPanel4.Controls.Add(this.mTxtPassword2, 2, 2);
            this.mTableLayoutPanel4.Controls.Add(this.mLblConnectionType2, 0, 3);
            this.mTableLayoutPanel4.Controls.Add(this.mLblHostName2, 0, 0);
            this.mTableLayoutPanel4.Controls.Add(this.mTxtHostName2, 2, 0);
            this.mTableLayoutPanel4.Controls.Add(this.mLblUserName2, 0, 1);
            this.mTableLayoutPanel4.Controls.Add(this.mLblPassword2, 0, 2);
            this.mTableLayoutPanel4.Name = "mTableLayoutPanel4";
            // 
            // mCboConnectionType2
            // 
            resources.ApplyResources(this.mCboConnectionType2, "mCboConnectionType2");
            this.mCboConnectionType2.AutoCompleteDisplayMember = "Text";
            this.mCboConnectionType2.DisplayMember = "Text";
            this.mCboConnectionType2.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.mCboConnectionType2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mCboConnectionType2.Name = "mCboConnectionType2";
            this.mCboConnectionType2.RootElement.AccessibleDescription = resources.GetString("mCboConnectionType2.RootElement.AccessibleDescription");
            this.mCboConnectionType2.RootElement.AccessibleName = resources.GetString("mCboConnectionType2.RootElement.AccessibleName");
            this.mCboConnectionType2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mCboConnectionType2.RootElement.Alignment")));
            this.mCboConnectionType2.RootElement.AngleTransform = ((float)(resources.GetObject("mCboConnectionType2.RootElement.AngleTransform")));
            this.mCboConnectionType2.RootElement.FlipText = ((bool)(resources.GetObject("mCboConnectionType2.RootElement.FlipText")));
            this.mCboConnectionType2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mCboConnectionType2.RootElement.Margin")));
            this.mCboConnectionType2.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.mCboConnectionType2.RootElement.Text = resources.GetString("mCboConnectionType2.RootElement.Text");
            this.mCboConnectionType2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mCboConnectionType2.RootElement.TextOrientation")));
            this.mCboConnectionType2.SelectedTextValue = null;
            this.mCboConnectionType2.SuspendSelectionEvents = false;
            // 
            // mTxtUserName2
            // 
            resources.ApplyResources(this.mTxtUserName2, "mTxtUserName2");
            this.mTxtUserName2.MaxLength = 60;
            this.mTxtUserName2.Name = "mTxtUserName2";
            this.mTxtUserName2.RootElement.AccessibleDescription = resources.GetString("mTxtUserName2.RootElement.AccessibleDescription");
            this.mTxtUserName2.RootElement.AccessibleName = resources.GetString("mTxtUserName2.RootElement.AccessibleName");
            this.mTxtUserName2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtUserName2.RootElement.Alignment")));
            this.mTxtUserName2.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtUserName2.RootElement.AngleTransform")));
            this.mTxtUserName2.RootElement.FlipText = ((bool)(resources.GetObject("mTxtUserName2.RootElement.FlipText")));
            this.mTxtUserName2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtUserName2.RootElement.Margin")));
            this.mTxtUserName2.RootElement.Text = resources.GetString("mTxtUserName2.RootElement.Text");
            this.mTxtUserName2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtUserName2.RootElement.TextOrientation")));
            this.mTxtUserName2.TextChanged += new System.EventHandler(this.txtUserName2_TextChanged);
            // 
            // mTxtPassword2
            // 
            resources.ApplyResources(this.mTxtPassword2, "mTxtPassword2");
            this.mTxtPassword2.MaxLength = 20;
            this.mTxtPassword2.Name = "mTxtPassword2";
            this.mTxtPassword2.PasswordChar = '*';
            this.mTxtPassword2.RootElement.AccessibleDescription = resources.GetString("mTxtPassword2.RootElement.AccessibleDescription");
            this.mTxtPassword2.RootElement.AccessibleName = resources.GetString("mTxtPassword2.RootElement.AccessibleName");
            this.mTxtPassword2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtPassword2.RootElement.Alignment")));
            this.mTxtPassword2.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtPassword2.RootElement.AngleTransform")));
            this.mTxtPassword2.RootElement.FlipText = ((bool)(resources.GetObject("mTxtPassword2.RootElement.FlipText")));
            this.mTxtPassword2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtPassword2.RootElement.Margin")));
            this.mTxtPassword2.RootElement.Text = resources.GetString("mTxtPassword2.RootElement.Text");
            this.mTxtPassword2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtPassword2.RootElement.TextOrientation")));
            this.mTxtPassword2.TextChanged += new System.EventHandler(this.TxtPassword2TextChanged);
            // 
            // mLblConnectionType2
            // 
            resources.ApplyResources(this.mLblConnectionType2, "mLblConnectionType2");
            this.mLblConnectionType2.BackColor = System.Drawing.Color.Transparent;
            this.mLblConnectionType2.Name = "mLblConnectionType2";
            this.mLblConnectionType2.RootElement.AccessibleDescription = resources.GetString("mLblConnectionType2.RootElement.AccessibleDescription");
            this.mLblConnectionType2.RootElement.AccessibleName = resources.GetString("mLblConnectionType2.RootElement.AccessibleName");
            this.mLblConnectionType2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblConnectionType2.RootElement.Alignment")));
            this.mLblConnectionType2.RootElement.AngleTransform = ((float)(resources.GetObject("mLblConnectionType2.RootElement.AngleTransform")));
            this.mLblConnectionType2.RootElement.FlipText = ((bool)(resources.GetObject("mLblConnectionType2.RootElement.FlipText")));
            this.mLblConnectionType2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblConnectionType2.RootElement.Margin")));
            this.mLblConnectionType2.RootElement.Text = resources.GetString("mLblConnectionType2.RootElement.Text");
            this.mLblConnectionType2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblConnectionType2.RootElement.TextOrientation")));
            // 
            // mLblHostName2
            // 
            resources.ApplyResources(this.mLblHostName2, "mLblHostName2");
            this.mLblHostName2.BackColor = System.Drawing.Color.Transparent;
            this.mLblHostName2.Name = "mLblHostName2";
            this.mLblHostName2.RootElement.AccessibleDescription = resources.GetString("mLblHostName2.RootElement.AccessibleDescription");
            this.mLblHostName2.RootElement.AccessibleName = resources.GetString("mLblHostName2.RootElement.AccessibleName");
            this.mLblHostName2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHostName2.RootElement.Alignment")));
            this.mLblHostName2.RootElement.AngleTransform = ((float)(resources.GetObject("mLblHostName2.RootElement.AngleTransform")));
            this.mLblHostName2.RootElement.FlipText = ((bool)(resources.GetObject("mLblHostName2.RootElement.FlipText")));
            this.mLblHostName2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblHostName2.RootElement.Margin")));
            this.mLblHostName2.RootElement.Text = resources.GetString("mLblHostName2.RootElement.Text");
            this.mLblHostName2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblHostName2.RootElement.TextOrientation")));
            // 
            // mTxtHostName2
            // 
            resources.ApplyResources(this.mTxtHostName2, "mTxtHostName2");
            this.mTxtHostName2.MaxLength = 63;
            this.mTxtHostName2.Name = "mTxtHostName2";
            this.mTxtHostName2.RootElement.AccessibleDescription = resources.GetString("mTxtHostName2.RootElement.AccessibleDescription");
            this.mTxtHostName2.RootElement.AccessibleName = resources.GetString("mTxtHostName2.RootElement.AccessibleName");
            this.mTxtHostName2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtHostName2.RootElement.Alignment")));
            this.mTxtHostName2.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtHostName2.RootElement.AngleTransform")));
            this.mTxtHostName2.RootElement.FlipText = ((bool)(resources.GetObject("mTxtHostName2.RootElement.FlipText")));
            this.mTxtHostName2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtHostName2.RootElement.Margin")));
            this.mTxtHostName2.RootElement.Text = resources.GetString("mTxtHostName2.RootElement.Text");
            this.mTxtHostName2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtHostName2.RootElement.TextOrientation")));
            this.mTxtHostName2.TextChanged += new System.EventHandler(this.txtHostName2_TextChanged);
            // 
            // mLblUserName2
            // 
            resources.ApplyResources(this.mLblUserName2, "mLblUserName2");
            this.mLblUserName2.BackColor = System.Drawing.Color.Transparent;
            this.mLblUserName2.Name = "mLblUserName2";
            this.mLblUserName2.RootElement.AccessibleDescription = resources.GetString("mLblUserName2.RootElement.AccessibleDescription");
            this.mLblUserName2.RootElement.AccessibleName = resources.GetString("mLblUserName2.RootElement.AccessibleName");
            this.mLblUserName2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblUserName2.RootElement.Alignment")));
            this.mLblUserName2.RootElement.AngleTransform = ((float)(resources.GetObject("mLblUserName2.RootElement.AngleTransform")));
            this.mLblUserName2.RootElement.FlipText = ((bool)(resources.GetObject("mLblUserName2.RootElement.FlipText")));
            this.mLblUserName2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblUserName2.RootElement.Margin")));
            this.mLblUserName2.RootElement.Text = resources.GetString("mLblUserName2.RootElement.Text");
            this.mLblUserName2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblUserName2.RootElement.TextOrientation")));
            // 
            // mLblPassword2
            // 
            resources.ApplyResources(this.mLblPassword2, "mLblPassword2");
            this.mLblPassword2.BackColor = System.Drawing.Color.Transparent;
            this.mLblPassword2.Name = "mLblPassword2";
            this.mLblPassword2.RootElement.AccessibleDescription = resources.GetString("mLblPassword2.RootElement.AccessibleDescription");
            this.mLblPassword2.RootElement.AccessibleName = resources.GetString("mLblPassword2.RootElement.AccessibleName");
            this.mLblPassword2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblPassword2.RootElement.Alignment")));
            this.mLblPassword2.RootElement.AngleTransform = ((float)(resources.GetObject("mLblPassword2.RootElement.AngleTransform")));
            this.mLblPassword2.RootElement.FlipText = ((bool)(resources.GetObject("mLblPassword2.RootElement.FlipText")));
            this.mLblPassword2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblPassword2.RootElement.Margin")));
            this.mLblPassword2.RootElement.Text = resources.GetString("mLblPassword2.RootElement.Text");
            this.mLblPassword2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblPassword2.RootElement.TextOrientation")));
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabImagePanel);
            this.mTabControl.Controls.Add(this.mTabSettingsPanel);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.RootElement.AccessibleDescription = resources.GetString("mTabControl.RootElement.AccessibleDescription");
            this.mTabControl.RootElement.AccessibleName = resources.GetString("mTabControl.RootElement.AccessibleName");
            this.mTabControl.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTabControl.RootElement.Alignment")));
            this.mTabControl.RootElement.AngleTransform = ((float)(resources.GetObject("mTabControl.RootElement.AngleTransform")));
            this.mTabControl.RootElement.FlipText = ((bool)(resources.GetObject("mTabControl.RootElement.FlipText")));
            this.mTabControl.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTabControl.RootElement.Margin")));
            this.mTabControl.RootElement.Text = resources.GetString("mTabControl.RootElement.Text");
            this.mTabControl.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTabControl.RootElement.TextOrientation")));
            this.mTabControl.SelectedPage = this.mTabImagePanel;
            this.mTabControl.StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            this.mTabControl.TabStop = false;
            // 
            // mTabImagePanel
            // 
            this.mTabImagePanel.Controls.Add(this.mTableLayoutPanel1);
            resources.ApplyResources(this.mTabImagePanel, "mTabImagePanel");
            this.mTabImagePanel.Name = "mTabImagePanel";
            // 
            // mTableLayoutPanel1
            // 
            resources.ApplyResources(this.mTableLayoutPanel1, "mTableLayoutPanel1");
            this.mTableLayoutPanel1.Controls.Add(this.mGrpImageSettings, 1, 0);
            this.mTableLayoutPanel1.Controls.Add(this.mGridImageSelections, 0, 0);
            this.mTableLayoutPanel1.Controls.Add(this.mPanelImageListControls, 0, 1);
            this.mTableLayoutPanel1.Name = "mTableLayoutPanel1";
            // 
            // mGrpImageSettings
            // 
            this.mGrpImageSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.mGrpImageSettings.Controls.Add(this.mScrollablePanel1);
            resources.ApplyResources(this.mGrpImageSettings, "mGrpImageSettings");
            this.mGrpImageSettings.Name = "mGrpImageSettings";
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
            // mGridImageSelections
            // 
            resources.ApplyResources(this.mGridImageSelections, "mGridImageSelections");
            this.mGridImageSelections.MasterTemplate.AllowCellContextMenu = false;
            this.mGridImageSelections.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.mGridImageSelections.Name = "mGridImageSelections";
            this.mGridImageSelections.RootElement.AccessibleDescription = resources.GetString("mGridImageSelections.RootElement.AccessibleDescription");
            this.mGridImageSelections.RootElement.AccessibleName = resources.GetString("mGridImageSelections.RootElement.AccessibleName");
            this.mGridImageSelections.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mGridImageSelections.RootElement.Alignment")));
            this.mGridImageSelections.RootElement.AngleTransform = ((float)(resources.GetObject("mGridImageSelections.RootElement.AngleTransform")));
            this.mGridImageSelections.RootElement.FlipText = ((bool)(resources.GetObject("mGridImageSelections.RootElement.FlipText")));
            this.mGridImageSelections.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mGridImageSelections.RootElement.Margin")));
            this.mGridImageSelections.RootElement.Text = resources.GetString("mGridImageSelections.RootElement.Text");
            this.mGridImageSelections.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mGridImageSelections.RootElement.TextOrientation")));
            this.mGridImageSelections.ShowNoDataText = false;
            this.mGridImageSelections.SelectionChanged += new System.EventHandler(this.gridSelections_SelectionChanged);
            // 
            // mPanelImageListControls
            // 
            resources.ApplyResources(this.mPanelImageListControls, "mPanelImageListControls");
            this.mPanelImageListControls.Controls.Add(this.mBtnResetAppendValues, 3, 0);
            this.mPanelImageListControls.Controls.Add(this.mBtnAdd, 0, 0);
            this.mPanelImageListControls.Controls.Add(this.mBtnRemove, 1, 0);
            this.mPanelImageListControls.Name = "mPanelImageListControls";
            // 
            // mBtnResetAppendValues
            // 
            this.mBtnResetAppendValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mBtnResetAppendValues, "mBtnResetAppendValues");
            this.mBtnResetAppendValues.Name = "mBtnResetAppendValues";
            this.mBtnResetAppendValues.RootElement.AccessibleDescription = resources.GetString("mBtnResetAppendValues.RootElement.AccessibleDescription");
            this.mBtnResetAppendValues.RootElement.AccessibleName = resources.GetString("mBtnResetAppendValues.RootElement.AccessibleName");
            this.mBtnResetAppendValues.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnResetAppendValues.RootElement.Alignment")));
            this.mBtnResetAppendValues.RootElement.AngleTransform = ((float)(resources.GetObject("mBtnResetAppendValues.RootElement.AngleTransform")));
            this.mBtnResetAppendValues.RootElement.FlipText = ((bool)(resources.GetObject("mBtnResetAppendValues.RootElement.FlipText")));
            this.mBtnResetAppendValues.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mBtnResetAppendValues.RootElement.Margin")));
            this.mBtnResetAppendValues.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mBtnResetAppendValues.RootElement.Text = resources.GetString("mBtnResetAppendValues.RootElement.Text");
            this.mBtnResetAppendValues.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mBtnResetAppendValues.RootElement.TextOrientation")));
            this.mBtnResetAppendValues.Click += new System.EventHandler(this.btnResetAppendValues_Click);
            // 
            // mBtnAdd
            // 
            this.mBtnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mBtnAdd, "mBtnAdd");
            this.mBtnAdd.Name = "mBtnAdd";
            this.mBtnAdd.RootElement.AccessibleDescription = resources.GetString("mBtnAdd.RootElement.AccessibleDescription");
            this.mBtnAdd.RootElement.AccessibleName = resources.GetString("mBtnAdd.RootElement.AccessibleName");
            this.mBtnAdd.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnAdd.RootElement.Alignment")));
            this.mBtnAdd.RootElement.AngleTransform = ((float)(resources.GetObject("mBtnAdd.RootElement.AngleTransform")));
            this.mBtnAdd.RootElement.FlipText = ((bool)(resources.GetObject("mBtnAdd.RootElement.FlipText")));
            this.mBtnAdd.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mBtnAdd.RootElement.Margin")));
            this.mBtnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mBtnAdd.RootElement.Text = resources.GetString("mBtnAdd.RootElement.Text");
            this.mBtnAdd.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mBtnAdd.RootElement.TextOrientation")));
            this.mBtnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // mBtnRemove
            // 
            this.mBtnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mBtnRemove, "mBtnRemove");
            this.mBtnRemove.Name = "mBtnRemove";
            this.mBtnRemove.RootElement.AccessibleDescription = resources.GetString("mBtnRemove.RootElement.AccessibleDescription");
            this.mBtnRemove.RootElement.AccessibleName = resources.GetString("mBtnRemove.RootElement.AccessibleName");
            this.mBtnRemove.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnRemove.RootElement.Alignment")));
            this.mBtnRemove.RootElement.AngleTransform = ((float)(resources.GetObject("mBtnRemove.RootElement.AngleTransform")));
            this.mBtnRemove.RootElement.FlipText = ((bool)(resources.GetObject("mBtnRemove.RootElement.FlipText")));
            this.mBtnRemove.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mBtnRemove.RootElement.Margin")));
            this.mBtnRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mBtnRemove.RootElement.Text = resources.GetString("mBtnRemove.RootElement.Text");
            this.mBtnRemove.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mBtnRemove.RootElement.TextOrientation")));
            this.mBtnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // mTabSettingsPanel
            // 
            this.mTabSettingsPanel.Controls.Add(this.mTableLayoutPanel2);
            resources.ApplyResources(this.mTabSettingsPanel, "mTabSettingsPanel");
            this.mTabSettingsPanel.Name = "mTabSettingsPanel";
            // 
            // mTableLayoutPanel2
            // 
            resources.ApplyResources(this.mTableLayoutPanel2, "mTableLayoutPanel2");
            this.mTableLayoutPanel2.Controls.Add(this.mLblLastNetworkError, 0, 1);
            this.mTableLayoutPanel2.Controls.Add(this.mGroupBox1, 0, 0);
            this.mTableLayoutPanel2.Controls.Add(this.mGroupBox2, 1, 0);
            this.mTableLayoutPanel2.Controls.Add(this.mBtnEditFTPSettings, 2, 0);
            this.mTableLayoutPanel2.Name = "mTableLayoutPanel2";
            // 
            // mLblLastNetworkError
            // 
            this.mLblLastNetworkError.BackColor = System.Drawing.Color.Transparent;
            this.mTableLayoutPanel2.SetColumnSpan(this.mLblLastNetworkError, 4);
            resources.ApplyResources(this.mLblLastNetworkError, "mLblLastNetworkError");
            this.mLblLastNetworkError.Name = "mLblLastNetworkError";
            this.mLblLastNetworkError.RootElement.AccessibleDescription = resources.GetString("mLblLastNetworkError.RootElement.AccessibleDescription");
            this.mLblLastNetworkError.RootElement.AccessibleName = resources.GetString("mLblLastNetworkError.RootElement.AccessibleName");
            this.mLblLastNetworkError.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblLastNetworkError.RootElement.Alignment")));
            this.mLblLastNetworkError.RootElement.AngleTransform = ((float)(resources.GetObject("mLblLastNetworkError.RootElement.AngleTransform")));
            this.mLblLastNetworkError.RootElement.FlipText = ((bool)(resources.GetObject("mLblLastNetworkError.RootElement.FlipText")));
            this.mLblLastNetworkError.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblLastNetworkError.RootElement.Margin")));
            this.mLblLastNetworkError.RootElement.Text = resources.GetString("mLblLastNetworkError.RootElement.Text");
            this.mLblLastNetworkError.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblLastNetworkError.RootElement.TextOrientation")));
            // 
            // mGroupBox1
            // 
            this.mGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.mGroupBox1.Controls.Add(this.mScrollablePanel2);
            resources.ApplyResources(this.mGroupBox1, "mGroupBox1");
            this.mGroupBox1.Name = "mGroupBox1";
            this.mGroupBox1.RootElement.AccessibleDescription = resources.GetString("mGroupBox1.RootElement.AccessibleDescription");
            this.mGroupBox1.RootElement.AccessibleName = resources.GetString("mGroupBox1.RootElement.AccessibleName");
            this.mGroupBox1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mGroupBox1.RootElement.Alignment")));
            this.mGroupBox1.RootElement.AngleTransform = ((float)(resources.GetObject("mGroupBox1.RootElement.AngleTransform")));
            this.mGroupBox1.RootElement.FlipText = ((bool)(resources.GetObject("mGroupBox1.RootElement.FlipText")));
            this.mGroupBox1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mGroupBox1.RootElement.Margin")));
            this.mGroupBox1.RootElement.Text = resources.GetString("mGroupBox1.RootElement.Text");
            this.mGroupBox1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mGroupBox1.RootElement.TextOrientation")));
            this.mGroupBox1.TabStop = false;
            // 
            // mGroupBox2
            // 
            this.mGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.mGroupBox2.Controls.Add(this.mScrollablePanel3);
            resources.ApplyResources(this.mGroupBox2, "mGroupBox2");
            this.mGroupBox2.Name = "mGroupBox2";
            this.mGroupBox2.RootElement.AccessibleDescription = resources.GetString("mGroupBox2.RootElement.AccessibleDescription");
            this.mGroupBox2.RootElement.AccessibleName = resources.GetString("mGroupBox2.RootElement.AccessibleName");
            this.mGroupBox2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mGroupBox2.RootElement.Alignment")));
            this.mGroupBox2.RootElement.AngleTransform = ((float)(resources.GetObject("mGroupBox2.RootElement.AngleTransform")));
            this.mGroupBox2.RootElement.FlipText = ((bool)(resources.GetObject("mGroupBox2.RootElement.FlipText")));
            this.mGroupBox2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mGroupBox2.RootElement.Margin")));
            this.mGroupBox2.RootElement.Text = resources.GetString("mGroupBox2.RootElement.Text");
            this.mGroupBox2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mGroupBox2.RootElement.TextOrientation")));
            this.mGroupBox2.TabStop = false;
            // 
            // mBtnEditFTPSettings
            // 
            this.mBtnEditFTPSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mBtnEditFTPSettings, "mBtnEditFTPSettings");
            this.mBtnEditFTPSettings.Name = "mBtnEditFTPSettings";
            this.mBtnEditFTPSettings.RootElement.AccessibleDescription = resources.GetString("mBtnEditFTPSettings.RootElement.AccessibleDescription");
            this.mBtnEditFTPSettings.RootElement.AccessibleName = resources.GetString("mBtnEditFTPSettings.RootElement.AccessibleName");
            this.mBtnEditFTPSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnEditFTPSettings.RootElement.Alignment")));
            this.mBtnEditFTPSettings.RootElement.AngleTransform = ((float)(resources.GetObject("mBtnEditFTPSettings.RootElement.AngleTransform")));
            this.mBtnEditFTPSettings.RootElement.FlipText = ((bool)(resources.GetObject("mBtnEditFTPSettings.RootElement.FlipText")));
            this.mBtnEditFTPSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mBtnEditFTPSettings.RootElement.Margin")));
            this.mBtnEditFTPSettings.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mBtnEditFTPSettings.RootElement.Text = resources.GetString("mBtnEditFTPSettings.RootElement.Text");
            this.mBtnEditFTPSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mBtnEditFTPSettings.RootElement.TextOrientation")));
            this.mBtnEditFTPSettings.Click += new System.EventHandler(this.btnEditFTPSettings_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTabControl);
            this.Name = "SetUpFtpControl";
            this.mScrollablePanel1.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel1)).EndInit();
            this.mScrollablePanel1.ResumeLayout(false);
            this.mPanelSettings.PanelContainer.ResumeLayout(false);
            this.mPanelSettings.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPanelSettings)).EndInit();
            this.mPanelSettings.ResumeLayout(false);
            this.mPanelImageSettings.ResumeLayout(false);
            this.mPanelImageSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLabelX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxAppendCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxCondition.EditorControl.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxCondition.EditorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxAppendLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxAppendTimestamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mlblDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mlblFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxFileFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxSaveGraphicOverlays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxImageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mlblSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiComboBoxSelectedLink.EditorControl.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiComboBoxSelectedLink.EditorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiComboBoxSelectedLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxDateTimeFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUpdMaxAppend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mlblMaxAppend)).EndInit();
            this.mScrollablePanel2.PanelContainer.ResumeLayout(false);
            this.mScrollablePanel2.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel2)).EndInit();
            this.mScrollablePanel2.ResumeLayout(false);
            this.mTableLayoutPanel3.ResumeLayout(false);
            this.mTableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCboConnectionType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtUserName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtPassword1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblConnectionType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblHost1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHostName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblUserName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblPassword1)).EndInit();
            this.mScrollablePanel3.PanelContainer.ResumeLayout(false);
            this.mScrollablePanel3.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel3)).EndInit();
            this.mScrollablePanel3.ResumeLayout(false);
            this.mTableLayoutPanel4.ResumeLayout(false);
            this.mTableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCboConnectionType2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtUserName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtPassword2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblConnectionType2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblHostName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHostName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblUserName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblPassword2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTabControl)).EndInit();
            this.mTabControl.ResumeLayout(false);
            this.mTabImagePanel.ResumeLayout(false);
            this.mTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGrpImageSettings)).EndInit();
            this.mGrpImageSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridImageSelections.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridImageSelections)).EndInit();
            this.mPanelImageListControls.ResumeLayout(false);
            this.mPanelImageListControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnResetAppendValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnRemove)).EndInit();
            this.mTabSettingsPanel.ResumeLayout(false);
            this.mTableLayoutPanel2.ResumeLayout(false);
            this.mTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLblLastNetworkError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupBox1)).EndInit();
            this.mGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGroupBox2)).EndInit();
            this.mGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mBtnEditFTPSettings)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
