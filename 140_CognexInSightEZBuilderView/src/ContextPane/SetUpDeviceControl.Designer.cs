using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI.Behavior;


namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class SetUpDeviceControl : UserControl,
        ISerialSettingsView,
        IFormatStringView,
        IFormatInputBufferAssembler,
        IHaveLayoutConstraints
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpDeviceControl));
            this.cboReadSerialInputName = new Cognex.InSight.Controls.UI.MultiColumnDropDownList();
            this.txtTotalBytes = new Cognex.InSight.Controls.UI.TextBox();
            this.lblMessageSize = new Cognex.InSight.Controls.UI.Label();
            this.btnFormatOutputRemove = new Cognex.InSight.Controls.UI.Button();
            this.btnFormatOutputDataAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnFormatOutputMoveDown = new Cognex.InSight.Controls.UI.Button();
            this.btnFormatOutputMoveUp = new Cognex.InSight.Controls.UI.Button();
            this.lblSizeInBytes = new Cognex.InSight.Controls.UI.Label();
            this.lblDataType = new Cognex.InSight.Controls.UI.Label();
            this.updSizeInBytes = new Cognex.InSight.Controls.UI.NumericEdit();
            this.cboDataType = new Cognex.InSight.Controls.UI.DropDownList();
            this.btnCustomFormat = new Cognex.InSight.Controls.UI.Button();
            this.lblRobotCharCount = new Cognex.InSight.Controls.UI.Label();
            this.lblCharacters = new Cognex.InSight.Controls.UI.Label();
            this.lblFormattedString = new Cognex.InSight.Controls.UI.Label();
            this.lblPositionName = new Cognex.InSight.Controls.UI.Label();
            this.cboFeature = new Cognex.InSight.Controls.UI.DropDownList();
            this.grpDetails = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.numFixedInputLength = new Cognex.InSight.Controls.UI.NumericEdit();
            this.numInputPacketSize = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblInputPacketSize = new Cognex.InSight.Controls.UI.Label();
            this.lblOutputTerminatorChoice = new Cognex.InSight.Controls.UI.Label();
            this.lblByteUnits2 = new Cognex.InSight.Controls.UI.Label();
            this.numOutputTerminator = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblByteUnits1 = new Cognex.InSight.Controls.UI.Label();
            this.lblOutputTerminator = new Cognex.InSight.Controls.UI.Label();
            this.numOutputPacketSize = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblInputTerminator = new Cognex.InSight.Controls.UI.Label();
            this.numInputTerminator = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblInputTerminatorChoice = new Cognex.InSight.Controls.UI.Label();
            this.lblOutputPacketSize = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.chkTriggerOnFirstByte = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkFixedInputLength = new Cognex.InSight.Controls.UI.CheckBox();
            this.cboHandshake = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboParity = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboStopBits = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboDataBits = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboBaudRate = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblHandshake = new Cognex.InSight.Controls.UI.Label();
            this.lblParity = new Cognex.InSight.Controls.UI.Label();
            this.lblStopBits = new Cognex.InSight.Controls.UI.Label();
            this.lblDataBits = new Cognex.InSight.Controls.UI.Label();
            this.lblBaudRate = new Cognex.InSight.Controls.UI.Label();
            this.btnFormatString = new Cognex.InSight.Controls.UI.Button();
            this.lblSerialCharCount = new Cognex.InSight.Controls.UI.Label();
            this.lblCharacters2 = new Cognex.InSight.Controls.UI.Label();
            this.lblFormattedString2 = new Cognex.InSight.Controls.UI.Label();
            this.txtInputMessageSize = new Cognex.InSight.Controls.UI.TextBox();
            this.cboDataTypeInputData = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblInputMessageSize = new Cognex.InSight.Controls.UI.Label();
            this.lblElementSizeInputData = new Cognex.InSight.Controls.UI.Label();
            this.lblDataTypeInputData = new Cognex.InSight.Controls.UI.Label();
            this.numElementSizeInputData = new Cognex.InSight.Controls.UI.NumericEdit();
            this.btnRemoveInputData = new Cognex.InSight.Controls.UI.Button();
            this.btnAddInputData = new Cognex.InSight.Controls.UI.Button();
            this.btnDownInputData = new Cognex.InSight.Controls.UI.Button();
            this.btnUpInputData = new Cognex.InSight.Controls.UI.Button();
            this.cboTcpPacketType = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblTcpTerminatorPacketType = new Cognex.InSight.Controls.UI.Label();
            this.txtTcpHostName = new Cognex.InSight.Controls.UI.TextBox();
            this.lblPort = new Cognex.InSight.Controls.UI.Label();
            this.updPort = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblIpAddress = new Cognex.InSight.Controls.UI.Label();
            this.lblReadStringToolInputName = new Cognex.InSight.Controls.UI.Label();
            this.updModbusSizeInBytes = new Cognex.InSight.Controls.UI.NumericEdit();
            this.chkOutputHighWordFirst = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkOutputHighByteFirst = new Cognex.InSight.Controls.UI.CheckBox();
            this.cboDataTypeModbusTcp = new Cognex.InSight.Controls.UI.DropDownList();
            this.uiTbpRobotsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblEncodedLocationResult = new Cognex.InSight.Controls.UI.Label();
            this.lblEncodedLocation = new Cognex.InSight.Controls.UI.Label();
            this.txtRobotFormattedString = new Telerik.WinControls.UI.RadTextBoxControl();
            this.uiTbpSerialPortSettingsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ioModuleCtrl = new EasyIoModuleDisplayControl();
            this.txtSerialFormattedString = new Telerik.WinControls.UI.RadTextBoxControl();
            this.numModbusElementSizeInputData = new Cognex.InSight.Controls.UI.NumericEdit();
            this.chkInputHighWordFirst = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkInputHighByteFirst = new Cognex.InSight.Controls.UI.CheckBox();
            this.cboDataTypeInputDataModbusTCP = new Cognex.InSight.Controls.UI.DropDownList();
            this.grpSerialModeConflict = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnFixSerialModeConflict = new Cognex.InSight.Controls.UI.Button();
            this.lblSerialModeConflict = new Telerik.WinControls.UI.RadLabel();
            this.errorProviderFormatOutput = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderFormatInput = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.uiTabCommunication = new Cognex.InSight.Controls.UI.TabControl();
            this.uiTbpOutputData = new Telerik.WinControls.UI.RadPageViewPage();
            this.uiTbpOutputDataPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.txtBufferDisplay = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lstFormatOutputItems = new Cognex.InSight.Controls.UI.GridView();
            this.uiTbpRobots = new Telerik.WinControls.UI.RadPageViewPage();
            this.uiTbpSerialPortSettings = new Telerik.WinControls.UI.RadPageViewPage();
            this.uiTbpFormatString = new Telerik.WinControls.UI.RadPageViewPage();
            this.uiTbpFormatStringPanel = new System.Windows.Forms.TableLayoutPanel();
            this.uiTbpInputData = new Telerik.WinControls.UI.RadPageViewPage();
            this.uiTbpInputDataPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.lstInputData = new Cognex.InSight.Controls.UI.GridView();
            this.uiTbpTcpIpSettings = new Telerik.WinControls.UI.RadPageViewPage();
            this.uiTbpTcpIpSettingsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.uiTbpInputString = new Telerik.WinControls.UI.RadPageViewPage();
            this.uiTbpInputStringPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mRadObjectList = new Cognex.InSight.Controls.UI.Components.RadObjectList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cboReadSerialInputName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReadSerialInputName.EditorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReadSerialInputName.EditorControl.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBytes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputDataAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSizeInBytes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updSizeInBytes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCustomFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRobotCharCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPositionName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFeature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).BeginInit();
            this.grpDetails.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedInputLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInputPacketSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputPacketSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputTerminatorChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblByteUnits2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutputTerminator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblByteUnits1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputTerminator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutputPacketSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTerminator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInputTerminator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTerminatorChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputPacketSize)).BeginInit();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerOnFirstByte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedInputLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboHandshake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboParity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStopBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHandshake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblParity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialCharCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInputMessageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataTypeInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputMessageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblElementSizeInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataTypeInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numElementSizeInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTcpPacketType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTcpTerminatorPacketType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTcpHostName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReadStringToolInputName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updModbusSizeInBytes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHighWordFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHighByteFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataTypeModbusTcp)).BeginInit();
            this.uiTbpRobotsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocationResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRobotFormattedString)).BeginInit();
            this.uiTbpSerialPortSettingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialFormattedString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModbusElementSizeInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputHighWordFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputHighByteFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataTypeInputDataModbusTCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSerialModeConflict)).BeginInit();
            this.grpSerialModeConflict.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFixSerialModeConflict)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialModeConflict)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFormatOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFormatInput)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiTabCommunication)).BeginInit();
            this.uiTabCommunication.SuspendLayout();
            this.uiTbpOutputData.SuspendLayout();
            this.uiTbpOutputDataPanel.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBufferDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems.MasterTemplate)).BeginInit();
            this.uiTbpRobots.SuspendLayout();
            this.uiTbpSerialPortSettings.SuspendLayout();
            this.uiTbpFormatString.SuspendLayout();
            this.uiTbpFormatStringPanel.SuspendLayout();
            this.uiTbpInputData.SuspendLayout();
            this.uiTbpInputDataPanel.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstInputData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstInputData.MasterTemplate)).BeginInit();
            this.uiTbpTcpIpSettings.SuspendLayout();
            this.uiTbpTcpIpSettingsPanel.SuspendLayout();
            this.uiTbpInputString.SuspendLayout();
            this.uiTbpInputStringPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboReadSerialInputName
            // 
            resources.ApplyResources(this.cboReadSerialInputName, "cboReadSerialInputName");
            // 
            // cboReadSerialInputName.EditorControl
            // 
            this.cboReadSerialInputName.EditorControl.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.cboReadSerialInputName.EditorControl, "cboReadSerialInputName.NestedRadGridView");
            this.cboReadSerialInputName.EditorControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboReadSerialInputName.EditorControl.MasterTemplate.AllowAddNewRow = false;
            this.cboReadSerialInputName.EditorControl.MasterTemplate.AllowCellContextMenu = false;
            this.cboReadSerialInputName.EditorControl.MasterTemplate.AllowColumnChooser = false;
            this.cboReadSerialInputName.EditorControl.MasterTemplate.EnableGrouping = false;
            this.cboReadSerialInputName.EditorControl.MasterTemplate.ShowFilteringRow = false;
            this.cboReadSerialInputName.EditorControl.Name = "NestedRadGridView";
            this.cboReadSerialInputName.EditorControl.ReadOnly = true;
            this.cboReadSerialInputName.EditorControl.ShowGroupPanel = false;
            this.cboReadSerialInputName.Name = "cboReadSerialInputName";
            this.cboReadSerialInputName.TabStop = false;
            this.cboReadSerialInputName.SelectedValueChanged += new System.EventHandler(this.cboReadSerialInputName_SelectedIndexChanged);
            // 
            // txtTotalBytes
            // 
            resources.ApplyResources(this.txtTotalBytes, "txtTotalBytes");
            this.txtTotalBytes.Name = "txtTotalBytes";
            this.txtTotalBytes.ReadOnly = true;
            this.txtTotalBytes.TabStop = false;
            this.txtTotalBytes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMessageSize
            // 
            resources.ApplyResources(this.lblMessageSize, "lblMessageSize");
            this.lblMessageSize.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageSize.Name = "lblMessageSize";
            // 
            // btnFormatOutputRemove
            // 
            this.btnFormatOutputRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputRemove, "btnFormatOutputRemove");
            this.btnFormatOutputRemove.Name = "btnFormatOutputRemove";
            this.btnFormatOutputRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputRemove.Click += new System.EventHandler(this.btnFormatOutputRemove_Click);
            // 
            // btnFormatOutputDataAdd
            // 
            this.btnFormatOutputDataAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputDataAdd, "btnFormatOutputDataAdd");
            this.btnFormatOutputDataAdd.Name = "btnFormatOutputDataAdd";
            this.btnFormatOutputDataAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputDataAdd.Click += new System.EventHandler(this.btnFormatOutputDataAdd_Click);
            // 
            // btnFormatOutputMoveDown
            // 
            this.btnFormatOutputMoveDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputMoveDown, "btnFormatOutputMoveDown");
            this.btnFormatOutputMoveDown.Name = "btnFormatOutputMoveDown";
            this.btnFormatOutputMoveDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputMoveDown.Click += new System.EventHandler(this.btnFormatOutputMoveDown_Click);
            // 
            // btnFormatOutputMoveUp
            // 
            this.btnFormatOutputMoveUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputMoveUp, "btnFormatOutputMoveUp");
            this.btnFormatOutputMoveUp.Name = "btnFormatOutputMoveUp";
            this.btnFormatOutputMoveUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputMoveUp.Click += new System.EventHandler(this.btnFormatOutputMoveUp_Click);
            // 
            // lblSizeInBytes
            // 
            resources.ApplyResources(this.lblSizeInBytes, "lblSizeInBytes");
            this.lblSizeInBytes.BackColor = System.Drawing.Color.Transparent;
            this.lblSizeInBytes.Name = "lblSizeInBytes";
            // 
            // lblDataType
            // 
            resources.ApplyResources(this.lblDataType, "lblDataType");
            this.lblDataType.BackColor = System.Drawing.Color.Transparent;
            this.lblDataType.Name = "lblDataType";
            // 
            // updSizeInBytes
            // 
            resources.ApplyResources(this.updSizeInBytes, "updSizeInBytes");
            this.updSizeInBytes.Maximum = new decimal(new int[] {
            mMaximumInputOutputBufferLength,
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
            // cboDataType
            // 
            resources.ApplyResources(this.cboDataType, "cboDataType");
            this.cboDataType.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboDataType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataType.Name = "cboDataType";
            this.cboDataType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDataType.SelectedTextValue = null;
            this.cboDataType.SuspendSelectionEvents = false;
            this.cboDataType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataType_SelectedIndexChanged);
            // 
            // btnCustomFormat
            // 
            this.btnCustomFormat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCustomFormat, "btnCustomFormat");
            this.btnCustomFormat.Name = "btnCustomFormat";
            this.btnCustomFormat.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCustomFormat.Click += new System.EventHandler(this.btnCustomFormat_Click);
            // 
            // lblRobotCharCount
            // 
            resources.ApplyResources(this.lblRobotCharCount, "lblRobotCharCount");
            this.lblRobotCharCount.BackColor = System.Drawing.Color.Transparent;
            this.lblRobotCharCount.Name = "lblRobotCharCount";
            // 
            // lblCharacters
            // 
            resources.ApplyResources(this.lblCharacters, "lblCharacters");
            this.lblCharacters.BackColor = System.Drawing.Color.Transparent;
            this.lblCharacters.Name = "lblCharacters";
            // 
            // lblFormattedString
            // 
            this.lblFormattedString.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblFormattedString, "lblFormattedString");
            this.lblFormattedString.Name = "lblFormattedString";
            // 
            // lblPositionName
            // 
            this.lblPositionName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPositionName, "lblPositionName");
            this.lblPositionName.Name = "lblPositionName";
            // 
            // cboFeature
            // 
            resources.ApplyResources(this.cboFeature, "cboFeature");
            this.cboFeature.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboFeature.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFeature.Name = "cboFeature";
            this.cboFeature.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboFeature.SelectedTextValue = null;
            this.cboFeature.SuspendSelectionEvents = false;
            // 
            // grpDetails
            // 
            this.grpDetails.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpDetails.Controls.Add(this.tableLayoutPanel8);
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.Name = "grpDetails";
            this.uiTbpSerialPortSettingsPanel.SetRowSpan(this.grpDetails, 6);
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.numFixedInputLength, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.numInputPacketSize, 2, 1);
            this.tableLayoutPanel8.Controls.Add(this.lblInputPacketSize, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.lblOutputTerminatorChoice, 3, 4);
            this.tableLayoutPanel8.Controls.Add(this.lblByteUnits2, 3, 3);
            this.tableLayoutPanel8.Controls.Add(this.numOutputTerminator, 2, 4);
            this.tableLayoutPanel8.Controls.Add(this.lblByteUnits1, 3, 1);
            this.tableLayoutPanel8.Controls.Add(this.lblOutputTerminator, 1, 4);
            this.tableLayoutPanel8.Controls.Add(this.numOutputPacketSize, 2, 3);
            this.tableLayoutPanel8.Controls.Add(this.lblInputTerminator, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.numInputTerminator, 2, 2);
            this.tableLayoutPanel8.Controls.Add(this.lblInputTerminatorChoice, 3, 2);
            this.tableLayoutPanel8.Controls.Add(this.lblOutputPacketSize, 1, 3);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel9, 0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // numFixedInputLength
            // 
            resources.ApplyResources(this.numFixedInputLength, "numFixedInputLength");
            this.numFixedInputLength.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numFixedInputLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFixedInputLength.Name = "numFixedInputLength";
            this.numFixedInputLength.TabStop = false;
            this.numFixedInputLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numInputPacketSize
            // 
            resources.ApplyResources(this.numInputPacketSize, "numInputPacketSize");
            this.numInputPacketSize.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numInputPacketSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInputPacketSize.Name = "numInputPacketSize";
            this.numInputPacketSize.TabStop = false;
            this.numInputPacketSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputPacketSize
            // 
            resources.ApplyResources(this.lblInputPacketSize, "lblInputPacketSize");
            this.lblInputPacketSize.BackColor = System.Drawing.Color.Transparent;
            this.lblInputPacketSize.Name = "lblInputPacketSize";
            // 
            // lblOutputTerminatorChoice
            // 
            resources.ApplyResources(this.lblOutputTerminatorChoice, "lblOutputTerminatorChoice");
            this.lblOutputTerminatorChoice.BackColor = System.Drawing.Color.Transparent;
            this.lblOutputTerminatorChoice.Name = "lblOutputTerminatorChoice";
            // 
            // lblByteUnits2
            // 
            resources.ApplyResources(this.lblByteUnits2, "lblByteUnits2");
            this.lblByteUnits2.BackColor = System.Drawing.Color.Transparent;
            this.lblByteUnits2.Name = "lblByteUnits2";
            // 
            // numOutputTerminator
            // 
            resources.ApplyResources(this.numOutputTerminator, "numOutputTerminator");
            this.numOutputTerminator.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numOutputTerminator.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numOutputTerminator.Name = "numOutputTerminator";
            this.numOutputTerminator.TabStop = false;
            // 
            // lblByteUnits1
            // 
            resources.ApplyResources(this.lblByteUnits1, "lblByteUnits1");
            this.lblByteUnits1.BackColor = System.Drawing.Color.Transparent;
            this.lblByteUnits1.Name = "lblByteUnits1";
            // 
            // lblOutputTerminator
            // 
            resources.ApplyResources(this.lblOutputTerminator, "lblOutputTerminator");
            this.lblOutputTerminator.BackColor = System.Drawing.Color.Transparent;
            this.lblOutputTerminator.Name = "lblOutputTerminator";
            // 
            // numOutputPacketSize
            // 
            resources.ApplyResources(this.numOutputPacketSize, "numOutputPacketSize");
            this.numOutputPacketSize.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numOutputPacketSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOutputPacketSize.Name = "numOutputPacketSize";
            this.numOutputPacketSize.TabStop = false;
            this.numOutputPacketSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputTerminator
            // 
            resources.ApplyResources(this.lblInputTerminator, "lblInputTerminator");
            this.lblInputTerminator.BackColor = System.Drawing.Color.Transparent;
            this.lblInputTerminator.Name = "lblInputTerminator";
            // 
            // numInputTerminator
            // 
            resources.ApplyResources(this.numInputTerminator, "numInputTerminator");
            this.numInputTerminator.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numInputTerminator.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInputTerminator.Name = "numInputTerminator";
            this.numInputTerminator.TabStop = false;
            this.numInputTerminator.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInputTerminatorChoice
            // 
            resources.ApplyResources(this.lblInputTerminatorChoice, "lblInputTerminatorChoice");
            this.lblInputTerminatorChoice.BackColor = System.Drawing.Color.Transparent;
            this.lblInputTerminatorChoice.Name = "lblInputTerminatorChoice";
            // 
            // lblOutputPacketSize
            // 
            resources.ApplyResources(this.lblOutputPacketSize, "lblOutputPacketSize");
            this.lblOutputPacketSize.BackColor = System.Drawing.Color.Transparent;
            this.lblOutputPacketSize.Name = "lblOutputPacketSize";
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel8.SetColumnSpan(this.tableLayoutPanel9, 2);
            this.tableLayoutPanel9.Controls.Add(this.chkTriggerOnFirstByte, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.chkFixedInputLength, 0, 1);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // chkTriggerOnFirstByte
            // 
            resources.ApplyResources(this.chkTriggerOnFirstByte, "chkTriggerOnFirstByte");
            this.chkTriggerOnFirstByte.Name = "chkTriggerOnFirstByte";
            this.chkTriggerOnFirstByte.CheckedChanged += new System.EventHandler(this.chkTriggerOnFirstByte_CheckedChanged);
            // 
            // chkFixedInputLength
            // 
            resources.ApplyResources(this.chkFixedInputLength, "chkFixedInputLength");
            this.chkFixedInputLength.Name = "chkFixedInputLength";
            this.chkFixedInputLength.CheckedChanged += new System.EventHandler(this.chkFixedInputLength_CheckedChanged);
            // 
            // cboHandshake
            // 
            resources.ApplyResources(this.cboHandshake, "cboHandshake");
            this.cboHandshake.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboHandshake.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboHandshake.Name = "cboHandshake";
            this.cboHandshake.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboHandshake.SelectedTextValue = null;
            this.cboHandshake.SuspendSelectionEvents = false;
            // 
            // cboParity
            // 
            resources.ApplyResources(this.cboParity, "cboParity");
            this.cboParity.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboParity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboParity.Name = "cboParity";
            this.cboParity.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboParity.SelectedTextValue = null;
            this.cboParity.SuspendSelectionEvents = false;
            // 
            // cboStopBits
            // 
            resources.ApplyResources(this.cboStopBits, "cboStopBits");
            this.cboStopBits.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboStopBits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboStopBits.Name = "cboStopBits";
            this.cboStopBits.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboStopBits.SelectedTextValue = null;
            this.cboStopBits.SuspendSelectionEvents = false;
            // 
            // cboDataBits
            // 
            resources.ApplyResources(this.cboDataBits, "cboDataBits");
            this.cboDataBits.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboDataBits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataBits.Name = "cboDataBits";
            this.cboDataBits.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDataBits.SelectedTextValue = null;
            this.cboDataBits.SuspendSelectionEvents = false;
            // 
            // cboBaudRate
            // 
            resources.ApplyResources(this.cboBaudRate, "cboBaudRate");
            this.cboBaudRate.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboBaudRate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboBaudRate.SelectedTextValue = null;
            this.cboBaudRate.SuspendSelectionEvents = false;
            // 
            // lblHandshake
            // 
            resources.ApplyResources(this.lblHandshake, "lblHandshake");
            this.lblHandshake.BackColor = System.Drawing.Color.Transparent;
            this.lblHandshake.Name = "lblHandshake";
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, "lblParity");
            this.lblParity.BackColor = System.Drawing.Color.Transparent;
            this.lblParity.Name = "lblParity";
            // 
            // lblStopBits
            // 
            resources.ApplyResources(this.lblStopBits, "lblStopBits");
            this.lblStopBits.BackColor = System.Drawing.Color.Transparent;
            this.lblStopBits.Name = "lblStopBits";
            // 
            // lblDataBits
            // 
            resources.ApplyResources(this.lblDataBits, "lblDataBits");
            this.lblDataBits.BackColor = System.Drawing.Color.Transparent;
            this.lblDataBits.Name = "lblDataBits";
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.BackColor = System.Drawing.Color.Transparent;
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // btnFormatString
            // 
            this.btnFormatString.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatString, "btnFormatString");
            this.btnFormatString.Name = "btnFormatString";
            this.btnFormatString.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatString.Click += new System.EventHandler(this.btnFormatString_Click);
            // 
            // lblSerialCharCount
            // 
            resources.ApplyResources(this.lblSerialCharCount, "lblSerialCharCount");
            this.lblSerialCharCount.BackColor = System.Drawing.Color.Transparent;
            this.lblSerialCharCount.Name = "lblSerialCharCount";
            // 
            // lblCharacters2
            // 
            resources.ApplyResources(this.lblCharacters2, "lblCharacters2");
            this.lblCharacters2.BackColor = System.Drawing.Color.Transparent;
            this.lblCharacters2.Name = "lblCharacters2";
            // 
            // lblFormattedString2
            // 
            resources.ApplyResources(this.lblFormattedString2, "lblFormattedString2");
            this.lblFormattedString2.BackColor = System.Drawing.Color.Transparent;
            this.lblFormattedString2.Name = "lblFormattedString2";
            // 
            // txtInputMessageSize
            // 
            resources.ApplyResources(this.txtInputMessageSize, "txtInputMessageSize");
            this.txtInputMessageSize.Name = "txtInputMessageSize";
            this.txtInputMessageSize.ReadOnly = true;
            this.txtInputMessageSize.TabStop = false;
            this.txtInputMessageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboDataTypeInputData
            // 
            resources.ApplyResources(this.cboDataTypeInputData, "cboDataTypeInputData");
            this.cboDataTypeInputData.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboDataTypeInputData.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataTypeInputData.Name = "cboDataTypeInputData";
            this.cboDataTypeInputData.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDataTypeInputData.SelectedTextValue = null;
            this.cboDataTypeInputData.SuspendSelectionEvents = false;
            this.cboDataTypeInputData.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataTypeInputData_SelectedIndexChanged);
            // 
            // lblInputMessageSize
            // 
            resources.ApplyResources(this.lblInputMessageSize, "lblInputMessageSize");
            this.lblInputMessageSize.BackColor = System.Drawing.Color.Transparent;
            this.lblInputMessageSize.Name = "lblInputMessageSize";
            // 
            // lblElementSizeInputData
            // 
            resources.ApplyResources(this.lblElementSizeInputData, "lblElementSizeInputData");
            this.lblElementSizeInputData.BackColor = System.Drawing.Color.Transparent;
            this.lblElementSizeInputData.Name = "lblElementSizeInputData";
            // 
            // lblDataTypeInputData
            // 
            resources.ApplyResources(this.lblDataTypeInputData, "lblDataTypeInputData");
            this.lblDataTypeInputData.BackColor = System.Drawing.Color.Transparent;
            this.lblDataTypeInputData.Name = "lblDataTypeInputData";
            // 
            // numElementSizeInputData
            // 
            resources.ApplyResources(this.numElementSizeInputData, "numElementSizeInputData");
            this.numElementSizeInputData.Maximum = new decimal(new int[] {
            mMaximumInputOutputBufferLength,
            0,
            0,
            0});
            this.numElementSizeInputData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numElementSizeInputData.Name = "numElementSizeInputData";
            this.numElementSizeInputData.TabStop = false;
            this.numElementSizeInputData.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numElementSizeInputData.ValueChanged += new System.EventHandler(this.numElementSizeInputData_ValueChanged);
            this.numElementSizeInputData.Leave += new System.EventHandler(this.numElementSizeInputData_Leave);
            // 
            // btnRemoveInputData
            // 
            this.btnRemoveInputData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRemoveInputData, "btnRemoveInputData");
            this.btnRemoveInputData.Name = "btnRemoveInputData";
            this.btnRemoveInputData.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemoveInputData.Click += new System.EventHandler(this.btnRemoveInputData_Click);
            // 
            // btnAddInputData
            // 
            this.btnAddInputData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddInputData, "btnAddInputData");
            this.btnAddInputData.Name = "btnAddInputData";
            this.btnAddInputData.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAddInputData.Click += new System.EventHandler(this.btnAddInputData_Click);
            // 
            // btnDownInputData
            // 
            this.btnDownInputData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDownInputData, "btnDownInputData");
            this.btnDownInputData.Name = "btnDownInputData";
            this.btnDownInputData.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDownInputData.Click += new System.EventHandler(this.btnDownInputData_Click);
            // 
            // btnUpInputData
            // 
            this.btnUpInputData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnUpInputData, "btnUpInputData");
            this.btnUpInputData.Name = "btnUpInputData";
            this.btnUpInputData.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnUpInputData.Click += new System.EventHandler(this.btnUpInputData_Click);
            // 
            // cboTcpPacketType
            // 
            resources.ApplyResources(this.cboTcpPacketType, "cboTcpPacketType");
            this.uiTbpTcpIpSettingsPanel.SetColumnSpan(this.cboTcpPacketType, 2);
            this.cboTcpPacketType.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboTcpPacketType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTcpPacketType.Name = "cboTcpPacketType";
            this.cboTcpPacketType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboTcpPacketType.SelectedTextValue = null;
            this.cboTcpPacketType.SuspendSelectionEvents = false;
            // 
            // lblTcpTerminatorPacketType
            // 
            resources.ApplyResources(this.lblTcpTerminatorPacketType, "lblTcpTerminatorPacketType");
            this.lblTcpTerminatorPacketType.BackColor = System.Drawing.Color.Transparent;
            this.lblTcpTerminatorPacketType.Name = "lblTcpTerminatorPacketType";
            // 
            // txtTcpHostName
            // 
            resources.ApplyResources(this.txtTcpHostName, "txtTcpHostName");
            this.uiTbpTcpIpSettingsPanel.SetColumnSpan(this.txtTcpHostName, 3);
            this.txtTcpHostName.MaxLength = 63;
            this.txtTcpHostName.Name = "txtTcpHostName";
            this.txtTcpHostName.TextChanged += new System.EventHandler(this.txtTcpHostName_TextChanged);
            this.txtTcpHostName.KeyDown += new KeyEventHandler(this.txtTcpHostName_KeyDown);
            this.txtTcpHostName.KeyPress += new KeyPressEventHandler(this.txtTcpHostName_KeyPress);
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            this.lblPort.Name = "lblPort";
            // 
            // updPort
            // 
            resources.ApplyResources(this.updPort, "updPort");
            this.updPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updPort.Name = "updPort";
            this.updPort.TabStop = false;
            this.updPort.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.updPort.ValueChanged += new System.EventHandler(this.updPort_ValueChanged);
            this.updPort.Leave += new System.EventHandler(this.updPort_Leave);
            // 
            // lblIpAddress
            // 
            resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
            this.lblIpAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIpAddress.Name = "lblIpAddress";
            // 
            // lblReadStringToolInputName
            // 
            resources.ApplyResources(this.lblReadStringToolInputName, "lblReadStringToolInputName");
            this.lblReadStringToolInputName.BackColor = System.Drawing.Color.Transparent;
            this.lblReadStringToolInputName.Name = "lblReadStringToolInputName";
            // 
            // updModbusSizeInBytes
            // 
            resources.ApplyResources(this.updModbusSizeInBytes, "updModbusSizeInBytes");
            this.updModbusSizeInBytes.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.updModbusSizeInBytes.Maximum = new decimal(new int[] {
            mMaximumInputOutputBufferLength,
            0,
            0,
            0});
            this.updModbusSizeInBytes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updModbusSizeInBytes.Name = "updModbusSizeInBytes";
            this.updModbusSizeInBytes.TabStop = false;
            this.updModbusSizeInBytes.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.updModbusSizeInBytes.ValueChanged += new System.EventHandler(this.updModbusSizeInBytes_ValueChanged);
            this.updModbusSizeInBytes.Leave += new System.EventHandler(this.updModbusSizeInBytes_Leave);
            // 
            // chkOutputHighWordFirst
            // 
            resources.ApplyResources(this.chkOutputHighWordFirst, "chkOutputHighWordFirst");
            this.chkOutputHighWordFirst.Name = "chkOutputHighWordFirst";
            this.chkOutputHighWordFirst.CheckedChanged += new System.EventHandler(this.chkHighWordLowWord_CheckedChanged);
            // 
            // chkOutputHighByteFirst
            // 
            resources.ApplyResources(this.chkOutputHighByteFirst, "chkOutputHighByteFirst");
            this.chkOutputHighByteFirst.Name = "chkOutputHighByteFirst";
            this.chkOutputHighByteFirst.CheckedChanged += new System.EventHandler(this.chkHighByteLowByte_CheckedChanged);
            // 
            // cboDataTypeModbusTcp
            // 
            resources.ApplyResources(this.cboDataTypeModbusTcp, "cboDataTypeModbusTcp");
            this.cboDataTypeModbusTcp.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboDataTypeModbusTcp.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataTypeModbusTcp.Name = "cboDataTypeModbusTcp";
            this.cboDataTypeModbusTcp.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDataTypeModbusTcp.SelectedTextValue = null;
            this.cboDataTypeModbusTcp.SuspendSelectionEvents = false;
            this.cboDataTypeModbusTcp.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataTypeModbusTcp_SelectedIndexChanged);
            // 
            // uiTbpRobotsPanel
            // 
            resources.ApplyResources(this.uiTbpRobotsPanel, "uiTbpRobotsPanel");
            this.uiTbpRobotsPanel.Controls.Add(this.lblPositionName, 0, 0);
            this.uiTbpRobotsPanel.Controls.Add(this.lblEncodedLocationResult, 5, 1);
            this.uiTbpRobotsPanel.Controls.Add(this.lblFormattedString, 0, 2);
            this.uiTbpRobotsPanel.Controls.Add(this.lblCharacters, 7, 2);
            this.uiTbpRobotsPanel.Controls.Add(this.lblEncodedLocation, 4, 1);
            this.uiTbpRobotsPanel.Controls.Add(this.lblRobotCharCount, 8, 2);
            this.uiTbpRobotsPanel.Controls.Add(this.cboFeature, 0, 1);
            this.uiTbpRobotsPanel.Controls.Add(this.btnCustomFormat, 2, 1);
            this.uiTbpRobotsPanel.Controls.Add(this.txtRobotFormattedString, 0, 3);
            this.uiTbpRobotsPanel.Name = "uiTbpRobotsPanel";
            // 
            // lblEncodedLocationResult
            // 
            resources.ApplyResources(this.lblEncodedLocationResult, "lblEncodedLocationResult");
            this.lblEncodedLocationResult.BackColor = System.Drawing.Color.Transparent;
            this.lblEncodedLocationResult.Name = "lblEncodedLocationResult";
            // 
            // lblEncodedLocation
            // 
            resources.ApplyResources(this.lblEncodedLocation, "lblEncodedLocation");
            this.lblEncodedLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblEncodedLocation.Name = "lblEncodedLocation";
            // 
            // txtRobotFormattedString
            // 
            this.uiTbpRobotsPanel.SetColumnSpan(this.txtRobotFormattedString, 9);
            resources.ApplyResources(this.txtRobotFormattedString, "txtRobotFormattedString");
            this.txtRobotFormattedString.IsReadOnly = true;
            this.txtRobotFormattedString.Multiline = true;
            this.txtRobotFormattedString.Name = "txtRobotFormattedString";
            // 
            // uiTbpSerialPortSettingsPanel
            // 
            resources.ApplyResources(this.uiTbpSerialPortSettingsPanel, "uiTbpSerialPortSettingsPanel");
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.lblBaudRate, 1, 0);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.lblDataBits, 1, 1);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.grpDetails, 3, 0);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.lblStopBits, 1, 2);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.cboHandshake, 2, 4);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.lblParity, 1, 3);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.cboParity, 2, 3);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.lblHandshake, 1, 4);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.cboStopBits, 2, 2);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.cboBaudRate, 2, 0);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.cboDataBits, 2, 1);
            this.uiTbpSerialPortSettingsPanel.Controls.Add(this.ioModuleCtrl, 4, 0);
            this.uiTbpSerialPortSettingsPanel.Name = "uiTbpSerialPortSettingsPanel";
            // 
            // ioModuleCtrl
            // 
            this.ioModuleCtrl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ioModuleCtrl, "ioModuleCtrl");
            this.ioModuleCtrl.Name = "ioModuleCtrl";
            this.uiTbpSerialPortSettingsPanel.SetRowSpan(this.ioModuleCtrl, 6);
            // 
            // txtSerialFormattedString
            // 
            this.uiTbpFormatStringPanel.SetColumnSpan(this.txtSerialFormattedString, 4);
            resources.ApplyResources(this.txtSerialFormattedString, "txtSerialFormattedString");
            this.txtSerialFormattedString.IsReadOnly = true;
            this.txtSerialFormattedString.Multiline = true;
            this.txtSerialFormattedString.Name = "txtSerialFormattedString";
            // 
            // numModbusElementSizeInputData
            // 
            resources.ApplyResources(this.numModbusElementSizeInputData, "numModbusElementSizeInputData");
            this.numModbusElementSizeInputData.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numModbusElementSizeInputData.Maximum = new decimal(new int[] {
            mMaximumInputOutputBufferLength,
            0,
            0,
            0});
            this.numModbusElementSizeInputData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numModbusElementSizeInputData.Name = "numModbusElementSizeInputData";
            this.numModbusElementSizeInputData.TabStop = false;
            this.numModbusElementSizeInputData.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numModbusElementSizeInputData.ValueChanged += new System.EventHandler(this.numModbusElementSizeInputData_ValueChanged);
            this.numModbusElementSizeInputData.Leave += new System.EventHandler(this.numModbusElementSizeInputData_Leave);
            // 
            // chkInputHighWordFirst
            // 
            resources.ApplyResources(this.chkInputHighWordFirst, "chkInputHighWordFirst");
            this.chkInputHighWordFirst.Name = "chkInputHighWordFirst";
            this.chkInputHighWordFirst.CheckedChanged += new System.EventHandler(this.chkHighWordLowWord_CheckedChanged);
            // 
            // chkInputHighByteFirst
            // 
            resources.ApplyResources(this.chkInputHighByteFirst, "chkInputHighByteFirst");
            this.chkInputHighByteFirst.Name = "chkInputHighByteFirst";
            this.chkInputHighByteFirst.CheckedChanged += new System.EventHandler(this.chkHighByteLowByte_CheckedChanged);
            // 
            // cboDataTypeInputDataModbusTCP
            // 
            resources.ApplyResources(this.cboDataTypeInputDataModbusTCP, "cboDataTypeInputDataModbusTCP");
            this.cboDataTypeInputDataModbusTCP.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboDataTypeInputDataModbusTCP.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDataTypeInputDataModbusTCP.Name = "cboDataTypeInputDataModbusTCP";
            this.cboDataTypeInputDataModbusTCP.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboDataTypeInputDataModbusTCP.SelectedTextValue = null;
            this.cboDataTypeInputDataModbusTCP.SuspendSelectionEvents = false;
            this.cboDataTypeInputDataModbusTCP.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDataTypeInputDataModbusTCP_SelectedIndexChanged);
            // 
            // grpSerialModeConflict
            // 
            this.grpSerialModeConflict.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpSerialModeConflict.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpSerialModeConflict, "grpSerialModeConflict");
            this.grpSerialModeConflict.Name = "grpSerialModeConflict";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnFixSerialModeConflict, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSerialModeConflict, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnFixSerialModeConflict
            // 
            this.btnFixSerialModeConflict.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFixSerialModeConflict, "btnFixSerialModeConflict");
            this.btnFixSerialModeConflict.Name = "btnFixSerialModeConflict";
            this.btnFixSerialModeConflict.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFixSerialModeConflict.Click += new System.EventHandler(this.btnFixSerialModeConflict_Click);
            // 
            // lblSerialModeConflict
            // 
            resources.ApplyResources(this.lblSerialModeConflict, "lblSerialModeConflict");
            this.tableLayoutPanel2.SetColumnSpan(this.lblSerialModeConflict, 3);
            this.lblSerialModeConflict.Name = "lblSerialModeConflict";
            // 
            // errorProviderFormatOutput
            // 
            this.errorProviderFormatOutput.ContainerControl = this;
            // 
            // errorProviderFormatInput
            // 
            this.errorProviderFormatInput.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpSerialModeConflict, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.uiTabCommunication, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // uiTabCommunication
            // 
            this.uiTabCommunication.Controls.Add(this.uiTbpOutputData);
            this.uiTabCommunication.Controls.Add(this.uiTbpRobots);
            this.uiTabCommunication.Controls.Add(this.uiTbpSerialPortSettings);
            this.uiTabCommunication.Controls.Add(this.uiTbpFormatString);
            this.uiTabCommunication.Controls.Add(this.uiTbpInputData);
            this.uiTabCommunication.Controls.Add(this.uiTbpTcpIpSettings);
            this.uiTabCommunication.Controls.Add(this.uiTbpInputString);
            resources.ApplyResources(this.uiTabCommunication, "uiTabCommunication");
            this.uiTabCommunication.Name = "uiTabCommunication";
            this.uiTabCommunication.SelectedPage = this.uiTbpOutputData;
            this.uiTabCommunication.StripButtons = ~Telerik.WinControls.UI.StripViewButtons.None;
            this.uiTabCommunication.SelectedPageChanged += new System.EventHandler(this.uiTabCommunication_SelectedPageChanged);
            // 
            // uiTbpOutputData
            // 
            this.uiTbpOutputData.Controls.Add(this.uiTbpOutputDataPanel);
            resources.ApplyResources(this.uiTbpOutputData, "uiTbpOutputData");
            this.uiTbpOutputData.Name = "uiTbpOutputData";
            // 
            // uiTbpOutputDataPanel
            // 
            resources.ApplyResources(this.uiTbpOutputDataPanel, "uiTbpOutputDataPanel");
            this.uiTbpOutputDataPanel.Controls.Add(this.chkOutputHighWordFirst, 1, 5);
            this.uiTbpOutputDataPanel.Controls.Add(this.lblDataType, 1, 0);
            this.uiTbpOutputDataPanel.Controls.Add(this.chkOutputHighByteFirst, 1, 4);
            this.uiTbpOutputDataPanel.Controls.Add(this.tableLayoutPanel4, 1, 1);
            this.uiTbpOutputDataPanel.Controls.Add(this.lblSizeInBytes, 1, 2);
            this.uiTbpOutputDataPanel.Controls.Add(this.tableLayoutPanel5, 1, 3);
            this.uiTbpOutputDataPanel.Controls.Add(this.tableLayoutPanel6, 0, 7);
            this.uiTbpOutputDataPanel.Controls.Add(this.txtBufferDisplay, 2, 0);
            this.uiTbpOutputDataPanel.Controls.Add(this.lstFormatOutputItems, 0, 0);
            this.uiTbpOutputDataPanel.Name = "uiTbpOutputDataPanel";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.cboDataTypeModbusTcp, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cboDataType, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.updModbusSizeInBytes, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.updSizeInBytes, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.uiTbpOutputDataPanel.SetColumnSpan(this.tableLayoutPanel6, 3);
            this.tableLayoutPanel6.Controls.Add(this.btnFormatOutputDataAdd, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtTotalBytes, 6, 0);
            this.tableLayoutPanel6.Controls.Add(this.btnFormatOutputRemove, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblMessageSize, 5, 0);
            this.tableLayoutPanel6.Controls.Add(this.btnFormatOutputMoveUp, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.btnFormatOutputMoveDown, 3, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // txtBufferDisplay
            // 
            resources.ApplyResources(this.txtBufferDisplay, "txtBufferDisplay");
            this.txtBufferDisplay.IsReadOnly = true;
            this.txtBufferDisplay.Multiline = true;
            this.txtBufferDisplay.Name = "txtBufferDisplay";
            this.uiTbpOutputDataPanel.SetRowSpan(this.txtBufferDisplay, 7);
            // 
            // lstFormatOutputItems
            // 
            resources.ApplyResources(this.lstFormatOutputItems, "lstFormatOutputItems");
            this.lstFormatOutputItems.MasterTemplate.AllowCellContextMenu = false;
            this.lstFormatOutputItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstFormatOutputItems.Name = "lstFormatOutputItems";
            this.uiTbpOutputDataPanel.SetRowSpan(this.lstFormatOutputItems, 7);
            this.lstFormatOutputItems.ShowNoDataText = false;
            // 
            // uiTbpRobots
            // 
            this.uiTbpRobots.Controls.Add(this.uiTbpRobotsPanel);
            resources.ApplyResources(this.uiTbpRobots, "uiTbpRobots");
            this.uiTbpRobots.Name = "uiTbpRobots";
            // 
            // uiTbpSerialPortSettings
            // 
            this.uiTbpSerialPortSettings.Controls.Add(this.uiTbpSerialPortSettingsPanel);
            resources.ApplyResources(this.uiTbpSerialPortSettings, "uiTbpSerialPortSettings");
            this.uiTbpSerialPortSettings.Name = "uiTbpSerialPortSettings";
            // 
            // uiTbpFormatString
            // 
            this.uiTbpFormatString.Controls.Add(this.uiTbpFormatStringPanel);
            resources.ApplyResources(this.uiTbpFormatString, "uiTbpFormatString");
            this.uiTbpFormatString.Name = "uiTbpFormatString";
            // 
            // uiTbpFormatStringPanel
            // 
            resources.ApplyResources(this.uiTbpFormatStringPanel, "uiTbpFormatStringPanel");
            this.uiTbpFormatStringPanel.Controls.Add(this.btnFormatString, 0, 0);
            this.uiTbpFormatStringPanel.Controls.Add(this.txtSerialFormattedString, 0, 2);
            this.uiTbpFormatStringPanel.Controls.Add(this.lblFormattedString2, 0, 1);
            this.uiTbpFormatStringPanel.Controls.Add(this.lblSerialCharCount, 3, 1);
            this.uiTbpFormatStringPanel.Controls.Add(this.lblCharacters2, 2, 1);
            this.uiTbpFormatStringPanel.Name = "uiTbpFormatStringPanel";
            // 
            // uiTbpInputData
            // 
            this.uiTbpInputData.Controls.Add(this.uiTbpInputDataPanel);
            resources.ApplyResources(this.uiTbpInputData, "uiTbpInputData");
            this.uiTbpInputData.Name = "uiTbpInputData";
            // 
            // uiTbpInputDataPanel
            // 
            resources.ApplyResources(this.uiTbpInputDataPanel, "uiTbpInputDataPanel");
            this.uiTbpInputDataPanel.Controls.Add(this.lblDataTypeInputData, 1, 0);
            this.uiTbpInputDataPanel.Controls.Add(this.tableLayoutPanel7, 1, 1);
            this.uiTbpInputDataPanel.Controls.Add(this.chkInputHighWordFirst, 1, 5);
            this.uiTbpInputDataPanel.Controls.Add(this.lblElementSizeInputData, 1, 2);
            this.uiTbpInputDataPanel.Controls.Add(this.chkInputHighByteFirst, 1, 4);
            this.uiTbpInputDataPanel.Controls.Add(this.tableLayoutPanel10, 1, 3);
            this.uiTbpInputDataPanel.Controls.Add(this.tableLayoutPanel11, 0, 7);
            this.uiTbpInputDataPanel.Controls.Add(this.lstInputData, 0, 0);
            this.uiTbpInputDataPanel.Name = "uiTbpInputDataPanel";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.cboDataTypeInputDataModbusTCP, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cboDataTypeInputData, 1, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.numModbusElementSizeInputData, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.numElementSizeInputData, 1, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.uiTbpInputDataPanel.SetColumnSpan(this.tableLayoutPanel11, 2);
            this.tableLayoutPanel11.Controls.Add(this.btnAddInputData, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.txtInputMessageSize, 6, 0);
            this.tableLayoutPanel11.Controls.Add(this.btnRemoveInputData, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.lblInputMessageSize, 5, 0);
            this.tableLayoutPanel11.Controls.Add(this.btnUpInputData, 2, 0);
            this.tableLayoutPanel11.Controls.Add(this.btnDownInputData, 3, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // lstInputData
            // 
            resources.ApplyResources(this.lstInputData, "lstInputData");
            this.lstInputData.MasterTemplate.AllowCellContextMenu = false;
            this.lstInputData.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstInputData.Name = "lstInputData";
            this.uiTbpInputDataPanel.SetRowSpan(this.lstInputData, 7);
            this.lstInputData.ShowNoDataText = false;
            // 
            // uiTbpTcpIpSettings
            // 
            this.uiTbpTcpIpSettings.Controls.Add(this.uiTbpTcpIpSettingsPanel);
            resources.ApplyResources(this.uiTbpTcpIpSettings, "uiTbpTcpIpSettings");
            this.uiTbpTcpIpSettings.Name = "uiTbpTcpIpSettings";
            // 
            // uiTbpTcpIpSettingsPanel
            // 
            resources.ApplyResources(this.uiTbpTcpIpSettingsPanel, "uiTbpTcpIpSettingsPanel");
            this.uiTbpTcpIpSettingsPanel.Controls.Add(this.lblIpAddress, 0, 0);
            this.uiTbpTcpIpSettingsPanel.Controls.Add(this.cboTcpPacketType, 2, 2);
            this.uiTbpTcpIpSettingsPanel.Controls.Add(this.lblPort, 0, 1);
            this.uiTbpTcpIpSettingsPanel.Controls.Add(this.updPort, 2, 1);
            this.uiTbpTcpIpSettingsPanel.Controls.Add(this.txtTcpHostName, 2, 0);
            this.uiTbpTcpIpSettingsPanel.Controls.Add(this.lblTcpTerminatorPacketType, 0, 2);
            this.uiTbpTcpIpSettingsPanel.Name = "uiTbpTcpIpSettingsPanel";
            // 
            // uiTbpInputString
            // 
            this.uiTbpInputString.Controls.Add(this.uiTbpInputStringPanel);
            resources.ApplyResources(this.uiTbpInputString, "uiTbpInputString");
            this.uiTbpInputString.Name = "uiTbpInputString";
            // 
            // uiTbpInputStringPanel
            // 
            resources.ApplyResources(this.uiTbpInputStringPanel, "uiTbpInputStringPanel");
            this.uiTbpInputStringPanel.Controls.Add(this.lblReadStringToolInputName, 0, 0);
            this.uiTbpInputStringPanel.Controls.Add(this.cboReadSerialInputName, 2, 0);
            this.uiTbpInputStringPanel.Name = "uiTbpInputStringPanel";
            // 
            // SetUpDeviceControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SetUpDeviceControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.cboReadSerialInputName.EditorControl.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReadSerialInputName.EditorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReadSerialInputName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBytes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputDataAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSizeInBytes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updSizeInBytes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCustomFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRobotCharCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPositionName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFeature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedInputLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInputPacketSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputPacketSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputTerminatorChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblByteUnits2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutputTerminator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblByteUnits1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputTerminator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOutputPacketSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTerminator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInputTerminator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTerminatorChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOutputPacketSize)).EndInit();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerOnFirstByte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFixedInputLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboHandshake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboParity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStopBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHandshake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblParity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialCharCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInputMessageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataTypeInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputMessageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblElementSizeInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataTypeInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numElementSizeInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTcpPacketType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTcpTerminatorPacketType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTcpHostName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReadStringToolInputName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updModbusSizeInBytes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHighWordFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOutputHighByteFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataTypeModbusTcp)).EndInit();
            this.uiTbpRobotsPanel.ResumeLayout(false);
            this.uiTbpRobotsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocationResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRobotFormattedString)).EndInit();
            this.uiTbpSerialPortSettingsPanel.ResumeLayout(false);
            this.uiTbpSerialPortSettingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialFormattedString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModbusElementSizeInputData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputHighWordFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInputHighByteFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDataTypeInputDataModbusTCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSerialModeConflict)).EndInit();
            this.grpSerialModeConflict.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFixSerialModeConflict)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialModeConflict)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFormatOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFormatInput)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiTabCommunication)).EndInit();
            this.uiTabCommunication.ResumeLayout(false);
            this.uiTbpOutputData.ResumeLayout(false);
            this.uiTbpOutputDataPanel.ResumeLayout(false);
            this.uiTbpOutputDataPanel.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBufferDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems)).EndInit();
            this.uiTbpRobots.ResumeLayout(false);
            this.uiTbpSerialPortSettings.ResumeLayout(false);
            this.uiTbpFormatString.ResumeLayout(false);
            this.uiTbpFormatStringPanel.ResumeLayout(false);
            this.uiTbpFormatStringPanel.PerformLayout();
            this.uiTbpInputData.ResumeLayout(false);
            this.uiTbpInputDataPanel.ResumeLayout(false);
            this.uiTbpInputDataPanel.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstInputData.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstInputData)).EndInit();
            this.uiTbpTcpIpSettings.ResumeLayout(false);
            this.uiTbpTcpIpSettingsPanel.ResumeLayout(false);
            this.uiTbpTcpIpSettingsPanel.PerformLayout();
            this.uiTbpInputString.ResumeLayout(false);
            this.uiTbpInputStringPanel.ResumeLayout(false);
            this.uiTbpInputStringPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
