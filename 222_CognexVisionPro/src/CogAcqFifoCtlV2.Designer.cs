using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace Cognex.VisionPro {
	partial class CogAcqFifoCtlV2 {
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogAcqFifoCtlV2));
            this.tabPageCustomProperties = new System.Windows.Forms.TabPage();
            this.customPropertiesGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
            this.tabPageImagingDevice = new System.Windows.Forms.TabPage();
            this.grpImagingDeviceInfo = new System.Windows.Forms.GroupBox();
            this.textImagingDeviceName = new System.Windows.Forms.TextBox();
            this.lblImagingDeviceName = new System.Windows.Forms.Label();
            this.lblImagingDeviceSerial = new System.Windows.Forms.Label();
            this.textImagingDeviceSerial = new System.Windows.Forms.TextBox();
            this.grpImagingDeviceFeatures = new System.Windows.Forms.GroupBox();
            this.btnImagingDeviceWrite = new System.Windows.Forms.Button();
            this.btnImagingDeviceRead = new System.Windows.Forms.Button();
            this.lblImagingDeviceValue = new System.Windows.Forms.Label();
            this.lblImagingDeviceFeature = new System.Windows.Forms.Label();
            this.textImagingDeviceValue = new System.Windows.Forms.TextBox();
            this.textImagingDeviceFeature = new System.Windows.Forms.TextBox();
            this.btnImagingDeviceExecute = new System.Windows.Forms.Button();
            this.tabPageMisc = new System.Windows.Forms.TabPage();
            this.grpSubSampling = new System.Windows.Forms.GroupBox();
            this.cboSampleY = new System.Windows.Forms.ComboBox();
            this.cboSampleX = new System.Windows.Forms.ComboBox();
            this.lblSubSamplingSampleY = new System.Windows.Forms.Label();
            this.lblSubSamplingSampleX = new System.Windows.Forms.Label();
            this.tabPageGigE = new System.Windows.Forms.TabPage();
            this.grpImageTransferParams = new System.Windows.Forms.GroupBox();
            this.numLatencyLevel = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLatencyLevel = new System.Windows.Forms.Label();
            this.lblPacketSizeUnit = new System.Windows.Forms.Label();
            this.numPacketSize = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblTransportTimeoutUnit = new System.Windows.Forms.Label();
            this.numTransportTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblPacketSize = new System.Windows.Forms.Label();
            this.lblTransportTimeout = new System.Windows.Forms.Label();
            this.grpGigEFeatures = new System.Windows.Forms.GroupBox();
            this.btnGigEWrite = new System.Windows.Forms.Button();
            this.btnGigERead = new System.Windows.Forms.Button();
            this.lblGigEValue = new System.Windows.Forms.Label();
            this.lblGigEFeature = new System.Windows.Forms.Label();
            this.textGigEValue = new System.Windows.Forms.TextBox();
            this.textGigEFeature = new System.Windows.Forms.TextBox();
            this.btnGigEExecute = new System.Windows.Forms.Button();
            this.grpGigEInfo = new System.Windows.Forms.GroupBox();
            this.lblGigEHostAddr = new System.Windows.Forms.Label();
            this.lblGigEIPAddr = new System.Windows.Forms.Label();
            this.lblGigESerial = new System.Windows.Forms.Label();
            this.lblGigEModel = new System.Windows.Forms.Label();
            this.lblGigEFirmware = new System.Windows.Forms.Label();
            this.textGigESerial = new System.Windows.Forms.TextBox();
            this.textGigEHostAddr = new System.Windows.Forms.TextBox();
            this.textGigEModel = new System.Windows.Forms.TextBox();
            this.textGigEIPAddr = new System.Windows.Forms.TextBox();
            this.textGigEFirmware = new System.Windows.Forms.TextBox();
            this.tabPageLineScan = new System.Windows.Forms.TabPage();
            this.tabPageLookupTable = new System.Windows.Forms.TabPage();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.btnInvert = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tabPageRegion = new System.Windows.Forms.TabPage();
            this.cboROIMode = new System.Windows.Forms.ComboBox();
            this.lblROIMode = new System.Windows.Forms.Label();
            this.grpImageBuffer = new System.Windows.Forms.GroupBox();
            this.radHIPCustom = new System.Windows.Forms.RadioButton();
            this.lblHIPUnits2 = new System.Windows.Forms.Label();
            this.lblHIPUnits1 = new System.Windows.Forms.Label();
            this.radHIPRecommended = new System.Windows.Forms.RadioButton();
            this.numHardwareBuffers = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblImageBufRecommendVal = new System.Windows.Forms.Label();
            this.cboConversion = new System.Windows.Forms.ComboBox();
            this.grpRegion = new System.Windows.Forms.GroupBox();
            this.lblRegionHeight = new System.Windows.Forms.Label();
            this.lblRegionWidth = new System.Windows.Forms.Label();
            this.lblRegionOriginY = new System.Windows.Forms.Label();
            this.lblRegionOriginX = new System.Windows.Forms.Label();
            this.numRegionHeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numRegionWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numRegionY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numRegionX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblOutputPixFormat = new System.Windows.Forms.Label();
            this.tabPageStrobeTrigger = new System.Windows.Forms.TabPage();
            this.lblTriggerType = new System.Windows.Forms.Label();
            this.cboTriggerType = new System.Windows.Forms.ComboBox();
            this.lblTriggerSignal = new System.Windows.Forms.Label();
            this.cboTriggerSignal = new System.Windows.Forms.ComboBox();
            this.grpStrobe = new System.Windows.Forms.GroupBox();
            this.lblmsStrobe2 = new System.Windows.Forms.Label();
            this.lblmsStrobe1 = new System.Windows.Forms.Label();
            this.lblDelay = new System.Windows.Forms.Label();
            this.lblPulseDuration = new System.Windows.Forms.Label();
            this.chkPulseHigh = new System.Windows.Forms.CheckBox();
            this.numStrobeDelay = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numStrobePulseDuration = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkStrobeEnabled = new System.Windows.Forms.CheckBox();
            this.grpTriggerMode = new System.Windows.Forms.GroupBox();
            this.chkTriggerEnabled = new System.Windows.Forms.CheckBox();
            this.chkIgnoreMissedTrigger = new System.Windows.Forms.CheckBox();
            this.lblmsTrigger4 = new System.Windows.Forms.Label();
            this.lblmsTrigger3 = new System.Windows.Forms.Label();
            this.lblmsTrigger2 = new System.Windows.Forms.Label();
            this.lblmsTrigger1 = new System.Windows.Forms.Label();
            this.lblTriggerSettlingTime = new System.Windows.Forms.Label();
            this.lblTriggerDelay = new System.Windows.Forms.Label();
            this.lblTriggerMinimumPeriod = new System.Windows.Forms.Label();
            this.lblTriggerMinWidth = new System.Windows.Forms.Label();
            this.radSemiAuto = new System.Windows.Forms.RadioButton();
            this.radFreeRun = new System.Windows.Forms.RadioButton();
            this.radAuto = new System.Windows.Forms.RadioButton();
            this.radManual = new System.Windows.Forms.RadioButton();
            this.chkTriggerLowToHigh = new System.Windows.Forms.CheckBox();
            this.numTriggerSettlingTime = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numTriggerDelay = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numTriggerMinPeriod = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numTriggerMinWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.btnFlushFifo = new System.Windows.Forms.Button();
            this.grpCore = new System.Windows.Forms.GroupBox();
            this.picNoHardware = new System.Windows.Forms.PictureBox();
            this.cogPickVideoFormat = new Cognex.VisionPro.Implementation.Internal.CogPopupMenu();
            this.lblCameraPort = new System.Windows.Forms.Label();
            this.lblVideoFormats = new System.Windows.Forms.Label();
            this.lblFrameGrabbers = new System.Windows.Forms.Label();
            this.cboPorts = new System.Windows.Forms.ComboBox();
            this.cboFrameGrabbers = new System.Windows.Forms.ComboBox();
            this.btnCreateFifo = new System.Windows.Forms.Button();
            this.lblNoHardware = new System.Windows.Forms.Label();
            this.chkTimeout = new System.Windows.Forms.CheckBox();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.LabelSerialNumber = new System.Windows.Forms.Label();
            this.lblmsTimeout = new System.Windows.Forms.Label();
            this.lblmsExposure = new System.Windows.Forms.Label();
            this.lblContrast = new System.Windows.Forms.Label();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.lblChannelCount = new System.Windows.Forms.Label();
            this.LabelChannelCount = new System.Windows.Forms.Label();
            this.lblExposure = new System.Windows.Forms.Label();
            this.numTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numContrast = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numBrightness = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numExposure = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageDisplacementSensor = new System.Windows.Forms.TabPage();
            this.gbAcquisitionWizard = new System.Windows.Forms.GroupBox();
            this.DisplacementSensorTabPictureBox = new System.Windows.Forms.PictureBox();
            this.lblWizardDescription = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.btnLaunchAcqWizard = new System.Windows.Forms.Button();
            this.cboLaserMode = new System.Windows.Forms.ComboBox();
            this.lblLaser = new System.Windows.Forms.Label();
            this.tabPageCalibration = new System.Windows.Forms.TabPage();
            this.lblTrain2D = new System.Windows.Forms.Label();
            this.lblTrain3D = new System.Windows.Forms.Label();
            this.txtCalibratedSpaceName3D = new System.Windows.Forms.TextBox();
            this.chkSelectCalibratedSpace2D = new System.Windows.Forms.CheckBox();
            this.lblCalibratedSpaceName3D = new System.Windows.Forms.Label();
            this.grpFieldCal = new System.Windows.Forms.GroupBox();
            this.numRangeScaleY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblFileError = new System.Windows.Forms.Label();
            this.lblSelectedSensor = new System.Windows.Forms.Label();
            this.lblPrimaryCalibratedSpace3D = new System.Windows.Forms.Label();
            this.cboPrimaryCalibratedSpace3D = new System.Windows.Forms.ComboBox();
            this.cboSensor = new System.Windows.Forms.ComboBox();
            this.txtSensorID = new System.Windows.Forms.TextBox();
            this.lblSensorID = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblZ = new System.Windows.Forms.Label();
            this.chkReRender = new System.Windows.Forms.CheckBox();
            this.lblY = new System.Windows.Forms.Label();
            this.btbBrowseFieldCalDataFile = new System.Windows.Forms.Button();
            this.numScaleZ = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.txtFieldCalDataFile = new System.Windows.Forms.TextBox();
            this.numScaleY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblCalibrationDataFile = new System.Windows.Forms.Label();
            this.numScaleX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblX = new System.Windows.Forms.Label();
            this.chkUseDefaultScales = new System.Windows.Forms.CheckBox();
            this.txtCalibratedSpaceName2D = new System.Windows.Forms.TextBox();
            this.lblCalibratedSpaceName2D = new System.Windows.Forms.Label();
            this.chkEnableFieldCalibration = new System.Windows.Forms.CheckBox();
            this.tabPageGenTL = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownGenTLBuffers = new System.Windows.Forms.NumericUpDown();
            this.grpGenTLInfo = new System.Windows.Forms.GroupBox();
            this.textGenTLName = new System.Windows.Forms.TextBox();
            this.lblGenTLName = new System.Windows.Forms.Label();
            this.lblGenTLTransport = new System.Windows.Forms.Label();
            this.textGenTLTransport = new System.Windows.Forms.TextBox();
            this.lblGenTLSerial = new System.Windows.Forms.Label();
            this.textGenTLSerial = new System.Windows.Forms.TextBox();
            this.grpGenTLFeatures = new System.Windows.Forms.GroupBox();
            this.btnGenTLWrite = new System.Windows.Forms.Button();
            this.btnGenTLRead = new System.Windows.Forms.Button();
            this.lblGenTLValue = new System.Windows.Forms.Label();
            this.lblGenTLFeature = new System.Windows.Forms.Label();
            this.textGenTLValue = new System.Windows.Forms.TextBox();
            this.textGenTLFeature = new System.Windows.Forms.TextBox();
            this.bntGenTLExecute = new System.Windows.Forms.Button();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.pnlTrevistaWizard = new System.Windows.Forms.Panel();
            this.btnLaunchTrevistaWizard = new System.Windows.Forms.Button();
            this.tabPageCustomProperties.SuspendLayout();
            this.tabPageImagingDevice.SuspendLayout();
            this.grpImagingDeviceInfo.SuspendLayout();
            this.grpImagingDeviceFeatures.SuspendLayout();
            this.tabPageMisc.SuspendLayout();
            this.grpSubSampling.SuspendLayout();
            this.tabPageGigE.SuspendLayout();
            this.grpImageTransferParams.SuspendLayout();
            this.grpGigEFeatures.SuspendLayout();
            this.grpGigEInfo.SuspendLayout();
            this.tabPageLookupTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.tabPageRegion.SuspendLayout();
            this.grpImageBuffer.SuspendLayout();
            this.grpRegion.SuspendLayout();
            this.tabPageStrobeTrigger.SuspendLayout();
            this.grpStrobe.SuspendLayout();
            this.grpTriggerMode.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.grpCore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNoHardware)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageDisplacementSensor.SuspendLayout();
            this.gbAcquisitionWizard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisplacementSensorTabPictureBox)).BeginInit();
            this.tabPageCalibration.SuspendLayout();
            this.grpFieldCal.SuspendLayout();
            this.tabPageGenTL.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGenTLBuffers)).BeginInit();
            this.grpGenTLInfo.SuspendLayout();
            this.grpGenTLFeatures.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.pnlTrevistaWizard.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageCustomProperties
            // 
            this.tabPageCustomProperties.Controls.Add(this.customPropertiesGrid);
            this.tabPageCustomProperties.Location = new System.Drawing.Point(4, 22);
            this.tabPageCustomProperties.Name = "tabPageCustomProperties";
            this.tabPageCustomProperties.Size = new System.Drawing.Size(548, 334);
            this.tabPageCustomProperties.TabIndex = 10;
            this.tabPageCustomProperties.Text = "~Custom Properties";
            this.tabPageCustomProperties.UseVisualStyleBackColor = true;
            // 
            // customPropertiesGrid
            // 
            this.customPropertiesGrid.AdditionMenu = null;
            this.customPropertiesGrid.ForceDisableAdd = false;
            this.customPropertiesGrid.ForceDisableDown = false;
            this.customPropertiesGrid.ForceDisableRemove = false;
            this.customPropertiesGrid.ForceDisableToolStrip = false;
            this.customPropertiesGrid.ForceDisableUp = false;
            this.customPropertiesGrid.ItemWrapper = null;
            this.customPropertiesGrid.Location = new System.Drawing.Point(16, 16);
            this.customPropertiesGrid.Name = "customPropertiesGrid";
            this.customPropertiesGrid.SingleThreadedMode = false;
            this.customPropertiesGrid.Size = new System.Drawing.Size(507, 296);
            this.customPropertiesGrid.TabIndex = 0;
            this.customPropertiesGrid.ToolStripVisible = true;
            // 
            // tabPageImagingDevice
            // 
            this.tabPageImagingDevice.Controls.Add(this.grpImagingDeviceInfo);
            this.tabPageImagingDevice.Controls.Add(this.grpImagingDeviceFeatures);
            this.tabPageImagingDevice.Location = new System.Drawing.Point(4, 22);
            this.tabPageImagingDevice.Name = "tabPageImagingDevice";
            this.tabPageImagingDevice.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImagingDevice.Size = new System.Drawing.Size(548, 334);
            this.tabPageImagingDevice.TabIndex = 9;
            this.tabPageImagingDevice.Text = "Imaging Device";
            this.tabPageImagingDevice.UseVisualStyleBackColor = true;
            // 
            // grpImagingDeviceInfo
            // 
            this.grpImagingDeviceInfo.Controls.Add(this.textImagingDeviceName);
            this.grpImagingDeviceInfo.Controls.Add(this.lblImagingDeviceName);
            this.grpImagingDeviceInfo.Controls.Add(this.lblImagingDeviceSerial);
            this.grpImagingDeviceInfo.Controls.Add(this.textImagingDeviceSerial);
            this.grpImagingDeviceInfo.Location = new System.Drawing.Point(15, 16);
            this.grpImagingDeviceInfo.Name = "grpImagingDeviceInfo";
            this.grpImagingDeviceInfo.Size = new System.Drawing.Size(471, 87);
            this.grpImagingDeviceInfo.TabIndex = 24;
            this.grpImagingDeviceInfo.TabStop = false;
            this.grpImagingDeviceInfo.Text = "Camera Information";
            // 
            // textImagingDeviceName
            // 
            this.textImagingDeviceName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textImagingDeviceName.Location = new System.Drawing.Point(152, 28);
            this.textImagingDeviceName.Name = "textImagingDeviceName";
            this.textImagingDeviceName.ReadOnly = true;
            this.textImagingDeviceName.Size = new System.Drawing.Size(142, 13);
            this.textImagingDeviceName.TabIndex = 10;
            // 
            // lblImagingDeviceName
            // 
            this.lblImagingDeviceName.AutoSize = true;
            this.lblImagingDeviceName.Location = new System.Drawing.Point(9, 28);
            this.lblImagingDeviceName.Name = "lblImagingDeviceName";
            this.lblImagingDeviceName.Size = new System.Drawing.Size(38, 13);
            this.lblImagingDeviceName.TabIndex = 9;
            this.lblImagingDeviceName.Text = "Name:";
            // 
            // lblImagingDeviceSerial
            // 
            this.lblImagingDeviceSerial.AutoSize = true;
            this.lblImagingDeviceSerial.Location = new System.Drawing.Point(9, 57);
            this.lblImagingDeviceSerial.Name = "lblImagingDeviceSerial";
            this.lblImagingDeviceSerial.Size = new System.Drawing.Size(76, 13);
            this.lblImagingDeviceSerial.TabIndex = 7;
            this.lblImagingDeviceSerial.Text = "Serial Number:";
            // 
            // textImagingDeviceSerial
            // 
            this.textImagingDeviceSerial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textImagingDeviceSerial.Location = new System.Drawing.Point(152, 57);
            this.textImagingDeviceSerial.Name = "textImagingDeviceSerial";
            this.textImagingDeviceSerial.ReadOnly = true;
            this.textImagingDeviceSerial.Size = new System.Drawing.Size(142, 13);
            this.textImagingDeviceSerial.TabIndex = 8;
            // 
            // grpImagingDeviceFeatures
            // 
            this.grpImagingDeviceFeatures.Controls.Add(this.btnImagingDeviceWrite);
            this.grpImagingDeviceFeatures.Controls.Add(this.btnImagingDeviceRead);
            this.grpImagingDeviceFeatures.Controls.Add(this.lblImagingDeviceValue);
            this.grpImagingDeviceFeatures.Controls.Add(this.lblImagingDeviceFeature);
            this.grpImagingDeviceFeatures.Controls.Add(this.textImagingDeviceValue);
            this.grpImagingDeviceFeatures.Controls.Add(this.textImagingDeviceFeature);
            this.grpImagingDeviceFeatures.Controls.Add(this.btnImagingDeviceExecute);
            this.grpImagingDeviceFeatures.Location = new System.Drawing.Point(15, 158);
            this.grpImagingDeviceFeatures.Name = "grpImagingDeviceFeatures";
            this.grpImagingDeviceFeatures.Size = new System.Drawing.Size(294, 121);
            this.grpImagingDeviceFeatures.TabIndex = 25;
            this.grpImagingDeviceFeatures.TabStop = false;
            this.grpImagingDeviceFeatures.Text = "Feature Access";
            // 
            // btnImagingDeviceWrite
            // 
            this.btnImagingDeviceWrite.Location = new System.Drawing.Point(105, 76);
            this.btnImagingDeviceWrite.Name = "btnImagingDeviceWrite";
            this.btnImagingDeviceWrite.Size = new System.Drawing.Size(84, 30);
            this.btnImagingDeviceWrite.TabIndex = 27;
            this.btnImagingDeviceWrite.Text = "Write";
            this.btnImagingDeviceWrite.UseVisualStyleBackColor = true;
            this.btnImagingDeviceWrite.Click += new System.EventHandler(this.btnImagingDeviceWrite_Click);
            // 
            // btnImagingDeviceRead
            // 
            this.btnImagingDeviceRead.Location = new System.Drawing.Point(15, 76);
            this.btnImagingDeviceRead.Name = "btnImagingDeviceRead";
            this.btnImagingDeviceRead.Size = new System.Drawing.Size(84, 30);
            this.btnImagingDeviceRead.TabIndex = 25;
            this.btnImagingDeviceRead.Text = "Read";
            this.btnImagingDeviceRead.UseVisualStyleBackColor = true;
            this.btnImagingDeviceRead.Click += new System.EventHandler(this.btnImagingDeviceRead_Click);
            // 
            // lblImagingDeviceValue
            // 
            this.lblImagingDeviceValue.AutoSize = true;
            this.lblImagingDeviceValue.Location = new System.Drawing.Point(18, 44);
            this.lblImagingDeviceValue.Name = "lblImagingDeviceValue";
            this.lblImagingDeviceValue.Size = new System.Drawing.Size(37, 13);
            this.lblImagingDeviceValue.TabIndex = 24;
            this.lblImagingDeviceValue.Text = "Value:";
            // 
            // lblImagingDeviceFeature
            // 
            this.lblImagingDeviceFeature.AutoSize = true;
            this.lblImagingDeviceFeature.Location = new System.Drawing.Point(18, 18);
            this.lblImagingDeviceFeature.Name = "lblImagingDeviceFeature";
            this.lblImagingDeviceFeature.Size = new System.Drawing.Size(46, 13);
            this.lblImagingDeviceFeature.TabIndex = 23;
            this.lblImagingDeviceFeature.Text = "Feature:";
            // 
            // textImagingDeviceValue
            // 
            this.textImagingDeviceValue.Location = new System.Drawing.Point(96, 41);
            this.textImagingDeviceValue.Name = "textImagingDeviceValue";
            this.textImagingDeviceValue.Size = new System.Drawing.Size(183, 20);
            this.textImagingDeviceValue.TabIndex = 22;
            // 
            // textImagingDeviceFeature
            // 
            this.textImagingDeviceFeature.Location = new System.Drawing.Point(96, 15);
            this.textImagingDeviceFeature.Name = "textImagingDeviceFeature";
            this.textImagingDeviceFeature.Size = new System.Drawing.Size(183, 20);
            this.textImagingDeviceFeature.TabIndex = 21;
            // 
            // btnImagingDeviceExecute
            // 
            this.btnImagingDeviceExecute.Location = new System.Drawing.Point(195, 76);
            this.btnImagingDeviceExecute.Name = "btnImagingDeviceExecute";
            this.btnImagingDeviceExecute.Size = new System.Drawing.Size(84, 30);
            this.btnImagingDeviceExecute.TabIndex = 30;
            this.btnImagingDeviceExecute.Text = "Execute";
            this.btnImagingDeviceExecute.UseVisualStyleBackColor = true;
            this.btnImagingDeviceExecute.Click += new System.EventHandler(this.btnImagingDeviceExecute_Click);
            // 
            // tabPageMisc
            // 
            this.tabPageMisc.Controls.Add(this.grpSubSampling);
            this.tabPageMisc.Location = new System.Drawing.Point(4, 22);
            this.tabPageMisc.Name = "tabPageMisc";
            this.tabPageMisc.Size = new System.Drawing.Size(548, 334);
            this.tabPageMisc.TabIndex = 6;
            this.tabPageMisc.Text = "Misc";
            this.tabPageMisc.UseVisualStyleBackColor = true;
            this.tabPageMisc.Visible = false;
            // 
            // grpSubSampling
            // 
            this.grpSubSampling.Controls.Add(this.cboSampleY);
            this.grpSubSampling.Controls.Add(this.cboSampleX);
            this.grpSubSampling.Controls.Add(this.lblSubSamplingSampleY);
            this.grpSubSampling.Controls.Add(this.lblSubSamplingSampleX);
            this.grpSubSampling.Location = new System.Drawing.Point(4, 110);
            this.grpSubSampling.Name = "grpSubSampling";
            this.grpSubSampling.Size = new System.Drawing.Size(502, 58);
            this.grpSubSampling.TabIndex = 2;
            this.grpSubSampling.TabStop = false;
            this.grpSubSampling.Text = "SubSampling";
            // 
            // cboSampleY
            // 
            this.mPropertyProvider.SetPath(this.cboSampleY, "OwnedSampleParams.SampleY");
            this.cboSampleY.Location = new System.Drawing.Point(316, 32);
            this.cboSampleY.Name = "cboSampleY";
            this.mPropertyProvider.SetSubjectInUseMode(this.cboSampleY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.cboSampleY.Size = new System.Drawing.Size(132, 21);
            this.cboSampleY.TabIndex = 3;
            // 
            // cboSampleX
            // 
            this.cboSampleX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mPropertyProvider.SetPath(this.cboSampleX, "OwnedSampleParams.SampleX");
            this.cboSampleX.Location = new System.Drawing.Point(98, 30);
            this.cboSampleX.Name = "cboSampleX";
            this.mPropertyProvider.SetSubjectInUseMode(this.cboSampleX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.cboSampleX.Size = new System.Drawing.Size(132, 21);
            this.cboSampleX.TabIndex = 2;
            // 
            // lblSubSamplingSampleY
            // 
            this.lblSubSamplingSampleY.AutoSize = true;
            this.lblSubSamplingSampleY.Location = new System.Drawing.Point(318, 12);
            this.lblSubSamplingSampleY.Name = "lblSubSamplingSampleY";
            this.lblSubSamplingSampleY.Size = new System.Drawing.Size(52, 13);
            this.lblSubSamplingSampleY.TabIndex = 1;
            this.lblSubSamplingSampleY.Text = "SampleY:";
            // 
            // lblSubSamplingSampleX
            // 
            this.lblSubSamplingSampleX.AutoSize = true;
            this.lblSubSamplingSampleX.Location = new System.Drawing.Point(94, 12);
            this.lblSubSamplingSampleX.Name = "lblSubSamplingSampleX";
            this.lblSubSamplingSampleX.Size = new System.Drawing.Size(52, 13);
            this.lblSubSamplingSampleX.TabIndex = 0;
            this.lblSubSamplingSampleX.Text = "SampleX:";
            // 
            // tabPageGigE
            // 
            this.tabPageGigE.Controls.Add(this.grpImageTransferParams);
            this.tabPageGigE.Controls.Add(this.grpGigEFeatures);
            this.tabPageGigE.Controls.Add(this.grpGigEInfo);
            this.tabPageGigE.Location = new System.Drawing.Point(4, 22);
            this.tabPageGigE.Name = "tabPageGigE";
            this.tabPageGigE.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGigE.Size = new System.Drawing.Size(548, 334);
            this.tabPageGigE.TabIndex = 8;
            this.tabPageGigE.Text = "GigE";
            this.tabPageGigE.UseVisualStyleBackColor = true;
            // 
            // grpImageTransferParams
            // 
            this.grpImageTransferParams.Controls.Add(this.numLatencyLevel);
            this.grpImageTransferParams.Controls.Add(this.lblLatencyLevel);
            this.grpImageTransferParams.Controls.Add(this.lblPacketSizeUnit);
            this.grpImageTransferParams.Controls.Add(this.numPacketSize);
            this.grpImageTransferParams.Controls.Add(this.lblTransportTimeoutUnit);
            this.grpImageTransferParams.Controls.Add(this.numTransportTimeout);
            this.grpImageTransferParams.Controls.Add(this.lblPacketSize);
            this.grpImageTransferParams.Controls.Add(this.lblTransportTimeout);
            this.grpImageTransferParams.Location = new System.Drawing.Point(12, 251);
            this.grpImageTransferParams.Name = "grpImageTransferParams";
            this.grpImageTransferParams.Size = new System.Drawing.Size(533, 80);
            this.grpImageTransferParams.TabIndex = 26;
            this.grpImageTransferParams.TabStop = false;
            this.grpImageTransferParams.Text = "Image Transfer Parameters";
            // 
            // numLatencyLevel
            // 
            this.numLatencyLevel.FormatString = "";
            this.numLatencyLevel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numLatencyLevel.Location = new System.Drawing.Point(440, 30);
            this.numLatencyLevel.Maximum = 3;
            this.numLatencyLevel.Minimum = 0;
            this.numLatencyLevel.Name = "numLatencyLevel";
            this.mPropertyProvider.SetPath(this.numLatencyLevel, "OwnedGigEVisionTransportParams.LatencyLevel");
            this.numLatencyLevel.Size = new System.Drawing.Size(61, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numLatencyLevel, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numLatencyLevel.TabIndex = 44;
            this.numLatencyLevel.Value = 1;
            // 
            // lblLatencyLevel
            // 
            this.lblLatencyLevel.AutoSize = true;
            this.lblLatencyLevel.Location = new System.Drawing.Point(282, 30);
            this.lblLatencyLevel.Name = "lblLatencyLevel";
            this.lblLatencyLevel.Size = new System.Drawing.Size(77, 13);
            this.lblLatencyLevel.TabIndex = 42;
            this.lblLatencyLevel.Text = "Latency Level:";
            this.lblLatencyLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPacketSizeUnit
            // 
            this.lblPacketSizeUnit.Location = new System.Drawing.Point(217, 57);
            this.lblPacketSizeUnit.Name = "lblPacketSizeUnit";
            this.lblPacketSizeUnit.Size = new System.Drawing.Size(35, 18);
            this.lblPacketSizeUnit.TabIndex = 40;
            this.lblPacketSizeUnit.Text = "bytes";
            // 
            // numPacketSize
            // 
            this.numPacketSize.FormatString = "";
            this.numPacketSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numPacketSize.Location = new System.Drawing.Point(119, 55);
            this.numPacketSize.Maximum = 1E+308;
            this.numPacketSize.Minimum = 1;
            this.numPacketSize.Name = "numPacketSize";
            this.mPropertyProvider.SetPath(this.numPacketSize, "OwnedGigEVisionTransportParams.PacketSize");
            this.numPacketSize.Size = new System.Drawing.Size(96, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPacketSize, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numPacketSize.TabIndex = 39;
            this.numPacketSize.Value = 1;
            // 
            // lblTransportTimeoutUnit
            // 
            this.lblTransportTimeoutUnit.Location = new System.Drawing.Point(217, 30);
            this.lblTransportTimeoutUnit.Name = "lblTransportTimeoutUnit";
            this.lblTransportTimeoutUnit.Size = new System.Drawing.Size(59, 13);
            this.lblTransportTimeoutUnit.TabIndex = 38;
            this.lblTransportTimeoutUnit.Text = "ms";
            // 
            // numTransportTimeout
            // 
            this.numTransportTimeout.Location = new System.Drawing.Point(119, 28);
            this.numTransportTimeout.Minimum = 0;
            this.numTransportTimeout.Name = "numTransportTimeout";
            this.mPropertyProvider.SetPath(this.numTransportTimeout, "OwnedGigEVisionTransportParams.TransportTimeout");
            this.numTransportTimeout.Size = new System.Drawing.Size(96, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTransportTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numTransportTimeout.TabIndex = 37;
            // 
            // lblPacketSize
            // 
            this.lblPacketSize.AutoSize = true;
            this.lblPacketSize.Location = new System.Drawing.Point(6, 57);
            this.lblPacketSize.Name = "lblPacketSize";
            this.lblPacketSize.Size = new System.Drawing.Size(67, 13);
            this.lblPacketSize.TabIndex = 36;
            this.lblPacketSize.Text = "Packet Size:";
            this.lblPacketSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTransportTimeout
            // 
            this.lblTransportTimeout.AutoSize = true;
            this.lblTransportTimeout.Location = new System.Drawing.Point(5, 28);
            this.lblTransportTimeout.Name = "lblTransportTimeout";
            this.lblTransportTimeout.Size = new System.Drawing.Size(96, 13);
            this.lblTransportTimeout.TabIndex = 35;
            this.lblTransportTimeout.Text = "Transport Timeout:";
            this.lblTransportTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpGigEFeatures
            // 
            this.grpGigEFeatures.Controls.Add(this.btnGigEWrite);
            this.grpGigEFeatures.Controls.Add(this.btnGigERead);
            this.grpGigEFeatures.Controls.Add(this.lblGigEValue);
            this.grpGigEFeatures.Controls.Add(this.lblGigEFeature);
            this.grpGigEFeatures.Controls.Add(this.textGigEValue);
            this.grpGigEFeatures.Controls.Add(this.textGigEFeature);
            this.grpGigEFeatures.Controls.Add(this.btnGigEExecute);
            this.grpGigEFeatures.Location = new System.Drawing.Point(12, 144);
            this.grpGigEFeatures.Name = "grpGigEFeatures";
            this.grpGigEFeatures.Size = new System.Drawing.Size(294, 105);
            this.grpGigEFeatures.TabIndex = 25;
            this.grpGigEFeatures.TabStop = false;
            this.grpGigEFeatures.Text = "Feature Access";
            // 
            // btnGigEWrite
            // 
            this.btnGigEWrite.Location = new System.Drawing.Point(105, 71);
            this.btnGigEWrite.Name = "btnGigEWrite";
            this.btnGigEWrite.Size = new System.Drawing.Size(84, 30);
            this.btnGigEWrite.TabIndex = 20;
            this.btnGigEWrite.Text = "Write";
            this.btnGigEWrite.UseVisualStyleBackColor = true;
            this.btnGigEWrite.Click += new System.EventHandler(this.GigEWriteButton_Click);
            // 
            // btnGigERead
            // 
            this.btnGigERead.Location = new System.Drawing.Point(15, 71);
            this.btnGigERead.Name = "btnGigERead";
            this.btnGigERead.Size = new System.Drawing.Size(84, 30);
            this.btnGigERead.TabIndex = 19;
            this.btnGigERead.Text = "Read";
            this.btnGigERead.UseVisualStyleBackColor = true;
            this.btnGigERead.Click += new System.EventHandler(this.GigEReadButton_Click);
            // 
            // lblGigEValue
            // 
            this.lblGigEValue.AutoSize = true;
            this.lblGigEValue.Location = new System.Drawing.Point(18, 48);
            this.lblGigEValue.Name = "lblGigEValue";
            this.lblGigEValue.Size = new System.Drawing.Size(37, 13);
            this.lblGigEValue.TabIndex = 18;
            this.lblGigEValue.Text = "Value:";
            // 
            // lblGigEFeature
            // 
            this.lblGigEFeature.AutoSize = true;
            this.lblGigEFeature.Location = new System.Drawing.Point(18, 22);
            this.lblGigEFeature.Name = "lblGigEFeature";
            this.lblGigEFeature.Size = new System.Drawing.Size(46, 13);
            this.lblGigEFeature.TabIndex = 17;
            this.lblGigEFeature.Text = "Feature:";
            // 
            // textGigEValue
            // 
            this.textGigEValue.Location = new System.Drawing.Point(96, 45);
            this.textGigEValue.Name = "textGigEValue";
            this.textGigEValue.Size = new System.Drawing.Size(183, 20);
            this.textGigEValue.TabIndex = 16;
            // 
            // textGigEFeature
            // 
            this.textGigEFeature.Location = new System.Drawing.Point(96, 19);
            this.textGigEFeature.Name = "textGigEFeature";
            this.textGigEFeature.Size = new System.Drawing.Size(183, 20);
            this.textGigEFeature.TabIndex = 15;
            // 
            // btnGigEExecute
            // 
            this.btnGigEExecute.Location = new System.Drawing.Point(195, 71);
            this.btnGigEExecute.Name = "btnGigEExecute";
            this.btnGigEExecute.Size = new System.Drawing.Size(84, 30);
            this.btnGigEExecute.TabIndex = 21;
            this.btnGigEExecute.Text = "Execute";
            this.btnGigEExecute.UseVisualStyleBackColor = true;
            this.btnGigEExecute.Click += new System.EventHandler(this.GigEExecuteButton_Click);
            // 
            // grpGigEInfo
            // 
            this.grpGigEInfo.Controls.Add(this.lblGigEHostAddr);
            this.grpGigEInfo.Controls.Add(this.lblGigEIPAddr);
            this.grpGigEInfo.Controls.Add(this.lblGigESerial);
            this.grpGigEInfo.Controls.Add(this.lblGigEModel);
            this.grpGigEInfo.Controls.Add(this.lblGigEFirmware);
            this.grpGigEInfo.Controls.Add(this.textGigESerial);
            this.grpGigEInfo.Controls.Add(this.textGigEHostAddr);
            this.grpGigEInfo.Controls.Add(this.textGigEModel);
            this.grpGigEInfo.Controls.Add(this.textGigEIPAddr);
            this.grpGigEInfo.Controls.Add(this.textGigEFirmware);
            this.grpGigEInfo.Location = new System.Drawing.Point(12, 4);
            this.grpGigEInfo.Name = "grpGigEInfo";
            this.grpGigEInfo.Size = new System.Drawing.Size(471, 136);
            this.grpGigEInfo.TabIndex = 24;
            this.grpGigEInfo.TabStop = false;
            this.grpGigEInfo.Text = "Camera Information";
            // 
            // lblGigEHostAddr
            // 
            this.lblGigEHostAddr.AutoSize = true;
            this.lblGigEHostAddr.Location = new System.Drawing.Point(9, 111);
            this.lblGigEHostAddr.Name = "lblGigEHostAddr";
            this.lblGigEHostAddr.Size = new System.Drawing.Size(101, 13);
            this.lblGigEHostAddr.TabIndex = 13;
            this.lblGigEHostAddr.Text = "Adapter IP Address:";
            // 
            // lblGigEIPAddr
            // 
            this.lblGigEIPAddr.AutoSize = true;
            this.lblGigEIPAddr.Location = new System.Drawing.Point(9, 88);
            this.lblGigEIPAddr.Name = "lblGigEIPAddr";
            this.lblGigEIPAddr.Size = new System.Drawing.Size(100, 13);
            this.lblGigEIPAddr.TabIndex = 13;
            this.lblGigEIPAddr.Text = "Camera IP Address:";
            // 
            // lblGigESerial
            // 
            this.lblGigESerial.AutoSize = true;
            this.lblGigESerial.Location = new System.Drawing.Point(9, 42);
            this.lblGigESerial.Name = "lblGigESerial";
            this.lblGigESerial.Size = new System.Drawing.Size(76, 13);
            this.lblGigESerial.TabIndex = 5;
            this.lblGigESerial.Text = "Serial Number:";
            // 
            // lblGigEModel
            // 
            this.lblGigEModel.AutoSize = true;
            this.lblGigEModel.Location = new System.Drawing.Point(9, 19);
            this.lblGigEModel.Name = "lblGigEModel";
            this.lblGigEModel.Size = new System.Drawing.Size(39, 13);
            this.lblGigEModel.TabIndex = 5;
            this.lblGigEModel.Text = "Model:";
            // 
            // lblGigEFirmware
            // 
            this.lblGigEFirmware.AutoSize = true;
            this.lblGigEFirmware.Location = new System.Drawing.Point(9, 65);
            this.lblGigEFirmware.Name = "lblGigEFirmware";
            this.lblGigEFirmware.Size = new System.Drawing.Size(52, 13);
            this.lblGigEFirmware.TabIndex = 12;
            this.lblGigEFirmware.Text = "Firmware:";
            // 
            // textGigESerial
            // 
            this.textGigESerial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGigESerial.Location = new System.Drawing.Point(152, 42);
            this.textGigESerial.Name = "textGigESerial";
            this.textGigESerial.ReadOnly = true;
            this.textGigESerial.Size = new System.Drawing.Size(142, 13);
            this.textGigESerial.TabIndex = 6;
            // 
            // textGigEHostAddr
            // 
            this.textGigEHostAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGigEHostAddr.Location = new System.Drawing.Point(152, 111);
            this.textGigEHostAddr.Name = "textGigEHostAddr";
            this.textGigEHostAddr.ReadOnly = true;
            this.textGigEHostAddr.Size = new System.Drawing.Size(115, 13);
            this.textGigEHostAddr.TabIndex = 11;
            // 
            // textGigEModel
            // 
            this.textGigEModel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGigEModel.Location = new System.Drawing.Point(152, 19);
            this.textGigEModel.Name = "textGigEModel";
            this.textGigEModel.ReadOnly = true;
            this.textGigEModel.Size = new System.Drawing.Size(142, 13);
            this.textGigEModel.TabIndex = 6;
            // 
            // textGigEIPAddr
            // 
            this.textGigEIPAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGigEIPAddr.Location = new System.Drawing.Point(152, 88);
            this.textGigEIPAddr.Name = "textGigEIPAddr";
            this.textGigEIPAddr.ReadOnly = true;
            this.textGigEIPAddr.Size = new System.Drawing.Size(115, 13);
            this.textGigEIPAddr.TabIndex = 11;
            // 
            // textGigEFirmware
            // 
            this.textGigEFirmware.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGigEFirmware.Location = new System.Drawing.Point(152, 65);
            this.textGigEFirmware.Name = "textGigEFirmware";
            this.textGigEFirmware.ReadOnly = true;
            this.textGigEFirmware.Size = new System.Drawing.Size(298, 13);
            this.textGigEFirmware.TabIndex = 9;
            // 
            // tabPageLineScan
            // 
            this.tabPageLineScan.Location = new System.Drawing.Point(4, 22);
            this.tabPageLineScan.Name = "tabPageLineScan";
            this.tabPageLineScan.Size = new System.Drawing.Size(548, 334);
            this.tabPageLineScan.TabIndex = 5;
            this.tabPageLineScan.Text = "LineScan";
            this.tabPageLineScan.UseVisualStyleBackColor = true;
            this.tabPageLineScan.Visible = false;
            // 
            // tabPageLookupTable
            // 
            this.tabPageLookupTable.Controls.Add(this.dataGrid1);
            this.tabPageLookupTable.Controls.Add(this.btnInvert);
            this.tabPageLookupTable.Controls.Add(this.btnReset);
            this.tabPageLookupTable.Location = new System.Drawing.Point(4, 22);
            this.tabPageLookupTable.Name = "tabPageLookupTable";
            this.tabPageLookupTable.Size = new System.Drawing.Size(548, 334);
            this.tabPageLookupTable.TabIndex = 4;
            this.tabPageLookupTable.Text = "Lookup Table";
            this.tabPageLookupTable.UseVisualStyleBackColor = true;
            this.tabPageLookupTable.Visible = false;
            // 
            // dataGrid1
            // 
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(128, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(185, 304);
            this.dataGrid1.TabIndex = 5;
            // 
            // btnInvert
            // 
            this.btnInvert.Location = new System.Drawing.Point(24, 80);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(80, 34);
            this.btnInvert.TabIndex = 3;
            this.btnInvert.Text = "Invert";
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(24, 152);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(80, 34);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // tabPageRegion
            // 
            this.tabPageRegion.Controls.Add(this.cboROIMode);
            this.tabPageRegion.Controls.Add(this.lblROIMode);
            this.tabPageRegion.Controls.Add(this.grpImageBuffer);
            this.tabPageRegion.Controls.Add(this.cboConversion);
            this.tabPageRegion.Controls.Add(this.grpRegion);
            this.tabPageRegion.Controls.Add(this.lblOutputPixFormat);
            this.tabPageRegion.Location = new System.Drawing.Point(4, 22);
            this.tabPageRegion.Name = "tabPageRegion";
            this.tabPageRegion.Size = new System.Drawing.Size(548, 334);
            this.tabPageRegion.TabIndex = 3;
            this.tabPageRegion.Text = "Image";
            this.tabPageRegion.UseVisualStyleBackColor = true;
            this.tabPageRegion.Visible = false;
            // 
            // cboROIMode
            // 
            this.cboROIMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboROIMode.Items.AddRange(new object[] {
            "Grey 8",
            "RGB Planar",
            "Raw"});
            this.mPropertyProvider.SetPath(this.cboROIMode, "OwnedROIParams.ROIMode");
            this.cboROIMode.Location = new System.Drawing.Point(286, 105);
            this.cboROIMode.Name = "cboROIMode";
            this.mPropertyProvider.SetSubjectInUseMode(this.cboROIMode, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.cboROIMode.Size = new System.Drawing.Size(248, 21);
            this.cboROIMode.TabIndex = 60;
            this.cboROIMode.Visible = false;
            // 
            // lblROIMode
            // 
            this.lblROIMode.AutoSize = true;
            this.lblROIMode.Location = new System.Drawing.Point(286, 86);
            this.lblROIMode.Name = "lblROIMode";
            this.lblROIMode.Size = new System.Drawing.Size(59, 13);
            this.lblROIMode.TabIndex = 37;
            this.lblROIMode.Text = "ROI Mode:";
            this.lblROIMode.Visible = false;
            // 
            // grpImageBuffer
            // 
            this.grpImageBuffer.Controls.Add(this.radHIPCustom);
            this.grpImageBuffer.Controls.Add(this.lblHIPUnits2);
            this.grpImageBuffer.Controls.Add(this.lblHIPUnits1);
            this.grpImageBuffer.Controls.Add(this.radHIPRecommended);
            this.grpImageBuffer.Controls.Add(this.numHardwareBuffers);
            this.grpImageBuffer.Controls.Add(this.lblImageBufRecommendVal);
            this.grpImageBuffer.Location = new System.Drawing.Point(8, 174);
            this.grpImageBuffer.Name = "grpImageBuffer";
            this.grpImageBuffer.Size = new System.Drawing.Size(488, 67);
            this.grpImageBuffer.TabIndex = 36;
            this.grpImageBuffer.TabStop = false;
            this.grpImageBuffer.Text = "MVS-8600 Image Pool:";
            // 
            // radHIPCustom
            // 
            this.radHIPCustom.AutoSize = true;
            this.radHIPCustom.Location = new System.Drawing.Point(9, 42);
            this.radHIPCustom.Name = "radHIPCustom";
            this.radHIPCustom.Size = new System.Drawing.Size(115, 17);
            this.radHIPCustom.TabIndex = 20;
            this.radHIPCustom.TabStop = true;
            this.radHIPCustom.Text = "Use Custom Value:";
            this.radHIPCustom.UseVisualStyleBackColor = true;
            this.radHIPCustom.CheckedChanged += new System.EventHandler(this.radHIPCustom_CheckedChanged);
            // 
            // lblHIPUnits2
            // 
            this.lblHIPUnits2.AutoSize = true;
            this.lblHIPUnits2.Location = new System.Drawing.Point(257, 44);
            this.lblHIPUnits2.Name = "lblHIPUnits2";
            this.lblHIPUnits2.Size = new System.Drawing.Size(41, 13);
            this.lblHIPUnits2.TabIndex = 13;
            this.lblHIPUnits2.Text = "Images";
            // 
            // lblHIPUnits1
            // 
            this.lblHIPUnits1.AutoSize = true;
            this.lblHIPUnits1.Location = new System.Drawing.Point(257, 20);
            this.lblHIPUnits1.Name = "lblHIPUnits1";
            this.lblHIPUnits1.Size = new System.Drawing.Size(41, 13);
            this.lblHIPUnits1.TabIndex = 13;
            this.lblHIPUnits1.Text = "Images";
            // 
            // radHIPRecommended
            // 
            this.radHIPRecommended.AutoSize = true;
            this.radHIPRecommended.Location = new System.Drawing.Point(9, 19);
            this.radHIPRecommended.Name = "radHIPRecommended";
            this.radHIPRecommended.Size = new System.Drawing.Size(152, 17);
            this.radHIPRecommended.TabIndex = 20;
            this.radHIPRecommended.TabStop = true;
            this.radHIPRecommended.Text = "Use Recommended Value:";
            this.radHIPRecommended.UseVisualStyleBackColor = true;
            // 
            // numHardwareBuffers
            // 
            this.numHardwareBuffers.Location = new System.Drawing.Point(186, 42);
            this.numHardwareBuffers.Minimum = 2;
            this.numHardwareBuffers.Name = "numHardwareBuffers";
            this.mPropertyProvider.SetPath(this.numHardwareBuffers, "OwnedHardwareImagePoolParams.HardwareImagePool");
            this.numHardwareBuffers.Size = new System.Drawing.Size(63, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numHardwareBuffers, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numHardwareBuffers.TabIndex = 19;
            this.numHardwareBuffers.Value = 2;
            // 
            // lblImageBufRecommendVal
            // 
            this.lblImageBufRecommendVal.Location = new System.Drawing.Point(183, 20);
            this.lblImageBufRecommendVal.Name = "lblImageBufRecommendVal";
            this.lblImageBufRecommendVal.Size = new System.Drawing.Size(49, 16);
            this.lblImageBufRecommendVal.TabIndex = 0;
            this.lblImageBufRecommendVal.Text = "8";
            this.lblImageBufRecommendVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboConversion
            // 
            this.cboConversion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConversion.Items.AddRange(new object[] {
            "Grey 8",
            "RGB Planar",
            "Raw"});
            this.cboConversion.Location = new System.Drawing.Point(286, 29);
            this.cboConversion.Name = "cboConversion";
            this.cboConversion.Size = new System.Drawing.Size(248, 21);
            this.cboConversion.TabIndex = 50;
            this.cboConversion.SelectionChangeCommitted += new System.EventHandler(this.cboConversion_SelectionChangeCommitted);
            // 
            // grpRegion
            // 
            this.grpRegion.Controls.Add(this.lblRegionHeight);
            this.grpRegion.Controls.Add(this.lblRegionWidth);
            this.grpRegion.Controls.Add(this.lblRegionOriginY);
            this.grpRegion.Controls.Add(this.lblRegionOriginX);
            this.grpRegion.Controls.Add(this.numRegionHeight);
            this.grpRegion.Controls.Add(this.numRegionWidth);
            this.grpRegion.Controls.Add(this.numRegionY);
            this.grpRegion.Controls.Add(this.numRegionX);
            this.grpRegion.Location = new System.Drawing.Point(8, 8);
            this.grpRegion.Name = "grpRegion";
            this.grpRegion.Size = new System.Drawing.Size(232, 152);
            this.grpRegion.TabIndex = 30;
            this.grpRegion.TabStop = false;
            this.grpRegion.Text = "Region";
            // 
            // lblRegionHeight
            // 
            this.lblRegionHeight.AutoSize = true;
            this.lblRegionHeight.Location = new System.Drawing.Point(8, 129);
            this.lblRegionHeight.Name = "lblRegionHeight";
            this.lblRegionHeight.Size = new System.Drawing.Size(41, 13);
            this.lblRegionHeight.TabIndex = 14;
            this.lblRegionHeight.Text = "Height:";
            // 
            // lblRegionWidth
            // 
            this.lblRegionWidth.AutoSize = true;
            this.lblRegionWidth.Location = new System.Drawing.Point(8, 95);
            this.lblRegionWidth.Name = "lblRegionWidth";
            this.lblRegionWidth.Size = new System.Drawing.Size(38, 13);
            this.lblRegionWidth.TabIndex = 13;
            this.lblRegionWidth.Text = "Width:";
            // 
            // lblRegionOriginY
            // 
            this.lblRegionOriginY.AutoSize = true;
            this.lblRegionOriginY.Location = new System.Drawing.Point(8, 61);
            this.lblRegionOriginY.Name = "lblRegionOriginY";
            this.lblRegionOriginY.Size = new System.Drawing.Size(47, 13);
            this.lblRegionOriginY.TabIndex = 12;
            this.lblRegionOriginY.Text = "Origin Y:";
            // 
            // lblRegionOriginX
            // 
            this.lblRegionOriginX.AutoSize = true;
            this.lblRegionOriginX.Location = new System.Drawing.Point(8, 27);
            this.lblRegionOriginX.Name = "lblRegionOriginX";
            this.lblRegionOriginX.Size = new System.Drawing.Size(47, 13);
            this.lblRegionOriginX.TabIndex = 11;
            this.lblRegionOriginX.Text = "Origin X:";
            this.lblRegionOriginX.Visible = true;
            // 
            // numRegionHeight
            // 
            this.numRegionHeight.Location = new System.Drawing.Point(96, 126);
            this.numRegionHeight.Minimum = 0;
            this.numRegionHeight.Name = "numRegionHeight";
            this.numRegionHeight.Size = new System.Drawing.Size(112, 20);
            this.numRegionHeight.TabIndex = 10;
            // 
            // numRegionWidth
            // 
            this.numRegionWidth.Location = new System.Drawing.Point(96, 92);
            this.numRegionWidth.Minimum = 0;
            this.numRegionWidth.Name = "numRegionWidth";
            this.numRegionWidth.Size = new System.Drawing.Size(112, 20);
            this.numRegionWidth.TabIndex = 9;
            // 
            // numRegionY
            // 
            this.numRegionY.Location = new System.Drawing.Point(96, 58);
            this.numRegionY.Minimum = 0;
            this.numRegionY.Name = "numRegionY";
            this.numRegionY.Size = new System.Drawing.Size(112, 20);
            this.numRegionY.TabIndex = 8;
            // 
            // numRegionX
            // 
            this.numRegionX.Location = new System.Drawing.Point(96, 24);
            this.numRegionX.Minimum = 0;
            this.numRegionX.Name = "numRegionX";
            this.numRegionX.Size = new System.Drawing.Size(112, 20);
            this.numRegionX.TabIndex = 7;
            // 
            // lblOutputPixFormat
            // 
            this.lblOutputPixFormat.AutoSize = true;
            this.lblOutputPixFormat.Location = new System.Drawing.Point(286, 10);
            this.lblOutputPixFormat.Name = "lblOutputPixFormat";
            this.lblOutputPixFormat.Size = new System.Drawing.Size(102, 13);
            this.lblOutputPixFormat.TabIndex = 1;
            this.lblOutputPixFormat.Text = "Output Pixel Format:";
            // 
            // tabPageStrobeTrigger
            // 
            this.tabPageStrobeTrigger.Controls.Add(this.lblTriggerType);
            this.tabPageStrobeTrigger.Controls.Add(this.cboTriggerType);
            this.tabPageStrobeTrigger.Controls.Add(this.lblTriggerSignal);
            this.tabPageStrobeTrigger.Controls.Add(this.cboTriggerSignal);
            this.tabPageStrobeTrigger.Controls.Add(this.grpStrobe);
            this.tabPageStrobeTrigger.Controls.Add(this.grpTriggerMode);
            this.tabPageStrobeTrigger.Location = new System.Drawing.Point(4, 22);
            this.tabPageStrobeTrigger.Name = "tabPageStrobeTrigger";
            this.tabPageStrobeTrigger.Size = new System.Drawing.Size(548, 334);
            this.tabPageStrobeTrigger.TabIndex = 1;
            this.tabPageStrobeTrigger.Text = "Strobe & Trigger";
            this.tabPageStrobeTrigger.UseVisualStyleBackColor = true;
            this.tabPageStrobeTrigger.Visible = false;
            // 
            // lblTriggerType
            // 
            this.lblTriggerType.AutoSize = true;
            this.lblTriggerType.Location = new System.Drawing.Point(14, 56);
            this.lblTriggerType.Name = "lblTriggerType";
            this.lblTriggerType.Size = new System.Drawing.Size(77, 13);
            this.lblTriggerType.TabIndex = 37;
            this.lblTriggerType.Text = "~Trigger Type:";
            this.lblTriggerType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboTriggerType
            // 
            this.cboTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTriggerType.Items.AddRange(new object[] {
            "Grey 8",
            "RGB Planar",
            "Raw"});
            this.mPropertyProvider.SetPath(this.cboTriggerType, "OwnedProfileCameraParams.TriggerType");
            this.cboTriggerType.Location = new System.Drawing.Point(133, 53);
            this.cboTriggerType.Name = "cboTriggerType";
            this.cboTriggerType.Size = new System.Drawing.Size(160, 21);
            this.cboTriggerType.TabIndex = 67;
            // 
            // lblTriggerSignal
            // 
            this.lblTriggerSignal.AutoSize = true;
            this.lblTriggerSignal.Location = new System.Drawing.Point(14, 26);
            this.lblTriggerSignal.Name = "lblTriggerSignal";
            this.lblTriggerSignal.Size = new System.Drawing.Size(82, 13);
            this.lblTriggerSignal.TabIndex = 28;
            this.lblTriggerSignal.Text = "~Trigger Signal:";
            // 
            // cboTriggerSignal
            // 
            this.cboTriggerSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTriggerSignal.FormattingEnabled = true;
            this.cboTriggerSignal.Items.AddRange(new object[] {
            "Opto",
            "Differential"});
            this.mPropertyProvider.SetPath(this.cboTriggerSignal, "OwnedProfileCameraParams.TriggerSignal");
            this.cboTriggerSignal.Location = new System.Drawing.Point(133, 23);
            this.cboTriggerSignal.Name = "cboTriggerSignal";
            this.cboTriggerSignal.Size = new System.Drawing.Size(160, 21);
            this.cboTriggerSignal.TabIndex = 28;
            // 
            // grpStrobe
            // 
            this.grpStrobe.Controls.Add(this.lblmsStrobe2);
            this.grpStrobe.Controls.Add(this.lblmsStrobe1);
            this.grpStrobe.Controls.Add(this.lblDelay);
            this.grpStrobe.Controls.Add(this.lblPulseDuration);
            this.grpStrobe.Controls.Add(this.chkPulseHigh);
            this.grpStrobe.Controls.Add(this.numStrobeDelay);
            this.grpStrobe.Controls.Add(this.numStrobePulseDuration);
            this.grpStrobe.Controls.Add(this.chkStrobeEnabled);
            this.grpStrobe.Location = new System.Drawing.Point(4, 12);
            this.grpStrobe.Name = "grpStrobe";
            this.grpStrobe.Size = new System.Drawing.Size(508, 80);
            this.grpStrobe.TabIndex = 0;
            this.grpStrobe.TabStop = false;
            this.grpStrobe.Text = "                                         ";
            //
            // lblmsStrobe2
            // 
            this.lblmsStrobe2.Location = new System.Drawing.Point(462, 22);
            this.lblmsStrobe2.Name = "lblmsStrobe2";
            this.lblmsStrobe2.Size = new System.Drawing.Size(24, 16);
            this.lblmsStrobe2.TabIndex = 27;
            this.lblmsStrobe2.Text = "ms";
            this.lblmsStrobe2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblmsStrobe1
            // 
            this.lblmsStrobe1.Location = new System.Drawing.Point(217, 20);
            this.lblmsStrobe1.Name = "lblmsStrobe1";
            this.lblmsStrobe1.Size = new System.Drawing.Size(24, 16);
            this.lblmsStrobe1.TabIndex = 26;
            this.lblmsStrobe1.Text = "ms";
            this.lblmsStrobe1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSize = true;
            this.lblDelay.Location = new System.Drawing.Point(256, 24);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(37, 13);
            this.lblDelay.TabIndex = 7;
            this.lblDelay.Text = "Delay:";
            this.lblDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPulseDuration
            // 
            this.lblPulseDuration.AutoSize = true;
            this.lblPulseDuration.Location = new System.Drawing.Point(8, 24);
            this.lblPulseDuration.Name = "lblPulseDuration";
            this.lblPulseDuration.Size = new System.Drawing.Size(79, 13);
            this.lblPulseDuration.TabIndex = 6;
            this.lblPulseDuration.Text = "Pulse Duration:";
            this.lblPulseDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkPulseHigh
            // 
            this.chkPulseHigh.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkPulseHigh, "OwnedStrobeParams.StrobePulsePolarityHigh");
            this.chkPulseHigh.Location = new System.Drawing.Point(11, 57);
            this.chkPulseHigh.Name = "chkPulseHigh";
            this.mPropertyProvider.SetSubjectInUseMode(this.chkPulseHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.chkPulseHigh.Size = new System.Drawing.Size(114, 17);
            this.chkPulseHigh.TabIndex = 5;
            this.chkPulseHigh.Text = "Pulse Polarity High";
            // 
            // numStrobeDelay
            // 
            this.mPropertyProvider.SetPath(this.numStrobeDelay, "OwnedStrobeDelayParams.StrobeDelay");
            this.numStrobeDelay.FormatString = "g5";
            this.numStrobeDelay.Increment = 0.01;
            this.numStrobeDelay.Location = new System.Drawing.Point(384, 24);
            this.numStrobeDelay.Name = "numStrobeDelay";
            this.mPropertyProvider.SetSubjectInUseMode(this.numStrobeDelay, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numStrobeDelay.Size = new System.Drawing.Size(72, 20);
            this.numStrobeDelay.TabIndex = 4;
            // 
            // numStrobePulseDuration
            // 
            this.mPropertyProvider.SetPath(this.numStrobePulseDuration, "OwnedStrobePulseDurationParams.StrobePulseDuration");
            this.numStrobePulseDuration.FormatString = "g5";
            this.numStrobePulseDuration.Increment = 0.01;
            this.numStrobePulseDuration.Location = new System.Drawing.Point(139, 22);
            this.numStrobePulseDuration.Minimum = 0;
            this.numStrobePulseDuration.Name = "numStrobePulseDuration";
            this.mPropertyProvider.SetSubjectInUseMode(this.numStrobePulseDuration, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numStrobePulseDuration.Size = new System.Drawing.Size(72, 20);
            this.numStrobePulseDuration.TabIndex = 3;
            // 
            // chkStrobeEnabled
            // 
            this.chkStrobeEnabled.BackColor = System.Drawing.Color.Transparent;
            this.mPropertyProvider.SetPath(this.chkStrobeEnabled, "OwnedStrobeParams.StrobeEnabled");
            this.chkStrobeEnabled.Location = new System.Drawing.Point(17, -2);
            this.chkStrobeEnabled.Name = "chkStrobeEnabled";
            this.mPropertyProvider.SetSubjectInUseMode(this.chkStrobeEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.chkStrobeEnabled.Size = new System.Drawing.Size(104, 18);
            this.chkStrobeEnabled.TabIndex = 2;
            this.chkStrobeEnabled.Text = "Strobe Enabled";
            this.chkStrobeEnabled.UseVisualStyleBackColor = false;
            // 
            // grpTriggerMode
            // 
            this.grpTriggerMode.Controls.Add(this.chkTriggerEnabled);
            this.grpTriggerMode.Controls.Add(this.chkIgnoreMissedTrigger);
            this.grpTriggerMode.Controls.Add(this.lblmsTrigger4);
            this.grpTriggerMode.Controls.Add(this.lblmsTrigger3);
            this.grpTriggerMode.Controls.Add(this.lblmsTrigger2);
            this.grpTriggerMode.Controls.Add(this.lblmsTrigger1);
            this.grpTriggerMode.Controls.Add(this.lblTriggerSettlingTime);
            this.grpTriggerMode.Controls.Add(this.lblTriggerDelay);
            this.grpTriggerMode.Controls.Add(this.lblTriggerMinimumPeriod);
            this.grpTriggerMode.Controls.Add(this.lblTriggerMinWidth);
            this.grpTriggerMode.Controls.Add(this.radSemiAuto);
            this.grpTriggerMode.Controls.Add(this.radFreeRun);
            this.grpTriggerMode.Controls.Add(this.radAuto);
            this.grpTriggerMode.Controls.Add(this.radManual);
            this.grpTriggerMode.Controls.Add(this.chkTriggerLowToHigh);
            this.grpTriggerMode.Controls.Add(this.numTriggerSettlingTime);
            this.grpTriggerMode.Controls.Add(this.numTriggerDelay);
            this.grpTriggerMode.Controls.Add(this.numTriggerMinPeriod);
            this.grpTriggerMode.Controls.Add(this.numTriggerMinWidth);
            this.grpTriggerMode.Location = new System.Drawing.Point(4, 104);
            this.grpTriggerMode.Name = "grpTriggerMode";
            this.grpTriggerMode.Size = new System.Drawing.Size(508, 153);
            this.grpTriggerMode.TabIndex = 100;
            this.grpTriggerMode.TabStop = false;
            this.grpTriggerMode.Text = "Trigger Mode";
            // 
            // chkTriggerEnabled
            // 
            this.chkTriggerEnabled.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkTriggerEnabled, "OwnedTriggerParams.TriggerEnabled");
            this.chkTriggerEnabled.Location = new System.Drawing.Point(17, 0);
            this.chkTriggerEnabled.Name = "chkTriggerEnabled";
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTriggerEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.chkTriggerEnabled.Size = new System.Drawing.Size(101, 17);
            this.chkTriggerEnabled.TabIndex = 34;
            this.chkTriggerEnabled.Text = "Trigger Enabled";
            this.chkTriggerEnabled.UseVisualStyleBackColor = false;
            this.chkTriggerEnabled.Visible = false;
            // 
            // chkIgnoreMissedTrigger
            // 
            this.chkIgnoreMissedTrigger.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkIgnoreMissedTrigger, "OwnedTriggerFilterParams.IgnoreMissedTrigger");
            this.chkIgnoreMissedTrigger.Location = new System.Drawing.Point(259, 124);
            this.chkIgnoreMissedTrigger.Name = "chkIgnoreMissedTrigger";
            this.mPropertyProvider.SetSubjectInUseMode(this.chkIgnoreMissedTrigger, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.chkIgnoreMissedTrigger.Size = new System.Drawing.Size(135, 17);
            this.chkIgnoreMissedTrigger.TabIndex = 24;
            this.chkIgnoreMissedTrigger.Text = "~Ignore Missed Trigger";
            this.chkIgnoreMissedTrigger.UseVisualStyleBackColor = true;
            // 
            // lblmsTrigger4
            // 
            this.lblmsTrigger4.Location = new System.Drawing.Point(464, 96);
            this.lblmsTrigger4.Name = "lblmsTrigger4";
            this.lblmsTrigger4.Size = new System.Drawing.Size(24, 16);
            this.lblmsTrigger4.TabIndex = 31;
            this.lblmsTrigger4.Text = "ms";
            this.lblmsTrigger4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblmsTrigger3
            // 
            this.lblmsTrigger3.Location = new System.Drawing.Point(464, 21);
            this.lblmsTrigger3.Name = "lblmsTrigger3";
            this.lblmsTrigger3.Size = new System.Drawing.Size(24, 16);
            this.lblmsTrigger3.TabIndex = 30;
            this.lblmsTrigger3.Text = "ms";
            this.lblmsTrigger3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblmsTrigger2
            // 
            this.lblmsTrigger2.Location = new System.Drawing.Point(464, 71);
            this.lblmsTrigger2.Name = "lblmsTrigger2";
            this.lblmsTrigger2.Size = new System.Drawing.Size(24, 16);
            this.lblmsTrigger2.TabIndex = 29;
            this.lblmsTrigger2.Text = "ms";
            this.lblmsTrigger2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblmsTrigger1
            // 
            this.lblmsTrigger1.Location = new System.Drawing.Point(464, 46);
            this.lblmsTrigger1.Name = "lblmsTrigger1";
            this.lblmsTrigger1.Size = new System.Drawing.Size(24, 16);
            this.lblmsTrigger1.TabIndex = 28;
            this.lblmsTrigger1.Text = "ms";
            this.lblmsTrigger1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTriggerSettlingTime
            // 
            this.lblTriggerSettlingTime.AutoSize = true;
            this.lblTriggerSettlingTime.Location = new System.Drawing.Point(256, 98);
            this.lblTriggerSettlingTime.Name = "lblTriggerSettlingTime";
            this.lblTriggerSettlingTime.Size = new System.Drawing.Size(71, 13);
            this.lblTriggerSettlingTime.TabIndex = 11;
            this.lblTriggerSettlingTime.Text = "Settling Time:";
            this.lblTriggerSettlingTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTriggerDelay
            // 
            this.lblTriggerDelay.AutoSize = true;
            this.lblTriggerDelay.Location = new System.Drawing.Point(256, 23);
            this.lblTriggerDelay.Name = "lblTriggerDelay";
            this.lblTriggerDelay.Size = new System.Drawing.Size(73, 13);
            this.lblTriggerDelay.TabIndex = 10;
            this.lblTriggerDelay.Text = "Trigger Delay:";
            this.lblTriggerDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTriggerMinimumPeriod
            // 
            this.lblTriggerMinimumPeriod.AutoSize = true;
            this.lblTriggerMinimumPeriod.Location = new System.Drawing.Point(256, 73);
            this.lblTriggerMinimumPeriod.Name = "lblTriggerMinimumPeriod";
            this.lblTriggerMinimumPeriod.Size = new System.Drawing.Size(84, 13);
            this.lblTriggerMinimumPeriod.TabIndex = 9;
            this.lblTriggerMinimumPeriod.Text = "Minimum Period:";
            this.lblTriggerMinimumPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTriggerMinWidth
            // 
            this.lblTriggerMinWidth.AutoSize = true;
            this.lblTriggerMinWidth.Location = new System.Drawing.Point(256, 48);
            this.lblTriggerMinWidth.Name = "lblTriggerMinWidth";
            this.lblTriggerMinWidth.Size = new System.Drawing.Size(82, 13);
            this.lblTriggerMinWidth.TabIndex = 8;
            this.lblTriggerMinWidth.Text = "Minimum Width:";
            this.lblTriggerMinWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radSemiAuto
            // 
            this.radSemiAuto.AutoSize = true;
            this.mPropertyProvider.SetPath(this.radSemiAuto, "OwnedTriggerParams.TriggerModel");
            this.radSemiAuto.Location = new System.Drawing.Point(11, 99);
            this.radSemiAuto.Name = "radSemiAuto";
            this.mPropertyProvider.SetValue(this.radSemiAuto, 2);
            this.radSemiAuto.Size = new System.Drawing.Size(122, 17);
            this.radSemiAuto.TabIndex = 7;
            this.radSemiAuto.Text = "Hardware Semi-Auto";
            this.radSemiAuto.CheckedChanged += new System.EventHandler(this.radAuto_CheckedChanged);
            // 
            // radFreeRun
            // 
            this.radFreeRun.AutoSize = true;
            this.mPropertyProvider.SetPath(this.radFreeRun, "OwnedTriggerParams.TriggerModel");
            this.radFreeRun.Location = new System.Drawing.Point(11, 49);
            this.radFreeRun.Name = "radFreeRun";
            this.mPropertyProvider.SetValue(this.radFreeRun, 4);
            this.radFreeRun.Size = new System.Drawing.Size(69, 17);
            this.radFreeRun.TabIndex = 5;
            this.radFreeRun.Text = "Free Run";
            // 
            // radAuto
            // 
            this.radAuto.AutoSize = true;
            this.mPropertyProvider.SetPath(this.radAuto, "OwnedTriggerParams.TriggerModel");
            this.radAuto.Location = new System.Drawing.Point(11, 74);
            this.radAuto.Name = "radAuto";
            this.mPropertyProvider.SetValue(this.radAuto, 1);
            this.radAuto.Size = new System.Drawing.Size(96, 17);
            this.radAuto.TabIndex = 6;
            this.radAuto.Text = "Hardware Auto";
            this.radAuto.CheckedChanged += new System.EventHandler(this.radAuto_CheckedChanged);
            // 
            // radManual
            // 
            this.radManual.AutoSize = true;
            this.mPropertyProvider.SetPath(this.radManual, "OwnedTriggerParams.TriggerModel");
            this.radManual.Location = new System.Drawing.Point(11, 24);
            this.radManual.Name = "radManual";
            this.radManual.Size = new System.Drawing.Size(60, 17);
            this.radManual.TabIndex = 4;
            this.radManual.Text = "Manual";
            // 
            // chkTriggerLowToHigh
            // 
            this.chkTriggerLowToHigh.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkTriggerLowToHigh, "OwnedTriggerParams.TriggerLowToHigh");
            this.chkTriggerLowToHigh.Location = new System.Drawing.Point(11, 124);
            this.chkTriggerLowToHigh.Name = "chkTriggerLowToHigh";
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTriggerLowToHigh, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.chkTriggerLowToHigh.Size = new System.Drawing.Size(123, 17);
            this.chkTriggerLowToHigh.TabIndex = 10;
            this.chkTriggerLowToHigh.Text = "Trigger Low To High";
            // 
            // numTriggerSettlingTime
            // 
            this.mPropertyProvider.SetPath(this.numTriggerSettlingTime, "OwnedTriggerFilterParams.SettlingTime");
            this.numTriggerSettlingTime.FormatString = "g5";
            this.numTriggerSettlingTime.Increment = 0.01;
            this.numTriggerSettlingTime.Location = new System.Drawing.Point(384, 99);
            this.numTriggerSettlingTime.Minimum = 0;
            this.numTriggerSettlingTime.Name = "numTriggerSettlingTime";
            this.mPropertyProvider.SetSubjectInUseMode(this.numTriggerSettlingTime, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numTriggerSettlingTime.Size = new System.Drawing.Size(72, 20);
            this.numTriggerSettlingTime.TabIndex = 23;
            // 
            // numTriggerDelay
            // 
            this.mPropertyProvider.SetPath(this.numTriggerDelay, "OwnedTriggerFilterParams.TriggerDelay");
            this.numTriggerDelay.FormatString = "g5";
            this.numTriggerDelay.Increment = 0.5;
            this.numTriggerDelay.Location = new System.Drawing.Point(384, 24);
            this.numTriggerDelay.Maximum = 65.5;
            this.numTriggerDelay.Minimum = 0;
            this.numTriggerDelay.Name = "numTriggerDelay";
            this.mPropertyProvider.SetSubjectInUseMode(this.numTriggerDelay, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numTriggerDelay.Size = new System.Drawing.Size(72, 20);
            this.numTriggerDelay.TabIndex = 20;
            // 
            // numTriggerMinPeriod
            // 
            this.mPropertyProvider.SetPath(this.numTriggerMinPeriod, "OwnedTriggerFilterParams.MinTriggerPeriod");
            this.numTriggerMinPeriod.FormatString = "g5";
            this.numTriggerMinPeriod.Increment = 0.1;
            this.numTriggerMinPeriod.Location = new System.Drawing.Point(384, 74);
            this.numTriggerMinPeriod.Maximum = 65.5;
            this.numTriggerMinPeriod.Minimum = 0;
            this.numTriggerMinPeriod.Name = "numTriggerMinPeriod";
            this.mPropertyProvider.SetSubjectInUseMode(this.numTriggerMinPeriod, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numTriggerMinPeriod.Size = new System.Drawing.Size(72, 20);
            this.numTriggerMinPeriod.TabIndex = 22;
            // 
            // numTriggerMinWidth
            // 
            this.mPropertyProvider.SetPath(this.numTriggerMinWidth, "OwnedTriggerFilterParams.MinTriggerWidth");
            this.numTriggerMinWidth.FormatString = "g3";
            this.numTriggerMinWidth.Increment = 0.001;
            this.numTriggerMinWidth.Location = new System.Drawing.Point(384, 49);
            this.numTriggerMinWidth.Maximum = 0.258;
            this.numTriggerMinWidth.Minimum = 0.003;
            this.numTriggerMinWidth.Name = "numTriggerMinWidth";
            this.mPropertyProvider.SetSubjectInUseMode(this.numTriggerMinWidth, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numTriggerMinWidth.Size = new System.Drawing.Size(72, 20);
            this.numTriggerMinWidth.TabIndex = 21;
            this.numTriggerMinWidth.Value = 0.003;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.pnlTrevistaWizard);
            this.tabPageSettings.Controls.Add(this.pnlSettings);
            this.tabPageSettings.Controls.Add(this.grpCore);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Size = new System.Drawing.Size(548, 334);
            this.tabPageSettings.TabIndex = 0;
            this.tabPageSettings.Text = "Settings";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // btnFlushFifo
            // 
            this.btnFlushFifo.Location = new System.Drawing.Point(296, 113);
            this.btnFlushFifo.Name = "btnFlushFifo";
            this.btnFlushFifo.Size = new System.Drawing.Size(127, 23);
            this.btnFlushFifo.TabIndex = 25;
            this.btnFlushFifo.Text = "~Flush FIFO";
            this.btnFlushFifo.Visible = false;
            this.btnFlushFifo.Click += new System.EventHandler(this.btnFlushFifo_Click);
            // 
            // grpCore
            // 
            this.grpCore.Controls.Add(this.picNoHardware);
            this.grpCore.Controls.Add(this.cogPickVideoFormat);
            this.grpCore.Controls.Add(this.lblCameraPort);
            this.grpCore.Controls.Add(this.lblVideoFormats);
            this.grpCore.Controls.Add(this.lblFrameGrabbers);
            this.grpCore.Controls.Add(this.cboPorts);
            this.grpCore.Controls.Add(this.cboFrameGrabbers);
            this.grpCore.Controls.Add(this.btnCreateFifo);
            this.grpCore.Controls.Add(this.lblNoHardware);
            this.grpCore.Location = new System.Drawing.Point(8, 9);
            this.grpCore.Name = "grpCore";
            this.grpCore.Size = new System.Drawing.Size(506, 165);
            this.grpCore.TabIndex = 3;
            this.grpCore.TabStop = false;
            // 
            // picNoHardware
            // 
            this.picNoHardware.Image = ((System.Drawing.Image)(resources.GetObject("picNoHardware.Image")));
            this.picNoHardware.Location = new System.Drawing.Point(6, 107);
            this.picNoHardware.Name = "picNoHardware";
            this.picNoHardware.Size = new System.Drawing.Size(16, 16);
            this.picNoHardware.TabIndex = 39;
            this.picNoHardware.TabStop = false;
            // 
            // cogPickVideoFormat
            // 
            this.cogPickVideoFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cogPickVideoFormat.DropDownHeight = 1;
            this.cogPickVideoFormat.IntegralHeight = false;
            this.cogPickVideoFormat.ItemHeight = 13;
            this.cogPickVideoFormat.Items.AddRange(new object[] {
            ""});
            this.cogPickVideoFormat.Location = new System.Drawing.Point(6, 77);
            this.cogPickVideoFormat.Name = "cogPickVideoFormat";
            this.cogPickVideoFormat.selectedVideoFormat = "";
            this.cogPickVideoFormat.Size = new System.Drawing.Size(330, 21);
            this.cogPickVideoFormat.TabIndex = 6;
            // 
            // lblCameraPort
            // 
            this.lblCameraPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCameraPort.AutoSize = true;
            this.lblCameraPort.Location = new System.Drawing.Point(356, 59);
            this.lblCameraPort.Name = "lblCameraPort";
            this.lblCameraPort.Size = new System.Drawing.Size(68, 13);
            this.lblCameraPort.TabIndex = 35;
            this.lblCameraPort.Text = "Camera Port:";
            // 
            // lblVideoFormats
            // 
            this.lblVideoFormats.AutoSize = true;
            this.lblVideoFormats.Location = new System.Drawing.Point(9, 59);
            this.lblVideoFormats.Name = "lblVideoFormats";
            this.lblVideoFormats.Size = new System.Drawing.Size(77, 13);
            this.lblVideoFormats.TabIndex = 34;
            this.lblVideoFormats.Text = "Video Formats:";
            // 
            // lblFrameGrabbers
            // 
            this.lblFrameGrabbers.AutoSize = true;
            this.lblFrameGrabbers.Location = new System.Drawing.Point(9, 14);
            this.lblFrameGrabbers.Name = "lblFrameGrabbers";
            this.lblFrameGrabbers.Size = new System.Drawing.Size(105, 13);
            this.lblFrameGrabbers.TabIndex = 33;
            this.lblFrameGrabbers.Text = "~Acquisition Device:";
            // 
            // cboPorts
            // 
            this.cboPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPorts.Location = new System.Drawing.Point(359, 77);
            this.cboPorts.Name = "cboPorts";
            this.cboPorts.Size = new System.Drawing.Size(96, 21);
            this.cboPorts.TabIndex = 7;
            this.cboPorts.SelectionChangeCommitted += new System.EventHandler(this.cboPorts_SelectionChangeCommitted);
            // 
            // cboFrameGrabbers
            // 
            this.cboFrameGrabbers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFrameGrabbers.Location = new System.Drawing.Point(6, 32);
            this.cboFrameGrabbers.Name = "cboFrameGrabbers";
            this.cboFrameGrabbers.Size = new System.Drawing.Size(330, 21);
            this.cboFrameGrabbers.TabIndex = 5;
            this.cboFrameGrabbers.SelectionChangeCommitted += new System.EventHandler(this.cboFrameGrabbers_SelectionChangeCommitted);
            // 
            // btnCreateFifo
            // 
            this.btnCreateFifo.Location = new System.Drawing.Point(181, 134);
            this.btnCreateFifo.Name = "btnCreateFifo";
            this.btnCreateFifo.Size = new System.Drawing.Size(144, 24);
            this.btnCreateFifo.TabIndex = 8;
            this.btnCreateFifo.Text = "Initialize Acquisition";
            this.btnCreateFifo.Click += new System.EventHandler(this.btnCreateFifo_Click);
            // 
            // lblNoHardware
            // 
            this.lblNoHardware.AutoSize = true;
            this.lblNoHardware.Location = new System.Drawing.Point(28, 107);
            this.lblNoHardware.Name = "lblNoHardware";
            this.lblNoHardware.Size = new System.Drawing.Size(186, 13);
            this.lblNoHardware.TabIndex = 20;
            this.lblNoHardware.Text = "A fifo was loaded, but not constructed";
            this.lblNoHardware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkTimeout
            // 
            this.chkTimeout.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkTimeout, "TimeoutEnabled");
            this.chkTimeout.Location = new System.Drawing.Point(3, 84);
            this.chkTimeout.Name = "chkTimeout";
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.chkTimeout.Size = new System.Drawing.Size(64, 17);
            this.chkTimeout.TabIndex = 18;
            this.chkTimeout.Text = "Timeout";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(163, 114);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(13, 13);
            this.lblSerialNumber.TabIndex = 29;
            this.lblSerialNumber.Text = "0";
            this.lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelSerialNumber
            // 
            this.LabelSerialNumber.AutoSize = true;
            this.LabelSerialNumber.Location = new System.Drawing.Point(3, 114);
            this.LabelSerialNumber.Name = "LabelSerialNumber";
            this.LabelSerialNumber.Size = new System.Drawing.Size(76, 13);
            this.LabelSerialNumber.TabIndex = 28;
            this.LabelSerialNumber.Text = "Serial Number:";
            this.LabelSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblmsTimeout
            // 
            this.lblmsTimeout.Location = new System.Drawing.Point(267, 84);
            this.lblmsTimeout.Name = "lblmsTimeout";
            this.lblmsTimeout.Size = new System.Drawing.Size(24, 16);
            this.lblmsTimeout.TabIndex = 26;
            this.lblmsTimeout.Text = "ms";
            // 
            // lblmsExposure
            // 
            this.lblmsExposure.Location = new System.Drawing.Point(267, 0);
            this.lblmsExposure.Name = "lblmsExposure";
            this.lblmsExposure.Size = new System.Drawing.Size(24, 16);
            this.lblmsExposure.TabIndex = 25;
            this.lblmsExposure.Text = "ms";
            // 
            // lblContrast
            // 
            this.lblContrast.AutoSize = true;
            this.lblContrast.Location = new System.Drawing.Point(3, 56);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new System.Drawing.Size(49, 13);
            this.lblContrast.TabIndex = 24;
            this.lblContrast.Text = "Contrast:";
            this.lblContrast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(3, 28);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(59, 13);
            this.lblBrightness.TabIndex = 23;
            this.lblBrightness.Text = "Brightness:";
            this.lblBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChannelCount
            // 
            this.lblChannelCount.AutoSize = true;
            this.lblChannelCount.Location = new System.Drawing.Point(427, 4);
            this.lblChannelCount.Name = "lblChannelCount";
            this.lblChannelCount.Size = new System.Drawing.Size(13, 13);
            this.lblChannelCount.TabIndex = 22;
            this.lblChannelCount.Text = "0";
            this.lblChannelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelChannelCount
            // 
            this.LabelChannelCount.AutoSize = true;
            this.LabelChannelCount.Location = new System.Drawing.Point(323, 4);
            this.LabelChannelCount.Name = "LabelChannelCount";
            this.LabelChannelCount.Size = new System.Drawing.Size(80, 13);
            this.LabelChannelCount.TabIndex = 21;
            this.LabelChannelCount.Text = "Channel Count:";
            this.LabelChannelCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExposure
            // 
            this.lblExposure.AutoSize = true;
            this.lblExposure.Location = new System.Drawing.Point(3, 0);
            this.lblExposure.Name = "lblExposure";
            this.lblExposure.Size = new System.Drawing.Size(54, 13);
            this.lblExposure.TabIndex = 20;
            this.lblExposure.Text = "Exposure:";
            this.lblExposure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTimeout
            // 
            this.numTimeout.Location = new System.Drawing.Point(163, 84);
            this.numTimeout.Maximum = 2147483647;
            this.numTimeout.Minimum = 1;
            this.numTimeout.Name = "numTimeout";
            this.mPropertyProvider.SetPath(this.numTimeout, "Timeout");
            this.numTimeout.Size = new System.Drawing.Size(96, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numTimeout, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numTimeout.TabIndex = 19;
            this.numTimeout.Value = 1;
            // 
            // numContrast
            // 
            this.numContrast.FormatString = "g3";
            this.numContrast.Increment = 0.001;
            this.numContrast.Location = new System.Drawing.Point(163, 56);
            this.numContrast.Maximum = 1;
            this.numContrast.Minimum = 0;
            this.numContrast.Name = "numContrast";
            this.mPropertyProvider.SetPath(this.numContrast, "OwnedContrastParams.Contrast");
            this.numContrast.Size = new System.Drawing.Size(96, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numContrast, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numContrast.TabIndex = 17;
            // 
            // numBrightness
            // 
            this.numBrightness.FormatString = "g3";
            this.numBrightness.Increment = 0.001;
            this.numBrightness.Location = new System.Drawing.Point(163, 28);
            this.numBrightness.Maximum = 1;
            this.numBrightness.Minimum = 0;
            this.numBrightness.Name = "numBrightness";
            this.mPropertyProvider.SetPath(this.numBrightness, "OwnedBrightnessParams.Brightness");
            this.numBrightness.Size = new System.Drawing.Size(96, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numBrightness, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numBrightness.TabIndex = 16;
            // 
            // numExposure
            // 
            this.numExposure.Increment = 0.01;
            this.numExposure.Location = new System.Drawing.Point(163, 0);
            this.numExposure.Minimum = 0;
            this.numExposure.Name = "numExposure";
            this.mPropertyProvider.SetPath(this.numExposure, "OwnedExposureParams.Exposure");
            this.numExposure.Size = new System.Drawing.Size(96, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numExposure, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numExposure.TabIndex = 15;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSettings);
            this.tabControl1.Controls.Add(this.tabPageDisplacementSensor);
            this.tabControl1.Controls.Add(this.tabPageStrobeTrigger);
            this.tabControl1.Controls.Add(this.tabPageRegion);
            this.tabControl1.Controls.Add(this.tabPageLookupTable);
            this.tabControl1.Controls.Add(this.tabPageLineScan);
            this.tabControl1.Controls.Add(this.tabPageGigE);
            this.tabControl1.Controls.Add(this.tabPageMisc);
            this.tabControl1.Controls.Add(this.tabPageImagingDevice);
            this.tabControl1.Controls.Add(this.tabPageCustomProperties);
            this.tabControl1.Controls.Add(this.tabPageCalibration);
            this.tabControl1.Controls.Add(this.tabPageGenTL);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(556, 360);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPageDisplacementSensor
            // 
            this.tabPageDisplacementSensor.Controls.Add(this.gbAcquisitionWizard);
            this.tabPageDisplacementSensor.Location = new System.Drawing.Point(4, 22);
            this.tabPageDisplacementSensor.Name = "tabPageDisplacementSensor";
            this.tabPageDisplacementSensor.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDisplacementSensor.Size = new System.Drawing.Size(548, 334);
            this.tabPageDisplacementSensor.TabIndex = 13;
            this.tabPageDisplacementSensor.Text = "~Displacement Sensor";
            this.tabPageDisplacementSensor.UseVisualStyleBackColor = true;
            // 
            // gbAcquisitionWizard
            // 
            this.gbAcquisitionWizard.Controls.Add(this.DisplacementSensorTabPictureBox);
            this.gbAcquisitionWizard.Controls.Add(this.lblWizardDescription);
            this.gbAcquisitionWizard.Controls.Add(this.lblWarning);
            this.gbAcquisitionWizard.Controls.Add(this.btnLaunchAcqWizard);
            this.gbAcquisitionWizard.Controls.Add(this.cboLaserMode);
            this.gbAcquisitionWizard.Controls.Add(this.lblLaser);
            this.gbAcquisitionWizard.Location = new System.Drawing.Point(9, 6);
            this.gbAcquisitionWizard.Name = "gbAcquisitionWizard";
            this.gbAcquisitionWizard.Size = new System.Drawing.Size(504, 289);
            this.gbAcquisitionWizard.TabIndex = 1;
            this.gbAcquisitionWizard.TabStop = false;
            this.gbAcquisitionWizard.Text = "~Acqusition Wizard";
            // 
            // DisplacementSensorTabPictureBox
            // 
            this.DisplacementSensorTabPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("DisplacementSensorTabPictureBox.Image")));
            this.DisplacementSensorTabPictureBox.Location = new System.Drawing.Point(17, 133);
            this.DisplacementSensorTabPictureBox.Name = "DisplacementSensorTabPictureBox";
            this.DisplacementSensorTabPictureBox.Size = new System.Drawing.Size(200, 150);
            this.DisplacementSensorTabPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.DisplacementSensorTabPictureBox.TabIndex = 4;
            this.DisplacementSensorTabPictureBox.TabStop = false;
            // 
            // lblWizardDescription
            // 
            this.lblWizardDescription.AutoSize = true;
            this.lblWizardDescription.Location = new System.Drawing.Point(14, 105);
            this.lblWizardDescription.Name = "lblWizardDescription";
            this.lblWizardDescription.Size = new System.Drawing.Size(377, 13);
            this.lblWizardDescription.TabIndex = 3;
            this.lblWizardDescription.Text = "~Click on the button below to launch Displacement Sensor Acquisition Wizard:";
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.BackColor = System.Drawing.Color.LemonChiffon;
            this.lblWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblWarning.Location = new System.Drawing.Point(14, 60);
            this.lblWarning.MaximumSize = new System.Drawing.Size(450, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(444, 13);
            this.lblWarning.TabIndex = 2;
            this.lblWarning.Text = "~By launching the acquisition wizard the laser will light up unless the laser mode" +
                " is set to \'Off\'.";
            // 
            // btnLaunchAcqWizard
            // 
            this.btnLaunchAcqWizard.Location = new System.Drawing.Point(262, 134);
            this.btnLaunchAcqWizard.Name = "btnLaunchAcqWizard";
            this.btnLaunchAcqWizard.Size = new System.Drawing.Size(128, 21);
            this.btnLaunchAcqWizard.TabIndex = 0;
            this.btnLaunchAcqWizard.Text = "~Launch Wizard...";
            this.btnLaunchAcqWizard.UseVisualStyleBackColor = true;
            this.btnLaunchAcqWizard.Click += new System.EventHandler(this.btnLaunchAcqWizard_Click);
            // 
            // cboLaserMode
            // 
            this.cboLaserMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLaserMode.FormattingEnabled = true;
            this.mPropertyProvider.SetPath(this.cboLaserMode, "OwnedProfileCameraParams.LaserMode");
            this.cboLaserMode.Location = new System.Drawing.Point(161, 27);
            this.cboLaserMode.Name = "cboLaserMode";
            this.cboLaserMode.Size = new System.Drawing.Size(155, 21);
            this.cboLaserMode.TabIndex = 1;
            // 
            // lblLaser
            // 
            this.lblLaser.AutoSize = true;
            this.lblLaser.Location = new System.Drawing.Point(14, 30);
            this.lblLaser.Name = "lblLaser";
            this.lblLaser.Size = new System.Drawing.Size(43, 13);
            this.lblLaser.TabIndex = 0;
            this.lblLaser.Text = "~Laser:";
            // 
            // tabPageCalibration
            // 
            this.tabPageCalibration.Controls.Add(this.lblTrain2D);
            this.tabPageCalibration.Controls.Add(this.lblTrain3D);
            this.tabPageCalibration.Controls.Add(this.txtCalibratedSpaceName3D);
            this.tabPageCalibration.Controls.Add(this.chkSelectCalibratedSpace2D);
            this.tabPageCalibration.Controls.Add(this.lblCalibratedSpaceName3D);
            this.tabPageCalibration.Controls.Add(this.grpFieldCal);
            this.tabPageCalibration.Controls.Add(this.txtCalibratedSpaceName2D);
            this.tabPageCalibration.Controls.Add(this.lblCalibratedSpaceName2D);
            this.tabPageCalibration.Controls.Add(this.chkEnableFieldCalibration);
            this.tabPageCalibration.Location = new System.Drawing.Point(4, 22);
            this.tabPageCalibration.Name = "tabPageCalibration";
            this.tabPageCalibration.Size = new System.Drawing.Size(548, 334);
            this.tabPageCalibration.TabIndex = 12;
            this.tabPageCalibration.Text = "Calibration";
            this.tabPageCalibration.UseVisualStyleBackColor = true;
            // 
            // lblTrain2D
            // 
            this.lblTrain2D.AutoSize = true;
            this.lblTrain2D.Location = new System.Drawing.Point(173, 290);
            this.lblTrain2D.Name = "lblTrain2D";
            this.lblTrain2D.Size = new System.Drawing.Size(58, 13);
            this.lblTrain2D.TabIndex = 6;
            this.lblTrain2D.Text = "(Sensor0_)";
            // 
            // lblTrain3D
            // 
            this.lblTrain3D.AutoSize = true;
            this.lblTrain3D.Location = new System.Drawing.Point(173, 264);
            this.lblTrain3D.Name = "lblTrain3D";
            this.lblTrain3D.Size = new System.Drawing.Size(58, 13);
            this.lblTrain3D.TabIndex = 5;
            this.lblTrain3D.Text = "(Sensor0_)";
            // 
            // txtCalibratedSpaceName3D
            // 
            this.txtCalibratedSpaceName3D.Location = new System.Drawing.Point(237, 261);
            this.txtCalibratedSpaceName3D.Name = "txtCalibratedSpaceName3D";
            this.txtCalibratedSpaceName3D.Size = new System.Drawing.Size(303, 20);
            this.txtCalibratedSpaceName3D.TabIndex = 3;
            this.txtCalibratedSpaceName3D.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCalibratedSpaceName3D_KeyDown);
            this.txtCalibratedSpaceName3D.Leave += new System.EventHandler(this.txtCalibratedSpaceName3D_Leave);
            // 
            // chkSelectCalibratedSpace2D
            // 
            this.chkSelectCalibratedSpace2D.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkSelectCalibratedSpace2D, "OwnedRangeImageParams.SelectCalibratedSpace2D");
            this.chkSelectCalibratedSpace2D.Location = new System.Drawing.Point(46, 311);
            this.chkSelectCalibratedSpace2D.Name = "chkSelectCalibratedSpace2D";
            this.chkSelectCalibratedSpace2D.Size = new System.Drawing.Size(135, 17);
            this.chkSelectCalibratedSpace2D.TabIndex = 2;
            this.chkSelectCalibratedSpace2D.Text = "Set as Selected Space";
            this.chkSelectCalibratedSpace2D.UseVisualStyleBackColor = true;
            // 
            // lblCalibratedSpaceName3D
            // 
            this.lblCalibratedSpaceName3D.AutoSize = true;
            this.lblCalibratedSpaceName3D.Location = new System.Drawing.Point(10, 268);
            this.lblCalibratedSpaceName3D.Name = "lblCalibratedSpaceName3D";
            this.lblCalibratedSpaceName3D.Size = new System.Drawing.Size(133, 13);
            this.lblCalibratedSpaceName3D.TabIndex = 2;
            this.lblCalibratedSpaceName3D.Text = "~Primary Space Name 3D:";
            // 
            // grpFieldCal
            // 
            this.grpFieldCal.Controls.Add(this.numRangeScaleY);
            this.grpFieldCal.Controls.Add(this.lblFileError);
            this.grpFieldCal.Controls.Add(this.lblSelectedSensor);
            this.grpFieldCal.Controls.Add(this.lblPrimaryCalibratedSpace3D);
            this.grpFieldCal.Controls.Add(this.cboPrimaryCalibratedSpace3D);
            this.grpFieldCal.Controls.Add(this.cboSensor);
            this.grpFieldCal.Controls.Add(this.txtSensorID);
            this.grpFieldCal.Controls.Add(this.lblSensorID);
            this.grpFieldCal.Controls.Add(this.lblUnit);
            this.grpFieldCal.Controls.Add(this.lblZ);
            this.grpFieldCal.Controls.Add(this.chkReRender);
            this.grpFieldCal.Controls.Add(this.lblY);
            this.grpFieldCal.Controls.Add(this.btbBrowseFieldCalDataFile);
            this.grpFieldCal.Controls.Add(this.numScaleZ);
            this.grpFieldCal.Controls.Add(this.txtFieldCalDataFile);
            this.grpFieldCal.Controls.Add(this.numScaleY);
            this.grpFieldCal.Controls.Add(this.lblCalibrationDataFile);
            this.grpFieldCal.Controls.Add(this.numScaleX);
            this.grpFieldCal.Controls.Add(this.lblX);
            this.grpFieldCal.Controls.Add(this.chkUseDefaultScales);
            this.grpFieldCal.Location = new System.Drawing.Point(10, 35);
            this.grpFieldCal.Name = "grpFieldCal";
            this.grpFieldCal.Size = new System.Drawing.Size(530, 224);
            this.grpFieldCal.TabIndex = 4;
            this.grpFieldCal.TabStop = false;
            this.grpFieldCal.Text = "~Field Calibration Parameters";
            // 
            // numRangeScaleY
            // 
            this.mPropertyProvider.SetPath(this.numRangeScaleY, "OwnedRangeImageParams.YScale");
            this.numRangeScaleY.Increment = 0.001;
            this.numRangeScaleY.Location = new System.Drawing.Point(173, 93);
            this.numRangeScaleY.Maximum = 10;
            this.numRangeScaleY.Minimum = 0.01;
            this.numRangeScaleY.Name = "numRangeScaleY";
            this.numRangeScaleY.Size = new System.Drawing.Size(85, 20);
            this.numRangeScaleY.TabIndex = 11;
            this.numRangeScaleY.Value = 0.01;
            this.numRangeScaleY.Visible = false;
            // 
            // lblFileError
            // 
            this.lblFileError.AutoSize = true;
            this.lblFileError.Location = new System.Drawing.Point(127, 46);
            this.lblFileError.Name = "lblFileError";
            this.lblFileError.Size = new System.Drawing.Size(0, 13);
            this.lblFileError.TabIndex = 10;
            // 
            // lblSelectedSensor
            // 
            this.lblSelectedSensor.AutoSize = true;
            this.lblSelectedSensor.Location = new System.Drawing.Point(6, 173);
            this.lblSelectedSensor.Name = "lblSelectedSensor";
            this.lblSelectedSensor.Size = new System.Drawing.Size(104, 13);
            this.lblSelectedSensor.TabIndex = 4;
            this.lblSelectedSensor.Text = "~Primary 3D Sensor:";
            // 
            // lblPrimaryCalibratedSpace3D
            // 
            this.lblPrimaryCalibratedSpace3D.AutoSize = true;
            this.lblPrimaryCalibratedSpace3D.Location = new System.Drawing.Point(5, 200);
            this.lblPrimaryCalibratedSpace3D.Name = "lblPrimaryCalibratedSpace3D";
            this.lblPrimaryCalibratedSpace3D.Size = new System.Drawing.Size(152, 13);
            this.lblPrimaryCalibratedSpace3D.TabIndex = 0;
            this.lblPrimaryCalibratedSpace3D.Text = "~Primary 3D Calibrated Space:";
            // 
            // cboPrimaryCalibratedSpace3D
            // 
            this.cboPrimaryCalibratedSpace3D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrimaryCalibratedSpace3D.FormattingEnabled = true;
            this.mPropertyProvider.SetPath(this.cboPrimaryCalibratedSpace3D, "OwnedFieldCalibrationParams.FieldCalibrationSpace3D");
            this.cboPrimaryCalibratedSpace3D.Location = new System.Drawing.Point(166, 197);
            this.cboPrimaryCalibratedSpace3D.Name = "cboPrimaryCalibratedSpace3D";
            this.cboPrimaryCalibratedSpace3D.Size = new System.Drawing.Size(328, 21);
            this.cboPrimaryCalibratedSpace3D.TabIndex = 1;
            this.cboPrimaryCalibratedSpace3D.SelectedIndexChanged += new System.EventHandler(this.cboPrimaryCalibratedSpace3D_SelectedIndexChanged);
            // 
            // cboSensor
            // 
            this.cboSensor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSensor.FormattingEnabled = true;
            this.cboSensor.Location = new System.Drawing.Point(166, 170);
            this.cboSensor.Name = "cboSensor";
            this.cboSensor.Size = new System.Drawing.Size(328, 21);
            this.cboSensor.TabIndex = 5;
            this.cboSensor.SelectedIndexChanged += new System.EventHandler(this.cboSensor_SelectedIndexChanged);
            // 
            // txtSensorID
            // 
            this.txtSensorID.Location = new System.Drawing.Point(166, 144);
            this.txtSensorID.Name = "txtSensorID";
            this.txtSensorID.ReadOnly = true;
            this.txtSensorID.Size = new System.Drawing.Size(328, 20);
            this.txtSensorID.TabIndex = 9;
            // 
            // lblSensorID
            // 
            this.lblSensorID.AutoSize = true;
            this.lblSensorID.Location = new System.Drawing.Point(6, 147);
            this.lblSensorID.Name = "lblSensorID";
            this.lblSensorID.Size = new System.Drawing.Size(92, 13);
            this.lblSensorID.TabIndex = 8;
            this.lblSensorID.Text = "~Acq Fifo Sensor:";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(406, 98);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(50, 13);
            this.lblUnit.TabIndex = 7;
            this.lblUnit.Text = "~mm/Pel";
            // 
            // lblZ
            // 
            this.lblZ.AutoSize = true;
            this.lblZ.Location = new System.Drawing.Point(276, 95);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(24, 13);
            this.lblZ.TabIndex = 6;
            this.lblZ.Text = "~Z:";
            // 
            // chkReRender
            // 
            this.chkReRender.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkReRender, "OwnedFieldCalibrationParams.RemoveSkewFromRangeImage");
            this.chkReRender.Checked = true;
            this.chkReRender.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReRender.Location = new System.Drawing.Point(9, 121);
            this.chkReRender.Name = "chkReRender";
            this.chkReRender.Size = new System.Drawing.Size(161, 17);
            this.chkReRender.TabIndex = 5;
            this.chkReRender.Text = "~Remove Skew From Image";
            this.chkReRender.UseVisualStyleBackColor = true;
            this.chkReRender.CheckedChanged += new System.EventHandler(this.chkReRender_CheckedChanged);
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(143, 95);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(24, 13);
            this.lblY.TabIndex = 5;
            this.lblY.Text = "~Y:";
            // 
            // btbBrowseFieldCalDataFile
            // 
            this.btbBrowseFieldCalDataFile.Location = new System.Drawing.Point(461, 17);
            this.btbBrowseFieldCalDataFile.Name = "btbBrowseFieldCalDataFile";
            this.btbBrowseFieldCalDataFile.Size = new System.Drawing.Size(63, 23);
            this.btbBrowseFieldCalDataFile.TabIndex = 3;
            this.btbBrowseFieldCalDataFile.Text = "~Browse...";
            this.btbBrowseFieldCalDataFile.UseVisualStyleBackColor = true;
            this.btbBrowseFieldCalDataFile.Click += new System.EventHandler(this.btbBrowseFieldCalDataFile_Click);
            // 
            // numScaleZ
            // 
            this.mPropertyProvider.SetPath(this.numScaleZ, "OwnedFieldCalibrationParams.FieldCalibrationZScale");
            this.numScaleZ.Increment = 0.001;
            this.numScaleZ.Location = new System.Drawing.Point(306, 93);
            this.numScaleZ.Maximum = 10;
            this.numScaleZ.Minimum = 0.0001;
            this.numScaleZ.Name = "numScaleZ";
            this.numScaleZ.Size = new System.Drawing.Size(85, 20);
            this.numScaleZ.TabIndex = 4;
            this.numScaleZ.Value = 0.01;
            // 
            // txtFieldCalDataFile
            // 
            this.mPropertyProvider.SetPath(this.txtFieldCalDataFile, "OwnedFieldCalibrationParams.FieldCalibrationFile");
            this.txtFieldCalDataFile.Location = new System.Drawing.Point(127, 19);
            this.txtFieldCalDataFile.Name = "txtFieldCalDataFile";
            this.txtFieldCalDataFile.ReadOnly = true;
            this.txtFieldCalDataFile.Size = new System.Drawing.Size(311, 20);
            this.txtFieldCalDataFile.TabIndex = 2;
            // 
            // numScaleY
            // 
            this.mPropertyProvider.SetPath(this.numScaleY, "OwnedFieldCalibrationParams.FieldCalibrationYScale");
            this.numScaleY.Increment = 0.001;
            this.numScaleY.Location = new System.Drawing.Point(173, 93);
            this.numScaleY.Maximum = 10;
            this.numScaleY.Minimum = 0.01;
            this.numScaleY.Name = "numScaleY";
            this.numScaleY.Size = new System.Drawing.Size(85, 20);
            this.numScaleY.TabIndex = 3;
            this.numScaleY.Value = 0.01;
            // 
            // lblCalibrationDataFile
            // 
            this.lblCalibrationDataFile.AutoSize = true;
            this.lblCalibrationDataFile.Location = new System.Drawing.Point(6, 23);
            this.lblCalibrationDataFile.Name = "lblCalibrationDataFile";
            this.lblCalibrationDataFile.Size = new System.Drawing.Size(111, 13);
            this.lblCalibrationDataFile.TabIndex = 1;
            this.lblCalibrationDataFile.Text = "~Calibration Data File:";
            // 
            // numScaleX
            // 
            this.mPropertyProvider.SetPath(this.numScaleX, "OwnedFieldCalibrationParams.FieldCalibrationXScale");
            this.numScaleX.Increment = 0.001;
            this.numScaleX.Location = new System.Drawing.Point(49, 93);
            this.numScaleX.Maximum = 10;
            this.numScaleX.Minimum = 0.01;
            this.numScaleX.Name = "numScaleX";
            this.numScaleX.Size = new System.Drawing.Size(85, 20);
            this.numScaleX.TabIndex = 2;
            this.numScaleX.Value = 0.01;
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(19, 95);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(24, 13);
            this.lblX.TabIndex = 1;
            this.lblX.Text = "~X:";
            // 
            // chkUseDefaultScales
            // 
            this.chkUseDefaultScales.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkUseDefaultScales, "OwnedFieldCalibrationParams.UseDefaultScales");
            this.chkUseDefaultScales.Checked = true;
            this.chkUseDefaultScales.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseDefaultScales.Location = new System.Drawing.Point(10, 70);
            this.chkUseDefaultScales.Name = "chkUseDefaultScales";
            this.chkUseDefaultScales.Size = new System.Drawing.Size(124, 17);
            this.chkUseDefaultScales.TabIndex = 0;
            this.chkUseDefaultScales.Text = "~Use Default Scales";
            this.chkUseDefaultScales.UseVisualStyleBackColor = true;
            this.chkUseDefaultScales.CheckedChanged += new System.EventHandler(this.chkUseFieldCalibrationScale_CheckedChanged);
            // 
            // txtCalibratedSpaceName2D
            // 
            this.txtCalibratedSpaceName2D.Location = new System.Drawing.Point(237, 287);
            this.txtCalibratedSpaceName2D.Name = "txtCalibratedSpaceName2D";
            this.txtCalibratedSpaceName2D.Size = new System.Drawing.Size(303, 20);
            this.txtCalibratedSpaceName2D.TabIndex = 1;
            this.txtCalibratedSpaceName2D.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCalibratedSpaceName2D_KeyDown);
            this.txtCalibratedSpaceName2D.Leave += new System.EventHandler(this.txtCalibratedSpaceName2D_Leave);
            // 
            // lblCalibratedSpaceName2D
            // 
            this.lblCalibratedSpaceName2D.AutoSize = true;
            this.lblCalibratedSpaceName2D.Location = new System.Drawing.Point(10, 290);
            this.lblCalibratedSpaceName2D.Name = "lblCalibratedSpaceName2D";
            this.lblCalibratedSpaceName2D.Size = new System.Drawing.Size(133, 13);
            this.lblCalibratedSpaceName2D.TabIndex = 0;
            this.lblCalibratedSpaceName2D.Text = "~Primary Space Name 2D:";
            // 
            // chkEnableFieldCalibration
            // 
            this.chkEnableFieldCalibration.AutoSize = true;
            this.mPropertyProvider.SetPath(this.chkEnableFieldCalibration, "OwnedFieldCalibrationParams.UseFieldCalibration");
            this.chkEnableFieldCalibration.Location = new System.Drawing.Point(14, 12);
            this.chkEnableFieldCalibration.Name = "chkEnableFieldCalibration";
            this.chkEnableFieldCalibration.Size = new System.Drawing.Size(143, 17);
            this.chkEnableFieldCalibration.TabIndex = 0;
            this.chkEnableFieldCalibration.Text = "~Enable Field Calibration";
            this.chkEnableFieldCalibration.UseVisualStyleBackColor = true;
            this.chkEnableFieldCalibration.CheckedChanged += new System.EventHandler(this.chkEnableFieldCalibration_CheckedChanged);
            // 
            // tabPageGenTL
            // 
            this.tabPageGenTL.Controls.Add(this.groupBox1);
            this.tabPageGenTL.Controls.Add(this.grpGenTLInfo);
            this.tabPageGenTL.Controls.Add(this.grpGenTLFeatures);
            this.tabPageGenTL.Location = new System.Drawing.Point(4, 22);
            this.tabPageGenTL.Name = "tabPageGenTL";
            this.tabPageGenTL.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGenTL.Size = new System.Drawing.Size(548, 334);
            this.tabPageGenTL.TabIndex = 14;
            this.tabPageGenTL.Text = "~GenTL";
            this.tabPageGenTL.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDownGenTLBuffers);
            this.groupBox1.Location = new System.Drawing.Point(15, 266);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(294, 62);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~Transfer Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "~Number of buffers:";
            // 
            // numericUpDownGenTLBuffers
            // 
            this.mPropertyProvider.SetPath(this.numericUpDownGenTLBuffers, "OwnedGenTLBuffersParams.NumGenTLBuffers");
            this.numericUpDownGenTLBuffers.Location = new System.Drawing.Point(138, 32);
            this.numericUpDownGenTLBuffers.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numericUpDownGenTLBuffers.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownGenTLBuffers.Name = "numericUpDownGenTLBuffers";
            this.numericUpDownGenTLBuffers.Size = new System.Drawing.Size(120, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numericUpDownGenTLBuffers, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numericUpDownGenTLBuffers.TabIndex = 0;
            this.numericUpDownGenTLBuffers.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            // 
            // grpGenTLInfo
            // 
            this.grpGenTLInfo.Controls.Add(this.textGenTLName);
            this.grpGenTLInfo.Controls.Add(this.lblGenTLName);
            this.grpGenTLInfo.Controls.Add(this.lblGenTLTransport);
            this.grpGenTLInfo.Controls.Add(this.textGenTLTransport);
            this.grpGenTLInfo.Controls.Add(this.lblGenTLSerial);
            this.grpGenTLInfo.Controls.Add(this.textGenTLSerial);
            this.grpGenTLInfo.Location = new System.Drawing.Point(15, 16);
            this.grpGenTLInfo.Name = "grpGenTLInfo";
            this.grpGenTLInfo.Size = new System.Drawing.Size(471, 117);
            this.grpGenTLInfo.TabIndex = 24;
            this.grpGenTLInfo.TabStop = false;
            this.grpGenTLInfo.Text = "~Device Information";
            // 
            // textGenTLName
            // 
            this.textGenTLName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGenTLName.Location = new System.Drawing.Point(152, 28);
            this.textGenTLName.Name = "textGenTLName";
            this.textGenTLName.ReadOnly = true;
            this.textGenTLName.Size = new System.Drawing.Size(142, 13);
            this.textGenTLName.TabIndex = 10;
            // 
            // lblGenTLName
            // 
            this.lblGenTLName.AutoSize = true;
            this.lblGenTLName.Location = new System.Drawing.Point(9, 28);
            this.lblGenTLName.Name = "lblGenTLName";
            this.lblGenTLName.Size = new System.Drawing.Size(45, 13);
            this.lblGenTLName.TabIndex = 9;
            this.lblGenTLName.Text = "~Name:";
            // 
            // lblGenTLTransport
            // 
            this.lblGenTLTransport.AutoSize = true;
            this.lblGenTLTransport.Location = new System.Drawing.Point(9, 86);
            this.lblGenTLTransport.Name = "lblGenTLTransport";
            this.lblGenTLTransport.Size = new System.Drawing.Size(89, 13);
            this.lblGenTLTransport.TabIndex = 7;
            this.lblGenTLTransport.Text = "~Transport Type:";
            // 
            // textGenTLTransport
            // 
            this.textGenTLTransport.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGenTLTransport.Location = new System.Drawing.Point(152, 86);
            this.textGenTLTransport.Name = "textGenTLTransport";
            this.textGenTLTransport.ReadOnly = true;
            this.textGenTLTransport.Size = new System.Drawing.Size(142, 13);
            this.textGenTLTransport.TabIndex = 8;
            // 
            // lblGenTLSerial
            // 
            this.lblGenTLSerial.AutoSize = true;
            this.lblGenTLSerial.Location = new System.Drawing.Point(9, 57);
            this.lblGenTLSerial.Name = "lblGenTLSerial";
            this.lblGenTLSerial.Size = new System.Drawing.Size(83, 13);
            this.lblGenTLSerial.TabIndex = 7;
            this.lblGenTLSerial.Text = "~Serial Number:";
            // 
            // textGenTLSerial
            // 
            this.textGenTLSerial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGenTLSerial.Location = new System.Drawing.Point(152, 57);
            this.textGenTLSerial.Name = "textGenTLSerial";
            this.textGenTLSerial.ReadOnly = true;
            this.textGenTLSerial.Size = new System.Drawing.Size(142, 13);
            this.textGenTLSerial.TabIndex = 8;
            // 
            // grpGenTLFeatures
            // 
            this.grpGenTLFeatures.Controls.Add(this.btnGenTLWrite);
            this.grpGenTLFeatures.Controls.Add(this.btnGenTLRead);
            this.grpGenTLFeatures.Controls.Add(this.lblGenTLValue);
            this.grpGenTLFeatures.Controls.Add(this.lblGenTLFeature);
            this.grpGenTLFeatures.Controls.Add(this.textGenTLValue);
            this.grpGenTLFeatures.Controls.Add(this.textGenTLFeature);
            this.grpGenTLFeatures.Controls.Add(this.bntGenTLExecute);
            this.grpGenTLFeatures.Location = new System.Drawing.Point(15, 139);
            this.grpGenTLFeatures.Name = "grpGenTLFeatures";
            this.grpGenTLFeatures.Size = new System.Drawing.Size(294, 121);
            this.grpGenTLFeatures.TabIndex = 25;
            this.grpGenTLFeatures.TabStop = false;
            this.grpGenTLFeatures.Text = "~Feature Access";
            // 
            // btnGenTLWrite
            // 
            this.btnGenTLWrite.Location = new System.Drawing.Point(105, 76);
            this.btnGenTLWrite.Name = "btnGenTLWrite";
            this.btnGenTLWrite.Size = new System.Drawing.Size(84, 30);
            this.btnGenTLWrite.TabIndex = 27;
            this.btnGenTLWrite.Text = "~Write";
            this.btnGenTLWrite.UseVisualStyleBackColor = true;
            this.btnGenTLWrite.Click += new System.EventHandler(this.btnGenTLWrite_Click);
            // 
            // btnGenTLRead
            // 
            this.btnGenTLRead.Location = new System.Drawing.Point(15, 76);
            this.btnGenTLRead.Name = "btnGenTLRead";
            this.btnGenTLRead.Size = new System.Drawing.Size(84, 30);
            this.btnGenTLRead.TabIndex = 25;
            this.btnGenTLRead.Text = "~Read";
            this.btnGenTLRead.UseVisualStyleBackColor = true;
            this.btnGenTLRead.Click += new System.EventHandler(this.btnGenTLRead_Click);
            // 
            // lblGenTLValue
            // 
            this.lblGenTLValue.AutoSize = true;
            this.lblGenTLValue.Location = new System.Drawing.Point(18, 44);
            this.lblGenTLValue.Name = "lblGenTLValue";
            this.lblGenTLValue.Size = new System.Drawing.Size(44, 13);
            this.lblGenTLValue.TabIndex = 24;
            this.lblGenTLValue.Text = "~Value:";
            // 
            // lblGenTLFeature
            // 
            this.lblGenTLFeature.AutoSize = true;
            this.lblGenTLFeature.Location = new System.Drawing.Point(18, 18);
            this.lblGenTLFeature.Name = "lblGenTLFeature";
            this.lblGenTLFeature.Size = new System.Drawing.Size(53, 13);
            this.lblGenTLFeature.TabIndex = 23;
            this.lblGenTLFeature.Text = "~Feature:";
            // 
            // textGenTLValue
            // 
            this.textGenTLValue.Location = new System.Drawing.Point(96, 41);
            this.textGenTLValue.Name = "textGenTLValue";
            this.textGenTLValue.Size = new System.Drawing.Size(183, 20);
            this.textGenTLValue.TabIndex = 22;
            // 
            // textGenTLFeature
            // 
            this.textGenTLFeature.Location = new System.Drawing.Point(96, 15);
            this.textGenTLFeature.Name = "textGenTLFeature";
            this.textGenTLFeature.Size = new System.Drawing.Size(183, 20);
            this.textGenTLFeature.TabIndex = 21;
            // 
            // bntGenTLExecute
            // 
            this.bntGenTLExecute.Location = new System.Drawing.Point(195, 76);
            this.bntGenTLExecute.Name = "bntGenTLExecute";
            this.bntGenTLExecute.Size = new System.Drawing.Size(84, 30);
            this.bntGenTLExecute.TabIndex = 30;
            this.bntGenTLExecute.Text = "~Execute";
            this.bntGenTLExecute.UseVisualStyleBackColor = true;
            this.bntGenTLExecute.Click += new System.EventHandler(this.btnGenTLExecute_Click);
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.lblExposure);
            this.pnlSettings.Controls.Add(this.btnFlushFifo);
            this.pnlSettings.Controls.Add(this.numExposure);
            this.pnlSettings.Controls.Add(this.numBrightness);
            this.pnlSettings.Controls.Add(this.chkTimeout);
            this.pnlSettings.Controls.Add(this.numContrast);
            this.pnlSettings.Controls.Add(this.lblSerialNumber);
            this.pnlSettings.Controls.Add(this.numTimeout);
            this.pnlSettings.Controls.Add(this.LabelSerialNumber);
            this.pnlSettings.Controls.Add(this.LabelChannelCount);
            this.pnlSettings.Controls.Add(this.lblmsTimeout);
            this.pnlSettings.Controls.Add(this.lblChannelCount);
            this.pnlSettings.Controls.Add(this.lblmsExposure);
            this.pnlSettings.Controls.Add(this.lblBrightness);
            this.pnlSettings.Controls.Add(this.lblContrast);
            this.pnlSettings.Location = new System.Drawing.Point(3, 186);
            this.pnlSettings.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(511, 148);
            this.pnlSettings.TabIndex = 30;
            // 
            // pnlTrevistaWizard
            // 
            this.pnlTrevistaWizard.Controls.Add(this.btnLaunchTrevistaWizard);
            this.pnlTrevistaWizard.Location = new System.Drawing.Point(3, 186);
            this.pnlTrevistaWizard.Name = "pnlTrevistaWizard";
            this.pnlTrevistaWizard.Size = new System.Drawing.Size(511, 152);
            this.pnlTrevistaWizard.TabIndex = 31;
            // 
            // btnLaunchTrevistaWizard
            // 
            this.btnLaunchTrevistaWizard.Location = new System.Drawing.Point(186, 28);
            this.btnLaunchTrevistaWizard.Name = "btnLaunchTrevistaWizard";
            this.btnLaunchTrevistaWizard.Size = new System.Drawing.Size(144, 23);
            this.btnLaunchTrevistaWizard.TabIndex = 0;
            this.btnLaunchTrevistaWizard.Text = "~Launch Trevista Wizard";
            this.btnLaunchTrevistaWizard.UseVisualStyleBackColor = true;
            this.btnLaunchTrevistaWizard.Click += new System.EventHandler(this.btnLaunchTrevistaWizard_Click);
            // 
            // CogAcqFifoCtlV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "CogAcqFifoCtlV2";
            this.Size = new System.Drawing.Size(556, 360);
            this.tabPageCustomProperties.ResumeLayout(false);
            this.tabPageImagingDevice.ResumeLayout(false);
            this.grpImagingDeviceInfo.ResumeLayout(false);
            this.grpImagingDeviceInfo.PerformLayout();
            this.grpImagingDeviceFeatures.ResumeLayout(false);
            this.grpImagingDeviceFeatures.PerformLayout();
            this.tabPageMisc.ResumeLayout(false);
            this.grpSubSampling.ResumeLayout(false);
            this.grpSubSampling.PerformLayout();
            this.tabPageGigE.ResumeLayout(false);
            this.grpImageTransferParams.ResumeLayout(false);
            this.grpImageTransferParams.PerformLayout();
            this.grpGigEFeatures.ResumeLayout(false);
            this.grpGigEFeatures.PerformLayout();
            this.grpGigEInfo.ResumeLayout(false);
            this.grpGigEInfo.PerformLayout();
            this.tabPageLookupTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.tabPageRegion.ResumeLayout(false);
            this.tabPageRegion.PerformLayout();
            this.grpImageBuffer.ResumeLayout(false);
            this.grpImageBuffer.PerformLayout();
            this.grpRegion.ResumeLayout(false);
            this.grpRegion.PerformLayout();
            this.tabPageStrobeTrigger.ResumeLayout(false);
            this.tabPageStrobeTrigger.PerformLayout();
            this.grpStrobe.ResumeLayout(false);
            this.grpStrobe.PerformLayout();
            this.grpTriggerMode.ResumeLayout(false);
            this.grpTriggerMode.PerformLayout();
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.grpCore.ResumeLayout(false);
            this.grpCore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNoHardware)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageDisplacementSensor.ResumeLayout(false);
            this.gbAcquisitionWizard.ResumeLayout(false);
            this.gbAcquisitionWizard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisplacementSensorTabPictureBox)).EndInit();
            this.tabPageCalibration.ResumeLayout(false);
            this.tabPageCalibration.PerformLayout();
            this.grpFieldCal.ResumeLayout(false);
            this.grpFieldCal.PerformLayout();
            this.tabPageGenTL.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGenTLBuffers)).EndInit();
            this.grpGenTLInfo.ResumeLayout(false);
            this.grpGenTLInfo.PerformLayout();
            this.grpGenTLFeatures.ResumeLayout(false);
            this.grpGenTLFeatures.PerformLayout();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.pnlTrevistaWizard.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
