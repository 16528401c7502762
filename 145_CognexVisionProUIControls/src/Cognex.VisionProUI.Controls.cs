/*
 * Builds a tabbed settings layout and binds its controls to property paths through
 * mPropertyProvider.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.ImagingDevice;
using VisionPro;

namespace Cognex.VisionProUI.Controls
{
    public partial class AcqFifoCtl : EditControlBase
    {
        /// <summary>
        /// Layout stays suspended while children are added, and the trigger radio buttons share one
        /// path with distinct values.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AcqFifoCtl));
            tabPageCustomProperties = new TabPage();
            cogEditGrid1 = new Cognex.VisionProUI.Controls.Implementation.EditGrid<Cognex.VisionPro.CustomProperty>();
            tabPageImagingDevice = new TabPage();
            grpImagingDeviceInfo = new GroupBox();
            textImagingDeviceName = new TextBox();
            lblImagingDeviceName = new Label();
            lblImagingDeviceSerial = new Label();
            textImagingDeviceSerial = new TextBox();
            grpImagingDeviceFeatures = new GroupBox();
            btnImagingDeviceWrite = new Button();
            btnImagingDeviceRead = new Button();
            lblImagingDeviceValue = new Label();
            lblImagingDeviceFeature = new Label();
            textImagingDeviceValue = new TextBox();
            textImagingDeviceFeature = new TextBox();
            btnImagingDeviceExecute = new Button();
            tabPageMisc = new TabPage();
            grpSubSampling = new GroupBox();
            cboSampleY = new ComboBox();
            cboSampleX = new ComboBox();
            lblSubSamplingSampleY = new Label();
            lblSubSamplingSampleX = new Label();
            tabPageGigE = new TabPage();
            grpImageTransferParams = new GroupBox();
            numLatencyLevel = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            lblLatencyLevel = new Label();
            lblPacketSizeUnit = new Label();
            numPacketSize = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            lblTransportTimeoutUnit = new Label();
            numTransportTimeout = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            lblPacketSize = new Label();
            lblTransportTimeout = new Label();
            grpGigEFeatures = new GroupBox();
            btnGigEWrite = new Button();
            btnGigERead = new Button();
            lblGigEValue = new Label();
            lblGigEFeature = new Label();
            textGigEValue = new TextBox();
            textGigEFeature = new TextBox();
            btnGigEExecute = new Button();
            grpGigEInfo = new GroupBox();
            lblGigEHostAddr = new Label();
            lblGigEIPAddr = new Label();
            lblGigESerial = new Label();
            lblGigEModel = new Label();
            lblGigEFirmware = new Label();
            textGigESerial = new TextBox();
            textGigEHostAddr = new TextBox();
            textGigEModel = new TextBox();
            textGigEIPAddr = new TextBox();
            textGigEFirmware = new TextBox();
            tabPageLineScan = new TabPage();
            tabPageLookupTable = new TabPage();
            dataGridView1 = new DataGridView();
            btnInvert = new Button();
            btnReset = new Button();
            tabPageRegion = new TabPage();
            cboROIMode = new ComboBox();
            lblROIMode = new Label();
            grpImageBuffer = new GroupBox();
            radHIPCustom = new RadioButton();
            lblHIPUnits2 = new Label();
            lblHIPUnits1 = new Label();
            radHIPRecommended = new RadioButton();
            numHardwareBuffers = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            lblImageBufRecommendVal = new Label();
            cboConversion = new ComboBox();
            grpRegion = new GroupBox();
            lblRegionHeight = new Label();
            lblRegionWidth = new Label();
            lblRegionOriginY = new Label();
            lblRegionOriginX = new Label();
            numRegionHeight = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numRegionWidth = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numRegionY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numRegionX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            lblOutputPixFormat = new Label();
            tabPageStrobeTrigger = new TabPage();
            lblTriggerType = new Label();
            cboTriggerType = new ComboBox();
            lblTriggerSignal = new Label();
            cboTriggerSignal = new ComboBox();
            grpStrobe = new GroupBox();
            lblmsStrobe2 = new Label();
            lblmsStrobe1 = new Label();
            lblDelay = new Label();
            lblPulseDuration = new Label();
            chkPulseHigh = new CheckBox();
            numStrobeDelay = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numStrobePulseDuration = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            chkStrobeEnabled = new CheckBox();
            grpTriggerMode = new GroupBox();
            chkTriggerEnabled = new CheckBox();
            chkIgnoreMissedTrigger = new CheckBox();
            lblmsTrigger4 = new Label();
            lblmsTrigger3 = new Label();
            lblmsTrigger2 = new Label();
            lblmsTrigger1 = new Label();
            lblTriggerSettlingTime = new Label();
            lblTriggerDelay = new Label();
            lblTriggerMinimumPeriod = new Label();
            lblTriggerMinWidth = new Label();
            radSemiAuto = new RadioButton();
            radFreeRun = new RadioButton();
            radAuto = new RadioButton();
            radManual = new RadioButton();
            chkTriggerLowToHigh = new CheckBox();
            numTriggerSettlingTime = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numTriggerDelay = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numTriggerMinPeriod = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numTriggerMinWidth = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            tabPageSettings = new TabPage();
            btnFlushFifo = new Button();
            grpCore = new GroupBox();
            picNoHardware = new PictureBox();
            cogPickVideoFormat = new Cognex.VisionProUI.Controls.Implementation.Internal.PopupMenu();
            lblCameraPort = new Label();
            lblVideoFormats = new Label();
            lblFrameGrabbers = new Label();
            cboPorts = new ComboBox();
            cboFrameGrabbers = new ComboBox();
            btnCreateFifo = new Button();
            btnConnectFrameGrabber = new Button();
            lblNoHardware = new Label();
            chkTimeout = new CheckBox();
            lblPCELabel = new Label();
            LabelPCELabel = new Label();
            lblSerialNumber = new Label();
            LabelSerialNumber = new Label();
            lblmsTimeout = new Label();
            lblmsExposure = new Label();
            lblContrast = new Label();
            lblBrightness = new Label();
            lblChannelCount = new Label();
            LabelChannelCount = new Label();
            lblExposure = new Label();
            numTimeout = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numContrast = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numBrightness = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            numExposure = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            tabControl1 = new TabControl();
            tabPageDSSeries = new TabPage();
            gbAcquisitionWizard = new GroupBox();
            pictureBox1 = new PictureBox();
            lblWizardDescription = new Label();
            lblWarning = new Label();
            btnLaunchAcqWizard = new Button();
            cboLaserMode = new ComboBox();
            lblLaser = new Label();
            tabPageCalibration = new TabPage();
            lblTrain2D = new Label();
            lblTrain3D = new Label();
            txtCalibratedSpaceName3D = new TextBox();
            chkSelectCalibratedSpace2D = new CheckBox();
            lblCalibratedSpaceName3D = new Label();
            grpFieldCal = new GroupBox();
            numRangeScaleY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            lblFileError = new Label();
            lblSelectedSensor = new Label();
            lblPrimaryCalibratedSpace3D = new Label();
            cboPrimaryCalibratedSpace3D = new ComboBox();
            cboSensor = new ComboBox();
            txtSensorID = new TextBox();
            lblSensorID = new Label();
            lblUnit = new Label();
            lblZ = new Label();
            chkReRender = new CheckBox();
            lblY = new Label();
            btbBrowseFieldCalDataFile = new Button();
            numScaleZ = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            txtFieldCalDataFile = new TextBox();
            numScaleY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            lblCalibrationDataFile = new Label();
            numScaleX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            lblX = new Label();
            chkUseDefaultScales = new CheckBox();
            txtCalibratedSpaceName2D = new TextBox();
            lblCalibratedSpaceName2D = new Label();
            chkEnableFieldCalibration = new CheckBox();
            tabPageGenTL = new TabPage();
            grpGenTLInfo = new GroupBox();
            textGenTLName = new TextBox();
            lblGenTLName = new Label();
            lblGenTLTransport = new Label();
            textGenTLTransport = new TextBox();
            lblGenTLSerial = new Label();
            textGenTLSerial = new TextBox();
            grpGenTLFeatures = new GroupBox();
            btnGenTLWrite = new Button();
            btnGenTLRead = new Button();
            lblGenTLValue = new Label();
            lblGenTLFeature = new Label();
            textGenTLValue = new TextBox();
            textGenTLFeature = new TextBox();
            bntGenTLExecute = new Button();
            grpTransferSettings = new GroupBox();
            numericUpDownGenTLBuffers = new NumericUpDown();
            lblGenTLBuffers = new Label();
            chkReducedLatencyGenTL = new CheckBox();
            chkReducedLatencyGigE = new CheckBox();
            tabPageCustomProperties.SuspendLayout();
            tabPageImagingDevice.SuspendLayout();
            grpImagingDeviceInfo.SuspendLayout();
            grpImagingDeviceFeatures.SuspendLayout();
            tabPageMisc.SuspendLayout();
            grpSubSampling.SuspendLayout();
            tabPageGigE.SuspendLayout();
            grpImageTransferParams.SuspendLayout();
            grpGigEFeatures.SuspendLayout();
            grpGigEInfo.SuspendLayout();
            tabPageLookupTable.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            tabPageRegion.SuspendLayout();
            grpImageBuffer.SuspendLayout();
            grpRegion.SuspendLayout();
            tabPageStrobeTrigger.SuspendLayout();
            grpStrobe.SuspendLayout();
            grpTriggerMode.SuspendLayout();
            tabPageSettings.SuspendLayout();
            grpCore.SuspendLayout();
            ((ISupportInitialize)picNoHardware).BeginInit();
            tabControl1.SuspendLayout();
            tabPageDSSeries.SuspendLayout();
            gbAcquisitionWizard.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            tabPageCalibration.SuspendLayout();
            grpFieldCal.SuspendLayout();
            tabPageGenTL.SuspendLayout();
            grpGenTLInfo.SuspendLayout();
            grpGenTLFeatures.SuspendLayout();
            grpTransferSettings.SuspendLayout();
            ((ISupportInitialize)numericUpDownGenTLBuffers).BeginInit();
            SuspendLayout();
            // tabPageCustomProperties
            tabPageCustomProperties.Controls.Add(cogEditGrid1);
            tabPageCustomProperties.Location = new System.Drawing.Point(4, 22);
            tabPageCustomProperties.Name = "tabPageCustomProperties";
            tabPageCustomProperties.Size = new System.Drawing.Size(548, 334);
            tabPageCustomProperties.TabIndex = 10;
            tabPageCustomProperties.Text = "~Custom Properties";
            tabPageCustomProperties.UseVisualStyleBackColor = true;
            // cogEditGrid1
            cogEditGrid1.AdditionMenu = null;
            cogEditGrid1.ForceDisableAdd = false;
            cogEditGrid1.ForceDisableDown = false;
            cogEditGrid1.ForceDisableRemove = false;
            cogEditGrid1.ForceDisableToolStrip = false;
            cogEditGrid1.ForceDisableUp = false;
            cogEditGrid1.ItemWrapper = null;
            cogEditGrid1.Location = new System.Drawing.Point(16, 16);
            cogEditGrid1.Name = "cogEditGrid1";
            cogEditGrid1.SingleThreadedMode = false;
            cogEditGrid1.Size = new System.Drawing.Size(507, 296);
            cogEditGrid1.TabIndex = 0;
            cogEditGrid1.ToolStripVisible = true;
            // tabPageImagingDevice
            tabPageImagingDevice.Controls.Add(grpImagingDeviceInfo);
            tabPageImagingDevice.Controls.Add(grpImagingDeviceFeatures);
            tabPageImagingDevice.Location = new System.Drawing.Point(4, 22);
            tabPageImagingDevice.Name = "tabPageImagingDevice";
            tabPageImagingDevice.Padding = new Padding(3);
            tabPageImagingDevice.Size = new System.Drawing.Size(548, 334);
            tabPageImagingDevice.TabIndex = 9;
            tabPageImagingDevice.Text = "Imaging Device";
            tabPageImagingDevice.UseVisualStyleBackColor = true;
            // grpImagingDeviceInfo
            grpImagingDeviceInfo.Controls.Add(textImagingDeviceName);
            grpImagingDeviceInfo.Controls.Add(lblImagingDeviceName);
            grpImagingDeviceInfo.Controls.Add(lblImagingDeviceSerial);
            grpImagingDeviceInfo.Controls.Add(textImagingDeviceSerial);
            grpImagingDeviceInfo.Location = new System.Drawing.Point(15, 16);
            grpImagingDeviceInfo.Name = "grpImagingDeviceInfo";
            grpImagingDeviceInfo.Size = new System.Drawing.Size(471, 87);
            grpImagingDeviceInfo.TabIndex = 24;
            grpImagingDeviceInfo.TabStop = false;
            grpImagingDeviceInfo.Text = "Camera Information";
            // textImagingDeviceName
            textImagingDeviceName.BorderStyle = BorderStyle.None;
            textImagingDeviceName.Location = new System.Drawing.Point(152, 28);
            textImagingDeviceName.Name = "textImagingDeviceName";
            textImagingDeviceName.ReadOnly = true;
            textImagingDeviceName.Size = new System.Drawing.Size(142, 13);
            textImagingDeviceName.TabIndex = 10;
            // lblImagingDeviceName
            lblImagingDeviceName.AutoSize = true;
            lblImagingDeviceName.Location = new System.Drawing.Point(9, 28);
            lblImagingDeviceName.Name = "lblImagingDeviceName";
            lblImagingDeviceName.Size = new System.Drawing.Size(38, 13);
            lblImagingDeviceName.TabIndex = 9;
            lblImagingDeviceName.Text = "Name:";
            // lblImagingDeviceSerial
            lblImagingDeviceSerial.AutoSize = true;
            lblImagingDeviceSerial.Location = new System.Drawing.Point(9, 57);
            lblImagingDeviceSerial.Name = "lblImagingDeviceSerial";
            lblImagingDeviceSerial.Size = new System.Drawing.Size(76, 13);
            lblImagingDeviceSerial.TabIndex = 7;
            lblImagingDeviceSerial.Text = "Serial Number:";
            // textImagingDeviceSerial
            textImagingDeviceSerial.BorderStyle = BorderStyle.None;
            textImagingDeviceSerial.Location = new System.Drawing.Point(152, 57);
            textImagingDeviceSerial.Name = "textImagingDeviceSerial";
            textImagingDeviceSerial.ReadOnly = true;
            textImagingDeviceSerial.Size = new System.Drawing.Size(142, 13);
            textImagingDeviceSerial.TabIndex = 8;
            // grpImagingDeviceFeatures
            grpImagingDeviceFeatures.Controls.Add(btnImagingDeviceWrite);
            grpImagingDeviceFeatures.Controls.Add(btnImagingDeviceRead);
            grpImagingDeviceFeatures.Controls.Add(lblImagingDeviceValue);
            grpImagingDeviceFeatures.Controls.Add(lblImagingDeviceFeature);
            grpImagingDeviceFeatures.Controls.Add(textImagingDeviceValue);
            grpImagingDeviceFeatures.Controls.Add(textImagingDeviceFeature);
            grpImagingDeviceFeatures.Controls.Add(btnImagingDeviceExecute);
            grpImagingDeviceFeatures.Location = new System.Drawing.Point(15, 158);
            grpImagingDeviceFeatures.Name = "grpImagingDeviceFeatures";
            grpImagingDeviceFeatures.Size = new System.Drawing.Size(294, 121);
            grpImagingDeviceFeatures.TabIndex = 25;
            grpImagingDeviceFeatures.TabStop = false;
            grpImagingDeviceFeatures.Text = "Feature Access";
            // btnImagingDeviceWrite
            btnImagingDeviceWrite.Location = new System.Drawing.Point(105, 76);
            btnImagingDeviceWrite.Name = "btnImagingDeviceWrite";
            btnImagingDeviceWrite.Size = new System.Drawing.Size(84, 30);
            btnImagingDeviceWrite.TabIndex = 27;
            btnImagingDeviceWrite.Text = "Write";
            btnImagingDeviceWrite.UseVisualStyleBackColor = true;
            btnImagingDeviceWrite.Click += btnImagingDeviceWrite_Click;
            // btnImagingDeviceRead
            btnImagingDeviceRead.Location = new System.Drawing.Point(15, 76);
            btnImagingDeviceRead.Name = "btnImagingDeviceRead";
            btnImagingDeviceRead.Size = new System.Drawing.Size(84, 30);
            btnImagingDeviceRead.TabIndex = 25;
            btnImagingDeviceRead.Text = "Read";
            btnImagingDeviceRead.UseVisualStyleBackColor = true;
            btnImagingDeviceRead.Click += btnImagingDeviceRead_Click;
            // lblImagingDeviceValue
            lblImagingDeviceValue.AutoSize = true;
            lblImagingDeviceValue.Location = new System.Drawing.Point(18, 44);
            lblImagingDeviceValue.Name = "lblImagingDeviceValue";
            lblImagingDeviceValue.Size = new System.Drawing.Size(37, 13);
            lblImagingDeviceValue.TabIndex = 24;
            lblImagingDeviceValue.Text = "Value:";
            // lblImagingDeviceFeature
            lblImagingDeviceFeature.AutoSize = true;
            lblImagingDeviceFeature.Location = new System.Drawing.Point(18, 18);
            lblImagingDeviceFeature.Name = "lblImagingDeviceFeature";
            lblImagingDeviceFeature.Size = new System.Drawing.Size(46, 13);
            lblImagingDeviceFeature.TabIndex = 23;
            lblImagingDeviceFeature.Text = "Feature:";
            // textImagingDeviceValue
            textImagingDeviceValue.Location = new System.Drawing.Point(96, 41);
            textImagingDeviceValue.Name = "textImagingDeviceValue";
            textImagingDeviceValue.Size = new System.Drawing.Size(183, 20);
            textImagingDeviceValue.TabIndex = 22;
            // textImagingDeviceFeature
            textImagingDeviceFeature.Location = new System.Drawing.Point(96, 15);
            textImagingDeviceFeature.Name = "textImagingDeviceFeature";
            textImagingDeviceFeature.Size = new System.Drawing.Size(183, 20);
            textImagingDeviceFeature.TabIndex = 21;
            // btnImagingDeviceExecute
            btnImagingDeviceExecute.Location = new System.Drawing.Point(195, 76);
            btnImagingDeviceExecute.Name = "btnImagingDeviceExecute";
            btnImagingDeviceExecute.Size = new System.Drawing.Size(84, 30);
            btnImagingDeviceExecute.TabIndex = 30;
            btnImagingDeviceExecute.Text = "Execute";
            btnImagingDeviceExecute.UseVisualStyleBackColor = true;
            btnImagingDeviceExecute.Click += btnImagingDeviceExecute_Click;
            // tabPageMisc
            tabPageMisc.Controls.Add(grpSubSampling);
            tabPageMisc.Location = new System.Drawing.Point(4, 22);
            tabPageMisc.Name = "tabPageMisc";
            tabPageMisc.Size = new System.Drawing.Size(548, 334);
            tabPageMisc.TabIndex = 6;
            tabPageMisc.Text = "Misc";
            tabPageMisc.UseVisualStyleBackColor = true;
            tabPageMisc.Visible = false;
            // grpSubSampling
            grpSubSampling.Controls.Add(cboSampleY);
            grpSubSampling.Controls.Add(cboSampleX);
            grpSubSampling.Controls.Add(lblSubSamplingSampleY);
            grpSubSampling.Controls.Add(lblSubSamplingSampleX);
            grpSubSampling.Location = new System.Drawing.Point(4, 110);
            grpSubSampling.Name = "grpSubSampling";
            grpSubSampling.Size = new System.Drawing.Size(502, 58);
            grpSubSampling.TabIndex = 2;
            grpSubSampling.TabStop = false;
            grpSubSampling.Text = "SubSampling";
            // cboSampleY
            cboSampleY.Location = new System.Drawing.Point(316, 32);
            cboSampleY.Name = "cboSampleY";
            mPropertyProvider.SetPath(cboSampleY, "OwnedSampleParams.SampleY");
            cboSampleY.Size = new System.Drawing.Size(132, 21);
            mPropertyProvider.SetSubjectInUseMode(cboSampleY, SubjectInUseModeConstants.Queue);
            cboSampleY.TabIndex = 3;
            // cboSampleX
            cboSampleX.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSampleX.Location = new System.Drawing.Point(98, 30);
            cboSampleX.Name = "cboSampleX";
            mPropertyProvider.SetPath(cboSampleX, "OwnedSampleParams.SampleX");
            cboSampleX.Size = new System.Drawing.Size(132, 21);
            mPropertyProvider.SetSubjectInUseMode(cboSampleX, SubjectInUseModeConstants.Queue);
            cboSampleX.TabIndex = 2;
            // lblSubSamplingSampleY
            lblSubSamplingSampleY.AutoSize = true;
            lblSubSamplingSampleY.Location = new System.Drawing.Point(318, 12);
            lblSubSamplingSampleY.Name = "lblSubSamplingSampleY";
            lblSubSamplingSampleY.Size = new System.Drawing.Size(52, 13);
            lblSubSamplingSampleY.TabIndex = 1;
            lblSubSamplingSampleY.Text = "SampleY:";
            // lblSubSamplingSampleX
            lblSubSamplingSampleX.AutoSize = true;
            lblSubSamplingSampleX.Location = new System.Drawing.Point(94, 12);
            lblSubSamplingSampleX.Name = "lblSubSamplingSampleX";
            lblSubSamplingSampleX.Size = new System.Drawing.Size(52, 13);
            lblSubSamplingSampleX.TabIndex = 0;
            lblSubSamplingSampleX.Text = "SampleX:";
            // tabPageGigE
            tabPageGigE.Controls.Add(grpImageTransferParams);
            tabPageGigE.Controls.Add(grpGigEFeatures);
            tabPageGigE.Controls.Add(grpGigEInfo);
            tabPageGigE.Location = new System.Drawing.Point(4, 22);
            tabPageGigE.Name = "tabPageGigE";
            tabPageGigE.Padding = new Padding(3);
            tabPageGigE.Size = new System.Drawing.Size(548, 334);
            tabPageGigE.TabIndex = 8;
            tabPageGigE.Text = "GigE";
            tabPageGigE.UseVisualStyleBackColor = true;
            // grpImageTransferParams
            grpImageTransferParams.Controls.Add(numLatencyLevel);
            grpImageTransferParams.Controls.Add(lblLatencyLevel);
            grpImageTransferParams.Controls.Add(lblPacketSizeUnit);
            grpImageTransferParams.Controls.Add(numPacketSize);
            grpImageTransferParams.Controls.Add(lblTransportTimeoutUnit);
            grpImageTransferParams.Controls.Add(numTransportTimeout);
            grpImageTransferParams.Controls.Add(lblPacketSize);
            grpImageTransferParams.Controls.Add(lblTransportTimeout);
            grpImageTransferParams.Controls.Add(chkReducedLatencyGigE);
            grpImageTransferParams.Location = new System.Drawing.Point(12, 251);
            grpImageTransferParams.Name = "grpImageTransferParams";
            grpImageTransferParams.Size = new System.Drawing.Size(533, 80);
            grpImageTransferParams.TabIndex = 26;
            grpImageTransferParams.TabStop = false;
            grpImageTransferParams.Text = "Image Transfer Parameters";
            // numLatencyLevel
            numLatencyLevel.FormatString = "";
            numLatencyLevel.ImeMode = ImeMode.NoControl;
            numLatencyLevel.Location = new System.Drawing.Point(440, 30);
            numLatencyLevel.Maximum = 3d;
            numLatencyLevel.Minimum = 0d;
            numLatencyLevel.Name = "numLatencyLevel";
            mPropertyProvider.SetPath(numLatencyLevel, "OwnedGigEVisionTransportParams.LatencyLevel");
            numLatencyLevel.Size = new System.Drawing.Size(61, 20);
            mPropertyProvider.SetSubjectInUseMode(numLatencyLevel, SubjectInUseModeConstants.Queue);
            numLatencyLevel.TabIndex = 44;
            numLatencyLevel.Value = 1d;
            // lblLatencyLevel
            lblLatencyLevel.AutoSize = true;
            lblLatencyLevel.Location = new System.Drawing.Point(282, 30);
            lblLatencyLevel.Name = "lblLatencyLevel";
            lblLatencyLevel.Size = new System.Drawing.Size(77, 13);
            lblLatencyLevel.TabIndex = 42;
            lblLatencyLevel.Text = "Latency Level:";
            lblLatencyLevel.TextAlign = ContentAlignment.MiddleLeft;
            // lblPacketSizeUnit
            lblPacketSizeUnit.Location = new System.Drawing.Point(217, 57);
            lblPacketSizeUnit.Name = "lblPacketSizeUnit";
            lblPacketSizeUnit.Size = new System.Drawing.Size(35, 18);
            lblPacketSizeUnit.TabIndex = 40;
            lblPacketSizeUnit.Text = "bytes";
            // numPacketSize
            numPacketSize.FormatString = "";
            numPacketSize.ImeMode = ImeMode.NoControl;
            numPacketSize.Location = new System.Drawing.Point(119, 55);
            numPacketSize.Maximum = 1E+308;
            numPacketSize.Minimum = 1d;
            numPacketSize.Name = "numPacketSize";
            mPropertyProvider.SetPath(numPacketSize, "OwnedGigEVisionTransportParams.PacketSize");
            numPacketSize.Size = new System.Drawing.Size(96, 20);
            mPropertyProvider.SetSubjectInUseMode(numPacketSize, SubjectInUseModeConstants.Queue);
            numPacketSize.TabIndex = 39;
            numPacketSize.Value = 1d;
            // lblTransportTimeoutUnit
            lblTransportTimeoutUnit.Location = new System.Drawing.Point(217, 30);
            lblTransportTimeoutUnit.Name = "lblTransportTimeoutUnit";
            lblTransportTimeoutUnit.Size = new System.Drawing.Size(59, 13);
            lblTransportTimeoutUnit.TabIndex = 38;
            lblTransportTimeoutUnit.Text = "ms";
            // numTransportTimeout
            numTransportTimeout.Location = new System.Drawing.Point(119, 28);
            numTransportTimeout.Minimum = 0d;
            numTransportTimeout.Name = "numTransportTimeout";
            mPropertyProvider.SetPath(numTransportTimeout, "OwnedGigEVisionTransportParams.TransportTimeout");
            numTransportTimeout.Size = new System.Drawing.Size(96, 20);
            mPropertyProvider.SetSubjectInUseMode(numTransportTimeout, SubjectInUseModeConstants.Queue);
            numTransportTimeout.TabIndex = 37;
            // lblPacketSize
            lblPacketSize.AutoSize = true;
            lblPacketSize.Location = new System.Drawing.Point(6, 57);
            lblPacketSize.Name = "lblPacketSize";
            lblPacketSize.Size = new System.Drawing.Size(67, 13);
            lblPacketSize.TabIndex = 36;
            lblPacketSize.Text = "Packet Size:";
            lblPacketSize.TextAlign = ContentAlignment.MiddleLeft;
            // lblTransportTimeout
            lblTransportTimeout.AutoSize = true;
            lblTransportTimeout.Location = new System.Drawing.Point(5, 28);
            lblTransportTimeout.Name = "lblTransportTimeout";
            lblTransportTimeout.Size = new System.Drawing.Size(96, 13);
            lblTransportTimeout.TabIndex = 35;
            lblTransportTimeout.Text = "Transport Timeout:";
            lblTransportTimeout.TextAlign = ContentAlignment.MiddleLeft;
            // grpGigEFeatures
            grpGigEFeatures.Controls.Add(btnGigEWrite);
            grpGigEFeatures.Controls.Add(btnGigERead);
            grpGigEFeatures.Controls.Add(lblGigEValue);
            grpGigEFeatures.Controls.Add(lblGigEFeature);
            grpGigEFeatures.Controls.Add(textGigEValue);
            grpGigEFeatures.Controls.Add(textGigEFeature);
            grpGigEFeatures.Controls.Add(btnGigEExecute);
            grpGigEFeatures.Location = new System.Drawing.Point(12, 144);
            grpGigEFeatures.Name = "grpGigEFeatures";
            grpGigEFeatures.Size = new System.Drawing.Size(294, 105);
            grpGigEFeatures.TabIndex = 25;
            grpGigEFeatures.TabStop = false;
            grpGigEFeatures.Text = "Feature Access";
            // btnGigEWrite
            btnGigEWrite.Location = new System.Drawing.Point(105, 71);
            btnGigEWrite.Name = "btnGigEWrite";
            btnGigEWrite.Size = new System.Drawing.Size(84, 30);
            btnGigEWrite.TabIndex = 20;
            btnGigEWrite.Text = "Write";
            btnGigEWrite.UseVisualStyleBackColor = true;
            btnGigEWrite.Click += GigEWriteButton_Click;
            // btnGigERead
            btnGigERead.Location = new System.Drawing.Point(15, 71);
            btnGigERead.Name = "btnGigERead";
            btnGigERead.Size = new System.Drawing.Size(84, 30);
            btnGigERead.TabIndex = 19;
            btnGigERead.Text = "Read";
            btnGigERead.UseVisualStyleBackColor = true;
            btnGigERead.Click += GigEReadButton_Click;
            // lblGigEValue
            lblGigEValue.AutoSize = true;
            lblGigEValue.Location = new System.Drawing.Point(18, 48);
            lblGigEValue.Name = "lblGigEValue";
            lblGigEValue.Size = new System.Drawing.Size(37, 13);
            lblGigEValue.TabIndex = 18;
            lblGigEValue.Text = "Value:";
            // lblGigEFeature
            lblGigEFeature.AutoSize = true;
            lblGigEFeature.Location = new System.Drawing.Point(18, 22);
            lblGigEFeature.Name = "lblGigEFeature";
            lblGigEFeature.Size = new System.Drawing.Size(46, 13);
            lblGigEFeature.TabIndex = 17;
            lblGigEFeature.Text = "Feature:";
            // textGigEValue
            textGigEValue.Location = new System.Drawing.Point(96, 45);
            textGigEValue.Name = "textGigEValue";
            textGigEValue.Size = new System.Drawing.Size(183, 20);
            textGigEValue.TabIndex = 16;
            // textGigEFeature
            textGigEFeature.Location = new System.Drawing.Point(96, 19);
            textGigEFeature.Name = "textGigEFeature";
            textGigEFeature.Size = new System.Drawing.Size(183, 20);
            textGigEFeature.TabIndex = 15;
            // btnGigEExecute
            btnGigEExecute.Location = new System.Drawing.Point(195, 71);
            btnGigEExecute.Name = "btnGigEExecute";
            btnGigEExecute.Size = new System.Drawing.Size(84, 30);
            btnGigEExecute.TabIndex = 21;
            btnGigEExecute.Text = "Execute";
            btnGigEExecute.UseVisualStyleBackColor = true;
            btnGigEExecute.Click += GigEExecuteButton_Click;
            // grpGigEInfo
            grpGigEInfo.Controls.Add(lblGigEHostAddr);
            grpGigEInfo.Controls.Add(lblGigEIPAddr);
            grpGigEInfo.Controls.Add(lblGigESerial);
            grpGigEInfo.Controls.Add(lblGigEModel);
            grpGigEInfo.Controls.Add(lblGigEFirmware);
            grpGigEInfo.Controls.Add(textGigESerial);
            grpGigEInfo.Controls.Add(textGigEHostAddr);
            grpGigEInfo.Controls.Add(textGigEModel);
            grpGigEInfo.Controls.Add(textGigEIPAddr);
            grpGigEInfo.Controls.Add(textGigEFirmware);
            grpGigEInfo.Location = new System.Drawing.Point(12, 4);
            grpGigEInfo.Name = "grpGigEInfo";
            grpGigEInfo.Size = new System.Drawing.Size(471, 136);
            grpGigEInfo.TabIndex = 24;
            grpGigEInfo.TabStop = false;
            grpGigEInfo.Text = "Camera Information";
            // lblGigEHostAddr
            lblGigEHostAddr.AutoSize = true;
            lblGigEHostAddr.Location = new System.Drawing.Point(9, 111);
            lblGigEHostAddr.Name = "lblGigEHostAddr";
            lblGigEHostAddr.Size = new System.Drawing.Size(101, 13);
            lblGigEHostAddr.TabIndex = 13;
            lblGigEHostAddr.Text = "Adapter IP Address:";
            // lblGigEIPAddr
            lblGigEIPAddr.AutoSize = true;
            lblGigEIPAddr.Location = new System.Drawing.Point(9, 88);
            lblGigEIPAddr.Name = "lblGigEIPAddr";
            lblGigEIPAddr.Size = new System.Drawing.Size(100, 13);
            lblGigEIPAddr.TabIndex = 11;
            lblGigEIPAddr.Text = "Camera IP Address:";
            // lblGigESerial
            lblGigESerial.AutoSize = true;
            lblGigESerial.Location = new System.Drawing.Point(9, 42);
            lblGigESerial.Name = "lblGigESerial";
            lblGigESerial.Size = new System.Drawing.Size(76, 13);
            lblGigESerial.TabIndex = 7;
            lblGigESerial.Text = "Serial Number:";
            // lblGigEModel
            lblGigEModel.AutoSize = true;
            lblGigEModel.Location = new System.Drawing.Point(9, 19);
            lblGigEModel.Name = "lblGigEModel";
            lblGigEModel.Size = new System.Drawing.Size(39, 13);
            lblGigEModel.TabIndex = 5;
            lblGigEModel.Text = "Model:";
            // lblGigEFirmware
            lblGigEFirmware.AutoSize = true;
            lblGigEFirmware.Location = new System.Drawing.Point(9, 65);
            lblGigEFirmware.Name = "lblGigEFirmware";
            lblGigEFirmware.Size = new System.Drawing.Size(52, 13);
            lblGigEFirmware.TabIndex = 9;
            lblGigEFirmware.Text = "Firmware:";
            // textGigESerial
            textGigESerial.BorderStyle = BorderStyle.None;
            textGigESerial.BackColor = Color.White;
            textGigESerial.Location = new System.Drawing.Point(152, 42);
            textGigESerial.Name = "textGigESerial";
            textGigESerial.ReadOnly = true;
            textGigESerial.Size = new System.Drawing.Size(142, 13);
            textGigESerial.TabIndex = 8;
            // textGigEHostAddr
            textGigEHostAddr.BorderStyle = BorderStyle.None;
            textGigEHostAddr.BackColor = Color.White;
            textGigEHostAddr.Location = new System.Drawing.Point(152, 111);
            textGigEHostAddr.Name = "textGigEHostAddr";
            textGigEHostAddr.ReadOnly = true;
            textGigEHostAddr.Size = new System.Drawing.Size(115, 13);
            textGigEHostAddr.TabIndex = 14;
            // textGigEModel
            textGigEModel.BorderStyle = BorderStyle.None;
            textGigEModel.BackColor = Color.White;
            textGigEModel.Location = new System.Drawing.Point(152, 19);
            textGigEModel.Name = "textGigEModel";
            textGigEModel.ReadOnly = true;
            textGigEModel.Size = new System.Drawing.Size(142, 13);
            textGigEModel.TabIndex = 6;
            // textGigEIPAddr
            textGigEIPAddr.BorderStyle = BorderStyle.None;
            textGigEIPAddr.BackColor = Color.White;
            textGigEIPAddr.Location = new System.Drawing.Point(152, 88);
            textGigEIPAddr.Name = "textGigEIPAddr";
            textGigEIPAddr.ReadOnly = true;
            textGigEIPAddr.Size = new System.Drawing.Size(115, 13);
            textGigEIPAddr.TabIndex = 12;
            // textGigEFirmware
            textGigEFirmware.BorderStyle = BorderStyle.None;
            textGigEFirmware.BackColor = Color.White;
            textGigEFirmware.Location = new System.Drawing.Point(152, 65);
            textGigEFirmware.Name = "textGigEFirmware";
            textGigEFirmware.ReadOnly = true;
            textGigEFirmware.Size = new System.Drawing.Size(298, 13);
            textGigEFirmware.TabIndex = 10;
            // tabPageLineScan
            tabPageLineScan.Location = new System.Drawing.Point(4, 22);
            tabPageLineScan.Name = "tabPageLineScan";
            tabPageLineScan.Size = new System.Drawing.Size(548, 334);
            tabPageLineScan.TabIndex = 5;
            tabPageLineScan.Text = "LineScan";
            tabPageLineScan.UseVisualStyleBackColor = true;
            tabPageLineScan.Visible = false;
            // tabPageLookupTable
            tabPageLookupTable.Controls.Add(dataGridView1);
            tabPageLookupTable.Controls.Add(btnInvert);
            tabPageLookupTable.Controls.Add(btnReset);
            tabPageLookupTable.Location = new System.Drawing.Point(4, 22);
            tabPageLookupTable.Name = "tabPageLookupTable";
            tabPageLookupTable.Size = new System.Drawing.Size(548, 334);
            tabPageLookupTable.TabIndex = 4;
            tabPageLookupTable.Text = "Lookup Table";
            tabPageLookupTable.UseVisualStyleBackColor = true;
            tabPageLookupTable.Visible = false;
            // dataGridView1
            dataGridView1.DataMember = "";
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle.BackColor = Control.DefaultBackColor;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.Location = new System.Drawing.Point(128, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new System.Drawing.Size(185, 304);
            dataGridView1.TabIndex = 5;
            // btnInvert
            btnInvert.Location = new System.Drawing.Point(24, 80);
            btnInvert.Name = "btnInvert";
            btnInvert.Size = new System.Drawing.Size(80, 34);
            btnInvert.TabIndex = 3;
            btnInvert.Text = "Invert";
            btnInvert.Click += btnInvert_Click;
            // btnReset
            btnReset.Location = new System.Drawing.Point(24, 152);
            btnReset.Name = "btnReset";
            btnReset.Size = new System.Drawing.Size(80, 34);
            btnReset.TabIndex = 4;
            btnReset.Text = "Reset";
            btnReset.Click += btnReset_Click;
            // tabPageRegion
            tabPageRegion.Controls.Add(cboROIMode);
            tabPageRegion.Controls.Add(lblROIMode);
            tabPageRegion.Controls.Add(grpImageBuffer);
            tabPageRegion.Controls.Add(cboConversion);
            tabPageRegion.Controls.Add(grpRegion);
            tabPageRegion.Controls.Add(lblOutputPixFormat);
            tabPageRegion.Location = new System.Drawing.Point(4, 22);
            tabPageRegion.Name = "tabPageRegion";
            tabPageRegion.Size = new System.Drawing.Size(548, 334);
            tabPageRegion.TabIndex = 3;
            tabPageRegion.Text = "Image";
            tabPageRegion.UseVisualStyleBackColor = true;
            tabPageRegion.Visible = false;
            // cboROIMode
            cboROIMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboROIMode.Items.AddRange(new object[] { "Grey 8", "RGB Planar", "Raw" });
            cboROIMode.Location = new System.Drawing.Point(286, 105);
            cboROIMode.Name = "cboROIMode";
            mPropertyProvider.SetPath(cboROIMode, "OwnedROIParams.ROIMode");
            cboROIMode.Size = new System.Drawing.Size(248, 21);
            mPropertyProvider.SetSubjectInUseMode(cboROIMode, SubjectInUseModeConstants.Queue);
            cboROIMode.TabIndex = 60;
            cboROIMode.Visible = false;
            // lblROIMode
            lblROIMode.AutoSize = true;
            lblROIMode.Location = new System.Drawing.Point(286, 86);
            lblROIMode.Name = "lblROIMode";
            lblROIMode.Size = new System.Drawing.Size(59, 13);
            lblROIMode.TabIndex = 37;
            lblROIMode.Text = "ROI Mode:";
            lblROIMode.Visible = false;
            // grpImageBuffer
            grpImageBuffer.Controls.Add(radHIPCustom);
            grpImageBuffer.Controls.Add(lblHIPUnits2);
            grpImageBuffer.Controls.Add(lblHIPUnits1);
            grpImageBuffer.Controls.Add(radHIPRecommended);
            grpImageBuffer.Controls.Add(numHardwareBuffers);
            grpImageBuffer.Controls.Add(lblImageBufRecommendVal);
            grpImageBuffer.Location = new System.Drawing.Point(8, 174);
            grpImageBuffer.Name = "grpImageBuffer";
            grpImageBuffer.Size = new System.Drawing.Size(488, 67);
            grpImageBuffer.TabIndex = 36;
            grpImageBuffer.TabStop = false;
            grpImageBuffer.Text = "MVS-8600 Image Pool:";
            // radHIPCustom
            radHIPCustom.AutoSize = true;
            radHIPCustom.Location = new System.Drawing.Point(9, 42);
            radHIPCustom.Name = "radHIPCustom";
            radHIPCustom.Size = new System.Drawing.Size(115, 17);
            radHIPCustom.TabIndex = 20;
            radHIPCustom.TabStop = true;
            radHIPCustom.Text = "Use Custom Value:";
            radHIPCustom.UseVisualStyleBackColor = true;
            radHIPCustom.CheckedChanged += radHIPCustom_CheckedChanged;
            // lblHIPUnits2
            lblHIPUnits2.AutoSize = true;
            lblHIPUnits2.Location = new System.Drawing.Point(257, 44);
            lblHIPUnits2.Name = "lblHIPUnits2";
            lblHIPUnits2.Size = new System.Drawing.Size(41, 13);
            lblHIPUnits2.TabIndex = 13;
            lblHIPUnits2.Text = "Images";
            // lblHIPUnits1
            lblHIPUnits1.AutoSize = true;
            lblHIPUnits1.Location = new System.Drawing.Point(257, 20);
            lblHIPUnits1.Name = "lblHIPUnits1";
            lblHIPUnits1.Size = new System.Drawing.Size(41, 13);
            lblHIPUnits1.TabIndex = 13;
            lblHIPUnits1.Text = "Images";
            // radHIPRecommended
            radHIPRecommended.AutoSize = true;
            radHIPRecommended.Location = new System.Drawing.Point(9, 19);
            radHIPRecommended.Name = "radHIPRecommended";
            radHIPRecommended.Size = new System.Drawing.Size(152, 17);
            radHIPRecommended.TabIndex = 20;
            radHIPRecommended.TabStop = true;
            radHIPRecommended.Text = "Use Recommended Value:";
            radHIPRecommended.UseVisualStyleBackColor = true;
            // numHardwareBuffers
            numHardwareBuffers.Location = new System.Drawing.Point(186, 42);
            numHardwareBuffers.Minimum = 2d;
            numHardwareBuffers.Name = "numHardwareBuffers";
            mPropertyProvider.SetPath(numHardwareBuffers, "OwnedHardwareImagePoolParams.HardwareImagePool");
            numHardwareBuffers.Size = new System.Drawing.Size(63, 20);
            mPropertyProvider.SetSubjectInUseMode(numHardwareBuffers, SubjectInUseModeConstants.Queue);
            numHardwareBuffers.TabIndex = 19;
            numHardwareBuffers.Value = 2d;
            // lblImageBufRecommendVal
            lblImageBufRecommendVal.Location = new System.Drawing.Point(183, 20);
            lblImageBufRecommendVal.Name = "lblImageBufRecommendVal";
            lblImageBufRecommendVal.Size = new System.Drawing.Size(49, 16);
            lblImageBufRecommendVal.TabIndex = 0;
            lblImageBufRecommendVal.Text = "8";
            lblImageBufRecommendVal.TextAlign = ContentAlignment.MiddleRight;
            // cboConversion
            cboConversion.DropDownStyle = ComboBoxStyle.DropDownList;
            cboConversion.Items.AddRange(new object[] { "Grey 8", "RGB Planar", "Raw" });
            cboConversion.Location = new System.Drawing.Point(286, 29);
            cboConversion.Name = "cboConversion";
            cboConversion.Size = new System.Drawing.Size(248, 21);
            cboConversion.TabIndex = 50;
            cboConversion.SelectionChangeCommitted += cboConversion_SelectionChangeCommitted;
            // grpRegion
            grpRegion.Controls.Add(lblRegionHeight);
            grpRegion.Controls.Add(lblRegionWidth);
            grpRegion.Controls.Add(lblRegionOriginY);
            grpRegion.Controls.Add(lblRegionOriginX);
            grpRegion.Controls.Add(numRegionHeight);
            grpRegion.Controls.Add(numRegionWidth);
            grpRegion.Controls.Add(numRegionY);
            grpRegion.Controls.Add(numRegionX);
            grpRegion.Location = new System.Drawing.Point(8, 8);
            grpRegion.Name = "grpRegion";
            grpRegion.Size = new System.Drawing.Size(232, 152);
            grpRegion.TabIndex = 30;
            grpRegion.TabStop = false;
            grpRegion.Text = "Region";
            // lblRegionHeight
            lblRegionHeight.AutoSize = true;
            lblRegionHeight.Location = new System.Drawing.Point(8, 129);
            lblRegionHeight.Name = "lblRegionHeight";
            lblRegionHeight.Size = new System.Drawing.Size(41, 13);
            lblRegionHeight.TabIndex = 14;
            lblRegionHeight.Text = "Height:";
            // lblRegionWidth
            lblRegionWidth.AutoSize = true;
            lblRegionWidth.Location = new System.Drawing.Point(8, 95);
            lblRegionWidth.Name = "lblRegionWidth";
            lblRegionWidth.Size = new System.Drawing.Size(38, 13);
            lblRegionWidth.TabIndex = 13;
            lblRegionWidth.Text = "Width:";
            // lblRegionOriginY
            lblRegionOriginY.AutoSize = true;
            lblRegionOriginY.Location = new System.Drawing.Point(8, 61);
            lblRegionOriginY.Name = "lblRegionOriginY";
            lblRegionOriginY.Size = new System.Drawing.Size(47, 13);
            lblRegionOriginY.TabIndex = 12;
            lblRegionOriginY.Text = "Origin Y:";
            // lblRegionOriginX
            lblRegionOriginX.AutoSize = true;
            lblRegionOriginX.Location = new System.Drawing.Point(8, 27);
            lblRegionOriginX.Name = "lblRegionOriginX";
            lblRegionOriginX.Size = new System.Drawing.Size(47, 13);
            lblRegionOriginX.TabIndex = 11;
            lblRegionOriginX.Text = "Origin X:";
            lblRegionOriginX.Visible = true;
            // numRegionHeight
            numRegionHeight.Location = new System.Drawing.Point(96, 126);
            numRegionHeight.Minimum = 0d;
            numRegionHeight.Name = "numRegionHeight";
            numRegionHeight.Size = new System.Drawing.Size(112, 20);
            numRegionHeight.TabIndex = 10;
            // numRegionWidth
            numRegionWidth.Location = new System.Drawing.Point(96, 92);
            numRegionWidth.Minimum = 0d;
            numRegionWidth.Name = "numRegionWidth";
            numRegionWidth.Size = new System.Drawing.Size(112, 20);
            numRegionWidth.TabIndex = 9;
            // numRegionY
            numRegionY.Location = new System.Drawing.Point(96, 58);
            numRegionY.Minimum = 0d;
            numRegionY.Name = "numRegionY";
            numRegionY.Size = new System.Drawing.Size(112, 20);
            numRegionY.TabIndex = 8;
            // numRegionX
            numRegionX.Location = new System.Drawing.Point(96, 24);
            numRegionX.Minimum = 0d;
            numRegionX.Name = "numRegionX";
            numRegionX.Size = new System.Drawing.Size(112, 20);
            numRegionX.TabIndex = 7;
            // lblOutputPixFormat
            lblOutputPixFormat.AutoSize = true;
            lblOutputPixFormat.Location = new System.Drawing.Point(286, 10);
            lblOutputPixFormat.Name = "lblOutputPixFormat";
            lblOutputPixFormat.Size = new System.Drawing.Size(102, 13);
            lblOutputPixFormat.TabIndex = 1;
            lblOutputPixFormat.Text = "Output Pixel Format:";
            // tabPageStrobeTrigger
            tabPageStrobeTrigger.Controls.Add(lblTriggerType);
            tabPageStrobeTrigger.Controls.Add(cboTriggerType);
            tabPageStrobeTrigger.Controls.Add(lblTriggerSignal);
            tabPageStrobeTrigger.Controls.Add(cboTriggerSignal);
            tabPageStrobeTrigger.Controls.Add(grpStrobe);
            tabPageStrobeTrigger.Controls.Add(grpTriggerMode);
            tabPageStrobeTrigger.Location = new System.Drawing.Point(4, 22);
            tabPageStrobeTrigger.Name = "tabPageStrobeTrigger";
            tabPageStrobeTrigger.Size = new System.Drawing.Size(548, 334);
            tabPageStrobeTrigger.TabIndex = 1;
            tabPageStrobeTrigger.Text = "Strobe & Trigger";
            tabPageStrobeTrigger.UseVisualStyleBackColor = true;
            tabPageStrobeTrigger.Visible = false;
            // lblTriggerType
            lblTriggerType.AutoSize = true;
            lblTriggerType.Location = new System.Drawing.Point(14, 56);
            lblTriggerType.Name = "lblTriggerType";
            lblTriggerType.Size = new System.Drawing.Size(77, 13);
            lblTriggerType.TabIndex = 37;
            lblTriggerType.Text = "~Trigger Type:";
            lblTriggerType.TextAlign = ContentAlignment.MiddleLeft;
            // cboTriggerType
            cboTriggerType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTriggerType.Items.AddRange(new object[] { "Grey 8", "RGB Planar", "Raw" });
            cboTriggerType.Location = new System.Drawing.Point(133, 53);
            cboTriggerType.Name = "cboTriggerType";
            mPropertyProvider.SetPath(cboTriggerType, "OwnedProfileCameraParams.TriggerType");
            cboTriggerType.Size = new System.Drawing.Size(160, 21);
            cboTriggerType.TabIndex = 67;
            // lblTriggerSignal
            lblTriggerSignal.AutoSize = true;
            lblTriggerSignal.Location = new System.Drawing.Point(14, 26);
            lblTriggerSignal.Name = "lblTriggerSignal";
            lblTriggerSignal.Size = new System.Drawing.Size(82, 13);
            lblTriggerSignal.TabIndex = 28;
            lblTriggerSignal.Text = "~Trigger Signal:";
            // cboTriggerSignal
            cboTriggerSignal.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTriggerSignal.FormattingEnabled = true;
            cboTriggerSignal.Items.AddRange(new object[] { "Opto", "Differential" });
            cboTriggerSignal.Location = new System.Drawing.Point(133, 23);
            cboTriggerSignal.Name = "cboTriggerSignal";
            mPropertyProvider.SetPath(cboTriggerSignal, "OwnedProfileCameraParams.TriggerSignal");
            cboTriggerSignal.Size = new System.Drawing.Size(160, 21);
            cboTriggerSignal.TabIndex = 28;
            // grpStrobe
            grpStrobe.Controls.Add(lblmsStrobe2);
            grpStrobe.Controls.Add(lblmsStrobe1);
            grpStrobe.Controls.Add(lblDelay);
            grpStrobe.Controls.Add(lblPulseDuration);
            grpStrobe.Controls.Add(chkPulseHigh);
            grpStrobe.Controls.Add(numStrobeDelay);
            grpStrobe.Controls.Add(numStrobePulseDuration);
            grpStrobe.Controls.Add(chkStrobeEnabled);
            grpStrobe.Location = new System.Drawing.Point(4, 12);
            grpStrobe.Name = "grpStrobe";
            grpStrobe.Size = new System.Drawing.Size(508, 80);
            grpStrobe.TabIndex = 0;
            grpStrobe.TabStop = false;
            grpStrobe.Text = "                                         ";
            // lblmsStrobe2
            lblmsStrobe2.Location = new System.Drawing.Point(462, 22);
            lblmsStrobe2.Name = "lblmsStrobe2";
            lblmsStrobe2.Size = new System.Drawing.Size(24, 16);
            lblmsStrobe2.TabIndex = 27;
            lblmsStrobe2.Text = "ms";
            lblmsStrobe2.TextAlign = ContentAlignment.MiddleLeft;
            // lblmsStrobe1
            lblmsStrobe1.Location = new System.Drawing.Point(217, 20);
            lblmsStrobe1.Name = "lblmsStrobe1";
            lblmsStrobe1.Size = new System.Drawing.Size(24, 16);
            lblmsStrobe1.TabIndex = 26;
            lblmsStrobe1.Text = "ms";
            lblmsStrobe1.TextAlign = ContentAlignment.MiddleLeft;
            // lblDelay
            lblDelay.AutoSize = true;
            lblDelay.Location = new System.Drawing.Point(256, 24);
            lblDelay.Name = "lblDelay";
            lblDelay.Size = new System.Drawing.Size(37, 13);
            lblDelay.TabIndex = 7;
            lblDelay.Text = "Delay:";
            lblDelay.TextAlign = ContentAlignment.MiddleLeft;
            // lblPulseDuration
            lblPulseDuration.AutoSize = true;
            lblPulseDuration.Location = new System.Drawing.Point(8, 24);
            lblPulseDuration.Name = "lblPulseDuration";
            lblPulseDuration.Size = new System.Drawing.Size(79, 13);
            lblPulseDuration.TabIndex = 6;
            lblPulseDuration.Text = "Pulse Duration:";
            lblPulseDuration.TextAlign = ContentAlignment.MiddleLeft;
            // chkPulseHigh
            chkPulseHigh.AutoSize = true;
            chkPulseHigh.Location = new System.Drawing.Point(11, 57);
            chkPulseHigh.Name = "chkPulseHigh";
            mPropertyProvider.SetPath(chkPulseHigh, "OwnedStrobeParams.StrobePulsePolarityHigh");
            chkPulseHigh.Size = new System.Drawing.Size(114, 17);
            mPropertyProvider.SetSubjectInUseMode(chkPulseHigh, SubjectInUseModeConstants.Queue);
            chkPulseHigh.TabIndex = 5;
            chkPulseHigh.Text = "Pulse Polarity High";
            // numStrobeDelay
            numStrobeDelay.FormatString = "g5";
            numStrobeDelay.Increment = 0.01;
            numStrobeDelay.Location = new System.Drawing.Point(384, 24);
            numStrobeDelay.Name = "numStrobeDelay";
            mPropertyProvider.SetPath(numStrobeDelay, "OwnedStrobeDelayParams.StrobeDelay");
            numStrobeDelay.Size = new System.Drawing.Size(72, 20);
            mPropertyProvider.SetSubjectInUseMode(numStrobeDelay, SubjectInUseModeConstants.Queue);
            numStrobeDelay.TabIndex = 4;
            // numStrobePulseDuration
            numStrobePulseDuration.FormatString = "g5";
            numStrobePulseDuration.Increment = 0.01;
            numStrobePulseDuration.Location = new System.Drawing.Point(139, 22);
            numStrobePulseDuration.Minimum = 0d;
            numStrobePulseDuration.Name = "numStrobePulseDuration";
            mPropertyProvider.SetPath(numStrobePulseDuration, "OwnedStrobePulseDurationParams.StrobePulseDuration");
            numStrobePulseDuration.Size = new System.Drawing.Size(72, 20);
            mPropertyProvider.SetSubjectInUseMode(numStrobePulseDuration, SubjectInUseModeConstants.Queue);
            numStrobePulseDuration.TabIndex = 3;
            // chkStrobeEnabled
            chkStrobeEnabled.BackColor = Color.Transparent;
            chkStrobeEnabled.Location = new System.Drawing.Point(17, -2);
            chkStrobeEnabled.Name = "chkStrobeEnabled";
            mPropertyProvider.SetPath(chkStrobeEnabled, "OwnedStrobeParams.StrobeEnabled");
            chkStrobeEnabled.Size = new System.Drawing.Size(104, 18);
            mPropertyProvider.SetSubjectInUseMode(chkStrobeEnabled, SubjectInUseModeConstants.Queue);
            chkStrobeEnabled.TabIndex = 2;
            chkStrobeEnabled.Text = "Strobe Enabled";
            chkStrobeEnabled.UseVisualStyleBackColor = false;
            // grpTriggerMode
            grpTriggerMode.Controls.Add(chkTriggerEnabled);
            grpTriggerMode.Controls.Add(chkIgnoreMissedTrigger);
            grpTriggerMode.Controls.Add(lblmsTrigger4);
            grpTriggerMode.Controls.Add(lblmsTrigger3);
            grpTriggerMode.Controls.Add(lblmsTrigger2);
            grpTriggerMode.Controls.Add(lblmsTrigger1);
            grpTriggerMode.Controls.Add(lblTriggerSettlingTime);
            grpTriggerMode.Controls.Add(lblTriggerDelay);
            grpTriggerMode.Controls.Add(lblTriggerMinimumPeriod);
            grpTriggerMode.Controls.Add(lblTriggerMinWidth);
            grpTriggerMode.Controls.Add(radSemiAuto);
            grpTriggerMode.Controls.Add(radFreeRun);
            grpTriggerMode.Controls.Add(radAuto);
            grpTriggerMode.Controls.Add(radManual);
            grpTriggerMode.Controls.Add(chkTriggerLowToHigh);
            grpTriggerMode.Controls.Add(numTriggerSettlingTime);
            grpTriggerMode.Controls.Add(numTriggerDelay);
            grpTriggerMode.Controls.Add(numTriggerMinPeriod);
            grpTriggerMode.Controls.Add(numTriggerMinWidth);
            grpTriggerMode.Location = new System.Drawing.Point(4, 104);
            grpTriggerMode.Name = "grpTriggerMode";
            grpTriggerMode.Size = new System.Drawing.Size(508, 153);
            grpTriggerMode.TabIndex = 100;
            grpTriggerMode.TabStop = false;
            grpTriggerMode.Text = "Trigger Mode";
            // chkTriggerEnabled
            chkTriggerEnabled.AutoSize = true;
            chkTriggerEnabled.Location = new System.Drawing.Point(17, 0);
            chkTriggerEnabled.Name = "chkTriggerEnabled";
            mPropertyProvider.SetPath(chkTriggerEnabled, "OwnedTriggerParams.TriggerEnabled");
            chkTriggerEnabled.Size = new System.Drawing.Size(101, 17);
            mPropertyProvider.SetSubjectInUseMode(chkTriggerEnabled, SubjectInUseModeConstants.Queue);
            chkTriggerEnabled.TabIndex = 34;
            chkTriggerEnabled.Text = "Trigger Enabled";
            chkTriggerEnabled.UseVisualStyleBackColor = false;
            chkTriggerEnabled.Visible = false;
            // chkIgnoreMissedTrigger
            chkIgnoreMissedTrigger.AutoSize = true;
            chkIgnoreMissedTrigger.Location = new System.Drawing.Point(259, 124);
            chkIgnoreMissedTrigger.Name = "chkIgnoreMissedTrigger";
            mPropertyProvider.SetPath(chkIgnoreMissedTrigger, "OwnedTriggerFilterParams.IgnoreMissedTrigger");
            chkIgnoreMissedTrigger.Size = new System.Drawing.Size(135, 17);
            mPropertyProvider.SetSubjectInUseMode(chkIgnoreMissedTrigger, SubjectInUseModeConstants.Queue);
            chkIgnoreMissedTrigger.TabIndex = 24;
            chkIgnoreMissedTrigger.Text = "~Ignore Missed Trigger";
            chkIgnoreMissedTrigger.UseVisualStyleBackColor = true;
            // lblmsTrigger4
            lblmsTrigger4.Location = new System.Drawing.Point(464, 96);
            lblmsTrigger4.Name = "lblmsTrigger4";
            lblmsTrigger4.Size = new System.Drawing.Size(24, 16);
            lblmsTrigger4.TabIndex = 31;
            lblmsTrigger4.Text = "ms";
            lblmsTrigger4.TextAlign = ContentAlignment.MiddleLeft;
            // lblmsTrigger3
            lblmsTrigger3.Location = new System.Drawing.Point(464, 21);
            lblmsTrigger3.Name = "lblmsTrigger3";
            lblmsTrigger3.Size = new System.Drawing.Size(24, 16);
            lblmsTrigger3.TabIndex = 30;
            lblmsTrigger3.Text = "ms";
            lblmsTrigger3.TextAlign = ContentAlignment.MiddleLeft;
            // lblmsTrigger2
            lblmsTrigger2.Location = new System.Drawing.Point(464, 71);
            lblmsTrigger2.Name = "lblmsTrigger2";
            lblmsTrigger2.Size = new System.Drawing.Size(24, 16);
            lblmsTrigger2.TabIndex = 29;
            lblmsTrigger2.Text = "ms";
            lblmsTrigger2.TextAlign = ContentAlignment.MiddleLeft;
            // lblmsTrigger1
            lblmsTrigger1.Location = new System.Drawing.Point(464, 46);
            lblmsTrigger1.Name = "lblmsTrigger1";
            lblmsTrigger1.Size = new System.Drawing.Size(24, 16);
            lblmsTrigger1.TabIndex = 28;
            lblmsTrigger1.Text = "ms";
            lblmsTrigger1.TextAlign = ContentAlignment.MiddleLeft;
            // lblTriggerSettlingTime
            lblTriggerSettlingTime.AutoSize = true;
            lblTriggerSettlingTime.Location = new System.Drawing.Point(256, 98);
            lblTriggerSettlingTime.Name = "lblTriggerSettlingTime";
            lblTriggerSettlingTime.Size = new System.Drawing.Size(71, 13);
            lblTriggerSettlingTime.TabIndex = 11;
            lblTriggerSettlingTime.Text = "Settling Time:";
            lblTriggerSettlingTime.TextAlign = ContentAlignment.MiddleLeft;
            // lblTriggerDelay
            lblTriggerDelay.AutoSize = true;
            lblTriggerDelay.Location = new System.Drawing.Point(256, 23);
            lblTriggerDelay.Name = "lblTriggerDelay";
            lblTriggerDelay.Size = new System.Drawing.Size(73, 13);
            lblTriggerDelay.TabIndex = 10;
            lblTriggerDelay.Text = "Trigger Delay:";
            lblTriggerDelay.TextAlign = ContentAlignment.MiddleLeft;
            // lblTriggerMinimumPeriod
            lblTriggerMinimumPeriod.AutoSize = true;
            lblTriggerMinimumPeriod.Location = new System.Drawing.Point(256, 73);
            lblTriggerMinimumPeriod.Name = "lblTriggerMinimumPeriod";
            lblTriggerMinimumPeriod.Size = new System.Drawing.Size(84, 13);
            lblTriggerMinimumPeriod.TabIndex = 9;
            lblTriggerMinimumPeriod.Text = "Minimum Period:";
            lblTriggerMinimumPeriod.TextAlign = ContentAlignment.MiddleLeft;
            // lblTriggerMinWidth
            lblTriggerMinWidth.AutoSize = true;
            lblTriggerMinWidth.Location = new System.Drawing.Point(256, 48);
            lblTriggerMinWidth.Name = "lblTriggerMinWidth";
            lblTriggerMinWidth.Size = new System.Drawing.Size(82, 13);
            lblTriggerMinWidth.TabIndex = 8;
            lblTriggerMinWidth.Text = "Minimum Width:";
            lblTriggerMinWidth.TextAlign = ContentAlignment.MiddleLeft;
            // radSemiAuto
            radSemiAuto.AutoSize = true;
            radSemiAuto.Location = new System.Drawing.Point(11, 99);
            radSemiAuto.Name = "radSemiAuto";
            mPropertyProvider.SetPath(radSemiAuto, "OwnedTriggerParams.TriggerModel");
            radSemiAuto.Size = new System.Drawing.Size(122, 17);
            radSemiAuto.TabIndex = 7;
            radSemiAuto.Text = "Hardware Semi-Auto";
            radSemiAuto.CheckedChanged += radAuto_CheckedChanged;
            mPropertyProvider.SetValue(radSemiAuto, 2);
            // radFreeRun
            radFreeRun.AutoSize = true;
            radFreeRun.Location = new System.Drawing.Point(11, 49);
            radFreeRun.Name = "radFreeRun";
            mPropertyProvider.SetPath(radFreeRun, "OwnedTriggerParams.TriggerModel");
            radFreeRun.Size = new System.Drawing.Size(69, 17);
            radFreeRun.TabIndex = 5;
            radFreeRun.Text = "Free Run";
            mPropertyProvider.SetValue(radFreeRun, 4);
            // radAuto
            radAuto.AutoSize = true;
            radAuto.Location = new System.Drawing.Point(11, 74);
            radAuto.Name = "radAuto";
            mPropertyProvider.SetPath(radAuto, "OwnedTriggerParams.TriggerModel");
            radAuto.Size = new System.Drawing.Size(96, 17);
            radAuto.TabIndex = 6;
            radAuto.Text = "Hardware Auto";
            radAuto.CheckedChanged += radAuto_CheckedChanged;
            mPropertyProvider.SetValue(radAuto, 1);
            // radManual
            radManual.AutoSize = true;
            radManual.Location = new System.Drawing.Point(11, 24);
            radManual.Name = "radManual";
            mPropertyProvider.SetPath(radManual, "OwnedTriggerParams.TriggerModel");
            radManual.Size = new System.Drawing.Size(60, 17);
            radManual.TabIndex = 4;
            radManual.Text = "Manual";
            radManual.CheckedChanged += radManual_CheckedChanged;
            // chkTriggerLowToHigh
            chkTriggerLowToHigh.AutoSize = true;
            chkTriggerLowToHigh.Location = new System.Drawing.Point(11, 124);
            chkTriggerLowToHigh.Name = "chkTriggerLowToHigh";
            mPropertyProvider.SetPath(chkTriggerLowToHigh, "OwnedTriggerParams.TriggerLowToHigh");
            chkTriggerLowToHigh.Size = new System.Drawing.Size(123, 17);
            mPropertyProvider.SetSubjectInUseMode(chkTriggerLowToHigh, SubjectInUseModeConstants.Queue);
            chkTriggerLowToHigh.TabIndex = 10;
            chkTriggerLowToHigh.Text = "Trigger Low To High";
            // numTriggerSettlingTime
            numTriggerSettlingTime.FormatString = "g5";
            numTriggerSettlingTime.Increment = 0.01;
            numTriggerSettlingTime.Location = new System.Drawing.Point(384, 99);
            numTriggerSettlingTime.Minimum = 0d;
            numTriggerSettlingTime.Name = "numTriggerSettlingTime";
            mPropertyProvider.SetPath(numTriggerSettlingTime, "OwnedTriggerFilterParams.SettlingTime");
            numTriggerSettlingTime.Size = new System.Drawing.Size(72, 20);
            mPropertyProvider.SetSubjectInUseMode(numTriggerSettlingTime, SubjectInUseModeConstants.Queue);
            numTriggerSettlingTime.TabIndex = 23;
            // numTriggerDelay
            numTriggerDelay.FormatString = "g5";
            numTriggerDelay.Increment = 0.5;
            numTriggerDelay.Location = new System.Drawing.Point(384, 24);
            numTriggerDelay.Maximum = 65.5;
            numTriggerDelay.Minimum = 0d;
            numTriggerDelay.Name = "numTriggerDelay";
            mPropertyProvider.SetPath(numTriggerDelay, "OwnedTriggerFilterParams.TriggerDelay");
            numTriggerDelay.Size = new System.Drawing.Size(72, 20);
            mPropertyProvider.SetSubjectInUseMode(numTriggerDelay, SubjectInUseModeConstants.Queue);
            numTriggerDelay.TabIndex = 20;
            // numTriggerMinPeriod
            numTriggerMinPeriod.FormatString = "g5";
            numTriggerMinPeriod.Increment = 0.1;
            numTriggerMinPeriod.Location = new System.Drawing.Point(384, 74);
            numTriggerMinPeriod.Maximum = 65.5;
            numTriggerMinPeriod.Minimum = 0d;
            numTriggerMinPeriod.Name = "numTriggerMinPeriod";
            mPropertyProvider.SetPath(numTriggerMinPeriod, "OwnedTriggerFilterParams.MinTriggerPeriod");
            numTriggerMinPeriod.Size = new System.Drawing.Size(72, 20);
            mPropertyProvider.SetSubjectInUseMode(numTriggerMinPeriod, SubjectInUseModeConstants.Queue);
            numTriggerMinPeriod.TabIndex = 22;
            // numTriggerMinWidth
            numTriggerMinWidth.FormatString = "g3";
            numTriggerMinWidth.Increment = 0.001;
            numTriggerMinWidth.Location = new System.Drawing.Point(384, 49);
            numTriggerMinWidth.Maximum = 0.258;
            numTriggerMinWidth.Minimum = 0.003;
            numTriggerMinWidth.Name = "numTriggerMinWidth";
            mPropertyProvider.SetPath(numTriggerMinWidth, "OwnedTriggerFilterParams.MinTriggerWidth");
            numTriggerMinWidth.Size = new System.Drawing.Size(72, 20);
            mPropertyProvider.SetSubjectInUseMode(numTriggerMinWidth, SubjectInUseModeConstants.Queue);
            numTriggerMinWidth.TabIndex = 21;
            numTriggerMinWidth.Value = 0.003;
            // tabPageSettings
            tabPageSettings.Controls.Add(btnFlushFifo);
            tabPageSettings.Controls.Add(grpCore);
            tabPageSettings.Controls.Add(chkTimeout);
            tabPageSettings.Controls.Add(lblSerialNumber);
            tabPageSettings.Controls.Add(LabelSerialNumber);
            tabPageSettings.Controls.Add(lblmsTimeout);
            tabPageSettings.Controls.Add(lblmsExposure);
            tabPageSettings.Controls.Add(lblContrast);
            tabPageSettings.Controls.Add(lblBrightness);
            tabPageSettings.Controls.Add(lblChannelCount);
            tabPageSettings.Controls.Add(LabelChannelCount);
            tabPageSettings.Controls.Add(lblExposure);
            tabPageSettings.Controls.Add(numTimeout);
            tabPageSettings.Controls.Add(numContrast);
            tabPageSettings.Controls.Add(numBrightness);
            tabPageSettings.Controls.Add(numExposure);
            tabPageSettings.Location = new System.Drawing.Point(4, 22);
            tabPageSettings.Name = "tabPageSettings";
            tabPageSettings.Size = new System.Drawing.Size(548, 334);
            tabPageSettings.TabIndex = 0;
            tabPageSettings.Text = "Settings";
            tabPageSettings.UseVisualStyleBackColor = true;
            // btnFlushFifo
            btnFlushFifo.Location = new System.Drawing.Point(301, 299);
            btnFlushFifo.Name = "btnFlushFifo";
            btnFlushFifo.Size = new System.Drawing.Size(127, 23);
            btnFlushFifo.TabIndex = 25;
            btnFlushFifo.Text = "~Flush FIFO";
            btnFlushFifo.Visible = false;
            btnFlushFifo.Click += btnFlushFifo_Click;
            // grpCore
            grpCore.Controls.Add(picNoHardware);
            grpCore.Controls.Add(cogPickVideoFormat);
            grpCore.Controls.Add(lblCameraPort);
            grpCore.Controls.Add(lblVideoFormats);
            grpCore.Controls.Add(lblFrameGrabbers);
            grpCore.Controls.Add(cboPorts);
            grpCore.Controls.Add(cboFrameGrabbers);
            grpCore.Controls.Add(btnCreateFifo);
            grpCore.Controls.Add(btnConnectFrameGrabber);
            grpCore.Controls.Add(lblNoHardware);
            grpCore.Controls.Add(lblPCELabel);
            grpCore.Controls.Add(LabelPCELabel);
            grpCore.Location = new System.Drawing.Point(8, 9);
            grpCore.Name = "grpCore";
            grpCore.Size = new System.Drawing.Size(506, 165);
            grpCore.TabIndex = 3;
            grpCore.TabStop = false;
            // lblPCELabel
            lblPCELabel.AutoSize = true;
            lblPCELabel.Location = new System.Drawing.Point(80, 107);
            lblPCELabel.Name = "lblPCELabel";
            lblPCELabel.Size = new System.Drawing.Size(13, 13);
            lblPCELabel.TabIndex = 40;
            lblPCELabel.Text = "";
            lblPCELabel.TextAlign = ContentAlignment.MiddleLeft;
            // LabelPCELabel
            LabelPCELabel.AutoSize = true;
            LabelPCELabel.Location = new System.Drawing.Point(9, 107);
            LabelPCELabel.Name = "LabelPCELabel";
            LabelPCELabel.Size = new System.Drawing.Size(76, 13);
            LabelPCELabel.TabIndex = 41;
            LabelPCELabel.Text = "~Device Label:";
            LabelPCELabel.TextAlign = ContentAlignment.MiddleLeft;
            // picNoHardware
            picNoHardware.Image = ((Image)(componentResourceManager.GetObject("picNoHardware.Image")));
            picNoHardware.Location = new System.Drawing.Point(6, 107);
            picNoHardware.Name = "picNoHardware";
            picNoHardware.Size = new System.Drawing.Size(16, 16);
            picNoHardware.TabIndex = 39;
            picNoHardware.TabStop = false;
            // cogPickVideoFormat
            cogPickVideoFormat.Cursor = Cursors.Hand;
            cogPickVideoFormat.DropDownHeight = 1;
            cogPickVideoFormat.IntegralHeight = false;
            cogPickVideoFormat.ItemHeight = 13;
            cogPickVideoFormat.Items.AddRange(new object[] { "" });
            cogPickVideoFormat.Location = new System.Drawing.Point(6, 77);
            cogPickVideoFormat.Name = "cogPickVideoFormat";
            cogPickVideoFormat.SelectedVideoFormat = "";
            cogPickVideoFormat.Size = new System.Drawing.Size(330, 21);
            cogPickVideoFormat.TabIndex = 6;
            // lblCameraPort
            lblCameraPort.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            lblCameraPort.AutoSize = true;
            lblCameraPort.Location = new System.Drawing.Point(356, 59);
            lblCameraPort.Name = "lblCameraPort";
            lblCameraPort.Size = new System.Drawing.Size(68, 13);
            lblCameraPort.TabIndex = 35;
            lblCameraPort.Text = "Camera Port:";
            // lblVideoFormats
            lblVideoFormats.AutoSize = true;
            lblVideoFormats.Location = new System.Drawing.Point(9, 59);
            lblVideoFormats.Name = "lblVideoFormats";
            lblVideoFormats.Size = new System.Drawing.Size(77, 13);
            lblVideoFormats.TabIndex = 34;
            lblVideoFormats.Text = "Video Formats:";
            // lblFrameGrabbers
            lblFrameGrabbers.AutoSize = true;
            lblFrameGrabbers.Location = new System.Drawing.Point(9, 14);
            lblFrameGrabbers.Name = "lblFrameGrabbers";
            lblFrameGrabbers.Size = new System.Drawing.Size(105, 13);
            lblFrameGrabbers.TabIndex = 33;
            lblFrameGrabbers.Text = "~Acquisition Device:";
            // cboPorts
            cboPorts.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPorts.Location = new System.Drawing.Point(359, 77);
            cboPorts.Name = "cboPorts";
            cboPorts.Size = new System.Drawing.Size(96, 21);
            cboPorts.TabIndex = 7;
            cboPorts.SelectionChangeCommitted += cboPorts_SelectionChangeCommitted;
            // cboFrameGrabbers
            cboFrameGrabbers.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFrameGrabbers.Location = new System.Drawing.Point(6, 32);
            cboFrameGrabbers.Name = "cboFrameGrabbers";
            cboFrameGrabbers.Size = new System.Drawing.Size(330, 21);
            cboFrameGrabbers.TabIndex = 5;
            cboFrameGrabbers.SelectionChangeCommitted += cboFrameGrabbers_SelectionChangeCommitted;
            // btnConnectFrameGrabber
            btnConnectFrameGrabber.Location = new System.Drawing.Point(250, 134);
            btnConnectFrameGrabber.Name = "btnConnectFrameGrabber";
            btnConnectFrameGrabber.Size = new System.Drawing.Size(144, 24);
            btnConnectFrameGrabber.TabIndex = 42;
            btnConnectFrameGrabber.Text = "~Connect";
            btnConnectFrameGrabber.Click += btnConnectFrameGrabber_Click;
            // btnCreateFifo
            btnCreateFifo.Location = new System.Drawing.Point(181, 134);
            btnCreateFifo.Name = "btnCreateFifo";
            btnCreateFifo.Size = new System.Drawing.Size(144, 24);
            btnCreateFifo.TabIndex = 8;
            btnCreateFifo.Text = "Initialize Acquisition";
            btnCreateFifo.Click += btnCreateFifo_Click;
            // lblNoHardware
            lblNoHardware.AutoSize = true;
            lblNoHardware.Location = new System.Drawing.Point(28, 107);
            lblNoHardware.Name = "lblNoHardware";
            lblNoHardware.Size = new System.Drawing.Size(186, 13);
            lblNoHardware.TabIndex = 20;
            lblNoHardware.Text = "A fifo was loaded, but not constructed";
            lblNoHardware.TextAlign = ContentAlignment.MiddleLeft;
            // chkTimeout
            chkTimeout.AutoSize = true;
            chkTimeout.Location = new System.Drawing.Point(8, 270);
            chkTimeout.Name = "chkTimeout";
            mPropertyProvider.SetPath(chkTimeout, "TimeoutEnabled");
            chkTimeout.Size = new System.Drawing.Size(64, 17);
            mPropertyProvider.SetSubjectInUseMode(chkTimeout, SubjectInUseModeConstants.Queue);
            chkTimeout.TabIndex = 18;
            chkTimeout.Text = "Timeout";
            // lblSerialNumber
            lblSerialNumber.AutoSize = true;
            lblSerialNumber.Location = new System.Drawing.Point(168, 300);
            lblSerialNumber.Name = "lblSerialNumber";
            lblSerialNumber.Size = new System.Drawing.Size(13, 13);
            lblSerialNumber.TabIndex = 29;
            lblSerialNumber.Text = "0";
            lblSerialNumber.TextAlign = ContentAlignment.MiddleLeft;
            // LabelSerialNumber
            LabelSerialNumber.AutoSize = true;
            LabelSerialNumber.Location = new System.Drawing.Point(8, 300);
            LabelSerialNumber.Name = "LabelSerialNumber";
            LabelSerialNumber.Size = new System.Drawing.Size(76, 13);
            LabelSerialNumber.TabIndex = 28;
            LabelSerialNumber.Text = "Serial Number:";
            LabelSerialNumber.TextAlign = ContentAlignment.MiddleLeft;
            // lblmsTimeout
            lblmsTimeout.Location = new System.Drawing.Point(272, 270);
            lblmsTimeout.Name = "lblmsTimeout";
            lblmsTimeout.Size = new System.Drawing.Size(24, 16);
            lblmsTimeout.TabIndex = 26;
            lblmsTimeout.Text = "ms";
            // lblmsExposure
            lblmsExposure.Location = new System.Drawing.Point(272, 186);
            lblmsExposure.Name = "lblmsExposure";
            lblmsExposure.Size = new System.Drawing.Size(24, 16);
            lblmsExposure.TabIndex = 25;
            lblmsExposure.Text = "ms";
            // lblContrast
            lblContrast.AutoSize = true;
            lblContrast.Location = new System.Drawing.Point(8, 242);
            lblContrast.Name = "lblContrast";
            lblContrast.Size = new System.Drawing.Size(49, 13);
            lblContrast.TabIndex = 24;
            lblContrast.Text = "Contrast:";
            lblContrast.TextAlign = ContentAlignment.MiddleLeft;
            // lblBrightness
            lblBrightness.AutoSize = true;
            lblBrightness.Location = new System.Drawing.Point(8, 214);
            lblBrightness.Name = "lblBrightness";
            lblBrightness.Size = new System.Drawing.Size(59, 13);
            lblBrightness.TabIndex = 23;
            lblBrightness.Text = "Brightness:";
            lblBrightness.TextAlign = ContentAlignment.MiddleLeft;
            // lblChannelCount
            lblChannelCount.AutoSize = true;
            lblChannelCount.Location = new System.Drawing.Point(432, 190);
            lblChannelCount.Name = "lblChannelCount";
            lblChannelCount.Size = new System.Drawing.Size(13, 13);
            lblChannelCount.TabIndex = 22;
            lblChannelCount.Text = "0";
            lblChannelCount.TextAlign = ContentAlignment.MiddleLeft;
            // LabelChannelCount
            LabelChannelCount.AutoSize = true;
            LabelChannelCount.Location = new System.Drawing.Point(328, 190);
            LabelChannelCount.Name = "LabelChannelCount";
            LabelChannelCount.Size = new System.Drawing.Size(80, 13);
            LabelChannelCount.TabIndex = 21;
            LabelChannelCount.Text = "Channel Count:";
            LabelChannelCount.TextAlign = ContentAlignment.MiddleRight;
            // lblExposure
            lblExposure.AutoSize = true;
            lblExposure.Location = new System.Drawing.Point(8, 186);
            lblExposure.Name = "lblExposure";
            lblExposure.Size = new System.Drawing.Size(54, 13);
            lblExposure.TabIndex = 20;
            lblExposure.Text = "Exposure:";
            lblExposure.TextAlign = ContentAlignment.MiddleLeft;
            // numTimeout
            numTimeout.Location = new System.Drawing.Point(168, 270);
            numTimeout.Maximum = 2147483647d;
            numTimeout.Minimum = 1d;
            numTimeout.Name = "numTimeout";
            mPropertyProvider.SetPath(numTimeout, "Timeout");
            numTimeout.Size = new System.Drawing.Size(96, 20);
            mPropertyProvider.SetSubjectInUseMode(numTimeout, SubjectInUseModeConstants.Queue);
            numTimeout.TabIndex = 19;
            numTimeout.Value = 1d;
            // numContrast
            numContrast.FormatString = "g3";
            numContrast.Increment = 0.001;
            numContrast.Location = new System.Drawing.Point(168, 242);
            numContrast.Maximum = 1d;
            numContrast.Minimum = 0d;
            numContrast.Name = "numContrast";
            mPropertyProvider.SetPath(numContrast, "OwnedContrastParams.Contrast");
            numContrast.Size = new System.Drawing.Size(96, 20);
            mPropertyProvider.SetSubjectInUseMode(numContrast, SubjectInUseModeConstants.Queue);
            numContrast.TabIndex = 17;
            // numBrightness
            numBrightness.FormatString = "g3";
            numBrightness.Increment = 0.001;
            numBrightness.Location = new System.Drawing.Point(168, 214);
            numBrightness.Maximum = 1d;
            numBrightness.Minimum = 0d;
            numBrightness.Name = "numBrightness";
            mPropertyProvider.SetPath(numBrightness, "OwnedBrightnessParams.Brightness");
            numBrightness.Size = new System.Drawing.Size(96, 20);
            mPropertyProvider.SetSubjectInUseMode(numBrightness, SubjectInUseModeConstants.Queue);
            numBrightness.TabIndex = 16;
            // numExposure
            numExposure.Increment = 0.01;
            numExposure.Location = new System.Drawing.Point(168, 186);
            numExposure.Minimum = 0d;
            numExposure.Name = "numExposure";
            mPropertyProvider.SetPath(numExposure, "OwnedExposureParams.Exposure");
            numExposure.Size = new System.Drawing.Size(96, 20);
            mPropertyProvider.SetSubjectInUseMode(numExposure, SubjectInUseModeConstants.Queue);
            numExposure.TabIndex = 15;
            // tabControl1
            tabControl1.Controls.Add(tabPageSettings);
            tabControl1.Controls.Add(tabPageDSSeries);
            tabControl1.Controls.Add(tabPageStrobeTrigger);
            tabControl1.Controls.Add(tabPageRegion);
            tabControl1.Controls.Add(tabPageLookupTable);
            tabControl1.Controls.Add(tabPageLineScan);
            tabControl1.Controls.Add(tabPageGigE);
            tabControl1.Controls.Add(tabPageMisc);
            tabControl1.Controls.Add(tabPageImagingDevice);
            tabControl1.Controls.Add(tabPageCustomProperties);
            tabControl1.Controls.Add(tabPageCalibration);
            tabControl1.Controls.Add(tabPageGenTL);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(556, 360);
            tabControl1.TabIndex = 3;
            // tabPageDSSeries
            tabPageDSSeries.Controls.Add(gbAcquisitionWizard);
            tabPageDSSeries.Location = new System.Drawing.Point(4, 22);
            tabPageDSSeries.Name = "tabPageDSSeries";
            tabPageDSSeries.Padding = new Padding(3);
            tabPageDSSeries.Size = new System.Drawing.Size(548, 334);
            tabPageDSSeries.TabIndex = 13;
            tabPageDSSeries.Text = "~DS1000 Series";
            tabPageDSSeries.UseVisualStyleBackColor = true;
            // gbAcquisitionWizard
            gbAcquisitionWizard.Controls.Add(pictureBox1);
            gbAcquisitionWizard.Controls.Add(lblWizardDescription);
            gbAcquisitionWizard.Controls.Add(lblWarning);
            gbAcquisitionWizard.Controls.Add(btnLaunchAcqWizard);
            gbAcquisitionWizard.Controls.Add(cboLaserMode);
            gbAcquisitionWizard.Controls.Add(lblLaser);
            gbAcquisitionWizard.Location = new System.Drawing.Point(9, 6);
            gbAcquisitionWizard.Name = "gbAcquisitionWizard";
            gbAcquisitionWizard.Size = new System.Drawing.Size(504, 289);
            gbAcquisitionWizard.TabIndex = 1;
            gbAcquisitionWizard.TabStop = false;
            gbAcquisitionWizard.Text = "~Acqusition Wizard";
            // pictureBox1
            pictureBox1.Image = ((Image)(componentResourceManager.GetObject("pictureBox1.Image")));
            pictureBox1.Location = new System.Drawing.Point(17, 133);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(200, 150);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
            // lblWizardDescription
            lblWizardDescription.AutoSize = true;
            lblWizardDescription.Location = new System.Drawing.Point(14, 105);
            lblWizardDescription.Name = "lblWizardDescription";
            lblWizardDescription.Size = new System.Drawing.Size(377, 13);
            lblWizardDescription.TabIndex = 3;
            lblWizardDescription.Text = "~Click on the button below to launch Displacement Sensor Acquisition Wizard:";
            // lblWarning
            lblWarning.AutoSize = true;
            lblWarning.BackColor = Color.LemonChiffon;
            lblWarning.ForeColor = Color.FromArgb(192, 64, 0);
            lblWarning.Location = new System.Drawing.Point(14, 60);
            lblWarning.MaximumSize = new System.Drawing.Size(450, 0);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new System.Drawing.Size(444, 13);
            lblWarning.TabIndex = 2;
            lblWarning.Text = "~By launching the acquisition wizard the laser will light up unless the laser mode is set to \'Off\'.";
            // btnLaunchAcqWizard
            btnLaunchAcqWizard.Location = new System.Drawing.Point(262, 134);
            btnLaunchAcqWizard.Name = "btnLaunchAcqWizard";
            btnLaunchAcqWizard.Size = new System.Drawing.Size(128, 21);
            btnLaunchAcqWizard.TabIndex = 0;
            btnLaunchAcqWizard.Text = "~Launch Wizard...";
            btnLaunchAcqWizard.UseVisualStyleBackColor = true;
            btnLaunchAcqWizard.Click += btnLaunchAcqWizard_Click;
            // cboLaserMode
            cboLaserMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboLaserMode.FormattingEnabled = true;
            cboLaserMode.Location = new System.Drawing.Point(161, 27);
            cboLaserMode.Name = "cboLaserMode";
            mPropertyProvider.SetPath(cboLaserMode, "OwnedProfileCameraParams.LaserMode");
            cboLaserMode.Size = new System.Drawing.Size(155, 21);
            cboLaserMode.TabIndex = 1;
            // lblLaser
            lblLaser.AutoSize = true;
            lblLaser.Location = new System.Drawing.Point(14, 30);
            lblLaser.Name = "lblLaser";
            lblLaser.Size = new System.Drawing.Size(43, 13);
            lblLaser.TabIndex = 0;
            lblLaser.Text = "~Laser:";
            // tabPageCalibration
            tabPageCalibration.Controls.Add(lblTrain2D);
            tabPageCalibration.Controls.Add(lblTrain3D);
            tabPageCalibration.Controls.Add(txtCalibratedSpaceName3D);
            tabPageCalibration.Controls.Add(chkSelectCalibratedSpace2D);
            tabPageCalibration.Controls.Add(lblCalibratedSpaceName3D);
            tabPageCalibration.Controls.Add(grpFieldCal);
            tabPageCalibration.Controls.Add(txtCalibratedSpaceName2D);
            tabPageCalibration.Controls.Add(lblCalibratedSpaceName2D);
            tabPageCalibration.Controls.Add(chkEnableFieldCalibration);
            tabPageCalibration.Location = new System.Drawing.Point(4, 22);
            tabPageCalibration.Name = "tabPageCalibration";
            tabPageCalibration.Size = new System.Drawing.Size(548, 334);
            tabPageCalibration.TabIndex = 12;
            tabPageCalibration.Text = "Calibration";
            tabPageCalibration.UseVisualStyleBackColor = true;
            // lblTrain2D
            lblTrain2D.AutoSize = true;
            lblTrain2D.Location = new System.Drawing.Point(173, 290);
            lblTrain2D.Name = "lblTrain2D";
            lblTrain2D.Size = new System.Drawing.Size(58, 13);
            lblTrain2D.TabIndex = 6;
            lblTrain2D.Text = "(Sensor0_)";
            // lblTrain3D
            lblTrain3D.AutoSize = true;
            lblTrain3D.Location = new System.Drawing.Point(173, 264);
            lblTrain3D.Name = "lblTrain3D";
            lblTrain3D.Size = new System.Drawing.Size(58, 13);
            lblTrain3D.TabIndex = 5;
            lblTrain3D.Text = "(Sensor0_)";
            // txtCalibratedSpaceName3D
            txtCalibratedSpaceName3D.Location = new System.Drawing.Point(237, 261);
            txtCalibratedSpaceName3D.Name = "txtCalibratedSpaceName3D";
            txtCalibratedSpaceName3D.Size = new System.Drawing.Size(303, 20);
            txtCalibratedSpaceName3D.TabIndex = 3;
            txtCalibratedSpaceName3D.KeyDown += txtCalibratedSpaceName3D_KeyDown;
            txtCalibratedSpaceName3D.Leave += txtCalibratedSpaceName3D_Leave;
            // chkSelectCalibratedSpace2D
            chkSelectCalibratedSpace2D.AutoSize = true;
            chkSelectCalibratedSpace2D.Location = new System.Drawing.Point(46, 311);
            chkSelectCalibratedSpace2D.Name = "chkSelectCalibratedSpace2D";
            mPropertyProvider.SetPath(chkSelectCalibratedSpace2D, "OwnedRangeImageParams.SelectCalibratedSpace2D");
            chkSelectCalibratedSpace2D.Size = new System.Drawing.Size(135, 17);
            chkSelectCalibratedSpace2D.TabIndex = 2;
            chkSelectCalibratedSpace2D.Text = "Set as Selected Space";
            chkSelectCalibratedSpace2D.UseVisualStyleBackColor = true;
            // lblCalibratedSpaceName3D
            lblCalibratedSpaceName3D.AutoSize = true;
            lblCalibratedSpaceName3D.Location = new System.Drawing.Point(10, 268);
            lblCalibratedSpaceName3D.Name = "lblCalibratedSpaceName3D";
            lblCalibratedSpaceName3D.Size = new System.Drawing.Size(133, 13);
            lblCalibratedSpaceName3D.TabIndex = 2;
            lblCalibratedSpaceName3D.Text = "~Primary Space Name 3D:";
            // grpFieldCal
            grpFieldCal.Controls.Add(numRangeScaleY);
            grpFieldCal.Controls.Add(lblFileError);
            grpFieldCal.Controls.Add(lblSelectedSensor);
            grpFieldCal.Controls.Add(lblPrimaryCalibratedSpace3D);
            grpFieldCal.Controls.Add(cboPrimaryCalibratedSpace3D);
            grpFieldCal.Controls.Add(cboSensor);
            grpFieldCal.Controls.Add(txtSensorID);
            grpFieldCal.Controls.Add(lblSensorID);
            grpFieldCal.Controls.Add(lblUnit);
            grpFieldCal.Controls.Add(lblZ);
            grpFieldCal.Controls.Add(chkReRender);
            grpFieldCal.Controls.Add(lblY);
            grpFieldCal.Controls.Add(btbBrowseFieldCalDataFile);
            grpFieldCal.Controls.Add(numScaleZ);
            grpFieldCal.Controls.Add(txtFieldCalDataFile);
            grpFieldCal.Controls.Add(numScaleY);
            grpFieldCal.Controls.Add(lblCalibrationDataFile);
            grpFieldCal.Controls.Add(numScaleX);
            grpFieldCal.Controls.Add(lblX);
            grpFieldCal.Controls.Add(chkUseDefaultScales);
            grpFieldCal.Location = new System.Drawing.Point(10, 35);
            grpFieldCal.Name = "grpFieldCal";
            grpFieldCal.Size = new System.Drawing.Size(530, 224);
            grpFieldCal.TabIndex = 4;
            grpFieldCal.TabStop = false;
            grpFieldCal.Text = "~Field Calibration Parameters";
            // numRangeScaleY
            numRangeScaleY.Increment = 0.001;
            numRangeScaleY.Location = new System.Drawing.Point(173, 93);
            numRangeScaleY.Maximum = 10d;
            numRangeScaleY.Minimum = 0.01;
            numRangeScaleY.Name = "numRangeScaleY";
            mPropertyProvider.SetPath(numRangeScaleY, "OwnedRangeImageParams.YScale");
            numRangeScaleY.Size = new System.Drawing.Size(85, 20);
            numRangeScaleY.TabIndex = 11;
            numRangeScaleY.Value = 0.01;
            numRangeScaleY.Visible = false;
            // lblFileError
            lblFileError.AutoSize = true;
            lblFileError.Location = new System.Drawing.Point(127, 46);
            lblFileError.Name = "lblFileError";
            lblFileError.Size = new System.Drawing.Size(0, 13);
            lblFileError.TabIndex = 10;
            // lblSelectedSensor
            lblSelectedSensor.AutoSize = true;
            lblSelectedSensor.Location = new System.Drawing.Point(6, 173);
            lblSelectedSensor.Name = "lblSelectedSensor";
            lblSelectedSensor.Size = new System.Drawing.Size(104, 13);
            lblSelectedSensor.TabIndex = 4;
            lblSelectedSensor.Text = "~Primary 3D Sensor:";
            // lblPrimaryCalibratedSpace3D
            lblPrimaryCalibratedSpace3D.AutoSize = true;
            lblPrimaryCalibratedSpace3D.Location = new System.Drawing.Point(5, 200);
            lblPrimaryCalibratedSpace3D.Name = "lblPrimaryCalibratedSpace3D";
            lblPrimaryCalibratedSpace3D.Size = new System.Drawing.Size(152, 13);
            lblPrimaryCalibratedSpace3D.TabIndex = 0;
            lblPrimaryCalibratedSpace3D.Text = "~Primary 3D Calibrated Space:";
            // cboPrimaryCalibratedSpace3D
            cboPrimaryCalibratedSpace3D.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPrimaryCalibratedSpace3D.FormattingEnabled = true;
            cboPrimaryCalibratedSpace3D.Location = new System.Drawing.Point(166, 197);
            cboPrimaryCalibratedSpace3D.Name = "cboPrimaryCalibratedSpace3D";
            mPropertyProvider.SetPath(cboPrimaryCalibratedSpace3D, "OwnedFieldCalibrationParams.FieldCalibrationSpace3D");
            cboPrimaryCalibratedSpace3D.Size = new System.Drawing.Size(328, 21);
            cboPrimaryCalibratedSpace3D.TabIndex = 1;
            cboPrimaryCalibratedSpace3D.SelectedIndexChanged += cboPrimaryCalibratedSpace3D_SelectedIndexChanged;
            // cboSensor
            cboSensor.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSensor.FormattingEnabled = true;
            cboSensor.Location = new System.Drawing.Point(166, 170);
            cboSensor.Name = "cboSensor";
            cboSensor.Size = new System.Drawing.Size(328, 21);
            cboSensor.TabIndex = 5;
            cboSensor.SelectedIndexChanged += cboSensor_SelectedIndexChanged;
            // txtSensorID
            txtSensorID.Location = new System.Drawing.Point(166, 144);
            txtSensorID.Name = "txtSensorID";
            txtSensorID.ReadOnly = true;
            txtSensorID.Size = new System.Drawing.Size(328, 20);
            txtSensorID.TabIndex = 9;
            // lblSensorID
            lblSensorID.AutoSize = true;
            lblSensorID.Location = new System.Drawing.Point(6, 147);
            lblSensorID.Name = "lblSensorID";
            lblSensorID.Size = new System.Drawing.Size(92, 13);
            lblSensorID.TabIndex = 8;
            lblSensorID.Text = "~Acq Fifo Sensor:";
            // lblUnit
            lblUnit.AutoSize = true;
            lblUnit.Location = new System.Drawing.Point(406, 98);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new System.Drawing.Size(50, 13);
            lblUnit.TabIndex = 7;
            lblUnit.Text = "~mm/Pel";
            // lblZ
            lblZ.AutoSize = true;
            lblZ.Location = new System.Drawing.Point(276, 95);
            lblZ.Name = "lblZ";
            lblZ.Size = new System.Drawing.Size(24, 13);
            lblZ.TabIndex = 6;
            lblZ.Text = "~Z:";
            // chkReRender
            chkReRender.AutoSize = true;
            chkReRender.Checked = true;
            chkReRender.CheckState = CheckState.Checked;
            chkReRender.Location = new System.Drawing.Point(9, 121);
            chkReRender.Name = "chkReRender";
            mPropertyProvider.SetPath(chkReRender, "OwnedFieldCalibrationParams.RemoveSkewFromRangeImage");
            chkReRender.Size = new System.Drawing.Size(161, 17);
            chkReRender.TabIndex = 5;
            chkReRender.Text = "~Remove Skew From Image";
            chkReRender.UseVisualStyleBackColor = true;
            chkReRender.CheckedChanged += chkReRender_CheckedChanged;
            // lblY
            lblY.AutoSize = true;
            lblY.Location = new System.Drawing.Point(143, 95);
            lblY.Name = "lblY";
            lblY.Size = new System.Drawing.Size(24, 13);
            lblY.TabIndex = 5;
            lblY.Text = "~Y:";
            // btbBrowseFieldCalDataFile
            btbBrowseFieldCalDataFile.Location = new System.Drawing.Point(461, 17);
            btbBrowseFieldCalDataFile.Name = "btbBrowseFieldCalDataFile";
            btbBrowseFieldCalDataFile.Size = new System.Drawing.Size(63, 23);
            btbBrowseFieldCalDataFile.TabIndex = 3;
            btbBrowseFieldCalDataFile.Text = "~Browse...";
            btbBrowseFieldCalDataFile.UseVisualStyleBackColor = true;
            btbBrowseFieldCalDataFile.Click += btbBrowseFieldCalDataFile_Click;
            // numScaleZ
            numScaleZ.Increment = 0.001;
            numScaleZ.Location = new System.Drawing.Point(306, 93);
            numScaleZ.Maximum = 10d;
            numScaleZ.Minimum = 0.0001;
            numScaleZ.Name = "numScaleZ";
            mPropertyProvider.SetPath(numScaleZ, "OwnedFieldCalibrationParams.FieldCalibrationZScale");
            numScaleZ.Size = new System.Drawing.Size(85, 20);
            numScaleZ.TabIndex = 4;
            numScaleZ.Value = 0.01;
            // txtFieldCalDataFile
            txtFieldCalDataFile.Location = new System.Drawing.Point(127, 19);
            txtFieldCalDataFile.Name = "txtFieldCalDataFile";
            mPropertyProvider.SetPath(txtFieldCalDataFile, "OwnedFieldCalibrationParams.FieldCalibrationFile");
            txtFieldCalDataFile.ReadOnly = true;
            txtFieldCalDataFile.Size = new System.Drawing.Size(311, 20);
            txtFieldCalDataFile.TabIndex = 2;
            // numScaleY
            numScaleY.Increment = 0.001;
            numScaleY.Location = new System.Drawing.Point(173, 93);
            numScaleY.Maximum = 10d;
            numScaleY.Minimum = 0.01;
            numScaleY.Name = "numScaleY";
            mPropertyProvider.SetPath(numScaleY, "OwnedFieldCalibrationParams.FieldCalibrationYScale");
            numScaleY.Size = new System.Drawing.Size(85, 20);
            numScaleY.TabIndex = 3;
            numScaleY.Value = 0.01;
            // lblCalibrationDataFile
            lblCalibrationDataFile.AutoSize = true;
            lblCalibrationDataFile.Location = new System.Drawing.Point(6, 23);
            lblCalibrationDataFile.Name = "lblCalibrationDataFile";
            lblCalibrationDataFile.Size = new System.Drawing.Size(111, 13);
            lblCalibrationDataFile.TabIndex = 1;
            lblCalibrationDataFile.Text = "~Calibration Data File:";
            // numScaleX
            numScaleX.Increment = 0.001;
            numScaleX.Location = new System.Drawing.Point(49, 93);
            numScaleX.Maximum = 10d;
            numScaleX.Minimum = 0.01;
            numScaleX.Name = "numScaleX";
            mPropertyProvider.SetPath(numScaleX, "OwnedFieldCalibrationParams.FieldCalibrationXScale");
            numScaleX.Size = new System.Drawing.Size(85, 20);
            numScaleX.TabIndex = 2;
            numScaleX.Value = 0.01;
            // lblX
            lblX.AutoSize = true;
            lblX.Location = new System.Drawing.Point(19, 95);
            lblX.Name = "lblX";
            lblX.Size = new System.Drawing.Size(24, 13);
            lblX.TabIndex = 1;
            lblX.Text = "~X:";
            // chkUseDefaultScales
            chkUseDefaultScales.AutoSize = true;
            chkUseDefaultScales.Checked = true;
            chkUseDefaultScales.CheckState = CheckState.Checked;
            chkUseDefaultScales.Location = new System.Drawing.Point(10, 70);
            chkUseDefaultScales.Name = "chkUseDefaultScales";
            mPropertyProvider.SetPath(chkUseDefaultScales, "OwnedFieldCalibrationParams.UseDefaultScales");
            chkUseDefaultScales.Size = new System.Drawing.Size(124, 17);
            chkUseDefaultScales.TabIndex = 0;
            chkUseDefaultScales.Text = "~Use Default Scales";
            chkUseDefaultScales.UseVisualStyleBackColor = true;
            chkUseDefaultScales.CheckedChanged += chkUseFieldCalibrationScale_CheckedChanged;
            // txtCalibratedSpaceName2D
            txtCalibratedSpaceName2D.Location = new System.Drawing.Point(237, 287);
            txtCalibratedSpaceName2D.Name = "txtCalibratedSpaceName2D";
            txtCalibratedSpaceName2D.Size = new System.Drawing.Size(303, 20);
            txtCalibratedSpaceName2D.TabIndex = 1;
            txtCalibratedSpaceName2D.KeyDown += txtCalibratedSpaceName2D_KeyDown;
            txtCalibratedSpaceName2D.Leave += txtCalibratedSpaceName2D_Leave;
            // lblCalibratedSpaceName2D
            lblCalibratedSpaceName2D.AutoSize = true;
            lblCalibratedSpaceName2D.Location = new System.Drawing.Point(10, 290);
            lblCalibratedSpaceName2D.Name = "lblCalibratedSpaceName2D";
            lblCalibratedSpaceName2D.Size = new System.Drawing.Size(133, 13);
            lblCalibratedSpaceName2D.TabIndex = 0;
            lblCalibratedSpaceName2D.Text = "~Primary Space Name 2D:";
            // chkEnableFieldCalibration
            chkEnableFieldCalibration.AutoSize = true;
            chkEnableFieldCalibration.Location = new System.Drawing.Point(14, 12);
            chkEnableFieldCalibration.Name = "chkEnableFieldCalibration";
            mPropertyProvider.SetPath(chkEnableFieldCalibration, "OwnedFieldCalibrationParams.UseFieldCalibration");
            chkEnableFieldCalibration.Size = new System.Drawing.Size(143, 17);
            chkEnableFieldCalibration.TabIndex = 0;
            chkEnableFieldCalibration.Text = "~Enable Field Calibration";
            chkEnableFieldCalibration.UseVisualStyleBackColor = true;
            chkEnableFieldCalibration.CheckedChanged += chkEnableFieldCalibration_CheckedChanged;
            // tabPageGenTL
            tabPageGenTL.Controls.Add(grpTransferSettings);
            tabPageGenTL.Controls.Add(grpGenTLInfo);
            tabPageGenTL.Controls.Add(grpGenTLFeatures);
            tabPageGenTL.Location = new System.Drawing.Point(4, 22);
            tabPageGenTL.Name = "tabPageGenTL";
            tabPageGenTL.Padding = new Padding(3);
            tabPageGenTL.Size = new System.Drawing.Size(548, 334);
            tabPageGenTL.TabIndex = 14;
            tabPageGenTL.Text = "~GenTL";
            tabPageGenTL.UseVisualStyleBackColor = true;
            // grpGenTLInfo
            grpGenTLInfo.Controls.Add(textGenTLName);
            grpGenTLInfo.Controls.Add(lblGenTLName);
            grpGenTLInfo.Controls.Add(lblGenTLTransport);
            grpGenTLInfo.Controls.Add(textGenTLTransport);
            grpGenTLInfo.Controls.Add(lblGenTLSerial);
            grpGenTLInfo.Controls.Add(textGenTLSerial);
            grpGenTLInfo.Location = new System.Drawing.Point(15, 16);
            grpGenTLInfo.Name = "grpGenTLInfo";
            grpGenTLInfo.Size = new System.Drawing.Size(471, 117);
            grpGenTLInfo.TabIndex = 24;
            grpGenTLInfo.TabStop = false;
            grpGenTLInfo.Text = "~Device Information";
            // textGenTLName
            textGenTLName.BorderStyle = BorderStyle.None;
            textGenTLName.BackColor = Color.White;
            textGenTLName.Location = new System.Drawing.Point(152, 28);
            textGenTLName.Name = "textGenTLName";
            textGenTLName.ReadOnly = true;
            textGenTLName.Size = new System.Drawing.Size(142, 13);
            textGenTLName.TabIndex = 10;
            // lblGenTLName
            lblGenTLName.AutoSize = true;
            lblGenTLName.Location = new System.Drawing.Point(9, 28);
            lblGenTLName.Name = "lblGenTLName";
            lblGenTLName.Size = new System.Drawing.Size(45, 13);
            lblGenTLName.TabIndex = 9;
            lblGenTLName.Text = "~Name:";
            // lblGenTLTransport
            lblGenTLTransport.AutoSize = true;
            lblGenTLTransport.Location = new System.Drawing.Point(9, 86);
            lblGenTLTransport.Name = "lblGenTLTransport";
            lblGenTLTransport.Size = new System.Drawing.Size(89, 13);
            lblGenTLTransport.TabIndex = 7;
            lblGenTLTransport.Text = "~Transport Type:";
            // textGenTLTransport
            textGenTLTransport.BorderStyle = BorderStyle.None;
            textGenTLTransport.BackColor = Color.White;
            textGenTLTransport.Location = new System.Drawing.Point(152, 86);
            textGenTLTransport.Name = "textGenTLTransport";
            textGenTLTransport.ReadOnly = true;
            textGenTLTransport.Size = new System.Drawing.Size(142, 13);
            textGenTLTransport.TabIndex = 8;
            // lblGenTLSerial
            lblGenTLSerial.AutoSize = true;
            lblGenTLSerial.Location = new System.Drawing.Point(9, 57);
            lblGenTLSerial.Name = "lblGenTLSerial";
            lblGenTLSerial.Size = new System.Drawing.Size(83, 13);
            lblGenTLSerial.TabIndex = 7;
            lblGenTLSerial.Text = "~Serial Number:";
            // textGenTLSerial
            textGenTLSerial.BorderStyle = BorderStyle.None;
            textGenTLSerial.BackColor = Color.White;
            textGenTLSerial.Location = new System.Drawing.Point(152, 57);
            textGenTLSerial.Name = "textGenTLSerial";
            textGenTLSerial.ReadOnly = true;
            textGenTLSerial.Size = new System.Drawing.Size(142, 13);
            textGenTLSerial.TabIndex = 8;
            // grpGenTLFeatures
            grpGenTLFeatures.Controls.Add(btnGenTLWrite);
            grpGenTLFeatures.Controls.Add(btnGenTLRead);
            grpGenTLFeatures.Controls.Add(lblGenTLValue);
            grpGenTLFeatures.Controls.Add(lblGenTLFeature);
            grpGenTLFeatures.Controls.Add(textGenTLValue);
            grpGenTLFeatures.Controls.Add(textGenTLFeature);
            grpGenTLFeatures.Controls.Add(bntGenTLExecute);
            grpGenTLFeatures.Location = new System.Drawing.Point(15, 139);
            grpGenTLFeatures.Name = "grpGenTLFeatures";
            grpGenTLFeatures.Size = new System.Drawing.Size(294, 121);
            grpGenTLFeatures.TabIndex = 25;
            grpGenTLFeatures.TabStop = false;
            grpGenTLFeatures.Text = "~Feature Access";
            // btnGenTLWrite
            btnGenTLWrite.Location = new System.Drawing.Point(105, 76);
            btnGenTLWrite.Name = "btnGenTLWrite";
            btnGenTLWrite.Size = new System.Drawing.Size(84, 30);
            btnGenTLWrite.TabIndex = 27;
            btnGenTLWrite.Text = "~Write";
            btnGenTLWrite.UseVisualStyleBackColor = true;
            btnGenTLWrite.Click += btnGenTLWrite_Click;
            // btnGenTLRead
            btnGenTLRead.Location = new System.Drawing.Point(15, 76);
            btnGenTLRead.Name = "btnGenTLRead";
            btnGenTLRead.Size = new System.Drawing.Size(84, 30);
            btnGenTLRead.TabIndex = 25;
            btnGenTLRead.Text = "~Read";
            btnGenTLRead.UseVisualStyleBackColor = true;
            btnGenTLRead.Click += btnGenTLRead_Click;
            // lblGenTLValue
            lblGenTLValue.AutoSize = true;
            lblGenTLValue.Location = new System.Drawing.Point(18, 44);
            lblGenTLValue.Name = "lblGenTLValue";
            lblGenTLValue.Size = new System.Drawing.Size(44, 13);
            lblGenTLValue.TabIndex = 24;
            lblGenTLValue.Text = "~Value:";
            // lblGenTLFeature
            lblGenTLFeature.AutoSize = true;
            lblGenTLFeature.Location = new System.Drawing.Point(18, 18);
            lblGenTLFeature.Name = "lblGenTLFeature";
            lblGenTLFeature.Size = new System.Drawing.Size(53, 13);
            lblGenTLFeature.TabIndex = 23;
            lblGenTLFeature.Text = "~Feature:";
            // textGenTLValue
            textGenTLValue.Location = new System.Drawing.Point(96, 41);
            textGenTLValue.Name = "textGenTLValue";
            textGenTLValue.Size = new System.Drawing.Size(183, 20);
            textGenTLValue.TabIndex = 22;
            // textGenTLFeature
            textGenTLFeature.Location = new System.Drawing.Point(96, 15);
            textGenTLFeature.Name = "textGenTLFeature";
            textGenTLFeature.Size = new System.Drawing.Size(183, 20);
            textGenTLFeature.TabIndex = 21;
            // bntGenTLExecute
            bntGenTLExecute.Location = new System.Drawing.Point(195, 76);
            bntGenTLExecute.Name = "bntGenTLExecute";
            bntGenTLExecute.Size = new System.Drawing.Size(84, 30);
            bntGenTLExecute.TabIndex = 30;
            bntGenTLExecute.Text = "~Execute";
            bntGenTLExecute.UseVisualStyleBackColor = true;
            bntGenTLExecute.Click += btnGenTLExecute_Click;
            // grpTransferSettings
            grpTransferSettings.Controls.Add(lblGenTLBuffers);
            grpTransferSettings.Controls.Add(numericUpDownGenTLBuffers);
            grpTransferSettings.Controls.Add(chkReducedLatencyGenTL);
            grpTransferSettings.Location = new System.Drawing.Point(15, 266);
            grpTransferSettings.Name = "grpTransferSettings";
            grpTransferSettings.Size = new System.Drawing.Size(471, 120);
            grpTransferSettings.TabIndex = 26;
            grpTransferSettings.TabStop = false;
            grpTransferSettings.Text = "~Transfer Settings";
            // numericUpDownGenTLBuffers
            numericUpDownGenTLBuffers.Location = new System.Drawing.Point(138, 32);
            numericUpDownGenTLBuffers.Name = "numericUpDownGenTLBuffers";
            numericUpDownGenTLBuffers.Size = new System.Drawing.Size(120, 20);
            numericUpDownGenTLBuffers.TabIndex = 0;
            numericUpDownGenTLBuffers.Minimum = 1;
            numericUpDownGenTLBuffers.Maximum = 128;
            mPropertyProvider.SetPath(numericUpDownGenTLBuffers, "OwnedGenTLBuffersParams.NumGenTLBuffers");
            mPropertyProvider.SetSubjectInUseMode(numericUpDownGenTLBuffers, SubjectInUseModeConstants.Queue);
            numericUpDownGenTLBuffers.Value = new decimal(new int[] { 35, 0, 0, 0 });
            // lblGenTLBuffers
            lblGenTLBuffers.AutoSize = true;
            lblGenTLBuffers.Location = new System.Drawing.Point(18, 34);
            lblGenTLBuffers.Name = "lblGenTLBuffers";
            lblGenTLBuffers.Size = new System.Drawing.Size(101, 13);
            lblGenTLBuffers.TabIndex = 1;
            lblGenTLBuffers.Text = "Number of buffers:";
            // chkReducedLatencyGenTL
            chkReducedLatencyGenTL.AutoSize = true;
            chkReducedLatencyGenTL.Location = new System.Drawing.Point(325, 34);
            chkReducedLatencyGenTL.Name = "chkReducedLatencyGenTL";
            mPropertyProvider.SetPath(chkReducedLatencyGenTL, "ReducedLatencyModeEnabled");
            chkReducedLatencyGenTL.Size = new System.Drawing.Size(64, 17);
            mPropertyProvider.SetSubjectInUseMode(chkReducedLatencyGenTL, SubjectInUseModeConstants.Queue);
            chkReducedLatencyGenTL.TabIndex = 18;
            chkReducedLatencyGenTL.Text = "Reduced Latency";
            // chkReducedLatencyGigE
            chkReducedLatencyGigE.AutoSize = true;
            chkReducedLatencyGigE.Location = new System.Drawing.Point(282, 57);
            chkReducedLatencyGigE.Name = "chkReducedLatencyGigE";
            mPropertyProvider.SetPath(chkReducedLatencyGigE, "ReducedLatencyModeEnabled");
            chkReducedLatencyGigE.Size = new System.Drawing.Size(64, 17);
            mPropertyProvider.SetSubjectInUseMode(chkReducedLatencyGigE, SubjectInUseModeConstants.Queue);
            chkReducedLatencyGigE.TabIndex = 18;
            chkReducedLatencyGigE.Text = "Reduced Latency";
            // AcqFifoCtl
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Name = "AcqFifoCtl";
            Size = new System.Drawing.Size(556, 360);
            tabPageCustomProperties.ResumeLayout(false);
            tabPageImagingDevice.ResumeLayout(false);
            grpImagingDeviceInfo.ResumeLayout(false);
            grpImagingDeviceInfo.PerformLayout();
            grpImagingDeviceFeatures.ResumeLayout(false);
            grpImagingDeviceFeatures.PerformLayout();
            tabPageMisc.ResumeLayout(false);
            grpSubSampling.ResumeLayout(false);
            grpSubSampling.PerformLayout();
            tabPageGigE.ResumeLayout(false);
            grpImageTransferParams.ResumeLayout(false);
            grpImageTransferParams.PerformLayout();
            grpGigEFeatures.ResumeLayout(false);
            grpGigEFeatures.PerformLayout();
            grpGigEInfo.ResumeLayout(false);
            grpGigEInfo.PerformLayout();
            tabPageLookupTable.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            tabPageRegion.ResumeLayout(false);
            tabPageRegion.PerformLayout();
            grpImageBuffer.ResumeLayout(false);
            grpImageBuffer.PerformLayout();
            grpRegion.ResumeLayout(false);
            grpRegion.PerformLayout();
            tabPageStrobeTrigger.ResumeLayout(false);
            tabPageStrobeTrigger.PerformLayout();
            grpStrobe.ResumeLayout(false);
            grpStrobe.PerformLayout();
            grpTriggerMode.ResumeLayout(false);
            grpTriggerMode.PerformLayout();
            tabPageSettings.ResumeLayout(false);
            tabPageSettings.PerformLayout();
            grpCore.ResumeLayout(false);
            grpCore.PerformLayout();
            ((ISupportInitialize)picNoHardware).EndInit();
            tabControl1.ResumeLayout(false);
            tabPageDSSeries.ResumeLayout(false);
            gbAcquisitionWizard.ResumeLayout(false);
            gbAcquisitionWizard.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            tabPageCalibration.ResumeLayout(false);
            tabPageCalibration.PerformLayout();
            grpFieldCal.ResumeLayout(false);
            grpFieldCal.PerformLayout();
            tabPageGenTL.ResumeLayout(false);
            grpGenTLInfo.ResumeLayout(false);
            grpGenTLInfo.PerformLayout();
            grpGenTLFeatures.ResumeLayout(false);
            grpGenTLFeatures.PerformLayout();
            grpTransferSettings.ResumeLayout(false);
            grpTransferSettings.PerformLayout();
            ((ISupportInitialize)numericUpDownGenTLBuffers).EndInit();
            ResumeLayout(false);
        }
    }
}
