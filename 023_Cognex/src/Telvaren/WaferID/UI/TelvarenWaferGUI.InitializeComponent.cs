/*
 * Builds the control's nested tab pages and child controls, taking layout and text from the
 * resource manager and registering each control's help settings with helpProvider1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.InSight;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.Telvaren.WaferID;
using Cognex.Telvaren.WaferID.Controls;


namespace Cognex.Telvaren.WaferID.UI
{
	public partial class TelvarenWaferGUI : UserControl, ITelvarenZoomPanViewControllerService
	{
		/// <summary>
		/// Layout is suspended and numeric and grid controls held in BeginInit until every property
		/// is set, then EndInit and ResumeLayout run once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenWaferGUI));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.inSightNetworkTab = new System.Windows.Forms.TabPage();
			this.networkTreeView = new System.Windows.Forms.TreeView();
			this.refreshButton = new System.Windows.Forms.Button();
			this.telvarenGroupBox2 = new System.Windows.Forms.GroupBox();
			this.disconnectButton = new System.Windows.Forms.Button();
			this.connectButton = new System.Windows.Forms.Button();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.userNameTextBox = new System.Windows.Forms.TextBox();
			this.hostNameTextBox1 = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.userNameLabel = new System.Windows.Forms.Label();
			this.hostNameLabel3 = new System.Windows.Forms.Label();
			this.InSightNetworkLabel = new System.Windows.Forms.Label();
			this.fileTab = new System.Windows.Forms.TabPage();
			this.ftpGroupBox = new System.Windows.Forms.GroupBox();
			this.ftpWindowButton = new System.Windows.Forms.Button();
			this.imageGroupBox = new System.Windows.Forms.GroupBox();
			this.loadImageButton = new System.Windows.Forms.Button();
			this.saveAsImageButton = new System.Windows.Forms.Button();
			this.jobsGroupBox = new System.Windows.Forms.GroupBox();
			this.loadJobButton = new System.Windows.Forms.Button();
			this.saveAsJobButton = new System.Windows.Forms.Button();
			this.saveJobButton = new System.Windows.Forms.Button();
			this.setupTab = new System.Windows.Forms.TabPage();
			this.hScrollBar2 = new System.Windows.Forms.HScrollBar();
			this.disableAcquireCheckBox = new System.Windows.Forms.CheckBox();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.zoomLabel = new System.Windows.Forms.Label();
			this.acquireButton = new System.Windows.Forms.Button();
			this.expandImageButton = new System.Windows.Forms.Button();
			this.zoomComboBox = new System.Windows.Forms.ComboBox();
			this.liveManualButton = new System.Windows.Forms.Button();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.GeneralTab = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.acceptThresholdLabel = new System.Windows.Forms.Label();
			this.characterThresholdLabel = new System.Windows.Forms.Label();
			this.characterThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.acceptThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.checksumComboBox = new System.Windows.Forms.ComboBox();
			this.markComboBox = new System.Windows.Forms.ComboBox();
			this.fieldDefTextBox = new System.Windows.Forms.TextBox();
			this.fieldStringTextBox = new System.Windows.Forms.TextBox();
			this.retryLabel = new System.Windows.Forms.Label();
			this.fieldDefLabel = new System.Windows.Forms.Label();
			this.fieldStringLabel = new System.Windows.Forms.Label();
			this.checksumLabel = new System.Windows.Forms.Label();
			this.markLabel = new System.Windows.Forms.Label();
			this.retryComboBox = new System.Windows.Forms.ComboBox();
			this.imageOrientationComboBox = new System.Windows.Forms.ComboBox();
			this.autoFieldButton = new System.Windows.Forms.Button();
			this.editSizeGroupBox = new System.Windows.Forms.GroupBox();
			this.btnEditSize = new System.Windows.Forms.Button();
			this.charHeightTextBox = new System.Windows.Forms.NumericUpDown();
			this.charHeightLabel = new System.Windows.Forms.Label();
			this.charWidthTextBox = new System.Windows.Forms.NumericUpDown();
			this.charWidthLabel = new System.Windows.Forms.Label();
			this.btnEditRegion = new System.Windows.Forms.Button();
			this.imageOrientationLabel = new System.Windows.Forms.Label();
			this.lightingTab = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lightRowsGroupBox = new System.Windows.Forms.Panel();
			this.imageCheckBox2 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox15 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox10 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.imageCheckBox1 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox9 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox11 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox0 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox8 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox12 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox1 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox7 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox13 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox2 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox6 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox14 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox3 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox5 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.lightRowsCheckBox4 = new Cognex.Telvaren.WaferID.Controls.ImageCheckBox();
			this.rowCheckBox8 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox0 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox4 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox5 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox12 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox1 = new System.Windows.Forms.CheckBox();
			this.rowCheckBoxAuxiliary = new System.Windows.Forms.CheckBox();
			this.rowCheckBox9 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox13 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox3 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox11 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox7 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox15 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox14 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox10 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox6 = new System.Windows.Forms.CheckBox();
			this.rowCheckBox2 = new System.Windows.Forms.CheckBox();
			this.rowCheckBoxExternal = new System.Windows.Forms.CheckBox();
			this.powerNumericScrollBar = new System.Windows.Forms.HScrollBar();
			this.powerValue = new System.Windows.Forms.NumericUpDown();
			this.powerLabel = new System.Windows.Forms.Label();
			this.modeLabel = new System.Windows.Forms.Label();
			this.modeComboBox = new System.Windows.Forms.ComboBox();
			this.tuningTab = new System.Windows.Forms.TabPage();
			this.progressLabel = new System.Windows.Forms.Label();
			this.tuningSelectionsGroupBox = new System.Windows.Forms.GroupBox();
			this.tuningLimitsButton = new System.Windows.Forms.Button();
			this.customTuningCheckBox = new System.Windows.Forms.CheckBox();
			this.filterTuneCheckBox = new System.Windows.Forms.CheckBox();
			this.lightCheckBox = new System.Windows.Forms.CheckBox();
			this.sizeCheckBox = new System.Windows.Forms.CheckBox();
			this.tuneProgressBar = new System.Windows.Forms.ProgressBar();
			this.resetButton2 = new System.Windows.Forms.Button();
			this.acceptButton = new System.Windows.Forms.Button();
			this.startPauseButton = new System.Windows.Forms.Button();
			this.tuningScoreTextBox = new System.Windows.Forms.TextBox();
			this.matchStringTextBox = new System.Windows.Forms.TextBox();
			this.triedTextBox = new System.Windows.Forms.TextBox();
			this.passedTextBox = new System.Windows.Forms.TextBox();
			this.stringTextBox = new System.Windows.Forms.TextBox();
			this.triedLabel = new System.Windows.Forms.Label();
			this.passedLabel = new System.Windows.Forms.Label();
			this.matchStringLabel = new System.Windows.Forms.Label();
			this.scoreLabel = new System.Windows.Forms.Label();
			this.stringLabel = new System.Windows.Forms.Label();
			this.AdvancedTab = new System.Windows.Forms.TabPage();
			this.selectedMarkLabel = new System.Windows.Forms.Label();
			this.selectedMarkTextBox = new System.Windows.Forms.TextBox();
			this.ocrOptionsGroupBox = new System.Windows.Forms.GroupBox();
			this.optimizationLabel = new System.Windows.Forms.Label();
			this.optimizationComboBox = new System.Windows.Forms.ComboBox();
			this.spacingLabel = new System.Windows.Forms.Label();
			this.standardRadioButton = new System.Windows.Forms.RadioButton();
			this.relaxedRadioButton = new System.Windows.Forms.RadioButton();
			this.removeSemiChecksum = new System.Windows.Forms.CheckBox();
			this.twoDGroupBox = new System.Windows.Forms.GroupBox();
			this.appendSemiChecksumToT7CheckBox = new System.Windows.Forms.CheckBox();
			this.barcodeOptionsGroupBox = new System.Windows.Forms.GroupBox();
			this.compressionLabel = new System.Windows.Forms.Label();
			this.compressionComboBox = new System.Windows.Forms.ComboBox();
			this.reportLabel = new System.Windows.Forms.Label();
			this.hyphenCheckBox = new System.Windows.Forms.CheckBox();
			this.threeDigitCheckBox = new System.Windows.Forms.CheckBox();
			this.CustomFiltersTab = new System.Windows.Forms.TabPage();
			this.filterListGroupBox = new System.Windows.Forms.GroupBox();
			this.operationComboBox = new System.Windows.Forms.ComboBox();
			this.availableOperationListBox = new System.Windows.Forms.ListBox();
			this.addOperationButton = new System.Windows.Forms.Button();
			this.operationsGroupBox = new System.Windows.Forms.GroupBox();
			this.filterEnableCheckBox = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.filterOptimizeRadioButton = new System.Windows.Forms.RadioButton();
			this.filterReplaceRadioButton = new System.Windows.Forms.RadioButton();
			this.filterNameTextBox = new System.Windows.Forms.TextBox();
			this.copyFilterButton = new System.Windows.Forms.Button();
			this.dataGridView1 = new CustomClipboardDataGridView();
			this.Column0 = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Parameters = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ParamCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Param1Label = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Param1Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Param2Label = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Param2Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.operationDownButton = new System.Windows.Forms.Button();
			this.editFilterButton = new System.Windows.Forms.Button();
			this.deleteOperationButton = new System.Windows.Forms.Button();
			this.operationUpButton = new System.Windows.Forms.Button();
			this.onlineCheckBox = new System.Windows.Forms.CheckBox();
			this.configurationListBox = new System.Windows.Forms.ListView();
			this.btnSave = new System.Windows.Forms.Button();
			this.cancelEditRegionButton = new System.Windows.Forms.Button();
			this.telvarenViewControl1 = new Cognex.Telvaren.Controls.TelvarenViewControl();
			this.timeReadout = new System.Windows.Forms.TextBox();
			this.optionsTab = new System.Windows.Forms.TabPage();
			this.tabControl3 = new System.Windows.Forms.TabControl();
			this.readOptionsSubTab = new System.Windows.Forms.TabPage();
			this.autoScoreComboBox = new System.Windows.Forms.ComboBox();
			this.failOutsideRegionCheckBox = new System.Windows.Forms.CheckBox();
			this.regionTolerance = new System.Windows.Forms.ComboBox();
			this.regionToleranceCheckBox = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.compatibilityModeComboBox = new System.Windows.Forms.ComboBox();
			this.autoScoreLabel = new System.Windows.Forms.Label();
			this.updateImagesCheckBox = new System.Windows.Forms.CheckBox();
			this.allowRotatedAndArcCheckBox = new System.Windows.Forms.CheckBox();
			this.showOutputGraphicsCheckBox = new System.Windows.Forms.CheckBox();
			this.orderLabel = new System.Windows.Forms.Label();
			this.timeoutLabel = new System.Windows.Forms.Label();
			this.orderComboBox = new System.Windows.Forms.ComboBox();
			this.timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.IoOptionsTab = new System.Windows.Forms.TabPage();
			this.outputTimeCheckBox = new System.Windows.Forms.CheckBox();
			this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.outputPassedCheckBox = new System.Windows.Forms.CheckBox();
			this.outputScoreCheckBox = new System.Windows.Forms.CheckBox();
			this.outputStringCheckBox = new System.Windows.Forms.CheckBox();
			this.protocolComboBox = new System.Windows.Forms.ComboBox();
			this.outputDestinationComboBox = new System.Windows.Forms.ComboBox();
			this.triggerComboBox = new System.Windows.Forms.ComboBox();
			this.portLabel = new System.Windows.Forms.Label();
			this.protocolLabel = new System.Windows.Forms.Label();
			this.outputDestinationLabel = new System.Windows.Forms.Label();
			this.triggerLabel = new System.Windows.Forms.Label();
			this.LoggingOptionsTab = new System.Windows.Forms.TabPage();
			this.logTimeCheckBox = new System.Windows.Forms.CheckBox();
			this.logFailedImageCheckBox = new System.Windows.Forms.CheckBox();
			this.logPassedCheckBox = new System.Windows.Forms.CheckBox();
			this.logScoreCheckBox = new System.Windows.Forms.CheckBox();
			this.logStringCheckBox = new System.Windows.Forms.CheckBox();
			this.passwordTextBox2 = new System.Windows.Forms.TextBox();
			this.userTextBox2 = new System.Windows.Forms.TextBox();
			this.fileNameTextBox2 = new System.Windows.Forms.TextBox();
			this.hostNameTextBox2 = new System.Windows.Forms.TextBox();
			this.passwordLabel2 = new System.Windows.Forms.Label();
			this.userLabel2 = new System.Windows.Forms.Label();
			this.fileNameLabel2 = new System.Windows.Forms.Label();
			this.hostNameLabel2 = new System.Windows.Forms.Label();
			this.SerialPortTab = new System.Windows.Forms.TabPage();
			this.detailsGroupBox = new System.Windows.Forms.GroupBox();
			this.outputTermValueLabel = new System.Windows.Forms.Label();
			this.inputTermValueLabel = new System.Windows.Forms.Label();
			this.outputTerminatorNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.inputTerminatorNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.outputTerminatorLabel = new System.Windows.Forms.Label();
			this.inputTerminatorLabel = new System.Windows.Forms.Label();
			this.fixedInputLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.fixedInputLengthCheckBox = new System.Windows.Forms.CheckBox();
			this.dataModeLabel = new System.Windows.Forms.Label();
			this.dataModeComboBox = new System.Windows.Forms.ComboBox();
			this.flowControlComboBox = new System.Windows.Forms.ComboBox();
			this.stopBitsComboBox = new System.Windows.Forms.ComboBox();
			this.parityComboBox = new System.Windows.Forms.ComboBox();
			this.dataBitsComboBox = new System.Windows.Forms.ComboBox();
			this.flowControlLabel = new System.Windows.Forms.Label();
			this.stopBitsLabel = new System.Windows.Forms.Label();
			this.parityLabel = new System.Windows.Forms.Label();
			this.dataBitsLabel = new System.Windows.Forms.Label();
			this.baudLabel = new System.Windows.Forms.Label();
			this.baudComboBox = new System.Windows.Forms.ComboBox();
			this.Startup = new System.Windows.Forms.TabPage();
			this.startupJobGroupBox = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.startupJobCheckBox = new System.Windows.Forms.CheckBox();
			this.startupJobComboBox = new System.Windows.Forms.ComboBox();
			this.runTab = new System.Windows.Forms.TabPage();
			this.runSubTabControl = new System.Windows.Forms.TabControl();
			this.resultsTabPage = new System.Windows.Forms.TabPage();
			this.readLogTextBox = new System.Windows.Forms.TextBox();
			this.statisticsListView = new System.Windows.Forms.ListView();
			this.readLogGroupBox = new System.Windows.Forms.GroupBox();
			this.statisticsGroupBox2 = new System.Windows.Forms.GroupBox();
			this.attemptsLabel = new System.Windows.Forms.Label();
			this.resetButton = new System.Windows.Forms.Button();
			this.avgResponseLabel = new System.Windows.Forms.Label();
			this.summaryLabel = new System.Windows.Forms.Label();
			this.passedLabel2 = new System.Windows.Forms.Label();
			this.failedLabel = new System.Windows.Forms.Label();
			this.recoveryTabPage = new System.Windows.Forms.TabPage();
			this.enhanceContrastCheckBox = new System.Windows.Forms.CheckBox();
			this.recoveryConfigGroupBox = new System.Windows.Forms.GroupBox();
			this.recoveryConfigListBox = new System.Windows.Forms.ListBox();
			this.lightModeTelvarenGroupBox = new System.Windows.Forms.GroupBox();
			this.lightModeComboBox = new System.Windows.Forms.ComboBox();
			this.lightModelabel2 = new System.Windows.Forms.Label();
			this.powerHScrollBar = new System.Windows.Forms.HScrollBar();
			this.powerLabel2 = new System.Windows.Forms.Label();
			this.aboutTab = new System.Windows.Forms.TabPage();
			this.applicationInformationGroupBox = new System.Windows.Forms.GroupBox();
			this.versionTextBox = new System.Windows.Forms.TextBox();
			this.versionLabel = new System.Windows.Forms.Label();
			this.sensorInformationGroupBox = new System.Windows.Forms.GroupBox();
			this.hostNameTextBox = new System.Windows.Forms.TextBox();
			this.ipAddressTextBox = new System.Windows.Forms.TextBox();
			this.macAddressTextBox = new System.Windows.Forms.TextBox();
			this.firmwareVersionTextBox = new System.Windows.Forms.TextBox();
			this.serialNumberTextBox = new System.Windows.Forms.TextBox();
			this.hostNameLabel = new System.Windows.Forms.Label();
			this.ipAddressLabel = new System.Windows.Forms.Label();
			this.macAddressLabel = new System.Windows.Forms.Label();
			this.firmwareVersionLabel = new System.Windows.Forms.Label();
			this.serialNumberLabel = new System.Windows.Forms.Label();
			this.supportedMarkTypesGroupBox = new System.Windows.Forms.GroupBox();
			this.twoDimensionCheckBox = new System.Windows.Forms.CheckBox();
			this.barcodeCheckBox = new System.Windows.Forms.CheckBox();
			this.ocrCheckBox = new System.Windows.Forms.CheckBox();
			this.txtReadResult = new System.Windows.Forms.TextBox();
			this.readButton = new System.Windows.Forms.Button();
			this.scoreTextBox = new System.Windows.Forms.TextBox();
			this.lblScore = new System.Windows.Forms.Label();
			this.configColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.attemptsColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.passedColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.failedColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.avgResponseHeader = new System.Windows.Forms.ColumnHeader();
			this.connectionStateGroupBox = new System.Windows.Forms.Panel();
			this.connectionStateLabel = new System.Windows.Forms.Label();
			this.accessGroupBox = new System.Windows.Forms.Panel();
			this.accessLabel = new System.Windows.Forms.Label();
			this.userNameGroupBox = new System.Windows.Forms.Panel();
			this.userNameLabel3 = new System.Windows.Forms.Label();
			this.currentJobGroupBox = new System.Windows.Forms.Panel();
			this.currentJobLabel = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.focusMetric1 = new Cognex.Telvaren.WaferID.Controls.FocusMetric();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabControl1.SuspendLayout();
			this.inSightNetworkTab.SuspendLayout();
			this.telvarenGroupBox2.SuspendLayout();
			this.fileTab.SuspendLayout();
			this.ftpGroupBox.SuspendLayout();
			this.imageGroupBox.SuspendLayout();
			this.jobsGroupBox.SuspendLayout();
			this.setupTab.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.GeneralTab.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.characterThresholdNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.acceptThresholdNumericUpDown)).BeginInit();
			this.editSizeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.charHeightTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charWidthTextBox)).BeginInit();
			this.lightingTab.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.lightRowsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.powerValue)).BeginInit();
			this.tuningTab.SuspendLayout();
			this.tuningSelectionsGroupBox.SuspendLayout();
			this.AdvancedTab.SuspendLayout();
			this.ocrOptionsGroupBox.SuspendLayout();
			this.twoDGroupBox.SuspendLayout();
			this.barcodeOptionsGroupBox.SuspendLayout();
			this.CustomFiltersTab.SuspendLayout();
			this.filterListGroupBox.SuspendLayout();
			this.operationsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.optionsTab.SuspendLayout();
			this.tabControl3.SuspendLayout();
			this.readOptionsSubTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).BeginInit();
			this.IoOptionsTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
			this.LoggingOptionsTab.SuspendLayout();
			this.SerialPortTab.SuspendLayout();
			this.detailsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.outputTerminatorNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inputTerminatorNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fixedInputLengthNumericUpDown)).BeginInit();
			this.Startup.SuspendLayout();
			this.startupJobGroupBox.SuspendLayout();
			this.runTab.SuspendLayout();
			this.runSubTabControl.SuspendLayout();
			this.resultsTabPage.SuspendLayout();
			this.statisticsGroupBox2.SuspendLayout();
			this.recoveryTabPage.SuspendLayout();
			this.recoveryConfigGroupBox.SuspendLayout();
			this.lightModeTelvarenGroupBox.SuspendLayout();
			this.aboutTab.SuspendLayout();
			this.applicationInformationGroupBox.SuspendLayout();
			this.sensorInformationGroupBox.SuspendLayout();
			this.supportedMarkTypesGroupBox.SuspendLayout();
			this.connectionStateGroupBox.SuspendLayout();
			this.accessGroupBox.SuspendLayout();
			this.userNameGroupBox.SuspendLayout();
			this.currentJobGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.AllowDrop = true;
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.inSightNetworkTab);
			this.tabControl1.Controls.Add(this.fileTab);
			this.tabControl1.Controls.Add(this.setupTab);
			this.tabControl1.Controls.Add(this.optionsTab);
			this.tabControl1.Controls.Add(this.runTab);
			this.tabControl1.Controls.Add(this.aboutTab);
			this.helpProvider1.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.tabControl1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tabControl_HelpRequested);
			// 
			// inSightNetworkTab
			// 
			this.inSightNetworkTab.Controls.Add(this.networkTreeView);
			this.inSightNetworkTab.Controls.Add(this.refreshButton);
			this.inSightNetworkTab.Controls.Add(this.telvarenGroupBox2);
			this.inSightNetworkTab.Controls.Add(this.InSightNetworkLabel);
			this.helpProvider1.SetHelpKeyword(this.inSightNetworkTab, resources.GetString("inSightNetworkTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.inSightNetworkTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("inSightNetworkTab.HelpNavigator"))));
			resources.ApplyResources(this.inSightNetworkTab, "inSightNetworkTab");
			this.inSightNetworkTab.Name = "inSightNetworkTab";
			this.helpProvider1.SetShowHelp(this.inSightNetworkTab, ((bool)(resources.GetObject("inSightNetworkTab.ShowHelp"))));
			// 
			// networkTreeView
			// 
			resources.ApplyResources(this.networkTreeView, "networkTreeView");
			this.helpProvider1.SetHelpKeyword(this.networkTreeView, resources.GetString("networkTreeView.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.networkTreeView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("networkTreeView.HelpNavigator"))));
			this.networkTreeView.MinimumSize = new System.Drawing.Size(250, 165);
			this.networkTreeView.Name = "networkTreeView";
			this.helpProvider1.SetShowHelp(this.networkTreeView, ((bool)(resources.GetObject("networkTreeView.ShowHelp"))));
			// 
			// refreshButton
			// 
			resources.ApplyResources(this.refreshButton, "refreshButton");
			this.refreshButton.Name = "refreshButton";
			this.helpProvider1.SetShowHelp(this.refreshButton, ((bool)(resources.GetObject("refreshButton.ShowHelp"))));
			// 
			// telvarenGroupBox2
			// 
			resources.ApplyResources(this.telvarenGroupBox2, "telvarenGroupBox2");
			this.telvarenGroupBox2.BackColor = System.Drawing.SystemColors.Control;
			this.telvarenGroupBox2.Controls.Add(this.disconnectButton);
			this.telvarenGroupBox2.Controls.Add(this.connectButton);
			this.telvarenGroupBox2.Controls.Add(this.passwordTextBox);
			this.telvarenGroupBox2.Controls.Add(this.userNameTextBox);
			this.telvarenGroupBox2.Controls.Add(this.hostNameTextBox1);
			this.telvarenGroupBox2.Controls.Add(this.passwordLabel);
			this.telvarenGroupBox2.Controls.Add(this.userNameLabel);
			this.telvarenGroupBox2.Controls.Add(this.hostNameLabel3);
			this.telvarenGroupBox2.Name = "telvarenGroupBox2";
			this.helpProvider1.SetShowHelp(this.telvarenGroupBox2, ((bool)(resources.GetObject("telvarenGroupBox2.ShowHelp"))));
			this.telvarenGroupBox2.TabStop = false;
			// 
			// disconnectButton
			// 
			resources.ApplyResources(this.disconnectButton, "disconnectButton");
			this.disconnectButton.Name = "disconnectButton";
			this.helpProvider1.SetShowHelp(this.disconnectButton, ((bool)(resources.GetObject("disconnectButton.ShowHelp"))));
			// 
			// connectButton
			// 
			resources.ApplyResources(this.connectButton, "connectButton");
			this.connectButton.Name = "connectButton";
			this.helpProvider1.SetShowHelp(this.connectButton, ((bool)(resources.GetObject("connectButton.ShowHelp"))));
			// 
			// passwordTextBox
			// 
			this.helpProvider1.SetHelpKeyword(this.passwordTextBox, resources.GetString("passwordTextBox.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.passwordTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("passwordTextBox.HelpNavigator"))));
			resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
			this.passwordTextBox.Name = "passwordTextBox";
			this.helpProvider1.SetShowHelp(this.passwordTextBox, ((bool)(resources.GetObject("passwordTextBox.ShowHelp"))));
			this.passwordTextBox.UseSystemPasswordChar = true;
			// 
			// userNameTextBox
			// 
			this.helpProvider1.SetHelpKeyword(this.userNameTextBox, resources.GetString("userNameTextBox.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.userNameTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("userNameTextBox.HelpNavigator"))));
			resources.ApplyResources(this.userNameTextBox, "userNameTextBox");
			this.userNameTextBox.Name = "userNameTextBox";
			this.helpProvider1.SetShowHelp(this.userNameTextBox, ((bool)(resources.GetObject("userNameTextBox.ShowHelp"))));
			// 
			// hostNameTextBox1
			// 
			this.helpProvider1.SetHelpKeyword(this.hostNameTextBox1, resources.GetString("hostNameTextBox1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.hostNameTextBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("hostNameTextBox1.HelpNavigator"))));
			resources.ApplyResources(this.hostNameTextBox1, "hostNameTextBox1");
			this.hostNameTextBox1.Name = "hostNameTextBox1";
			this.helpProvider1.SetShowHelp(this.hostNameTextBox1, ((bool)(resources.GetObject("hostNameTextBox1.ShowHelp"))));
			// 
			// passwordLabel
			// 
			resources.ApplyResources(this.passwordLabel, "passwordLabel");
			this.passwordLabel.Name = "passwordLabel";
			this.helpProvider1.SetShowHelp(this.passwordLabel, ((bool)(resources.GetObject("passwordLabel.ShowHelp"))));
			// 
			// userNameLabel
			// 
			resources.ApplyResources(this.userNameLabel, "userNameLabel");
			this.userNameLabel.Name = "userNameLabel";
			this.helpProvider1.SetShowHelp(this.userNameLabel, ((bool)(resources.GetObject("userNameLabel.ShowHelp"))));
			// 
			// hostNameLabel3
			// 
			resources.ApplyResources(this.hostNameLabel3, "hostNameLabel3");
			this.hostNameLabel3.Name = "hostNameLabel3";
			this.helpProvider1.SetShowHelp(this.hostNameLabel3, ((bool)(resources.GetObject("hostNameLabel3.ShowHelp"))));
			// 
			// InSightNetworkLabel
			// 
			resources.ApplyResources(this.InSightNetworkLabel, "InSightNetworkLabel");
			this.InSightNetworkLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.InSightNetworkLabel.Name = "InSightNetworkLabel";
			this.helpProvider1.SetShowHelp(this.InSightNetworkLabel, ((bool)(resources.GetObject("InSightNetworkLabel.ShowHelp"))));
			// 
			// fileTab
			// 
			this.fileTab.Controls.Add(this.ftpGroupBox);
			this.fileTab.Controls.Add(this.imageGroupBox);
			this.fileTab.Controls.Add(this.jobsGroupBox);
			this.helpProvider1.SetHelpKeyword(this.fileTab, resources.GetString("fileTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.fileTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fileTab.HelpNavigator"))));
			resources.ApplyResources(this.fileTab, "fileTab");
			this.fileTab.Name = "fileTab";
			this.helpProvider1.SetShowHelp(this.fileTab, ((bool)(resources.GetObject("fileTab.ShowHelp"))));
			// 
			// ftpGroupBox
			// 
			resources.ApplyResources(this.ftpGroupBox, "ftpGroupBox");
			this.ftpGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.ftpGroupBox.Controls.Add(this.ftpWindowButton);
			this.ftpGroupBox.Name = "ftpGroupBox";
			this.helpProvider1.SetShowHelp(this.ftpGroupBox, ((bool)(resources.GetObject("ftpGroupBox.ShowHelp"))));
			this.ftpGroupBox.TabStop = false;
			// 
			// ftpWindowButton
			// 
			resources.ApplyResources(this.ftpWindowButton, "ftpWindowButton");
			this.ftpWindowButton.Name = "ftpWindowButton";
			this.helpProvider1.SetShowHelp(this.ftpWindowButton, ((bool)(resources.GetObject("ftpWindowButton.ShowHelp"))));
			// 
			// imageGroupBox
			// 
			resources.ApplyResources(this.imageGroupBox, "imageGroupBox");
			this.imageGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.imageGroupBox.Controls.Add(this.loadImageButton);
			this.imageGroupBox.Controls.Add(this.saveAsImageButton);
			this.imageGroupBox.Name = "imageGroupBox";
			this.helpProvider1.SetShowHelp(this.imageGroupBox, ((bool)(resources.GetObject("imageGroupBox.ShowHelp"))));
			this.imageGroupBox.TabStop = false;
			// 
			// loadImageButton
			// 
			resources.ApplyResources(this.loadImageButton, "loadImageButton");
			this.loadImageButton.Name = "loadImageButton";
			this.helpProvider1.SetShowHelp(this.loadImageButton, ((bool)(resources.GetObject("loadImageButton.ShowHelp"))));
			// 
			// saveAsImageButton
			// 
			resources.ApplyResources(this.saveAsImageButton, "saveAsImageButton");
			this.saveAsImageButton.Name = "saveAsImageButton";
			this.helpProvider1.SetShowHelp(this.saveAsImageButton, ((bool)(resources.GetObject("saveAsImageButton.ShowHelp"))));
			// 
			// jobsGroupBox
			// 
			resources.ApplyResources(this.jobsGroupBox, "jobsGroupBox");
			this.jobsGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.jobsGroupBox.Controls.Add(this.loadJobButton);
			this.jobsGroupBox.Controls.Add(this.saveAsJobButton);
			this.jobsGroupBox.Controls.Add(this.saveJobButton);
			this.jobsGroupBox.Name = "jobsGroupBox";
			this.helpProvider1.SetShowHelp(this.jobsGroupBox, ((bool)(resources.GetObject("jobsGroupBox.ShowHelp"))));
			this.jobsGroupBox.TabStop = false;
			// 
			// loadJobButton
			// 
			resources.ApplyResources(this.loadJobButton, "loadJobButton");
			this.loadJobButton.Name = "loadJobButton";
			this.helpProvider1.SetShowHelp(this.loadJobButton, ((bool)(resources.GetObject("loadJobButton.ShowHelp"))));
			// 
			// saveAsJobButton
			// 
			resources.ApplyResources(this.saveAsJobButton, "saveAsJobButton");
			this.saveAsJobButton.Name = "saveAsJobButton";
			this.helpProvider1.SetShowHelp(this.saveAsJobButton, ((bool)(resources.GetObject("saveAsJobButton.ShowHelp"))));
			// 
			// saveJobButton
			// 
			resources.ApplyResources(this.saveJobButton, "saveJobButton");
			this.saveJobButton.Name = "saveJobButton";
			this.helpProvider1.SetShowHelp(this.saveJobButton, ((bool)(resources.GetObject("saveJobButton.ShowHelp"))));
			// 
			// setupTab
			// 
			this.setupTab.Controls.Add(this.hScrollBar2);
			this.setupTab.Controls.Add(this.disableAcquireCheckBox);
			this.setupTab.Controls.Add(this.vScrollBar1);
			this.setupTab.Controls.Add(this.zoomLabel);
			this.setupTab.Controls.Add(this.acquireButton);
			this.setupTab.Controls.Add(this.expandImageButton);
			this.setupTab.Controls.Add(this.zoomComboBox);
			this.setupTab.Controls.Add(this.liveManualButton);
			this.setupTab.Controls.Add(this.tabControl2);
			this.setupTab.Controls.Add(this.onlineCheckBox);
			this.setupTab.Controls.Add(this.configurationListBox);
			this.setupTab.Controls.Add(this.btnSave);
			this.setupTab.Controls.Add(this.cancelEditRegionButton);
			this.setupTab.Controls.Add(this.telvarenViewControl1);
			this.setupTab.Controls.Add(this.timeReadout);
			this.helpProvider1.SetHelpKeyword(this.setupTab, resources.GetString("setupTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.setupTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("setupTab.HelpNavigator"))));
			resources.ApplyResources(this.setupTab, "setupTab");
			this.setupTab.Name = "setupTab";
			this.helpProvider1.SetShowHelp(this.setupTab, ((bool)(resources.GetObject("setupTab.ShowHelp"))));
			// 
			// hScrollBar2
			// 
			resources.ApplyResources(this.hScrollBar2, "hScrollBar2");
			this.hScrollBar2.Maximum = 109;
			this.hScrollBar2.Name = "hScrollBar2";
			this.helpProvider1.SetShowHelp(this.hScrollBar2, ((bool)(resources.GetObject("hScrollBar2.ShowHelp"))));
			this.hScrollBar2.Value = 46;
			// 
			// disableAcquireCheckBox
			// 
			this.disableAcquireCheckBox.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.disableAcquireCheckBox, "disableAcquireCheckBox");
			this.disableAcquireCheckBox.Name = "disableAcquireCheckBox";
			this.helpProvider1.SetShowHelp(this.disableAcquireCheckBox, ((bool)(resources.GetObject("disableAcquireCheckBox.ShowHelp"))));
			this.disableAcquireCheckBox.UseVisualStyleBackColor = false;
			// 
			// vScrollBar1
			// 
			resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
			this.vScrollBar1.Maximum = 109;
			this.vScrollBar1.Name = "vScrollBar1";
			this.helpProvider1.SetShowHelp(this.vScrollBar1, ((bool)(resources.GetObject("vScrollBar1.ShowHelp"))));
			this.vScrollBar1.Value = 46;
			// 
			// zoomLabel
			// 
			resources.ApplyResources(this.zoomLabel, "zoomLabel");
			this.zoomLabel.Name = "zoomLabel";
			this.helpProvider1.SetShowHelp(this.zoomLabel, ((bool)(resources.GetObject("zoomLabel.ShowHelp"))));
			// 
			// acquireButton
			// 
			resources.ApplyResources(this.acquireButton, "acquireButton");
			this.acquireButton.Name = "acquireButton";
			this.helpProvider1.SetShowHelp(this.acquireButton, ((bool)(resources.GetObject("acquireButton.ShowHelp"))));
			// 
			// expandImageButton
			// 
			resources.ApplyResources(this.expandImageButton, "expandImageButton");
			this.expandImageButton.Name = "expandImageButton";
			this.helpProvider1.SetShowHelp(this.expandImageButton, ((bool)(resources.GetObject("expandImageButton.ShowHelp"))));
			this.expandImageButton.MouseHover += new System.EventHandler(this.expandImageButton_MouseHover);
			// 
			// zoomComboBox
			// 
			resources.ApplyResources(this.zoomComboBox, "zoomComboBox");
			this.zoomComboBox.Name = "zoomComboBox";
			this.helpProvider1.SetShowHelp(this.zoomComboBox, ((bool)(resources.GetObject("zoomComboBox.ShowHelp"))));
			// 
			// liveManualButton
			// 
			resources.ApplyResources(this.liveManualButton, "liveManualButton");
			this.liveManualButton.Name = "liveManualButton";
			this.helpProvider1.SetShowHelp(this.liveManualButton, ((bool)(resources.GetObject("liveManualButton.ShowHelp"))));
			// 
			// tabControl2
			// 
			resources.ApplyResources(this.tabControl2, "tabControl2");
			this.tabControl2.Controls.Add(this.GeneralTab);
			this.tabControl2.Controls.Add(this.lightingTab);
			this.tabControl2.Controls.Add(this.tuningTab);
			this.tabControl2.Controls.Add(this.AdvancedTab);
			this.tabControl2.Controls.Add(this.CustomFiltersTab);
			this.helpProvider1.SetHelpKeyword(this.tabControl2, resources.GetString("tabControl2.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.tabControl2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl2.HelpNavigator"))));
			this.tabControl2.MinimumSize = new System.Drawing.Size(499, 188);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.tabControl2, ((bool)(resources.GetObject("tabControl2.ShowHelp"))));
			this.tabControl2.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tabControl_HelpRequested);
			// 
			// GeneralTab
			// 
			this.GeneralTab.BackColor = System.Drawing.Color.Transparent;
			this.GeneralTab.Controls.Add(this.groupBox1);
			this.GeneralTab.Controls.Add(this.checksumComboBox);
			this.GeneralTab.Controls.Add(this.markComboBox);
			this.GeneralTab.Controls.Add(this.fieldDefTextBox);
			this.GeneralTab.Controls.Add(this.fieldStringTextBox);
			this.GeneralTab.Controls.Add(this.retryLabel);
			this.GeneralTab.Controls.Add(this.fieldDefLabel);
			this.GeneralTab.Controls.Add(this.fieldStringLabel);
			this.GeneralTab.Controls.Add(this.checksumLabel);
			this.GeneralTab.Controls.Add(this.markLabel);
			this.GeneralTab.Controls.Add(this.retryComboBox);
			this.GeneralTab.Controls.Add(this.imageOrientationComboBox);
			this.GeneralTab.Controls.Add(this.autoFieldButton);
			this.GeneralTab.Controls.Add(this.editSizeGroupBox);
			this.GeneralTab.Controls.Add(this.imageOrientationLabel);
			this.helpProvider1.SetHelpKeyword(this.GeneralTab, resources.GetString("GeneralTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.GeneralTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("GeneralTab.HelpNavigator"))));
			resources.ApplyResources(this.GeneralTab, "GeneralTab");
			this.GeneralTab.Name = "GeneralTab";
			this.helpProvider1.SetShowHelp(this.GeneralTab, ((bool)(resources.GetObject("GeneralTab.ShowHelp"))));
			this.GeneralTab.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.acceptThresholdLabel);
			this.groupBox1.Controls.Add(this.characterThresholdLabel);
			this.groupBox1.Controls.Add(this.characterThresholdNumericUpDown);
			this.groupBox1.Controls.Add(this.acceptThresholdNumericUpDown);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.helpProvider1.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.groupBox1.TabStop = false;
			// 
			// acceptThresholdLabel
			// 
			resources.ApplyResources(this.acceptThresholdLabel, "acceptThresholdLabel");
			this.acceptThresholdLabel.Name = "acceptThresholdLabel";
			this.helpProvider1.SetShowHelp(this.acceptThresholdLabel, ((bool)(resources.GetObject("acceptThresholdLabel.ShowHelp"))));
			// 
			// characterThresholdLabel
			// 
			resources.ApplyResources(this.characterThresholdLabel, "characterThresholdLabel");
			this.characterThresholdLabel.Name = "characterThresholdLabel";
			this.helpProvider1.SetShowHelp(this.characterThresholdLabel, ((bool)(resources.GetObject("characterThresholdLabel.ShowHelp"))));
			// 
			// characterThresholdNumericUpDown
			// 
			resources.ApplyResources(this.characterThresholdNumericUpDown, "characterThresholdNumericUpDown");
			this.characterThresholdNumericUpDown.Name = "characterThresholdNumericUpDown";
			this.helpProvider1.SetShowHelp(this.characterThresholdNumericUpDown, ((bool)(resources.GetObject("characterThresholdNumericUpDown.ShowHelp"))));
			// 
			// acceptThresholdNumericUpDown
			// 
			resources.ApplyResources(this.acceptThresholdNumericUpDown, "acceptThresholdNumericUpDown");
			this.acceptThresholdNumericUpDown.Name = "acceptThresholdNumericUpDown";
			this.helpProvider1.SetShowHelp(this.acceptThresholdNumericUpDown, ((bool)(resources.GetObject("acceptThresholdNumericUpDown.ShowHelp"))));
			// 
			// checksumComboBox
			// 
			this.checksumComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.checksumComboBox, "checksumComboBox");
			this.checksumComboBox.Name = "checksumComboBox";
			this.helpProvider1.SetShowHelp(this.checksumComboBox, ((bool)(resources.GetObject("checksumComboBox.ShowHelp"))));
			// 
			// markComboBox
			// 
			this.markComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.markComboBox, "markComboBox");
			this.markComboBox.Name = "markComboBox";
			this.helpProvider1.SetShowHelp(this.markComboBox, ((bool)(resources.GetObject("markComboBox.ShowHelp"))));
			// 
			// fieldDefTextBox
			// 
			resources.ApplyResources(this.fieldDefTextBox, "fieldDefTextBox");
			this.fieldDefTextBox.Name = "fieldDefTextBox";
			this.helpProvider1.SetShowHelp(this.fieldDefTextBox, ((bool)(resources.GetObject("fieldDefTextBox.ShowHelp"))));
			// 
			// fieldStringTextBox
			// 
			resources.ApplyResources(this.fieldStringTextBox, "fieldStringTextBox");
			this.fieldStringTextBox.Name = "fieldStringTextBox";
			this.helpProvider1.SetShowHelp(this.fieldStringTextBox, ((bool)(resources.GetObject("fieldStringTextBox.ShowHelp"))));
			// 
			// retryLabel
			// 
			resources.ApplyResources(this.retryLabel, "retryLabel");
			this.retryLabel.Name = "retryLabel";
			this.helpProvider1.SetShowHelp(this.retryLabel, ((bool)(resources.GetObject("retryLabel.ShowHelp"))));
			// 
			// fieldDefLabel
			// 
			resources.ApplyResources(this.fieldDefLabel, "fieldDefLabel");
			this.fieldDefLabel.Name = "fieldDefLabel";
			this.helpProvider1.SetShowHelp(this.fieldDefLabel, ((bool)(resources.GetObject("fieldDefLabel.ShowHelp"))));
			// 
			// fieldStringLabel
			// 
			resources.ApplyResources(this.fieldStringLabel, "fieldStringLabel");
			this.fieldStringLabel.Name = "fieldStringLabel";
			this.helpProvider1.SetShowHelp(this.fieldStringLabel, ((bool)(resources.GetObject("fieldStringLabel.ShowHelp"))));
			// 
			// checksumLabel
			// 
			resources.ApplyResources(this.checksumLabel, "checksumLabel");
			this.checksumLabel.Name = "checksumLabel";
			this.helpProvider1.SetShowHelp(this.checksumLabel, ((bool)(resources.GetObject("checksumLabel.ShowHelp"))));
			// 
			// markLabel
			// 
			resources.ApplyResources(this.markLabel, "markLabel");
			this.markLabel.Name = "markLabel";
			this.helpProvider1.SetShowHelp(this.markLabel, ((bool)(resources.GetObject("markLabel.ShowHelp"))));
			// 
			// retryComboBox
			// 
			this.retryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.retryComboBox, "retryComboBox");
			this.retryComboBox.Name = "retryComboBox";
			this.helpProvider1.SetShowHelp(this.retryComboBox, ((bool)(resources.GetObject("retryComboBox.ShowHelp"))));
			// 
			// imageOrientationComboBox
			// 
			this.imageOrientationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.imageOrientationComboBox, "imageOrientationComboBox");
			this.imageOrientationComboBox.Name = "imageOrientationComboBox";
			this.helpProvider1.SetShowHelp(this.imageOrientationComboBox, ((bool)(resources.GetObject("imageOrientationComboBox.ShowHelp"))));
			// 
			// autoFieldButton
			// 
			resources.ApplyResources(this.autoFieldButton, "autoFieldButton");
			this.autoFieldButton.Name = "autoFieldButton";
			this.helpProvider1.SetShowHelp(this.autoFieldButton, ((bool)(resources.GetObject("autoFieldButton.ShowHelp"))));
			// 
			// editSizeGroupBox
			// 
			this.editSizeGroupBox.Controls.Add(this.btnEditSize);
			this.editSizeGroupBox.Controls.Add(this.charHeightTextBox);
			this.editSizeGroupBox.Controls.Add(this.charHeightLabel);
			this.editSizeGroupBox.Controls.Add(this.charWidthTextBox);
			this.editSizeGroupBox.Controls.Add(this.charWidthLabel);
			this.editSizeGroupBox.Controls.Add(this.btnEditRegion);
			resources.ApplyResources(this.editSizeGroupBox, "editSizeGroupBox");
			this.editSizeGroupBox.Name = "editSizeGroupBox";
			this.helpProvider1.SetShowHelp(this.editSizeGroupBox, ((bool)(resources.GetObject("editSizeGroupBox.ShowHelp"))));
			this.editSizeGroupBox.TabStop = false;
			// 
			// btnEditSize
			// 
			resources.ApplyResources(this.btnEditSize, "btnEditSize");
			this.btnEditSize.Name = "btnEditSize";
			this.helpProvider1.SetShowHelp(this.btnEditSize, ((bool)(resources.GetObject("btnEditSize.ShowHelp"))));
			// 
			// charHeightTextBox
			// 
			resources.ApplyResources(this.charHeightTextBox, "charHeightTextBox");
			this.charHeightTextBox.Maximum = new decimal(new int[] {
            480,
            0,
            0,
            0});
			this.charHeightTextBox.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.charHeightTextBox.Name = "charHeightTextBox";
			this.helpProvider1.SetShowHelp(this.charHeightTextBox, ((bool)(resources.GetObject("charHeightTextBox.ShowHelp"))));
			this.charHeightTextBox.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// charHeightLabel
			// 
			resources.ApplyResources(this.charHeightLabel, "charHeightLabel");
			this.charHeightLabel.Name = "charHeightLabel";
			this.helpProvider1.SetShowHelp(this.charHeightLabel, ((bool)(resources.GetObject("charHeightLabel.ShowHelp"))));
			// 
			// charWidthTextBox
			// 
			resources.ApplyResources(this.charWidthTextBox, "charWidthTextBox");
			this.charWidthTextBox.Maximum = new decimal(new int[] {
            480,
            0,
            0,
            0});
			this.charWidthTextBox.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.charWidthTextBox.Name = "charWidthTextBox";
			this.helpProvider1.SetShowHelp(this.charWidthTextBox, ((bool)(resources.GetObject("charWidthTextBox.ShowHelp"))));
			this.charWidthTextBox.Value = new decimal(new int[] {
            131,
            0,
            0,
            0});
			// 
			// charWidthLabel
			// 
			resources.ApplyResources(this.charWidthLabel, "charWidthLabel");
			this.charWidthLabel.Name = "charWidthLabel";
			this.helpProvider1.SetShowHelp(this.charWidthLabel, ((bool)(resources.GetObject("charWidthLabel.ShowHelp"))));
			// 
			// btnEditRegion
			// 
			resources.ApplyResources(this.btnEditRegion, "btnEditRegion");
			this.btnEditRegion.Name = "btnEditRegion";
			this.helpProvider1.SetShowHelp(this.btnEditRegion, ((bool)(resources.GetObject("btnEditRegion.ShowHelp"))));
			// 
			// imageOrientationLabel
			// 
			resources.ApplyResources(this.imageOrientationLabel, "imageOrientationLabel");
			this.imageOrientationLabel.Name = "imageOrientationLabel";
			this.helpProvider1.SetShowHelp(this.imageOrientationLabel, ((bool)(resources.GetObject("imageOrientationLabel.ShowHelp"))));
			// 
			// lightingTab
			// 
			this.lightingTab.BackColor = System.Drawing.Color.Transparent;
			this.lightingTab.Controls.Add(this.groupBox2);
			this.lightingTab.Controls.Add(this.powerNumericScrollBar);
			this.lightingTab.Controls.Add(this.powerValue);
			this.lightingTab.Controls.Add(this.powerLabel);
			this.lightingTab.Controls.Add(this.modeLabel);
			this.lightingTab.Controls.Add(this.modeComboBox);
			this.helpProvider1.SetHelpKeyword(this.lightingTab, resources.GetString("lightingTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lightingTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lightingTab.HelpNavigator"))));
			resources.ApplyResources(this.lightingTab, "lightingTab");
			this.lightingTab.Name = "lightingTab";
			this.helpProvider1.SetShowHelp(this.lightingTab, ((bool)(resources.GetObject("lightingTab.ShowHelp"))));
			this.lightingTab.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lightRowsGroupBox);
			this.groupBox2.Controls.Add(this.rowCheckBox8);
			this.groupBox2.Controls.Add(this.rowCheckBox0);
			this.groupBox2.Controls.Add(this.rowCheckBox4);
			this.groupBox2.Controls.Add(this.rowCheckBox5);
			this.groupBox2.Controls.Add(this.rowCheckBox12);
			this.groupBox2.Controls.Add(this.rowCheckBox1);
			this.groupBox2.Controls.Add(this.rowCheckBoxAuxiliary);
			this.groupBox2.Controls.Add(this.rowCheckBox9);
			this.groupBox2.Controls.Add(this.rowCheckBox13);
			this.groupBox2.Controls.Add(this.rowCheckBox3);
			this.groupBox2.Controls.Add(this.rowCheckBox11);
			this.groupBox2.Controls.Add(this.rowCheckBox7);
			this.groupBox2.Controls.Add(this.rowCheckBox15);
			this.groupBox2.Controls.Add(this.rowCheckBox14);
			this.groupBox2.Controls.Add(this.rowCheckBox10);
			this.groupBox2.Controls.Add(this.rowCheckBox6);
			this.groupBox2.Controls.Add(this.rowCheckBox2);
			this.groupBox2.Controls.Add(this.rowCheckBoxExternal);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.helpProvider1.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
			this.groupBox2.TabStop = false;
			// 
			// lightRowsGroupBox
			// 
			this.lightRowsGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.lightRowsGroupBox.Controls.Add(this.imageCheckBox2);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox15);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox10);
			this.lightRowsGroupBox.Controls.Add(this.imageCheckBox1);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox9);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox11);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox0);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox8);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox12);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox1);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox7);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox13);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox2);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox6);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox14);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox3);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox5);
			this.lightRowsGroupBox.Controls.Add(this.lightRowsCheckBox4);
			resources.ApplyResources(this.lightRowsGroupBox, "lightRowsGroupBox");
			this.lightRowsGroupBox.Name = "lightRowsGroupBox";
			this.helpProvider1.SetShowHelp(this.lightRowsGroupBox, ((bool)(resources.GetObject("lightRowsGroupBox.ShowHelp"))));
			// 
			// imageCheckBox2
			// 
			this.imageCheckBox2.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.imageCheckBox2, "imageCheckBox2");
			this.imageCheckBox2.Checked = false;
			this.imageCheckBox2.CheckedImage = ((System.Drawing.Image)(resources.GetObject("imageCheckBox2.CheckedImage")));
			this.imageCheckBox2.Name = "imageCheckBox2";
			this.helpProvider1.SetShowHelp(this.imageCheckBox2, ((bool)(resources.GetObject("imageCheckBox2.ShowHelp"))));
			this.imageCheckBox2.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("imageCheckBox2.UncheckedImage")));
			// 
			// lightRowsCheckBox15
			// 
			this.lightRowsCheckBox15.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.lightRowsCheckBox15, "lightRowsCheckBox15");
			this.lightRowsCheckBox15.Checked = false;
			this.lightRowsCheckBox15.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox15.CheckedImage")));
			this.lightRowsCheckBox15.Name = "lightRowsCheckBox15";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox15, ((bool)(resources.GetObject("lightRowsCheckBox15.ShowHelp"))));
			this.lightRowsCheckBox15.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox15.UncheckedImage")));
			// 
			// lightRowsCheckBox10
			// 
			this.lightRowsCheckBox10.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox10, "lightRowsCheckBox10");
			this.lightRowsCheckBox10.Checked = false;
			this.lightRowsCheckBox10.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox10.CheckedImage")));
			this.lightRowsCheckBox10.Name = "lightRowsCheckBox10";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox10, ((bool)(resources.GetObject("lightRowsCheckBox10.ShowHelp"))));
			this.lightRowsCheckBox10.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox10.UncheckedImage")));
			// 
			// imageCheckBox1
			// 
			this.imageCheckBox1.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.imageCheckBox1, "imageCheckBox1");
			this.imageCheckBox1.Checked = false;
			this.imageCheckBox1.CheckedImage = ((System.Drawing.Image)(resources.GetObject("imageCheckBox1.CheckedImage")));
			this.imageCheckBox1.Name = "imageCheckBox1";
			this.helpProvider1.SetShowHelp(this.imageCheckBox1, ((bool)(resources.GetObject("imageCheckBox1.ShowHelp"))));
			this.imageCheckBox1.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("imageCheckBox1.UncheckedImage")));
			// 
			// lightRowsCheckBox9
			// 
			this.lightRowsCheckBox9.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox9, "lightRowsCheckBox9");
			this.lightRowsCheckBox9.Checked = false;
			this.lightRowsCheckBox9.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox9.CheckedImage")));
			this.lightRowsCheckBox9.Name = "lightRowsCheckBox9";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox9, ((bool)(resources.GetObject("lightRowsCheckBox9.ShowHelp"))));
			this.lightRowsCheckBox9.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox9.UncheckedImage")));
			// 
			// lightRowsCheckBox11
			// 
			this.lightRowsCheckBox11.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox11, "lightRowsCheckBox11");
			this.lightRowsCheckBox11.Checked = false;
			this.lightRowsCheckBox11.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox11.CheckedImage")));
			this.lightRowsCheckBox11.Name = "lightRowsCheckBox11";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox11, ((bool)(resources.GetObject("lightRowsCheckBox11.ShowHelp"))));
			this.lightRowsCheckBox11.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox11.UncheckedImage")));
			// 
			// lightRowsCheckBox0
			// 
			this.lightRowsCheckBox0.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox0, "lightRowsCheckBox0");
			this.lightRowsCheckBox0.Checked = false;
			this.lightRowsCheckBox0.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox0.CheckedImage")));
			this.lightRowsCheckBox0.Name = "lightRowsCheckBox0";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox0, ((bool)(resources.GetObject("lightRowsCheckBox0.ShowHelp"))));
			this.lightRowsCheckBox0.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox0.UncheckedImage")));
			// 
			// lightRowsCheckBox8
			// 
			this.lightRowsCheckBox8.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox8, "lightRowsCheckBox8");
			this.lightRowsCheckBox8.Checked = false;
			this.lightRowsCheckBox8.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox8.CheckedImage")));
			this.lightRowsCheckBox8.Name = "lightRowsCheckBox8";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox8, ((bool)(resources.GetObject("lightRowsCheckBox8.ShowHelp"))));
			this.lightRowsCheckBox8.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox8.UncheckedImage")));
			// 
			// lightRowsCheckBox12
			// 
			this.lightRowsCheckBox12.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox12, "lightRowsCheckBox12");
			this.lightRowsCheckBox12.Checked = false;
			this.lightRowsCheckBox12.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox12.CheckedImage")));
			this.lightRowsCheckBox12.Name = "lightRowsCheckBox12";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox12, ((bool)(resources.GetObject("lightRowsCheckBox12.ShowHelp"))));
			this.lightRowsCheckBox12.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox12.UncheckedImage")));
			// 
			// lightRowsCheckBox1
			// 
			this.lightRowsCheckBox1.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox1, "lightRowsCheckBox1");
			this.lightRowsCheckBox1.Checked = false;
			this.lightRowsCheckBox1.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox1.CheckedImage")));
			this.lightRowsCheckBox1.Name = "lightRowsCheckBox1";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox1, ((bool)(resources.GetObject("lightRowsCheckBox1.ShowHelp"))));
			this.lightRowsCheckBox1.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox1.UncheckedImage")));
			// 
			// lightRowsCheckBox7
			// 
			this.lightRowsCheckBox7.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox7, "lightRowsCheckBox7");
			this.lightRowsCheckBox7.Checked = false;
			this.lightRowsCheckBox7.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox7.CheckedImage")));
			this.lightRowsCheckBox7.Name = "lightRowsCheckBox7";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox7, ((bool)(resources.GetObject("lightRowsCheckBox7.ShowHelp"))));
			this.lightRowsCheckBox7.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox7.UncheckedImage")));
			// 
			// lightRowsCheckBox13
			// 
			this.lightRowsCheckBox13.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox13, "lightRowsCheckBox13");
			this.lightRowsCheckBox13.Checked = false;
			this.lightRowsCheckBox13.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox13.CheckedImage")));
			this.lightRowsCheckBox13.Name = "lightRowsCheckBox13";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox13, ((bool)(resources.GetObject("lightRowsCheckBox13.ShowHelp"))));
			this.lightRowsCheckBox13.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox13.UncheckedImage")));
			// 
			// lightRowsCheckBox2
			// 
			this.lightRowsCheckBox2.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox2, "lightRowsCheckBox2");
			this.lightRowsCheckBox2.Checked = false;
			this.lightRowsCheckBox2.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox2.CheckedImage")));
			this.lightRowsCheckBox2.Name = "lightRowsCheckBox2";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox2, ((bool)(resources.GetObject("lightRowsCheckBox2.ShowHelp"))));
			this.lightRowsCheckBox2.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox2.UncheckedImage")));
			// 
			// lightRowsCheckBox6
			// 
			this.lightRowsCheckBox6.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox6, "lightRowsCheckBox6");
			this.lightRowsCheckBox6.Checked = false;
			this.lightRowsCheckBox6.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox6.CheckedImage")));
			this.lightRowsCheckBox6.Name = "lightRowsCheckBox6";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox6, ((bool)(resources.GetObject("lightRowsCheckBox6.ShowHelp"))));
			this.lightRowsCheckBox6.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox6.UncheckedImage")));
			// 
			// lightRowsCheckBox14
			// 
			this.lightRowsCheckBox14.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox14, "lightRowsCheckBox14");
			this.lightRowsCheckBox14.Checked = false;
			this.lightRowsCheckBox14.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox14.CheckedImage")));
			this.lightRowsCheckBox14.Name = "lightRowsCheckBox14";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox14, ((bool)(resources.GetObject("lightRowsCheckBox14.ShowHelp"))));
			this.lightRowsCheckBox14.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox14.UncheckedImage")));
			// 
			// lightRowsCheckBox3
			// 
			this.lightRowsCheckBox3.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox3, "lightRowsCheckBox3");
			this.lightRowsCheckBox3.Checked = false;
			this.lightRowsCheckBox3.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox3.CheckedImage")));
			this.lightRowsCheckBox3.Name = "lightRowsCheckBox3";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox3, ((bool)(resources.GetObject("lightRowsCheckBox3.ShowHelp"))));
			this.lightRowsCheckBox3.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox3.UncheckedImage")));
			// 
			// lightRowsCheckBox5
			// 
			this.lightRowsCheckBox5.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox5, "lightRowsCheckBox5");
			this.lightRowsCheckBox5.Checked = false;
			this.lightRowsCheckBox5.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox5.CheckedImage")));
			this.lightRowsCheckBox5.Name = "lightRowsCheckBox5";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox5, ((bool)(resources.GetObject("lightRowsCheckBox5.ShowHelp"))));
			this.lightRowsCheckBox5.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox5.UncheckedImage")));
			// 
			// lightRowsCheckBox4
			// 
			this.lightRowsCheckBox4.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.lightRowsCheckBox4, "lightRowsCheckBox4");
			this.lightRowsCheckBox4.Checked = false;
			this.lightRowsCheckBox4.CheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox4.CheckedImage")));
			this.lightRowsCheckBox4.Name = "lightRowsCheckBox4";
			this.helpProvider1.SetShowHelp(this.lightRowsCheckBox4, ((bool)(resources.GetObject("lightRowsCheckBox4.ShowHelp"))));
			this.lightRowsCheckBox4.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("lightRowsCheckBox4.UncheckedImage")));
			// 
			// rowCheckBox8
			// 
			resources.ApplyResources(this.rowCheckBox8, "rowCheckBox8");
			this.rowCheckBox8.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox8.Name = "rowCheckBox8";
			this.helpProvider1.SetShowHelp(this.rowCheckBox8, ((bool)(resources.GetObject("rowCheckBox8.ShowHelp"))));
			this.rowCheckBox8.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox0
			// 
			resources.ApplyResources(this.rowCheckBox0, "rowCheckBox0");
			this.rowCheckBox0.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox0.Name = "rowCheckBox0";
			this.helpProvider1.SetShowHelp(this.rowCheckBox0, ((bool)(resources.GetObject("rowCheckBox0.ShowHelp"))));
			this.rowCheckBox0.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox4
			// 
			resources.ApplyResources(this.rowCheckBox4, "rowCheckBox4");
			this.rowCheckBox4.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox4.Name = "rowCheckBox4";
			this.helpProvider1.SetShowHelp(this.rowCheckBox4, ((bool)(resources.GetObject("rowCheckBox4.ShowHelp"))));
			this.rowCheckBox4.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox5
			// 
			resources.ApplyResources(this.rowCheckBox5, "rowCheckBox5");
			this.rowCheckBox5.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox5.Name = "rowCheckBox5";
			this.helpProvider1.SetShowHelp(this.rowCheckBox5, ((bool)(resources.GetObject("rowCheckBox5.ShowHelp"))));
			this.rowCheckBox5.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox12
			// 
			resources.ApplyResources(this.rowCheckBox12, "rowCheckBox12");
			this.rowCheckBox12.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox12.Name = "rowCheckBox12";
			this.helpProvider1.SetShowHelp(this.rowCheckBox12, ((bool)(resources.GetObject("rowCheckBox12.ShowHelp"))));
			this.rowCheckBox12.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox1
			// 
			resources.ApplyResources(this.rowCheckBox1, "rowCheckBox1");
			this.rowCheckBox1.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox1.Name = "rowCheckBox1";
			this.helpProvider1.SetShowHelp(this.rowCheckBox1, ((bool)(resources.GetObject("rowCheckBox1.ShowHelp"))));
			this.rowCheckBox1.UseVisualStyleBackColor = true;
			this.rowCheckBox1.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
			// 
			// rowCheckBoxAuxiliary
			// 
			resources.ApplyResources(this.rowCheckBoxAuxiliary, "rowCheckBoxAuxiliary");
			this.rowCheckBoxAuxiliary.Name = "rowCheckBoxAuxiliary";
			this.helpProvider1.SetShowHelp(this.rowCheckBoxAuxiliary, ((bool)(resources.GetObject("rowCheckBoxAuxiliary.ShowHelp"))));
			this.rowCheckBoxAuxiliary.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox9
			// 
			resources.ApplyResources(this.rowCheckBox9, "rowCheckBox9");
			this.rowCheckBox9.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox9.Name = "rowCheckBox9";
			this.helpProvider1.SetShowHelp(this.rowCheckBox9, ((bool)(resources.GetObject("rowCheckBox9.ShowHelp"))));
			this.rowCheckBox9.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox13
			// 
			resources.ApplyResources(this.rowCheckBox13, "rowCheckBox13");
			this.rowCheckBox13.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox13.Name = "rowCheckBox13";
			this.helpProvider1.SetShowHelp(this.rowCheckBox13, ((bool)(resources.GetObject("rowCheckBox13.ShowHelp"))));
			this.rowCheckBox13.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox3
			// 
			resources.ApplyResources(this.rowCheckBox3, "rowCheckBox3");
			this.rowCheckBox3.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox3.Name = "rowCheckBox3";
			this.helpProvider1.SetShowHelp(this.rowCheckBox3, ((bool)(resources.GetObject("rowCheckBox3.ShowHelp"))));
			this.rowCheckBox3.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox11
			// 
			resources.ApplyResources(this.rowCheckBox11, "rowCheckBox11");
			this.rowCheckBox11.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox11.Name = "rowCheckBox11";
			this.helpProvider1.SetShowHelp(this.rowCheckBox11, ((bool)(resources.GetObject("rowCheckBox11.ShowHelp"))));
			this.rowCheckBox11.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox7
			// 
			resources.ApplyResources(this.rowCheckBox7, "rowCheckBox7");
			this.rowCheckBox7.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox7.Name = "rowCheckBox7";
			this.helpProvider1.SetShowHelp(this.rowCheckBox7, ((bool)(resources.GetObject("rowCheckBox7.ShowHelp"))));
			this.rowCheckBox7.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox15
			// 
			resources.ApplyResources(this.rowCheckBox15, "rowCheckBox15");
			this.rowCheckBox15.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox15.Name = "rowCheckBox15";
			this.helpProvider1.SetShowHelp(this.rowCheckBox15, ((bool)(resources.GetObject("rowCheckBox15.ShowHelp"))));
			this.rowCheckBox15.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox14
			// 
			resources.ApplyResources(this.rowCheckBox14, "rowCheckBox14");
			this.rowCheckBox14.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox14.Name = "rowCheckBox14";
			this.helpProvider1.SetShowHelp(this.rowCheckBox14, ((bool)(resources.GetObject("rowCheckBox14.ShowHelp"))));
			this.rowCheckBox14.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox10
			// 
			resources.ApplyResources(this.rowCheckBox10, "rowCheckBox10");
			this.rowCheckBox10.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox10.Name = "rowCheckBox10";
			this.helpProvider1.SetShowHelp(this.rowCheckBox10, ((bool)(resources.GetObject("rowCheckBox10.ShowHelp"))));
			this.rowCheckBox10.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox6
			// 
			resources.ApplyResources(this.rowCheckBox6, "rowCheckBox6");
			this.rowCheckBox6.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox6.Name = "rowCheckBox6";
			this.helpProvider1.SetShowHelp(this.rowCheckBox6, ((bool)(resources.GetObject("rowCheckBox6.ShowHelp"))));
			this.rowCheckBox6.UseVisualStyleBackColor = true;
			// 
			// rowCheckBox2
			// 
			resources.ApplyResources(this.rowCheckBox2, "rowCheckBox2");
			this.rowCheckBox2.MinimumSize = new System.Drawing.Size(38, 17);
			this.rowCheckBox2.Name = "rowCheckBox2";
			this.helpProvider1.SetShowHelp(this.rowCheckBox2, ((bool)(resources.GetObject("rowCheckBox2.ShowHelp"))));
			this.rowCheckBox2.UseVisualStyleBackColor = true;
			// 
			// rowCheckBoxExternal
			// 
			resources.ApplyResources(this.rowCheckBoxExternal, "rowCheckBoxExternal");
			this.rowCheckBoxExternal.Name = "rowCheckBoxExternal";
			this.helpProvider1.SetShowHelp(this.rowCheckBoxExternal, ((bool)(resources.GetObject("rowCheckBoxExternal.ShowHelp"))));
			this.rowCheckBoxExternal.UseVisualStyleBackColor = true;
			// 
			// powerNumericScrollBar
			// 
			resources.ApplyResources(this.powerNumericScrollBar, "powerNumericScrollBar");
			this.powerNumericScrollBar.LargeChange = 20;
			this.powerNumericScrollBar.Maximum = 800;
			this.powerNumericScrollBar.Name = "powerNumericScrollBar";
			this.helpProvider1.SetShowHelp(this.powerNumericScrollBar, ((bool)(resources.GetObject("powerNumericScrollBar.ShowHelp"))));
			// 
			// powerValue
			// 
			this.powerValue.DecimalPlaces = 2;
			this.powerValue.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			resources.ApplyResources(this.powerValue, "powerValue");
			this.powerValue.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.powerValue.Name = "powerValue";
			this.helpProvider1.SetShowHelp(this.powerValue, ((bool)(resources.GetObject("powerValue.ShowHelp"))));
			this.powerValue.Value = new decimal(new int[] {
            127,
            0,
            0,
            0});
			// 
			// powerLabel
			// 
			resources.ApplyResources(this.powerLabel, "powerLabel");
			this.powerLabel.Name = "powerLabel";
			this.helpProvider1.SetShowHelp(this.powerLabel, ((bool)(resources.GetObject("powerLabel.ShowHelp"))));
			// 
			// modeLabel
			// 
			resources.ApplyResources(this.modeLabel, "modeLabel");
			this.modeLabel.Name = "modeLabel";
			this.helpProvider1.SetShowHelp(this.modeLabel, ((bool)(resources.GetObject("modeLabel.ShowHelp"))));
			// 
			// modeComboBox
			// 
			this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.modeComboBox, "modeComboBox");
			this.modeComboBox.Name = "modeComboBox";
			this.helpProvider1.SetShowHelp(this.modeComboBox, ((bool)(resources.GetObject("modeComboBox.ShowHelp"))));
			// 
			// tuningTab
			// 
			this.tuningTab.BackColor = System.Drawing.Color.Transparent;
			this.tuningTab.Controls.Add(this.progressLabel);
			this.tuningTab.Controls.Add(this.tuningSelectionsGroupBox);
			this.tuningTab.Controls.Add(this.tuneProgressBar);
			this.tuningTab.Controls.Add(this.resetButton2);
			this.tuningTab.Controls.Add(this.acceptButton);
			this.tuningTab.Controls.Add(this.startPauseButton);
			this.tuningTab.Controls.Add(this.tuningScoreTextBox);
			this.tuningTab.Controls.Add(this.matchStringTextBox);
			this.tuningTab.Controls.Add(this.triedTextBox);
			this.tuningTab.Controls.Add(this.passedTextBox);
			this.tuningTab.Controls.Add(this.stringTextBox);
			this.tuningTab.Controls.Add(this.triedLabel);
			this.tuningTab.Controls.Add(this.passedLabel);
			this.tuningTab.Controls.Add(this.matchStringLabel);
			this.tuningTab.Controls.Add(this.scoreLabel);
			this.tuningTab.Controls.Add(this.stringLabel);
			this.helpProvider1.SetHelpKeyword(this.tuningTab, resources.GetString("tuningTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.tuningTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tuningTab.HelpNavigator"))));
			resources.ApplyResources(this.tuningTab, "tuningTab");
			this.tuningTab.Name = "tuningTab";
			this.helpProvider1.SetShowHelp(this.tuningTab, ((bool)(resources.GetObject("tuningTab.ShowHelp"))));
			this.tuningTab.UseVisualStyleBackColor = true;
			// 
			// progressLabel
			// 
			resources.ApplyResources(this.progressLabel, "progressLabel");
			this.progressLabel.Name = "progressLabel";
			this.helpProvider1.SetShowHelp(this.progressLabel, ((bool)(resources.GetObject("progressLabel.ShowHelp"))));
			// 
			// tuningSelectionsGroupBox
			// 
			this.tuningSelectionsGroupBox.Controls.Add(this.tuningLimitsButton);
			this.tuningSelectionsGroupBox.Controls.Add(this.customTuningCheckBox);
			this.tuningSelectionsGroupBox.Controls.Add(this.filterTuneCheckBox);
			this.tuningSelectionsGroupBox.Controls.Add(this.lightCheckBox);
			this.tuningSelectionsGroupBox.Controls.Add(this.sizeCheckBox);
			resources.ApplyResources(this.tuningSelectionsGroupBox, "tuningSelectionsGroupBox");
			this.tuningSelectionsGroupBox.Name = "tuningSelectionsGroupBox";
			this.helpProvider1.SetShowHelp(this.tuningSelectionsGroupBox, ((bool)(resources.GetObject("tuningSelectionsGroupBox.ShowHelp"))));
			this.tuningSelectionsGroupBox.TabStop = false;
			// 
			// tuningLimitsButton
			// 
			resources.ApplyResources(this.tuningLimitsButton, "tuningLimitsButton");
			this.tuningLimitsButton.Name = "tuningLimitsButton";
			this.helpProvider1.SetShowHelp(this.tuningLimitsButton, ((bool)(resources.GetObject("tuningLimitsButton.ShowHelp"))));
			this.tuningLimitsButton.UseVisualStyleBackColor = true;
			// 
			// customTuningCheckBox
			// 
			resources.ApplyResources(this.customTuningCheckBox, "customTuningCheckBox");
			this.customTuningCheckBox.Name = "customTuningCheckBox";
			this.helpProvider1.SetShowHelp(this.customTuningCheckBox, ((bool)(resources.GetObject("customTuningCheckBox.ShowHelp"))));
			// 
			// filterTuneCheckBox
			// 
			resources.ApplyResources(this.filterTuneCheckBox, "filterTuneCheckBox");
			this.filterTuneCheckBox.Name = "filterTuneCheckBox";
			this.helpProvider1.SetShowHelp(this.filterTuneCheckBox, ((bool)(resources.GetObject("filterTuneCheckBox.ShowHelp"))));
			// 
			// lightCheckBox
			// 
			resources.ApplyResources(this.lightCheckBox, "lightCheckBox");
			this.lightCheckBox.Name = "lightCheckBox";
			this.helpProvider1.SetShowHelp(this.lightCheckBox, ((bool)(resources.GetObject("lightCheckBox.ShowHelp"))));
			// 
			// sizeCheckBox
			// 
			resources.ApplyResources(this.sizeCheckBox, "sizeCheckBox");
			this.sizeCheckBox.Name = "sizeCheckBox";
			this.helpProvider1.SetShowHelp(this.sizeCheckBox, ((bool)(resources.GetObject("sizeCheckBox.ShowHelp"))));
			// 
			// tuneProgressBar
			// 
			resources.ApplyResources(this.tuneProgressBar, "tuneProgressBar");
			this.tuneProgressBar.Name = "tuneProgressBar";
			this.helpProvider1.SetShowHelp(this.tuneProgressBar, ((bool)(resources.GetObject("tuneProgressBar.ShowHelp"))));
			// 
			// resetButton2
			// 
			resources.ApplyResources(this.resetButton2, "resetButton2");
			this.resetButton2.Name = "resetButton2";
			this.helpProvider1.SetShowHelp(this.resetButton2, ((bool)(resources.GetObject("resetButton2.ShowHelp"))));
			// 
			// acceptButton
			// 
			resources.ApplyResources(this.acceptButton, "acceptButton");
			this.acceptButton.Name = "acceptButton";
			this.helpProvider1.SetShowHelp(this.acceptButton, ((bool)(resources.GetObject("acceptButton.ShowHelp"))));
			// 
			// startPauseButton
			// 
			resources.ApplyResources(this.startPauseButton, "startPauseButton");
			this.startPauseButton.Name = "startPauseButton";
			this.helpProvider1.SetShowHelp(this.startPauseButton, ((bool)(resources.GetObject("startPauseButton.ShowHelp"))));
			// 
			// tuningScoreTextBox
			// 
			resources.ApplyResources(this.tuningScoreTextBox, "tuningScoreTextBox");
			this.tuningScoreTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.tuningScoreTextBox.Name = "tuningScoreTextBox";
			this.tuningScoreTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.tuningScoreTextBox, ((bool)(resources.GetObject("tuningScoreTextBox.ShowHelp"))));
			// 
			// matchStringTextBox
			// 
			this.matchStringTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			resources.ApplyResources(this.matchStringTextBox, "matchStringTextBox");
			this.matchStringTextBox.Name = "matchStringTextBox";
			this.helpProvider1.SetShowHelp(this.matchStringTextBox, ((bool)(resources.GetObject("matchStringTextBox.ShowHelp"))));
			// 
			// triedTextBox
			// 
			resources.ApplyResources(this.triedTextBox, "triedTextBox");
			this.triedTextBox.Name = "triedTextBox";
			this.triedTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.triedTextBox, ((bool)(resources.GetObject("triedTextBox.ShowHelp"))));
			// 
			// passedTextBox
			// 
			resources.ApplyResources(this.passedTextBox, "passedTextBox");
			this.passedTextBox.Name = "passedTextBox";
			this.passedTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.passedTextBox, ((bool)(resources.GetObject("passedTextBox.ShowHelp"))));
			// 
			// stringTextBox
			// 
			resources.ApplyResources(this.stringTextBox, "stringTextBox");
			this.stringTextBox.Name = "stringTextBox";
			this.stringTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.stringTextBox, ((bool)(resources.GetObject("stringTextBox.ShowHelp"))));
			// 
			// triedLabel
			// 
			resources.ApplyResources(this.triedLabel, "triedLabel");
			this.triedLabel.Name = "triedLabel";
			this.helpProvider1.SetShowHelp(this.triedLabel, ((bool)(resources.GetObject("triedLabel.ShowHelp"))));
			// 
			// passedLabel
			// 
			resources.ApplyResources(this.passedLabel, "passedLabel");
			this.passedLabel.Name = "passedLabel";
			this.helpProvider1.SetShowHelp(this.passedLabel, ((bool)(resources.GetObject("passedLabel.ShowHelp"))));
			// 
			// matchStringLabel
			// 
			resources.ApplyResources(this.matchStringLabel, "matchStringLabel");
			this.matchStringLabel.Name = "matchStringLabel";
			this.helpProvider1.SetShowHelp(this.matchStringLabel, ((bool)(resources.GetObject("matchStringLabel.ShowHelp"))));
			// 
			// scoreLabel
			// 
			resources.ApplyResources(this.scoreLabel, "scoreLabel");
			this.scoreLabel.Name = "scoreLabel";
			this.helpProvider1.SetShowHelp(this.scoreLabel, ((bool)(resources.GetObject("scoreLabel.ShowHelp"))));
			// 
			// stringLabel
			// 
			resources.ApplyResources(this.stringLabel, "stringLabel");
			this.stringLabel.Name = "stringLabel";
			this.helpProvider1.SetShowHelp(this.stringLabel, ((bool)(resources.GetObject("stringLabel.ShowHelp"))));
			// 
			// AdvancedTab
			// 
			this.AdvancedTab.BackColor = System.Drawing.Color.Transparent;
			this.AdvancedTab.Controls.Add(this.selectedMarkLabel);
			this.AdvancedTab.Controls.Add(this.selectedMarkTextBox);
			this.AdvancedTab.Controls.Add(this.ocrOptionsGroupBox);
			this.AdvancedTab.Controls.Add(this.twoDGroupBox);
			this.AdvancedTab.Controls.Add(this.barcodeOptionsGroupBox);
			this.helpProvider1.SetHelpKeyword(this.AdvancedTab, resources.GetString("AdvancedTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.AdvancedTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("AdvancedTab.HelpNavigator"))));
			resources.ApplyResources(this.AdvancedTab, "AdvancedTab");
			this.AdvancedTab.Name = "AdvancedTab";
			this.helpProvider1.SetShowHelp(this.AdvancedTab, ((bool)(resources.GetObject("AdvancedTab.ShowHelp"))));
			this.AdvancedTab.UseVisualStyleBackColor = true;
			// 
			// selectedMarkLabel
			// 
			resources.ApplyResources(this.selectedMarkLabel, "selectedMarkLabel");
			this.selectedMarkLabel.Name = "selectedMarkLabel";
			this.helpProvider1.SetShowHelp(this.selectedMarkLabel, ((bool)(resources.GetObject("selectedMarkLabel.ShowHelp"))));
			// 
			// selectedMarkTextBox
			// 
			resources.ApplyResources(this.selectedMarkTextBox, "selectedMarkTextBox");
			this.selectedMarkTextBox.Name = "selectedMarkTextBox";
			this.selectedMarkTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.selectedMarkTextBox, ((bool)(resources.GetObject("selectedMarkTextBox.ShowHelp"))));
			// 
			// ocrOptionsGroupBox
			// 
			this.ocrOptionsGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.ocrOptionsGroupBox.Controls.Add(this.optimizationLabel);
			this.ocrOptionsGroupBox.Controls.Add(this.optimizationComboBox);
			this.ocrOptionsGroupBox.Controls.Add(this.spacingLabel);
			this.ocrOptionsGroupBox.Controls.Add(this.standardRadioButton);
			this.ocrOptionsGroupBox.Controls.Add(this.relaxedRadioButton);
			this.ocrOptionsGroupBox.Controls.Add(this.removeSemiChecksum);
			resources.ApplyResources(this.ocrOptionsGroupBox, "ocrOptionsGroupBox");
			this.ocrOptionsGroupBox.Name = "ocrOptionsGroupBox";
			this.helpProvider1.SetShowHelp(this.ocrOptionsGroupBox, ((bool)(resources.GetObject("ocrOptionsGroupBox.ShowHelp"))));
			this.ocrOptionsGroupBox.TabStop = false;
			// 
			// optimizationLabel
			// 
			resources.ApplyResources(this.optimizationLabel, "optimizationLabel");
			this.optimizationLabel.Name = "optimizationLabel";
			this.helpProvider1.SetShowHelp(this.optimizationLabel, ((bool)(resources.GetObject("optimizationLabel.ShowHelp"))));
			// 
			// optimizationComboBox
			// 
			this.optimizationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.optimizationComboBox, "optimizationComboBox");
			this.optimizationComboBox.Name = "optimizationComboBox";
			this.helpProvider1.SetShowHelp(this.optimizationComboBox, ((bool)(resources.GetObject("optimizationComboBox.ShowHelp"))));
			// 
			// spacingLabel
			// 
			resources.ApplyResources(this.spacingLabel, "spacingLabel");
			this.spacingLabel.Name = "spacingLabel";
			this.helpProvider1.SetShowHelp(this.spacingLabel, ((bool)(resources.GetObject("spacingLabel.ShowHelp"))));
			// 
			// standardRadioButton
			// 
			resources.ApplyResources(this.standardRadioButton, "standardRadioButton");
			this.standardRadioButton.Name = "standardRadioButton";
			this.helpProvider1.SetShowHelp(this.standardRadioButton, ((bool)(resources.GetObject("standardRadioButton.ShowHelp"))));
			// 
			// relaxedRadioButton
			// 
			resources.ApplyResources(this.relaxedRadioButton, "relaxedRadioButton");
			this.relaxedRadioButton.Name = "relaxedRadioButton";
			this.helpProvider1.SetShowHelp(this.relaxedRadioButton, ((bool)(resources.GetObject("relaxedRadioButton.ShowHelp"))));
			// 
			// removeSemiChecksum
			// 
			resources.ApplyResources(this.removeSemiChecksum, "removeSemiChecksum");
			this.removeSemiChecksum.Name = "removeSemiChecksum";
			this.helpProvider1.SetShowHelp(this.removeSemiChecksum, ((bool)(resources.GetObject("removeSemiChecksum.ShowHelp"))));
			this.removeSemiChecksum.UseVisualStyleBackColor = true;
			// 
			// twoDGroupBox
			// 
			this.twoDGroupBox.Controls.Add(this.appendSemiChecksumToT7CheckBox);
			resources.ApplyResources(this.twoDGroupBox, "twoDGroupBox");
			this.twoDGroupBox.Name = "twoDGroupBox";
			this.helpProvider1.SetShowHelp(this.twoDGroupBox, ((bool)(resources.GetObject("twoDGroupBox.ShowHelp"))));
			this.twoDGroupBox.TabStop = false;
			// 
			// appendSemiChecksumToT7CheckBox
			// 
			resources.ApplyResources(this.appendSemiChecksumToT7CheckBox, "appendSemiChecksumToT7CheckBox");
			this.appendSemiChecksumToT7CheckBox.Name = "appendSemiChecksumToT7CheckBox";
			this.helpProvider1.SetShowHelp(this.appendSemiChecksumToT7CheckBox, ((bool)(resources.GetObject("appendSemiChecksumToT7CheckBox.ShowHelp"))));
			this.appendSemiChecksumToT7CheckBox.UseVisualStyleBackColor = true;
			// 
			// barcodeOptionsGroupBox
			// 
			this.barcodeOptionsGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.barcodeOptionsGroupBox.Controls.Add(this.compressionLabel);
			this.barcodeOptionsGroupBox.Controls.Add(this.compressionComboBox);
			this.barcodeOptionsGroupBox.Controls.Add(this.reportLabel);
			this.barcodeOptionsGroupBox.Controls.Add(this.hyphenCheckBox);
			this.barcodeOptionsGroupBox.Controls.Add(this.threeDigitCheckBox);
			resources.ApplyResources(this.barcodeOptionsGroupBox, "barcodeOptionsGroupBox");
			this.barcodeOptionsGroupBox.Name = "barcodeOptionsGroupBox";
			this.helpProvider1.SetShowHelp(this.barcodeOptionsGroupBox, ((bool)(resources.GetObject("barcodeOptionsGroupBox.ShowHelp"))));
			this.barcodeOptionsGroupBox.TabStop = false;
			// 
			// compressionLabel
			// 
			resources.ApplyResources(this.compressionLabel, "compressionLabel");
			this.compressionLabel.Name = "compressionLabel";
			this.helpProvider1.SetShowHelp(this.compressionLabel, ((bool)(resources.GetObject("compressionLabel.ShowHelp"))));
			// 
			// compressionComboBox
			// 
			this.compressionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.compressionComboBox, "compressionComboBox");
			this.compressionComboBox.Name = "compressionComboBox";
			this.helpProvider1.SetShowHelp(this.compressionComboBox, ((bool)(resources.GetObject("compressionComboBox.ShowHelp"))));
			// 
			// reportLabel
			// 
			resources.ApplyResources(this.reportLabel, "reportLabel");
			this.reportLabel.Name = "reportLabel";
			this.helpProvider1.SetShowHelp(this.reportLabel, ((bool)(resources.GetObject("reportLabel.ShowHelp"))));
			// 
			// hyphenCheckBox
			// 
			resources.ApplyResources(this.hyphenCheckBox, "hyphenCheckBox");
			this.hyphenCheckBox.Name = "hyphenCheckBox";
			this.helpProvider1.SetShowHelp(this.hyphenCheckBox, ((bool)(resources.GetObject("hyphenCheckBox.ShowHelp"))));
			// 
			// threeDigitCheckBox
			// 
			resources.ApplyResources(this.threeDigitCheckBox, "threeDigitCheckBox");
			this.threeDigitCheckBox.Name = "threeDigitCheckBox";
			this.helpProvider1.SetShowHelp(this.threeDigitCheckBox, ((bool)(resources.GetObject("threeDigitCheckBox.ShowHelp"))));
			// 
			// CustomFiltersTab
			// 
			this.CustomFiltersTab.BackColor = System.Drawing.Color.Transparent;
			this.CustomFiltersTab.Controls.Add(this.filterListGroupBox);
			this.CustomFiltersTab.Controls.Add(this.addOperationButton);
			this.CustomFiltersTab.Controls.Add(this.operationsGroupBox);
			this.helpProvider1.SetHelpKeyword(this.CustomFiltersTab, resources.GetString("CustomFiltersTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.CustomFiltersTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CustomFiltersTab.HelpNavigator"))));
			resources.ApplyResources(this.CustomFiltersTab, "CustomFiltersTab");
			this.CustomFiltersTab.Name = "CustomFiltersTab";
			this.helpProvider1.SetShowHelp(this.CustomFiltersTab, ((bool)(resources.GetObject("CustomFiltersTab.ShowHelp"))));
			this.CustomFiltersTab.UseVisualStyleBackColor = true;
			// 
			// filterListGroupBox
			// 
			this.filterListGroupBox.Controls.Add(this.operationComboBox);
			this.filterListGroupBox.Controls.Add(this.availableOperationListBox);
			resources.ApplyResources(this.filterListGroupBox, "filterListGroupBox");
			this.filterListGroupBox.Name = "filterListGroupBox";
			this.helpProvider1.SetShowHelp(this.filterListGroupBox, ((bool)(resources.GetObject("filterListGroupBox.ShowHelp"))));
			this.filterListGroupBox.TabStop = false;
			// 
			// operationComboBox
			// 
			this.operationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.operationComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.operationComboBox, "operationComboBox");
			this.operationComboBox.Name = "operationComboBox";
			this.helpProvider1.SetShowHelp(this.operationComboBox, ((bool)(resources.GetObject("operationComboBox.ShowHelp"))));
			// 
			// availableOperationListBox
			// 
			resources.ApplyResources(this.availableOperationListBox, "availableOperationListBox");
			this.availableOperationListBox.Name = "availableOperationListBox";
			this.helpProvider1.SetShowHelp(this.availableOperationListBox, ((bool)(resources.GetObject("availableOperationListBox.ShowHelp"))));
			// 
			// addOperationButton
			// 
			resources.ApplyResources(this.addOperationButton, "addOperationButton");
			this.addOperationButton.Name = "addOperationButton";
			this.helpProvider1.SetShowHelp(this.addOperationButton, ((bool)(resources.GetObject("addOperationButton.ShowHelp"))));
			// 
			// operationsGroupBox
			// 
			this.operationsGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.operationsGroupBox.Controls.Add(this.filterEnableCheckBox);
			this.operationsGroupBox.Controls.Add(this.label2);
			this.operationsGroupBox.Controls.Add(this.filterOptimizeRadioButton);
			this.operationsGroupBox.Controls.Add(this.filterReplaceRadioButton);
			this.operationsGroupBox.Controls.Add(this.filterNameTextBox);
			this.operationsGroupBox.Controls.Add(this.copyFilterButton);
			this.operationsGroupBox.Controls.Add(this.dataGridView1);
			this.operationsGroupBox.Controls.Add(this.operationDownButton);
			this.operationsGroupBox.Controls.Add(this.editFilterButton);
			this.operationsGroupBox.Controls.Add(this.deleteOperationButton);
			this.operationsGroupBox.Controls.Add(this.operationUpButton);
			resources.ApplyResources(this.operationsGroupBox, "operationsGroupBox");
			this.operationsGroupBox.Name = "operationsGroupBox";
			this.helpProvider1.SetShowHelp(this.operationsGroupBox, ((bool)(resources.GetObject("operationsGroupBox.ShowHelp"))));
			this.operationsGroupBox.TabStop = false;
			// 
			// filterEnableCheckBox
			// 
			resources.ApplyResources(this.filterEnableCheckBox, "filterEnableCheckBox");
			this.filterEnableCheckBox.Checked = true;
			this.filterEnableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.filterEnableCheckBox.Name = "filterEnableCheckBox";
			this.helpProvider1.SetShowHelp(this.filterEnableCheckBox, ((bool)(resources.GetObject("filterEnableCheckBox.ShowHelp"))));
			this.filterEnableCheckBox.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			// 
			// filterOptimizeRadioButton
			// 
			resources.ApplyResources(this.filterOptimizeRadioButton, "filterOptimizeRadioButton");
			this.filterOptimizeRadioButton.Checked = true;
			this.filterOptimizeRadioButton.Name = "filterOptimizeRadioButton";
			this.helpProvider1.SetShowHelp(this.filterOptimizeRadioButton, ((bool)(resources.GetObject("filterOptimizeRadioButton.ShowHelp"))));
			this.filterOptimizeRadioButton.TabStop = true;
			this.filterOptimizeRadioButton.UseVisualStyleBackColor = true;
			// 
			// filterReplaceRadioButton
			// 
			resources.ApplyResources(this.filterReplaceRadioButton, "filterReplaceRadioButton");
			this.filterReplaceRadioButton.Name = "filterReplaceRadioButton";
			this.helpProvider1.SetShowHelp(this.filterReplaceRadioButton, ((bool)(resources.GetObject("filterReplaceRadioButton.ShowHelp"))));
			this.filterReplaceRadioButton.UseVisualStyleBackColor = true;
			// 
			// filterNameTextBox
			// 
			resources.ApplyResources(this.filterNameTextBox, "filterNameTextBox");
			this.filterNameTextBox.Name = "filterNameTextBox";
			this.helpProvider1.SetShowHelp(this.filterNameTextBox, ((bool)(resources.GetObject("filterNameTextBox.ShowHelp"))));
			// 
			// copyFilterButton
			// 
			resources.ApplyResources(this.copyFilterButton, "copyFilterButton");
			this.copyFilterButton.Name = "copyFilterButton";
			this.helpProvider1.SetShowHelp(this.copyFilterButton, ((bool)(resources.GetObject("copyFilterButton.ShowHelp"))));
			this.copyFilterButton.UseVisualStyleBackColor = true;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column0,
            this.Column1,
            this.Parameters,
            this.ParamCount,
            this.Param1Label,
            this.Param1Value,
            this.Param2Label,
            this.Param2Value});
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 20;
			this.dataGridView1.ShowCellToolTips = false;
			this.helpProvider1.SetShowHelp(this.dataGridView1, ((bool)(resources.GetObject("dataGridView1.ShowHelp"))));
			// 
			// Column0
			// 
			resources.ApplyResources(this.Column0, "Column0");
			this.Column0.Name = "Column0";
			// 
			// Column1
			// 
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Parameters
			// 
			this.Parameters.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Parameters, "Parameters");
			this.Parameters.Name = "Parameters";
			this.Parameters.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Parameters.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ParamCount
			// 
			resources.ApplyResources(this.ParamCount, "ParamCount");
			this.ParamCount.Name = "ParamCount";
			this.ParamCount.ReadOnly = true;
			// 
			// Param1Label
			// 
			resources.ApplyResources(this.Param1Label, "Param1Label");
			this.Param1Label.Name = "Param1Label";
			this.Param1Label.ReadOnly = true;
			// 
			// Param1Value
			// 
			resources.ApplyResources(this.Param1Value, "Param1Value");
			this.Param1Value.Name = "Param1Value";
			this.Param1Value.ReadOnly = true;
			// 
			// Param2Label
			// 
			resources.ApplyResources(this.Param2Label, "Param2Label");
			this.Param2Label.Name = "Param2Label";
			this.Param2Label.ReadOnly = true;
			// 
			// Param2Value
			// 
			resources.ApplyResources(this.Param2Value, "Param2Value");
			this.Param2Value.Name = "Param2Value";
			this.Param2Value.ReadOnly = true;
			// 
			// operationDownButton
			// 
			resources.ApplyResources(this.operationDownButton, "operationDownButton");
			this.operationDownButton.Name = "operationDownButton";
			this.helpProvider1.SetShowHelp(this.operationDownButton, ((bool)(resources.GetObject("operationDownButton.ShowHelp"))));
			// 
			// editFilterButton
			// 
			resources.ApplyResources(this.editFilterButton, "editFilterButton");
			this.editFilterButton.Name = "editFilterButton";
			this.helpProvider1.SetShowHelp(this.editFilterButton, ((bool)(resources.GetObject("editFilterButton.ShowHelp"))));
			this.editFilterButton.UseVisualStyleBackColor = true;
			// 
			// deleteOperationButton
			// 
			resources.ApplyResources(this.deleteOperationButton, "deleteOperationButton");
			this.deleteOperationButton.ForeColor = System.Drawing.Color.Red;
			this.deleteOperationButton.Name = "deleteOperationButton";
			this.helpProvider1.SetShowHelp(this.deleteOperationButton, ((bool)(resources.GetObject("deleteOperationButton.ShowHelp"))));
			// 
			// operationUpButton
			// 
			resources.ApplyResources(this.operationUpButton, "operationUpButton");
			this.operationUpButton.Name = "operationUpButton";
			this.helpProvider1.SetShowHelp(this.operationUpButton, ((bool)(resources.GetObject("operationUpButton.ShowHelp"))));
			// 
			// onlineCheckBox
			// 
			this.onlineCheckBox.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.onlineCheckBox, "onlineCheckBox");
			this.onlineCheckBox.Name = "onlineCheckBox";
			this.helpProvider1.SetShowHelp(this.onlineCheckBox, ((bool)(resources.GetObject("onlineCheckBox.ShowHelp"))));
			this.onlineCheckBox.UseVisualStyleBackColor = false;
			// 
			// configurationListBox
			// 
			resources.ApplyResources(this.configurationListBox, "configurationListBox");
			this.configurationListBox.BackColor = System.Drawing.SystemColors.Control;
			this.configurationListBox.FullRowSelect = true;
			this.configurationListBox.LabelEdit = true;
			this.configurationListBox.MultiSelect = false;
			this.configurationListBox.Name = "configurationListBox";
			this.configurationListBox.OwnerDraw = true;
			this.helpProvider1.SetShowHelp(this.configurationListBox, ((bool)(resources.GetObject("configurationListBox.ShowHelp"))));
			this.configurationListBox.UseCompatibleStateImageBehavior = false;
			this.configurationListBox.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.configurationListBox_DrawItem);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.helpProvider1.SetShowHelp(this.btnSave, ((bool)(resources.GetObject("btnSave.ShowHelp"))));
			// 
			// cancelEditRegionButton
			// 
			resources.ApplyResources(this.cancelEditRegionButton, "cancelEditRegionButton");
			this.cancelEditRegionButton.Name = "cancelEditRegionButton";
			this.helpProvider1.SetShowHelp(this.cancelEditRegionButton, ((bool)(resources.GetObject("cancelEditRegionButton.ShowHelp"))));
			// 
			// telvarenViewControl1
			// 
			resources.ApplyResources(this.telvarenViewControl1, "telvarenViewControl1");
			this.telvarenViewControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(65)))), ((int)(((byte)(82)))));
			this.telvarenViewControl1.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
			this.telvarenViewControl1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.telvarenViewControl1.Name = "telvarenViewControl1";
			this.helpProvider1.SetShowHelp(this.telvarenViewControl1, ((bool)(resources.GetObject("telvarenViewControl1.ShowHelp"))));
			this.telvarenViewControl1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			// 
			// timeReadout
			// 
			resources.ApplyResources(this.timeReadout, "timeReadout");
			this.timeReadout.BackColor = System.Drawing.Color.Black;
			this.timeReadout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.timeReadout.ForeColor = System.Drawing.Color.White;
			this.timeReadout.Name = "timeReadout";
			this.timeReadout.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.timeReadout, ((bool)(resources.GetObject("timeReadout.ShowHelp"))));
			this.timeReadout.TextChanged += new System.EventHandler(this.timeReadout_TextChanged);
			// 
			// optionsTab
			// 
			this.optionsTab.Controls.Add(this.tabControl3);
			this.helpProvider1.SetHelpKeyword(this.optionsTab, resources.GetString("optionsTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.optionsTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("optionsTab.HelpNavigator"))));
			resources.ApplyResources(this.optionsTab, "optionsTab");
			this.optionsTab.Name = "optionsTab";
			this.helpProvider1.SetShowHelp(this.optionsTab, ((bool)(resources.GetObject("optionsTab.ShowHelp"))));
			// 
			// tabControl3
			// 
			resources.ApplyResources(this.tabControl3, "tabControl3");
			this.tabControl3.Controls.Add(this.readOptionsSubTab);
			this.tabControl3.Controls.Add(this.IoOptionsTab);
			this.tabControl3.Controls.Add(this.LoggingOptionsTab);
			this.tabControl3.Controls.Add(this.SerialPortTab);
			this.tabControl3.Controls.Add(this.Startup);
			this.helpProvider1.SetHelpKeyword(this.tabControl3, resources.GetString("tabControl3.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.tabControl3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl3.HelpNavigator"))));
			this.tabControl3.MinimumSize = new System.Drawing.Size(618, 187);
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.tabControl3, ((bool)(resources.GetObject("tabControl3.ShowHelp"))));
			this.tabControl3.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tabControl_HelpRequested);
			// 
			// readOptionsSubTab
			// 
			this.readOptionsSubTab.BackColor = System.Drawing.Color.Transparent;
			this.readOptionsSubTab.Controls.Add(this.autoScoreComboBox);
			this.readOptionsSubTab.Controls.Add(this.failOutsideRegionCheckBox);
			this.readOptionsSubTab.Controls.Add(this.regionTolerance);
			this.readOptionsSubTab.Controls.Add(this.regionToleranceCheckBox);
			this.readOptionsSubTab.Controls.Add(this.label3);
			this.readOptionsSubTab.Controls.Add(this.compatibilityModeComboBox);
			this.readOptionsSubTab.Controls.Add(this.autoScoreLabel);
			this.readOptionsSubTab.Controls.Add(this.updateImagesCheckBox);
			this.readOptionsSubTab.Controls.Add(this.allowRotatedAndArcCheckBox);
			this.readOptionsSubTab.Controls.Add(this.showOutputGraphicsCheckBox);
			this.readOptionsSubTab.Controls.Add(this.orderLabel);
			this.readOptionsSubTab.Controls.Add(this.timeoutLabel);
			this.readOptionsSubTab.Controls.Add(this.orderComboBox);
			this.readOptionsSubTab.Controls.Add(this.timeoutNumericUpDown);
			this.helpProvider1.SetHelpKeyword(this.readOptionsSubTab, resources.GetString("readOptionsSubTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.readOptionsSubTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("readOptionsSubTab.HelpNavigator"))));
			resources.ApplyResources(this.readOptionsSubTab, "readOptionsSubTab");
			this.readOptionsSubTab.Name = "readOptionsSubTab";
			this.helpProvider1.SetShowHelp(this.readOptionsSubTab, ((bool)(resources.GetObject("readOptionsSubTab.ShowHelp"))));
			this.readOptionsSubTab.UseVisualStyleBackColor = true;
			// 
			// autoScoreComboBox
			// 
			this.autoScoreComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.autoScoreComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.autoScoreComboBox, "autoScoreComboBox");
			this.autoScoreComboBox.Name = "autoScoreComboBox";
			this.helpProvider1.SetShowHelp(this.autoScoreComboBox, ((bool)(resources.GetObject("autoScoreComboBox.ShowHelp"))));
			// 
			// failOutsideRegionCheckBox
			// 
			resources.ApplyResources(this.failOutsideRegionCheckBox, "failOutsideRegionCheckBox");
			this.failOutsideRegionCheckBox.Name = "failOutsideRegionCheckBox";
			this.helpProvider1.SetShowHelp(this.failOutsideRegionCheckBox, ((bool)(resources.GetObject("failOutsideRegionCheckBox.ShowHelp"))));
			this.failOutsideRegionCheckBox.UseVisualStyleBackColor = true;
			// 
			// regionTolerance
			// 
			resources.ApplyResources(this.regionTolerance, "regionTolerance");
			this.regionTolerance.Name = "regionTolerance";
			this.helpProvider1.SetShowHelp(this.regionTolerance, ((bool)(resources.GetObject("regionTolerance.ShowHelp"))));
			// 
			// regionToleranceCheckBox
			// 
			resources.ApplyResources(this.regionToleranceCheckBox, "regionToleranceCheckBox");
			this.regionToleranceCheckBox.Name = "regionToleranceCheckBox";
			this.helpProvider1.SetShowHelp(this.regionToleranceCheckBox, ((bool)(resources.GetObject("regionToleranceCheckBox.ShowHelp"))));
			this.regionToleranceCheckBox.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			// 
			// compatibilityModeComboBox
			// 
			resources.ApplyResources(this.compatibilityModeComboBox, "compatibilityModeComboBox");
			this.compatibilityModeComboBox.Name = "compatibilityModeComboBox";
			this.helpProvider1.SetShowHelp(this.compatibilityModeComboBox, ((bool)(resources.GetObject("compatibilityModeComboBox.ShowHelp"))));
			// 
			// autoScoreLabel
			// 
			resources.ApplyResources(this.autoScoreLabel, "autoScoreLabel");
			this.autoScoreLabel.Name = "autoScoreLabel";
			this.helpProvider1.SetShowHelp(this.autoScoreLabel, ((bool)(resources.GetObject("autoScoreLabel.ShowHelp"))));
			// 
			// updateImagesCheckBox
			// 
			this.updateImagesCheckBox.Checked = true;
			this.updateImagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.updateImagesCheckBox, "updateImagesCheckBox");
			this.updateImagesCheckBox.Name = "updateImagesCheckBox";
			this.helpProvider1.SetShowHelp(this.updateImagesCheckBox, ((bool)(resources.GetObject("updateImagesCheckBox.ShowHelp"))));
			// 
			// allowRotatedAndArcCheckBox
			// 
			resources.ApplyResources(this.allowRotatedAndArcCheckBox, "allowRotatedAndArcCheckBox");
			this.allowRotatedAndArcCheckBox.Name = "allowRotatedAndArcCheckBox";
			this.helpProvider1.SetShowHelp(this.allowRotatedAndArcCheckBox, ((bool)(resources.GetObject("allowRotatedAndArcCheckBox.ShowHelp"))));
			// 
			// showOutputGraphicsCheckBox
			// 
			this.showOutputGraphicsCheckBox.Checked = true;
			this.showOutputGraphicsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.showOutputGraphicsCheckBox, "showOutputGraphicsCheckBox");
			this.showOutputGraphicsCheckBox.Name = "showOutputGraphicsCheckBox";
			this.helpProvider1.SetShowHelp(this.showOutputGraphicsCheckBox, ((bool)(resources.GetObject("showOutputGraphicsCheckBox.ShowHelp"))));
			// 
			// orderLabel
			// 
			resources.ApplyResources(this.orderLabel, "orderLabel");
			this.orderLabel.Name = "orderLabel";
			this.helpProvider1.SetShowHelp(this.orderLabel, ((bool)(resources.GetObject("orderLabel.ShowHelp"))));
			// 
			// timeoutLabel
			// 
			resources.ApplyResources(this.timeoutLabel, "timeoutLabel");
			this.timeoutLabel.Name = "timeoutLabel";
			this.helpProvider1.SetShowHelp(this.timeoutLabel, ((bool)(resources.GetObject("timeoutLabel.ShowHelp"))));
			// 
			// orderComboBox
			// 
			this.orderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.orderComboBox, "orderComboBox");
			this.orderComboBox.Name = "orderComboBox";
			this.helpProvider1.SetShowHelp(this.orderComboBox, ((bool)(resources.GetObject("orderComboBox.ShowHelp"))));
			// 
			// timeoutNumericUpDown
			// 
			resources.ApplyResources(this.timeoutNumericUpDown, "timeoutNumericUpDown");
			this.timeoutNumericUpDown.Name = "timeoutNumericUpDown";
			this.helpProvider1.SetShowHelp(this.timeoutNumericUpDown, ((bool)(resources.GetObject("timeoutNumericUpDown.ShowHelp"))));
			// 
			// IoOptionsTab
			// 
			this.IoOptionsTab.BackColor = System.Drawing.Color.Transparent;
			this.IoOptionsTab.Controls.Add(this.outputTimeCheckBox);
			this.IoOptionsTab.Controls.Add(this.portNumericUpDown);
			this.IoOptionsTab.Controls.Add(this.outputPassedCheckBox);
			this.IoOptionsTab.Controls.Add(this.outputScoreCheckBox);
			this.IoOptionsTab.Controls.Add(this.outputStringCheckBox);
			this.IoOptionsTab.Controls.Add(this.protocolComboBox);
			this.IoOptionsTab.Controls.Add(this.outputDestinationComboBox);
			this.IoOptionsTab.Controls.Add(this.triggerComboBox);
			this.IoOptionsTab.Controls.Add(this.portLabel);
			this.IoOptionsTab.Controls.Add(this.protocolLabel);
			this.IoOptionsTab.Controls.Add(this.outputDestinationLabel);
			this.IoOptionsTab.Controls.Add(this.triggerLabel);
			this.helpProvider1.SetHelpKeyword(this.IoOptionsTab, resources.GetString("IoOptionsTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.IoOptionsTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("IoOptionsTab.HelpNavigator"))));
			resources.ApplyResources(this.IoOptionsTab, "IoOptionsTab");
			this.IoOptionsTab.Name = "IoOptionsTab";
			this.helpProvider1.SetShowHelp(this.IoOptionsTab, ((bool)(resources.GetObject("IoOptionsTab.ShowHelp"))));
			this.IoOptionsTab.UseVisualStyleBackColor = true;
			// 
			// outputTimeCheckBox
			// 
			resources.ApplyResources(this.outputTimeCheckBox, "outputTimeCheckBox");
			this.outputTimeCheckBox.Name = "outputTimeCheckBox";
			this.helpProvider1.SetShowHelp(this.outputTimeCheckBox, ((bool)(resources.GetObject("outputTimeCheckBox.ShowHelp"))));
			// 
			// portNumericUpDown
			// 
			resources.ApplyResources(this.portNumericUpDown, "portNumericUpDown");
			this.portNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.portNumericUpDown.Name = "portNumericUpDown";
			this.helpProvider1.SetShowHelp(this.portNumericUpDown, ((bool)(resources.GetObject("portNumericUpDown.ShowHelp"))));
			this.portNumericUpDown.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			// 
			// outputPassedCheckBox
			// 
			resources.ApplyResources(this.outputPassedCheckBox, "outputPassedCheckBox");
			this.outputPassedCheckBox.Name = "outputPassedCheckBox";
			this.helpProvider1.SetShowHelp(this.outputPassedCheckBox, ((bool)(resources.GetObject("outputPassedCheckBox.ShowHelp"))));
			// 
			// outputScoreCheckBox
			// 
			resources.ApplyResources(this.outputScoreCheckBox, "outputScoreCheckBox");
			this.outputScoreCheckBox.Name = "outputScoreCheckBox";
			this.helpProvider1.SetShowHelp(this.outputScoreCheckBox, ((bool)(resources.GetObject("outputScoreCheckBox.ShowHelp"))));
			// 
			// outputStringCheckBox
			// 
			resources.ApplyResources(this.outputStringCheckBox, "outputStringCheckBox");
			this.outputStringCheckBox.Name = "outputStringCheckBox";
			this.helpProvider1.SetShowHelp(this.outputStringCheckBox, ((bool)(resources.GetObject("outputStringCheckBox.ShowHelp"))));
			// 
			// protocolComboBox
			// 
			this.protocolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.protocolComboBox, "protocolComboBox");
			this.protocolComboBox.Name = "protocolComboBox";
			this.helpProvider1.SetShowHelp(this.protocolComboBox, ((bool)(resources.GetObject("protocolComboBox.ShowHelp"))));
			// 
			// outputDestinationComboBox
			// 
			this.outputDestinationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.outputDestinationComboBox, "outputDestinationComboBox");
			this.outputDestinationComboBox.Name = "outputDestinationComboBox";
			this.helpProvider1.SetShowHelp(this.outputDestinationComboBox, ((bool)(resources.GetObject("outputDestinationComboBox.ShowHelp"))));
			// 
			// triggerComboBox
			// 
			this.triggerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.triggerComboBox, "triggerComboBox");
			this.triggerComboBox.Name = "triggerComboBox";
			this.helpProvider1.SetShowHelp(this.triggerComboBox, ((bool)(resources.GetObject("triggerComboBox.ShowHelp"))));
			// 
			// portLabel
			// 
			resources.ApplyResources(this.portLabel, "portLabel");
			this.portLabel.Name = "portLabel";
			this.helpProvider1.SetShowHelp(this.portLabel, ((bool)(resources.GetObject("portLabel.ShowHelp"))));
			// 
			// protocolLabel
			// 
			resources.ApplyResources(this.protocolLabel, "protocolLabel");
			this.protocolLabel.Name = "protocolLabel";
			this.helpProvider1.SetShowHelp(this.protocolLabel, ((bool)(resources.GetObject("protocolLabel.ShowHelp"))));
			// 
			// outputDestinationLabel
			// 
			resources.ApplyResources(this.outputDestinationLabel, "outputDestinationLabel");
			this.outputDestinationLabel.Name = "outputDestinationLabel";
			this.helpProvider1.SetShowHelp(this.outputDestinationLabel, ((bool)(resources.GetObject("outputDestinationLabel.ShowHelp"))));
			// 
			// triggerLabel
			// 
			resources.ApplyResources(this.triggerLabel, "triggerLabel");
			this.triggerLabel.Name = "triggerLabel";
			this.helpProvider1.SetShowHelp(this.triggerLabel, ((bool)(resources.GetObject("triggerLabel.ShowHelp"))));
			// 
			// LoggingOptionsTab
			// 
			this.LoggingOptionsTab.BackColor = System.Drawing.Color.Transparent;
			this.LoggingOptionsTab.Controls.Add(this.logTimeCheckBox);
			this.LoggingOptionsTab.Controls.Add(this.logFailedImageCheckBox);
			this.LoggingOptionsTab.Controls.Add(this.logPassedCheckBox);
			this.LoggingOptionsTab.Controls.Add(this.logScoreCheckBox);
			this.LoggingOptionsTab.Controls.Add(this.logStringCheckBox);
			this.LoggingOptionsTab.Controls.Add(this.passwordTextBox2);
			this.LoggingOptionsTab.Controls.Add(this.userTextBox2);
			this.LoggingOptionsTab.Controls.Add(this.fileNameTextBox2);
			this.LoggingOptionsTab.Controls.Add(this.hostNameTextBox2);
			this.LoggingOptionsTab.Controls.Add(this.passwordLabel2);
			this.LoggingOptionsTab.Controls.Add(this.userLabel2);
			this.LoggingOptionsTab.Controls.Add(this.fileNameLabel2);
			this.LoggingOptionsTab.Controls.Add(this.hostNameLabel2);
			this.helpProvider1.SetHelpKeyword(this.LoggingOptionsTab, resources.GetString("LoggingOptionsTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.LoggingOptionsTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("LoggingOptionsTab.HelpNavigator"))));
			resources.ApplyResources(this.LoggingOptionsTab, "LoggingOptionsTab");
			this.LoggingOptionsTab.Name = "LoggingOptionsTab";
			this.helpProvider1.SetShowHelp(this.LoggingOptionsTab, ((bool)(resources.GetObject("LoggingOptionsTab.ShowHelp"))));
			this.LoggingOptionsTab.UseVisualStyleBackColor = true;
			// 
			// logTimeCheckBox
			// 
			resources.ApplyResources(this.logTimeCheckBox, "logTimeCheckBox");
			this.logTimeCheckBox.Name = "logTimeCheckBox";
			this.helpProvider1.SetShowHelp(this.logTimeCheckBox, ((bool)(resources.GetObject("logTimeCheckBox.ShowHelp"))));
			// 
			// logFailedImageCheckBox
			// 
			resources.ApplyResources(this.logFailedImageCheckBox, "logFailedImageCheckBox");
			this.logFailedImageCheckBox.Name = "logFailedImageCheckBox";
			this.helpProvider1.SetShowHelp(this.logFailedImageCheckBox, ((bool)(resources.GetObject("logFailedImageCheckBox.ShowHelp"))));
			// 
			// logPassedCheckBox
			// 
			resources.ApplyResources(this.logPassedCheckBox, "logPassedCheckBox");
			this.logPassedCheckBox.Name = "logPassedCheckBox";
			this.helpProvider1.SetShowHelp(this.logPassedCheckBox, ((bool)(resources.GetObject("logPassedCheckBox.ShowHelp"))));
			// 
			// logScoreCheckBox
			// 
			resources.ApplyResources(this.logScoreCheckBox, "logScoreCheckBox");
			this.logScoreCheckBox.Name = "logScoreCheckBox";
			this.helpProvider1.SetShowHelp(this.logScoreCheckBox, ((bool)(resources.GetObject("logScoreCheckBox.ShowHelp"))));
			// 
			// logStringCheckBox
			// 
			resources.ApplyResources(this.logStringCheckBox, "logStringCheckBox");
			this.logStringCheckBox.Name = "logStringCheckBox";
			this.helpProvider1.SetShowHelp(this.logStringCheckBox, ((bool)(resources.GetObject("logStringCheckBox.ShowHelp"))));
			// 
			// passwordTextBox2
			// 
			resources.ApplyResources(this.passwordTextBox2, "passwordTextBox2");
			this.passwordTextBox2.Name = "passwordTextBox2";
			this.helpProvider1.SetShowHelp(this.passwordTextBox2, ((bool)(resources.GetObject("passwordTextBox2.ShowHelp"))));
			// 
			// userTextBox2
			// 
			resources.ApplyResources(this.userTextBox2, "userTextBox2");
			this.userTextBox2.Name = "userTextBox2";
			this.helpProvider1.SetShowHelp(this.userTextBox2, ((bool)(resources.GetObject("userTextBox2.ShowHelp"))));
			// 
			// fileNameTextBox2
			// 
			resources.ApplyResources(this.fileNameTextBox2, "fileNameTextBox2");
			this.fileNameTextBox2.Name = "fileNameTextBox2";
			this.helpProvider1.SetShowHelp(this.fileNameTextBox2, ((bool)(resources.GetObject("fileNameTextBox2.ShowHelp"))));
			// 
			// hostNameTextBox2
			// 
			resources.ApplyResources(this.hostNameTextBox2, "hostNameTextBox2");
			this.hostNameTextBox2.Name = "hostNameTextBox2";
			this.helpProvider1.SetShowHelp(this.hostNameTextBox2, ((bool)(resources.GetObject("hostNameTextBox2.ShowHelp"))));
			// 
			// passwordLabel2
			// 
			resources.ApplyResources(this.passwordLabel2, "passwordLabel2");
			this.passwordLabel2.Name = "passwordLabel2";
			this.helpProvider1.SetShowHelp(this.passwordLabel2, ((bool)(resources.GetObject("passwordLabel2.ShowHelp"))));
			// 
			// userLabel2
			// 
			resources.ApplyResources(this.userLabel2, "userLabel2");
			this.userLabel2.Name = "userLabel2";
			this.helpProvider1.SetShowHelp(this.userLabel2, ((bool)(resources.GetObject("userLabel2.ShowHelp"))));
			// 
			// fileNameLabel2
			// 
			resources.ApplyResources(this.fileNameLabel2, "fileNameLabel2");
			this.fileNameLabel2.Name = "fileNameLabel2";
			this.helpProvider1.SetShowHelp(this.fileNameLabel2, ((bool)(resources.GetObject("fileNameLabel2.ShowHelp"))));
			// 
			// hostNameLabel2
			// 
			resources.ApplyResources(this.hostNameLabel2, "hostNameLabel2");
			this.hostNameLabel2.Name = "hostNameLabel2";
			this.helpProvider1.SetShowHelp(this.hostNameLabel2, ((bool)(resources.GetObject("hostNameLabel2.ShowHelp"))));
			// 
			// SerialPortTab
			// 
			this.SerialPortTab.BackColor = System.Drawing.Color.Transparent;
			this.SerialPortTab.Controls.Add(this.detailsGroupBox);
			this.SerialPortTab.Controls.Add(this.dataModeLabel);
			this.SerialPortTab.Controls.Add(this.dataModeComboBox);
			this.SerialPortTab.Controls.Add(this.flowControlComboBox);
			this.SerialPortTab.Controls.Add(this.stopBitsComboBox);
			this.SerialPortTab.Controls.Add(this.parityComboBox);
			this.SerialPortTab.Controls.Add(this.dataBitsComboBox);
			this.SerialPortTab.Controls.Add(this.flowControlLabel);
			this.SerialPortTab.Controls.Add(this.stopBitsLabel);
			this.SerialPortTab.Controls.Add(this.parityLabel);
			this.SerialPortTab.Controls.Add(this.dataBitsLabel);
			this.SerialPortTab.Controls.Add(this.baudLabel);
			this.SerialPortTab.Controls.Add(this.baudComboBox);
			this.helpProvider1.SetHelpKeyword(this.SerialPortTab, resources.GetString("SerialPortTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.SerialPortTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("SerialPortTab.HelpNavigator"))));
			resources.ApplyResources(this.SerialPortTab, "SerialPortTab");
			this.SerialPortTab.Name = "SerialPortTab";
			this.helpProvider1.SetShowHelp(this.SerialPortTab, ((bool)(resources.GetObject("SerialPortTab.ShowHelp"))));
			this.SerialPortTab.UseVisualStyleBackColor = true;
			// 
			// detailsGroupBox
			// 
			this.detailsGroupBox.Controls.Add(this.outputTermValueLabel);
			this.detailsGroupBox.Controls.Add(this.inputTermValueLabel);
			this.detailsGroupBox.Controls.Add(this.outputTerminatorNumericUpDown);
			this.detailsGroupBox.Controls.Add(this.inputTerminatorNumericUpDown);
			this.detailsGroupBox.Controls.Add(this.outputTerminatorLabel);
			this.detailsGroupBox.Controls.Add(this.inputTerminatorLabel);
			this.detailsGroupBox.Controls.Add(this.fixedInputLengthNumericUpDown);
			this.detailsGroupBox.Controls.Add(this.fixedInputLengthCheckBox);
			resources.ApplyResources(this.detailsGroupBox, "detailsGroupBox");
			this.detailsGroupBox.Name = "detailsGroupBox";
			this.helpProvider1.SetShowHelp(this.detailsGroupBox, ((bool)(resources.GetObject("detailsGroupBox.ShowHelp"))));
			this.detailsGroupBox.TabStop = false;
			// 
			// outputTermValueLabel
			// 
			resources.ApplyResources(this.outputTermValueLabel, "outputTermValueLabel");
			this.outputTermValueLabel.Name = "outputTermValueLabel";
			this.helpProvider1.SetShowHelp(this.outputTermValueLabel, ((bool)(resources.GetObject("outputTermValueLabel.ShowHelp"))));
			// 
			// inputTermValueLabel
			// 
			resources.ApplyResources(this.inputTermValueLabel, "inputTermValueLabel");
			this.inputTermValueLabel.Name = "inputTermValueLabel";
			this.helpProvider1.SetShowHelp(this.inputTermValueLabel, ((bool)(resources.GetObject("inputTermValueLabel.ShowHelp"))));
			// 
			// outputTerminatorNumericUpDown
			// 
			resources.ApplyResources(this.outputTerminatorNumericUpDown, "outputTerminatorNumericUpDown");
			this.outputTerminatorNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.outputTerminatorNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.outputTerminatorNumericUpDown.Name = "outputTerminatorNumericUpDown";
			this.helpProvider1.SetShowHelp(this.outputTerminatorNumericUpDown, ((bool)(resources.GetObject("outputTerminatorNumericUpDown.ShowHelp"))));
			this.outputTerminatorNumericUpDown.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
			// 
			// inputTerminatorNumericUpDown
			// 
			resources.ApplyResources(this.inputTerminatorNumericUpDown, "inputTerminatorNumericUpDown");
			this.inputTerminatorNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.inputTerminatorNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.inputTerminatorNumericUpDown.Name = "inputTerminatorNumericUpDown";
			this.helpProvider1.SetShowHelp(this.inputTerminatorNumericUpDown, ((bool)(resources.GetObject("inputTerminatorNumericUpDown.ShowHelp"))));
			this.inputTerminatorNumericUpDown.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
			// 
			// outputTerminatorLabel
			// 
			resources.ApplyResources(this.outputTerminatorLabel, "outputTerminatorLabel");
			this.outputTerminatorLabel.Name = "outputTerminatorLabel";
			this.helpProvider1.SetShowHelp(this.outputTerminatorLabel, ((bool)(resources.GetObject("outputTerminatorLabel.ShowHelp"))));
			// 
			// inputTerminatorLabel
			// 
			resources.ApplyResources(this.inputTerminatorLabel, "inputTerminatorLabel");
			this.inputTerminatorLabel.Name = "inputTerminatorLabel";
			this.helpProvider1.SetShowHelp(this.inputTerminatorLabel, ((bool)(resources.GetObject("inputTerminatorLabel.ShowHelp"))));
			// 
			// fixedInputLengthNumericUpDown
			// 
			resources.ApplyResources(this.fixedInputLengthNumericUpDown, "fixedInputLengthNumericUpDown");
			this.fixedInputLengthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.fixedInputLengthNumericUpDown.Name = "fixedInputLengthNumericUpDown";
			this.helpProvider1.SetShowHelp(this.fixedInputLengthNumericUpDown, ((bool)(resources.GetObject("fixedInputLengthNumericUpDown.ShowHelp"))));
			this.fixedInputLengthNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// fixedInputLengthCheckBox
			// 
			resources.ApplyResources(this.fixedInputLengthCheckBox, "fixedInputLengthCheckBox");
			this.fixedInputLengthCheckBox.Name = "fixedInputLengthCheckBox";
			this.helpProvider1.SetShowHelp(this.fixedInputLengthCheckBox, ((bool)(resources.GetObject("fixedInputLengthCheckBox.ShowHelp"))));
			// 
			// dataModeLabel
			// 
			resources.ApplyResources(this.dataModeLabel, "dataModeLabel");
			this.dataModeLabel.Name = "dataModeLabel";
			this.helpProvider1.SetShowHelp(this.dataModeLabel, ((bool)(resources.GetObject("dataModeLabel.ShowHelp"))));
			// 
			// dataModeComboBox
			// 
			this.dataModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.dataModeComboBox, "dataModeComboBox");
			this.dataModeComboBox.Name = "dataModeComboBox";
			this.helpProvider1.SetShowHelp(this.dataModeComboBox, ((bool)(resources.GetObject("dataModeComboBox.ShowHelp"))));
			// 
			// flowControlComboBox
			// 
			this.flowControlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.flowControlComboBox, "flowControlComboBox");
			this.flowControlComboBox.Name = "flowControlComboBox";
			this.helpProvider1.SetShowHelp(this.flowControlComboBox, ((bool)(resources.GetObject("flowControlComboBox.ShowHelp"))));
			// 
			// stopBitsComboBox
			// 
			this.stopBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.stopBitsComboBox, "stopBitsComboBox");
			this.stopBitsComboBox.Name = "stopBitsComboBox";
			this.helpProvider1.SetShowHelp(this.stopBitsComboBox, ((bool)(resources.GetObject("stopBitsComboBox.ShowHelp"))));
			// 
			// parityComboBox
			// 
			this.parityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.parityComboBox, "parityComboBox");
			this.parityComboBox.Name = "parityComboBox";
			this.helpProvider1.SetShowHelp(this.parityComboBox, ((bool)(resources.GetObject("parityComboBox.ShowHelp"))));
			// 
			// dataBitsComboBox
			// 
			this.dataBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.dataBitsComboBox, "dataBitsComboBox");
			this.dataBitsComboBox.Name = "dataBitsComboBox";
			this.helpProvider1.SetShowHelp(this.dataBitsComboBox, ((bool)(resources.GetObject("dataBitsComboBox.ShowHelp"))));
			// 
			// flowControlLabel
			// 
			resources.ApplyResources(this.flowControlLabel, "flowControlLabel");
			this.flowControlLabel.Name = "flowControlLabel";
			this.helpProvider1.SetShowHelp(this.flowControlLabel, ((bool)(resources.GetObject("flowControlLabel.ShowHelp"))));
			// 
			// stopBitsLabel
			// 
			resources.ApplyResources(this.stopBitsLabel, "stopBitsLabel");
			this.stopBitsLabel.Name = "stopBitsLabel";
			this.helpProvider1.SetShowHelp(this.stopBitsLabel, ((bool)(resources.GetObject("stopBitsLabel.ShowHelp"))));
			// 
			// parityLabel
			// 
			resources.ApplyResources(this.parityLabel, "parityLabel");
			this.parityLabel.Name = "parityLabel";
			this.helpProvider1.SetShowHelp(this.parityLabel, ((bool)(resources.GetObject("parityLabel.ShowHelp"))));
			// 
			// dataBitsLabel
			// 
			resources.ApplyResources(this.dataBitsLabel, "dataBitsLabel");
			this.dataBitsLabel.Name = "dataBitsLabel";
			this.helpProvider1.SetShowHelp(this.dataBitsLabel, ((bool)(resources.GetObject("dataBitsLabel.ShowHelp"))));
			// 
			// baudLabel
			// 
			resources.ApplyResources(this.baudLabel, "baudLabel");
			this.baudLabel.Name = "baudLabel";
			this.helpProvider1.SetShowHelp(this.baudLabel, ((bool)(resources.GetObject("baudLabel.ShowHelp"))));
			// 
			// baudComboBox
			// 
			this.baudComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.baudComboBox, "baudComboBox");
			this.baudComboBox.Name = "baudComboBox";
			this.helpProvider1.SetShowHelp(this.baudComboBox, ((bool)(resources.GetObject("baudComboBox.ShowHelp"))));
			// 
			// Startup
			// 
			this.Startup.Controls.Add(this.startupJobGroupBox);
			this.helpProvider1.SetHelpKeyword(this.Startup, resources.GetString("Startup.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.Startup, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("Startup.HelpNavigator"))));
			resources.ApplyResources(this.Startup, "Startup");
			this.Startup.Name = "Startup";
			this.helpProvider1.SetShowHelp(this.Startup, ((bool)(resources.GetObject("Startup.ShowHelp"))));
			this.Startup.UseVisualStyleBackColor = true;
			// 
			// startupJobGroupBox
			// 
			this.startupJobGroupBox.Controls.Add(this.label1);
			this.startupJobGroupBox.Controls.Add(this.startupJobCheckBox);
			this.startupJobGroupBox.Controls.Add(this.startupJobComboBox);
			resources.ApplyResources(this.startupJobGroupBox, "startupJobGroupBox");
			this.startupJobGroupBox.Name = "startupJobGroupBox";
			this.helpProvider1.SetShowHelp(this.startupJobGroupBox, ((bool)(resources.GetObject("startupJobGroupBox.ShowHelp"))));
			this.startupJobGroupBox.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// startupJobCheckBox
			// 
			resources.ApplyResources(this.startupJobCheckBox, "startupJobCheckBox");
			this.startupJobCheckBox.Name = "startupJobCheckBox";
			this.helpProvider1.SetShowHelp(this.startupJobCheckBox, ((bool)(resources.GetObject("startupJobCheckBox.ShowHelp"))));
			this.startupJobCheckBox.UseVisualStyleBackColor = true;
			// 
			// startupJobComboBox
			// 
			this.startupJobComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.startupJobComboBox, "startupJobComboBox");
			this.startupJobComboBox.Name = "startupJobComboBox";
			this.helpProvider1.SetShowHelp(this.startupJobComboBox, ((bool)(resources.GetObject("startupJobComboBox.ShowHelp"))));
			// 
			// runTab
			// 
			this.runTab.Controls.Add(this.runSubTabControl);
			this.helpProvider1.SetHelpKeyword(this.runTab, resources.GetString("runTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.runTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("runTab.HelpNavigator"))));
			resources.ApplyResources(this.runTab, "runTab");
			this.runTab.Name = "runTab";
			this.helpProvider1.SetShowHelp(this.runTab, ((bool)(resources.GetObject("runTab.ShowHelp"))));
			// 
			// runSubTabControl
			// 
			resources.ApplyResources(this.runSubTabControl, "runSubTabControl");
			this.runSubTabControl.Controls.Add(this.resultsTabPage);
			this.runSubTabControl.Controls.Add(this.recoveryTabPage);
			this.runSubTabControl.MinimumSize = new System.Drawing.Size(614, 187);
			this.runSubTabControl.Name = "runSubTabControl";
			this.runSubTabControl.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.runSubTabControl, ((bool)(resources.GetObject("runSubTabControl.ShowHelp"))));
			this.runSubTabControl.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tabControl_HelpRequested);
			// 
			// resultsTabPage
			// 
			this.resultsTabPage.Controls.Add(this.readLogTextBox);
			this.resultsTabPage.Controls.Add(this.statisticsListView);
			this.resultsTabPage.Controls.Add(this.readLogGroupBox);
			this.resultsTabPage.Controls.Add(this.statisticsGroupBox2);
			this.helpProvider1.SetHelpKeyword(this.resultsTabPage, resources.GetString("resultsTabPage.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.resultsTabPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("resultsTabPage.HelpNavigator"))));
			resources.ApplyResources(this.resultsTabPage, "resultsTabPage");
			this.resultsTabPage.Name = "resultsTabPage";
			this.helpProvider1.SetShowHelp(this.resultsTabPage, ((bool)(resources.GetObject("resultsTabPage.ShowHelp"))));
			this.resultsTabPage.UseVisualStyleBackColor = true;
			// 
			// readLogTextBox
			// 
			resources.ApplyResources(this.readLogTextBox, "readLogTextBox");
			this.readLogTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.readLogTextBox.MinimumSize = new System.Drawing.Size(186, 134);
			this.readLogTextBox.Name = "readLogTextBox";
			this.readLogTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.readLogTextBox, ((bool)(resources.GetObject("readLogTextBox.ShowHelp"))));
			// 
			// statisticsListView
			// 
			resources.ApplyResources(this.statisticsListView, "statisticsListView");
			this.statisticsListView.Name = "statisticsListView";
			this.helpProvider1.SetShowHelp(this.statisticsListView, ((bool)(resources.GetObject("statisticsListView.ShowHelp"))));
			this.statisticsListView.UseCompatibleStateImageBehavior = false;
			this.statisticsListView.View = System.Windows.Forms.View.Details;
			// 
			// readLogGroupBox
			// 
			resources.ApplyResources(this.readLogGroupBox, "readLogGroupBox");
			this.readLogGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.readLogGroupBox.MinimumSize = new System.Drawing.Size(215, 157);
			this.readLogGroupBox.Name = "readLogGroupBox";
			this.helpProvider1.SetShowHelp(this.readLogGroupBox, ((bool)(resources.GetObject("readLogGroupBox.ShowHelp"))));
			this.readLogGroupBox.TabStop = false;
			// 
			// statisticsGroupBox2
			// 
			resources.ApplyResources(this.statisticsGroupBox2, "statisticsGroupBox2");
			this.statisticsGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.statisticsGroupBox2.Controls.Add(this.attemptsLabel);
			this.statisticsGroupBox2.Controls.Add(this.resetButton);
			this.statisticsGroupBox2.Controls.Add(this.avgResponseLabel);
			this.statisticsGroupBox2.Controls.Add(this.summaryLabel);
			this.statisticsGroupBox2.Controls.Add(this.passedLabel2);
			this.statisticsGroupBox2.Controls.Add(this.failedLabel);
			this.statisticsGroupBox2.Name = "statisticsGroupBox2";
			this.helpProvider1.SetShowHelp(this.statisticsGroupBox2, ((bool)(resources.GetObject("statisticsGroupBox2.ShowHelp"))));
			this.statisticsGroupBox2.TabStop = false;
			// 
			// attemptsLabel
			// 
			resources.ApplyResources(this.attemptsLabel, "attemptsLabel");
			this.attemptsLabel.Name = "attemptsLabel";
			this.helpProvider1.SetShowHelp(this.attemptsLabel, ((bool)(resources.GetObject("attemptsLabel.ShowHelp"))));
			// 
			// resetButton
			// 
			resources.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.Name = "resetButton";
			this.helpProvider1.SetShowHelp(this.resetButton, ((bool)(resources.GetObject("resetButton.ShowHelp"))));
			// 
			// avgResponseLabel
			// 
			resources.ApplyResources(this.avgResponseLabel, "avgResponseLabel");
			this.avgResponseLabel.Name = "avgResponseLabel";
			this.helpProvider1.SetShowHelp(this.avgResponseLabel, ((bool)(resources.GetObject("avgResponseLabel.ShowHelp"))));
			// 
			// summaryLabel
			// 
			resources.ApplyResources(this.summaryLabel, "summaryLabel");
			this.summaryLabel.Name = "summaryLabel";
			this.helpProvider1.SetShowHelp(this.summaryLabel, ((bool)(resources.GetObject("summaryLabel.ShowHelp"))));
			// 
			// passedLabel2
			// 
			resources.ApplyResources(this.passedLabel2, "passedLabel2");
			this.passedLabel2.Name = "passedLabel2";
			this.helpProvider1.SetShowHelp(this.passedLabel2, ((bool)(resources.GetObject("passedLabel2.ShowHelp"))));
			// 
			// failedLabel
			// 
			resources.ApplyResources(this.failedLabel, "failedLabel");
			this.failedLabel.Name = "failedLabel";
			this.helpProvider1.SetShowHelp(this.failedLabel, ((bool)(resources.GetObject("failedLabel.ShowHelp"))));
			// 
			// recoveryTabPage
			// 
			this.recoveryTabPage.Controls.Add(this.enhanceContrastCheckBox);
			this.recoveryTabPage.Controls.Add(this.recoveryConfigGroupBox);
			this.recoveryTabPage.Controls.Add(this.lightModeTelvarenGroupBox);
			this.helpProvider1.SetHelpKeyword(this.recoveryTabPage, resources.GetString("recoveryTabPage.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.recoveryTabPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("recoveryTabPage.HelpNavigator"))));
			resources.ApplyResources(this.recoveryTabPage, "recoveryTabPage");
			this.recoveryTabPage.Name = "recoveryTabPage";
			this.helpProvider1.SetShowHelp(this.recoveryTabPage, ((bool)(resources.GetObject("recoveryTabPage.ShowHelp"))));
			this.recoveryTabPage.UseVisualStyleBackColor = true;
			// 
			// enhanceContrastCheckBox
			// 
			resources.ApplyResources(this.enhanceContrastCheckBox, "enhanceContrastCheckBox");
			this.enhanceContrastCheckBox.Name = "enhanceContrastCheckBox";
			this.helpProvider1.SetShowHelp(this.enhanceContrastCheckBox, ((bool)(resources.GetObject("enhanceContrastCheckBox.ShowHelp"))));
			this.enhanceContrastCheckBox.UseVisualStyleBackColor = true;
			// 
			// recoveryConfigGroupBox
			// 
			this.recoveryConfigGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.recoveryConfigGroupBox.Controls.Add(this.recoveryConfigListBox);
			resources.ApplyResources(this.recoveryConfigGroupBox, "recoveryConfigGroupBox");
			this.recoveryConfigGroupBox.Name = "recoveryConfigGroupBox";
			this.helpProvider1.SetShowHelp(this.recoveryConfigGroupBox, ((bool)(resources.GetObject("recoveryConfigGroupBox.ShowHelp"))));
			this.recoveryConfigGroupBox.TabStop = false;
			// 
			// recoveryConfigListBox
			// 
			this.recoveryConfigListBox.FormattingEnabled = true;
			resources.ApplyResources(this.recoveryConfigListBox, "recoveryConfigListBox");
			this.recoveryConfigListBox.Name = "recoveryConfigListBox";
			this.helpProvider1.SetShowHelp(this.recoveryConfigListBox, ((bool)(resources.GetObject("recoveryConfigListBox.ShowHelp"))));
			// 
			// lightModeTelvarenGroupBox
			// 
			this.lightModeTelvarenGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.lightModeTelvarenGroupBox.Controls.Add(this.lightModeComboBox);
			this.lightModeTelvarenGroupBox.Controls.Add(this.lightModelabel2);
			this.lightModeTelvarenGroupBox.Controls.Add(this.powerHScrollBar);
			this.lightModeTelvarenGroupBox.Controls.Add(this.powerLabel2);
			resources.ApplyResources(this.lightModeTelvarenGroupBox, "lightModeTelvarenGroupBox");
			this.lightModeTelvarenGroupBox.Name = "lightModeTelvarenGroupBox";
			this.helpProvider1.SetShowHelp(this.lightModeTelvarenGroupBox, ((bool)(resources.GetObject("lightModeTelvarenGroupBox.ShowHelp"))));
			this.lightModeTelvarenGroupBox.TabStop = false;
			// 
			// lightModeComboBox
			// 
			this.lightModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lightModeComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.lightModeComboBox, "lightModeComboBox");
			this.lightModeComboBox.Name = "lightModeComboBox";
			this.helpProvider1.SetShowHelp(this.lightModeComboBox, ((bool)(resources.GetObject("lightModeComboBox.ShowHelp"))));
			// 
			// lightModelabel2
			// 
			resources.ApplyResources(this.lightModelabel2, "lightModelabel2");
			this.lightModelabel2.Name = "lightModelabel2";
			this.helpProvider1.SetShowHelp(this.lightModelabel2, ((bool)(resources.GetObject("lightModelabel2.ShowHelp"))));
			// 
			// powerHScrollBar
			// 
			resources.ApplyResources(this.powerHScrollBar, "powerHScrollBar");
			this.powerHScrollBar.LargeChange = 20;
			this.powerHScrollBar.Name = "powerHScrollBar";
			this.helpProvider1.SetShowHelp(this.powerHScrollBar, ((bool)(resources.GetObject("powerHScrollBar.ShowHelp"))));
			this.powerHScrollBar.Tag = "";
			// 
			// powerLabel2
			// 
			resources.ApplyResources(this.powerLabel2, "powerLabel2");
			this.powerLabel2.Name = "powerLabel2";
			this.helpProvider1.SetShowHelp(this.powerLabel2, ((bool)(resources.GetObject("powerLabel2.ShowHelp"))));
			// 
			// aboutTab
			// 
			this.aboutTab.Controls.Add(this.applicationInformationGroupBox);
			this.aboutTab.Controls.Add(this.sensorInformationGroupBox);
			this.aboutTab.Controls.Add(this.supportedMarkTypesGroupBox);
			this.helpProvider1.SetHelpKeyword(this.aboutTab, resources.GetString("aboutTab.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.aboutTab, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aboutTab.HelpNavigator"))));
			resources.ApplyResources(this.aboutTab, "aboutTab");
			this.aboutTab.Name = "aboutTab";
			this.helpProvider1.SetShowHelp(this.aboutTab, ((bool)(resources.GetObject("aboutTab.ShowHelp"))));
			// 
			// applicationInformationGroupBox
			// 
			resources.ApplyResources(this.applicationInformationGroupBox, "applicationInformationGroupBox");
			this.applicationInformationGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.applicationInformationGroupBox.Controls.Add(this.versionTextBox);
			this.applicationInformationGroupBox.Controls.Add(this.versionLabel);
			this.applicationInformationGroupBox.Name = "applicationInformationGroupBox";
			this.helpProvider1.SetShowHelp(this.applicationInformationGroupBox, ((bool)(resources.GetObject("applicationInformationGroupBox.ShowHelp"))));
			this.applicationInformationGroupBox.TabStop = false;
			// 
			// versionTextBox
			// 
			resources.ApplyResources(this.versionTextBox, "versionTextBox");
			this.versionTextBox.Name = "versionTextBox";
			this.versionTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.versionTextBox, ((bool)(resources.GetObject("versionTextBox.ShowHelp"))));
			// 
			// versionLabel
			// 
			resources.ApplyResources(this.versionLabel, "versionLabel");
			this.versionLabel.Name = "versionLabel";
			this.helpProvider1.SetShowHelp(this.versionLabel, ((bool)(resources.GetObject("versionLabel.ShowHelp"))));
			// 
			// sensorInformationGroupBox
			// 
			resources.ApplyResources(this.sensorInformationGroupBox, "sensorInformationGroupBox");
			this.sensorInformationGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.sensorInformationGroupBox.Controls.Add(this.hostNameTextBox);
			this.sensorInformationGroupBox.Controls.Add(this.ipAddressTextBox);
			this.sensorInformationGroupBox.Controls.Add(this.macAddressTextBox);
			this.sensorInformationGroupBox.Controls.Add(this.firmwareVersionTextBox);
			this.sensorInformationGroupBox.Controls.Add(this.serialNumberTextBox);
			this.sensorInformationGroupBox.Controls.Add(this.hostNameLabel);
			this.sensorInformationGroupBox.Controls.Add(this.ipAddressLabel);
			this.sensorInformationGroupBox.Controls.Add(this.macAddressLabel);
			this.sensorInformationGroupBox.Controls.Add(this.firmwareVersionLabel);
			this.sensorInformationGroupBox.Controls.Add(this.serialNumberLabel);
			this.sensorInformationGroupBox.Name = "sensorInformationGroupBox";
			this.helpProvider1.SetShowHelp(this.sensorInformationGroupBox, ((bool)(resources.GetObject("sensorInformationGroupBox.ShowHelp"))));
			this.sensorInformationGroupBox.TabStop = false;
			// 
			// hostNameTextBox
			// 
			resources.ApplyResources(this.hostNameTextBox, "hostNameTextBox");
			this.hostNameTextBox.Name = "hostNameTextBox";
			this.hostNameTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.hostNameTextBox, ((bool)(resources.GetObject("hostNameTextBox.ShowHelp"))));
			// 
			// ipAddressTextBox
			// 
			resources.ApplyResources(this.ipAddressTextBox, "ipAddressTextBox");
			this.ipAddressTextBox.Name = "ipAddressTextBox";
			this.ipAddressTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.ipAddressTextBox, ((bool)(resources.GetObject("ipAddressTextBox.ShowHelp"))));
			// 
			// macAddressTextBox
			// 
			resources.ApplyResources(this.macAddressTextBox, "macAddressTextBox");
			this.macAddressTextBox.Name = "macAddressTextBox";
			this.macAddressTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.macAddressTextBox, ((bool)(resources.GetObject("macAddressTextBox.ShowHelp"))));
			// 
			// firmwareVersionTextBox
			// 
			resources.ApplyResources(this.firmwareVersionTextBox, "firmwareVersionTextBox");
			this.firmwareVersionTextBox.Name = "firmwareVersionTextBox";
			this.firmwareVersionTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.firmwareVersionTextBox, ((bool)(resources.GetObject("firmwareVersionTextBox.ShowHelp"))));
			// 
			// serialNumberTextBox
			// 
			resources.ApplyResources(this.serialNumberTextBox, "serialNumberTextBox");
			this.serialNumberTextBox.Name = "serialNumberTextBox";
			this.serialNumberTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.serialNumberTextBox, ((bool)(resources.GetObject("serialNumberTextBox.ShowHelp"))));
			// 
			// hostNameLabel
			// 
			resources.ApplyResources(this.hostNameLabel, "hostNameLabel");
			this.hostNameLabel.Name = "hostNameLabel";
			this.helpProvider1.SetShowHelp(this.hostNameLabel, ((bool)(resources.GetObject("hostNameLabel.ShowHelp"))));
			// 
			// ipAddressLabel
			// 
			resources.ApplyResources(this.ipAddressLabel, "ipAddressLabel");
			this.ipAddressLabel.Name = "ipAddressLabel";
			this.helpProvider1.SetShowHelp(this.ipAddressLabel, ((bool)(resources.GetObject("ipAddressLabel.ShowHelp"))));
			// 
			// macAddressLabel
			// 
			resources.ApplyResources(this.macAddressLabel, "macAddressLabel");
			this.macAddressLabel.Name = "macAddressLabel";
			this.helpProvider1.SetShowHelp(this.macAddressLabel, ((bool)(resources.GetObject("macAddressLabel.ShowHelp"))));
			// 
			// firmwareVersionLabel
			// 
			resources.ApplyResources(this.firmwareVersionLabel, "firmwareVersionLabel");
			this.firmwareVersionLabel.Name = "firmwareVersionLabel";
			this.helpProvider1.SetShowHelp(this.firmwareVersionLabel, ((bool)(resources.GetObject("firmwareVersionLabel.ShowHelp"))));
			// 
			// serialNumberLabel
			// 
			resources.ApplyResources(this.serialNumberLabel, "serialNumberLabel");
			this.serialNumberLabel.Name = "serialNumberLabel";
			this.helpProvider1.SetShowHelp(this.serialNumberLabel, ((bool)(resources.GetObject("serialNumberLabel.ShowHelp"))));
			// 
			// supportedMarkTypesGroupBox
			// 
			resources.ApplyResources(this.supportedMarkTypesGroupBox, "supportedMarkTypesGroupBox");
			this.supportedMarkTypesGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.supportedMarkTypesGroupBox.Controls.Add(this.twoDimensionCheckBox);
			this.supportedMarkTypesGroupBox.Controls.Add(this.barcodeCheckBox);
			this.supportedMarkTypesGroupBox.Controls.Add(this.ocrCheckBox);
			this.supportedMarkTypesGroupBox.Name = "supportedMarkTypesGroupBox";
			this.helpProvider1.SetShowHelp(this.supportedMarkTypesGroupBox, ((bool)(resources.GetObject("supportedMarkTypesGroupBox.ShowHelp"))));
			this.supportedMarkTypesGroupBox.TabStop = false;
			// 
			// twoDimensionCheckBox
			// 
			resources.ApplyResources(this.twoDimensionCheckBox, "twoDimensionCheckBox");
			this.twoDimensionCheckBox.Name = "twoDimensionCheckBox";
			this.helpProvider1.SetShowHelp(this.twoDimensionCheckBox, ((bool)(resources.GetObject("twoDimensionCheckBox.ShowHelp"))));
			// 
			// barcodeCheckBox
			// 
			resources.ApplyResources(this.barcodeCheckBox, "barcodeCheckBox");
			this.barcodeCheckBox.Name = "barcodeCheckBox";
			this.helpProvider1.SetShowHelp(this.barcodeCheckBox, ((bool)(resources.GetObject("barcodeCheckBox.ShowHelp"))));
			// 
			// ocrCheckBox
			// 
			resources.ApplyResources(this.ocrCheckBox, "ocrCheckBox");
			this.ocrCheckBox.Name = "ocrCheckBox";
			this.helpProvider1.SetShowHelp(this.ocrCheckBox, ((bool)(resources.GetObject("ocrCheckBox.ShowHelp"))));
			// 
			// txtReadResult
			// 
			resources.ApplyResources(this.txtReadResult, "txtReadResult");
			this.txtReadResult.Name = "txtReadResult";
			this.txtReadResult.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.txtReadResult, ((bool)(resources.GetObject("txtReadResult.ShowHelp"))));
			// 
			// readButton
			// 
			resources.ApplyResources(this.readButton, "readButton");
			this.readButton.Name = "readButton";
			this.helpProvider1.SetShowHelp(this.readButton, ((bool)(resources.GetObject("readButton.ShowHelp"))));
			// 
			// scoreTextBox
			// 
			resources.ApplyResources(this.scoreTextBox, "scoreTextBox");
			this.scoreTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.scoreTextBox.Name = "scoreTextBox";
			this.scoreTextBox.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.scoreTextBox, ((bool)(resources.GetObject("scoreTextBox.ShowHelp"))));
			// 
			// lblScore
			// 
			resources.ApplyResources(this.lblScore, "lblScore");
			this.lblScore.Name = "lblScore";
			this.helpProvider1.SetShowHelp(this.lblScore, ((bool)(resources.GetObject("lblScore.ShowHelp"))));
			// 
			// configColumnHeader
			// 
			resources.ApplyResources(this.configColumnHeader, "configColumnHeader");
			// 
			// attemptsColumnHeader
			// 
			resources.ApplyResources(this.attemptsColumnHeader, "attemptsColumnHeader");
			// 
			// passedColumnHeader
			// 
			resources.ApplyResources(this.passedColumnHeader, "passedColumnHeader");
			// 
			// failedColumnHeader
			// 
			resources.ApplyResources(this.failedColumnHeader, "failedColumnHeader");
			// 
			// avgResponseHeader
			// 
			resources.ApplyResources(this.avgResponseHeader, "avgResponseHeader");
			// 
			// connectionStateGroupBox
			// 
			resources.ApplyResources(this.connectionStateGroupBox, "connectionStateGroupBox");
			this.connectionStateGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.connectionStateGroupBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.connectionStateGroupBox.Controls.Add(this.connectionStateLabel);
			this.connectionStateGroupBox.MaximumSize = new System.Drawing.Size(156, 21);
			this.connectionStateGroupBox.Name = "connectionStateGroupBox";
			this.helpProvider1.SetShowHelp(this.connectionStateGroupBox, ((bool)(resources.GetObject("connectionStateGroupBox.ShowHelp"))));
			// 
			// connectionStateLabel
			// 
			this.connectionStateLabel.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.connectionStateLabel, "connectionStateLabel");
			this.connectionStateLabel.Name = "connectionStateLabel";
			this.helpProvider1.SetShowHelp(this.connectionStateLabel, ((bool)(resources.GetObject("connectionStateLabel.ShowHelp"))));
			// 
			// accessGroupBox
			// 
			resources.ApplyResources(this.accessGroupBox, "accessGroupBox");
			this.accessGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.accessGroupBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.accessGroupBox.Controls.Add(this.accessLabel);
			this.accessGroupBox.Name = "accessGroupBox";
			this.helpProvider1.SetShowHelp(this.accessGroupBox, ((bool)(resources.GetObject("accessGroupBox.ShowHelp"))));
			// 
			// accessLabel
			// 
			this.accessLabel.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.accessLabel, "accessLabel");
			this.accessLabel.Name = "accessLabel";
			this.helpProvider1.SetShowHelp(this.accessLabel, ((bool)(resources.GetObject("accessLabel.ShowHelp"))));
			// 
			// userNameGroupBox
			// 
			resources.ApplyResources(this.userNameGroupBox, "userNameGroupBox");
			this.userNameGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.userNameGroupBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.userNameGroupBox.Controls.Add(this.userNameLabel3);
			this.userNameGroupBox.Name = "userNameGroupBox";
			this.helpProvider1.SetShowHelp(this.userNameGroupBox, ((bool)(resources.GetObject("userNameGroupBox.ShowHelp"))));
			// 
			// userNameLabel3
			// 
			this.userNameLabel3.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.userNameLabel3, "userNameLabel3");
			this.userNameLabel3.Name = "userNameLabel3";
			this.helpProvider1.SetShowHelp(this.userNameLabel3, ((bool)(resources.GetObject("userNameLabel3.ShowHelp"))));
			// 
			// currentJobGroupBox
			// 
			resources.ApplyResources(this.currentJobGroupBox, "currentJobGroupBox");
			this.currentJobGroupBox.BackColor = System.Drawing.SystemColors.Control;
			this.currentJobGroupBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.currentJobGroupBox.Controls.Add(this.currentJobLabel);
			this.currentJobGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.currentJobGroupBox.MinimumSize = new System.Drawing.Size(147, 21);
			this.currentJobGroupBox.Name = "currentJobGroupBox";
			this.helpProvider1.SetShowHelp(this.currentJobGroupBox, ((bool)(resources.GetObject("currentJobGroupBox.ShowHelp"))));
			// 
			// currentJobLabel
			// 
			resources.ApplyResources(this.currentJobLabel, "currentJobLabel");
			this.currentJobLabel.BackColor = System.Drawing.SystemColors.Control;
			this.currentJobLabel.MinimumSize = new System.Drawing.Size(140, 19);
			this.currentJobLabel.Name = "currentJobLabel";
			this.helpProvider1.SetShowHelp(this.currentJobLabel, ((bool)(resources.GetObject("currentJobLabel.ShowHelp"))));
			// 
			// focusMetric1
			// 
			resources.ApplyResources(this.focusMetric1, "focusMetric1");
			this.focusMetric1.MinimumSize = new System.Drawing.Size(400, 53);
			this.focusMetric1.Name = "focusMetric1";
			this.helpProvider1.SetShowHelp(this.focusMetric1, ((bool)(resources.GetObject("focusMetric1.ShowHelp"))));
			// 
			// toolTip1
			// 
			this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
			// 
			// TelvarenWaferGUI
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.readButton);
			this.Controls.Add(this.txtReadResult);
			this.Controls.Add(this.lblScore);
			this.Controls.Add(this.scoreTextBox);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.connectionStateGroupBox);
			this.Controls.Add(this.userNameGroupBox);
			this.Controls.Add(this.currentJobGroupBox);
			this.Controls.Add(this.accessGroupBox);
			this.Controls.Add(this.focusMetric1);
			this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "TelvarenWaferGUI";
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			resources.ApplyResources(this, "$this");
			this.tabControl1.ResumeLayout(false);
			this.inSightNetworkTab.ResumeLayout(false);
			this.inSightNetworkTab.PerformLayout();
			this.telvarenGroupBox2.ResumeLayout(false);
			this.telvarenGroupBox2.PerformLayout();
			this.fileTab.ResumeLayout(false);
			this.ftpGroupBox.ResumeLayout(false);
			this.imageGroupBox.ResumeLayout(false);
			this.jobsGroupBox.ResumeLayout(false);
			this.setupTab.ResumeLayout(false);
			this.setupTab.PerformLayout();
			this.tabControl2.ResumeLayout(false);
			this.GeneralTab.ResumeLayout(false);
			this.GeneralTab.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.characterThresholdNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.acceptThresholdNumericUpDown)).EndInit();
			this.editSizeGroupBox.ResumeLayout(false);
			this.editSizeGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.charHeightTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.charWidthTextBox)).EndInit();
			this.lightingTab.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.lightRowsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.powerValue)).EndInit();
			this.tuningTab.ResumeLayout(false);
			this.tuningTab.PerformLayout();
			this.tuningSelectionsGroupBox.ResumeLayout(false);
			this.AdvancedTab.ResumeLayout(false);
			this.AdvancedTab.PerformLayout();
			this.ocrOptionsGroupBox.ResumeLayout(false);
			this.ocrOptionsGroupBox.PerformLayout();
			this.twoDGroupBox.ResumeLayout(false);
			this.twoDGroupBox.PerformLayout();
			this.barcodeOptionsGroupBox.ResumeLayout(false);
			this.CustomFiltersTab.ResumeLayout(false);
			this.filterListGroupBox.ResumeLayout(false);
			this.operationsGroupBox.ResumeLayout(false);
			this.operationsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.optionsTab.ResumeLayout(false);
			this.tabControl3.ResumeLayout(false);
			this.readOptionsSubTab.ResumeLayout(false);
			this.readOptionsSubTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).EndInit();
			this.IoOptionsTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
			this.LoggingOptionsTab.ResumeLayout(false);
			this.LoggingOptionsTab.PerformLayout();
			this.SerialPortTab.ResumeLayout(false);
			this.detailsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.outputTerminatorNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inputTerminatorNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fixedInputLengthNumericUpDown)).EndInit();
			this.Startup.ResumeLayout(false);
			this.startupJobGroupBox.ResumeLayout(false);
			this.startupJobGroupBox.PerformLayout();
			this.runTab.ResumeLayout(false);
			this.runSubTabControl.ResumeLayout(false);
			this.resultsTabPage.ResumeLayout(false);
			this.resultsTabPage.PerformLayout();
			this.statisticsGroupBox2.ResumeLayout(false);
			this.recoveryTabPage.ResumeLayout(false);
			this.recoveryTabPage.PerformLayout();
			this.recoveryConfigGroupBox.ResumeLayout(false);
			this.lightModeTelvarenGroupBox.ResumeLayout(false);
			this.aboutTab.ResumeLayout(false);
			this.applicationInformationGroupBox.ResumeLayout(false);
			this.applicationInformationGroupBox.PerformLayout();
			this.sensorInformationGroupBox.ResumeLayout(false);
			this.sensorInformationGroupBox.PerformLayout();
			this.supportedMarkTypesGroupBox.ResumeLayout(false);
			this.connectionStateGroupBox.ResumeLayout(false);
			this.accessGroupBox.ResumeLayout(false);
			this.userNameGroupBox.ResumeLayout(false);
			this.currentJobGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
