/*
 * Declares the fields of a WinForms user control that edits device communication setup on tab
 * pages for output data, robots, serial port settings, format string, input data, TCP/IP settings
 * and input string. The class implements four interfaces: serial settings view, format string
 * view, format input buffer assembler and layout constraints. Designer-created controls sit beside
 * SolmetorCellLocation fields and readonly controllers for format strings, output and input
 * buffers, I/O module status and serial settings. Boolean flags and stored selection indexes
 * record page use, dialog state and initialization, and each starts at the language default of
 * false or zero until assigned.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class SetUpDeviceControl : UserControl, ISerialSettingsView, IFormatStringView, IFormatInputBufferAssembler, IHaveLayoutConstraints
    {
        #region declarations

        #region designer controls

        /// <summary>
        /// Designer container field; in the standard WinForms pattern, components added to it are
        /// disposed together with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The Modbus TCP drop-downs and numeric edits here and at 98–99 sit beside cboDataType,
        /// cboDataTypeInputData, updSizeInBytes and numElementSizeInputData, so there is one
        /// data-type and size control set for output and one for input in each of the two variants.
        /// </summary>
        private Cognex.InSight.Controls.UI.DropDownList cboDataTypeInputDataModbusTCP;
        private Cognex.InSight.Controls.UI.DropDownList cboDataTypeModbusTcp;
        /// <summary>
        /// Four check boxes hold byte order and word order, one of each for output and for input,
        /// so output and input ordering can be set separately.
        /// </summary>
        private Cognex.InSight.Controls.UI.CheckBox chkOutputHighWordFirst;
        private Cognex.InSight.Controls.UI.CheckBox chkOutputHighByteFirst;
        private Cognex.InSight.Controls.UI.CheckBox chkInputHighWordFirst;
        private Cognex.InSight.Controls.UI.CheckBox chkInputHighByteFirst;
        /// <summary>
        /// The output total goes in this text box and the input total in txtInputMessageSize; the
        /// matching counters are mTotalBytes and mInputBufferTotalBytes.
        /// </summary>
        private Cognex.InSight.Controls.UI.TextBox txtTotalBytes;
        private Cognex.InSight.Controls.UI.Label lblMessageSize;
        /// <summary>
        /// Output items in lstFormatOutputItems have four buttons (remove, add, move down, move
        /// up), and input items in lstInputData have the same four at 80–83.
        /// </summary>
        private Cognex.InSight.Controls.UI.Button btnFormatOutputRemove;
        private Cognex.InSight.Controls.UI.Button btnFormatOutputDataAdd;
        private Cognex.InSight.Controls.UI.Button btnFormatOutputMoveDown;
        private Cognex.InSight.Controls.UI.Button btnFormatOutputMoveUp;
        private Cognex.InSight.Controls.UI.Label lblSizeInBytes;
        private Cognex.InSight.Controls.UI.Label lblDataType;
        private Cognex.InSight.Controls.UI.NumericEdit updSizeInBytes;
        private Cognex.InSight.Controls.UI.DropDownList cboDataType;
        private Cognex.InSight.Controls.UI.Button btnCustomFormat;
        private Cognex.InSight.Controls.UI.Label lblRobotCharCount;
        private Cognex.InSight.Controls.UI.Label lblCharacters;
        private Cognex.InSight.Controls.UI.Label lblFormattedString;
        private Cognex.InSight.Controls.UI.Label lblPositionName;
        private Cognex.InSight.Controls.UI.DropDownList cboFeature;
        private Cognex.InSight.Controls.UI.DropDownList cboHandshake;
        private Cognex.InSight.Controls.UI.DropDownList cboParity;
        private Cognex.InSight.Controls.UI.DropDownList cboStopBits;
        private Cognex.InSight.Controls.UI.DropDownList cboDataBits;
        private Cognex.InSight.Controls.UI.DropDownList cboBaudRate;
        private Cognex.InSight.Controls.UI.Label lblHandshake;
        private Cognex.InSight.Controls.UI.Label lblParity;
        private Cognex.InSight.Controls.UI.Label lblStopBits;
        private Cognex.InSight.Controls.UI.Label lblDataBits;
        private Cognex.InSight.Controls.UI.Label lblBaudRate;
        private Cognex.InSight.Controls.UI.GroupBox grpDetails;
        private Cognex.InSight.Controls.UI.Label lblByteUnits2;
        private Cognex.InSight.Controls.UI.Label lblByteUnits1;
        private Cognex.InSight.Controls.UI.NumericEdit numOutputPacketSize;
        private Cognex.InSight.Controls.UI.Label lblOutputPacketSize;
        private Cognex.InSight.Controls.UI.NumericEdit numInputPacketSize;
        private Cognex.InSight.Controls.UI.Label lblInputPacketSize;
        private Cognex.InSight.Controls.UI.Label lblOutputTerminatorChoice;
        private Cognex.InSight.Controls.UI.Label lblInputTerminatorChoice;
        private Cognex.InSight.Controls.UI.NumericEdit numOutputTerminator;
        private Cognex.InSight.Controls.UI.Label lblOutputTerminator;
        private Cognex.InSight.Controls.UI.NumericEdit numInputTerminator;
        private Cognex.InSight.Controls.UI.Label lblInputTerminator;
        private Cognex.InSight.Controls.UI.NumericEdit numFixedInputLength;
        private Cognex.InSight.Controls.UI.CheckBox chkFixedInputLength;
        private Cognex.InSight.Controls.UI.CheckBox chkTriggerOnFirstByte;
        private Cognex.InSight.Controls.UI.Button btnFormatString;
        private Cognex.InSight.Controls.UI.Label lblSerialCharCount;
        private Cognex.InSight.Controls.UI.Label lblCharacters2;
        private Cognex.InSight.Controls.UI.Label lblFormattedString2;
        private Cognex.InSight.Controls.UI.TextBox txtInputMessageSize;
        private Cognex.InSight.Controls.UI.DropDownList cboDataTypeInputData;
        private Cognex.InSight.Controls.UI.Label lblInputMessageSize;
        private Cognex.InSight.Controls.UI.Label lblElementSizeInputData;
        private Cognex.InSight.Controls.UI.Label lblDataTypeInputData;
        private Cognex.InSight.Controls.UI.NumericEdit numElementSizeInputData;
        private Cognex.InSight.Controls.UI.Button btnRemoveInputData;
        private Cognex.InSight.Controls.UI.Button btnAddInputData;
        private Cognex.InSight.Controls.UI.Button btnDownInputData;
        private Cognex.InSight.Controls.UI.Button btnUpInputData;
        private Cognex.InSight.Controls.UI.DropDownList cboTcpPacketType;
        private Cognex.InSight.Controls.UI.Label lblTcpTerminatorPacketType;
        private Cognex.InSight.Controls.UI.TextBox txtTcpHostName;
        private Cognex.InSight.Controls.UI.Label lblPort;
        private Cognex.InSight.Controls.UI.NumericEdit updPort;
        private Cognex.InSight.Controls.UI.Label lblIpAddress;
        private Cognex.InSight.Controls.UI.Label lblReadStringToolInputName;
        private Cognex.InSight.Controls.UI.MultiColumnDropDownList cboReadSerialInputName;
        private Cognex.InSight.Controls.UI.Label lblEncodedLocationResult;
        private Cognex.InSight.Controls.UI.Label lblEncodedLocation;
        private Cognex.InSight.Controls.UI.GroupBox grpSerialModeConflict;
        private Cognex.InSight.Controls.UI.Button btnFixSerialModeConflict;
        /// <summary>
        /// Each ErrorProvider shows its own error icon and message next to a control, so keeping
        /// two instances lets output and input errors be set and cleared apart from each other.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProviderFormatOutput;
        private System.Windows.Forms.ErrorProvider errorProviderFormatInput;
        private Cognex.InSight.Controls.UI.NumericEdit numModbusElementSizeInputData;
        private Cognex.InSight.Controls.UI.NumericEdit updModbusSizeInBytes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.TabControl uiTabCommunication;
        /// <summary>
        /// Seven RadPageViewPage fields are declared, one per communication page; the uiTbp…Panel
        /// TableLayoutPanels carry the same names.
        /// </summary>
        private Telerik.WinControls.UI.RadPageViewPage uiTbpOutputData;
        private Telerik.WinControls.UI.RadPageViewPage uiTbpRobots;
        private Telerik.WinControls.UI.RadPageViewPage uiTbpSerialPortSettings;
        private Telerik.WinControls.UI.RadPageViewPage uiTbpFormatString;
        private Telerik.WinControls.UI.RadPageViewPage uiTbpInputData;
        private Telerik.WinControls.UI.RadPageViewPage uiTbpTcpIpSettings;
        private Telerik.WinControls.UI.RadPageViewPage uiTbpInputString;
        private Telerik.WinControls.UI.RadLabel lblSerialModeConflict;
        private System.Windows.Forms.TableLayoutPanel uiTbpOutputDataPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel uiTbpRobotsPanel;
        /// <summary>
        /// Telerik RadTextBoxControl fields are used for the buffer display and for the robot and
        /// serial formatted strings, while most other text boxes come from
        /// Cognex.InSight.Controls.UI.
        /// </summary>
        private Telerik.WinControls.UI.RadTextBoxControl txtBufferDisplay;
        private Telerik.WinControls.UI.RadTextBoxControl txtRobotFormattedString;
        private System.Windows.Forms.TableLayoutPanel uiTbpSerialPortSettingsPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private Telerik.WinControls.UI.RadTextBoxControl txtSerialFormattedString;
        private EasyIoModuleDisplayControl ioModuleCtrl;
        private System.Windows.Forms.TableLayoutPanel uiTbpFormatStringPanel;
        private System.Windows.Forms.TableLayoutPanel uiTbpTcpIpSettingsPanel;
        private System.Windows.Forms.TableLayoutPanel uiTbpInputDataPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.TableLayoutPanel uiTbpInputStringPanel;
        private Cognex.InSight.Controls.UI.GridView lstFormatOutputItems;
        private Cognex.InSight.Controls.UI.GridView lstInputData;
        private Cognex.InSight.Controls.UI.Components.RadObjectList mRadObjectList;

        #endregion designer controls

        #region state of the tab pages

        /// <summary>
        /// As a const, this register number is the same for every instance and is compiled into
        /// each expression that reads it.
        /// </summary>
        private const int FirstOutputRegister = 30010;
        /// <summary>
        /// The four m…TabPageInUse flags below are separate booleans, so any mix of output data,
        /// input data, robot format and format string pages can be marked in use at once.
        /// </summary>
        private bool mSystemIsEmulator;
        private bool mSerialPortSupported;
        private bool mOutputDataTabPageInUse;
        private bool mInputDataTabPageInUse;
        private bool mRobotFormatTabPageInUse;
        private bool mFormatStringTabPageInUse;
        /// <summary>
        /// These four cell locations keep the read-serial cell and the TCP packet type, host name
        /// and port cells; they hold the default value of their type until assigned.
        /// </summary>
        private SolmetorCellLocation mReadSerialCell;
        private SolmetorCellLocation mTcpDevicePacketTypeCell;
        private SolmetorCellLocation mTcpHostNameCell;
        private SolmetorCellLocation mTcpPortNumberCell;
        /// <summary>
        /// All boolean fields here and below start as false, so any initializing or ignore flag is
        /// off until code sets it.
        /// </summary>
        private bool mInitializingTcpSettings;
        private bool mIgnoreSelectedTabChanged;
        /// <summary>
        /// A const selection index, compiled into its uses like FirstOutputRegister.
        /// </summary>
        private const int indexOfUndefinedReadSerialSelection = 1;
        private bool disposed;

        #endregion state of the tab pages

        #region input spreadsheet data (1)

        // declaration of the locations of data for serial string input, encoded location, string from device
        private SolmetorCellLocation mReadSerialStringfCell;
        /// <summary>
        /// Three cell locations for read-serial data are kept next to mReadSerialStringfCell, each
        /// left at its default until assigned.
        /// </summary>
        private SolmetorCellLocation mReadSerialGetValueLocation;
        private SolmetorCellLocation mReadSerialOriginalLocation;

        private bool mInitializingReadSerialComboBox;

        // constants for data input list
        private const int FirstInputRegister = 50000;

        #endregion input spreadsheet data (1)
        // end section declarations

        #region input controls for Format String (8)


        // declarations for format string (special case of string input device)
        private SolmetorCellLocation mSerialFormatStringCell;
        /// <summary>
        /// Array fields are references, so this and mFormatStringAvaliableFixtures are null until
        /// an array is assigned.
        /// </summary>
        private Cognex.InSight.Controls.Display.Internal.FormatStringItem[] mRobotFormatStringListViewItems;
        /// <summary>
        /// Because this field is readonly, it can only be set in a constructor or initializer, so
        /// each control keeps the same controller object for its whole lifetime; the same holds at
        /// 180, 218, 219 and 244.
        /// </summary>
        private readonly Cognex.InSight.Controls.Display.Internal.FormatStringController mFormatStringController;
        private Cognex.InSight.Controls.Display.EZBuilder.FixtureItem[] mFormatStringAvaliableFixtures;
        /// <summary>
        /// One compile-time limit of 256 is shared by the input and output buffers rather than set
        /// separately for each direction.
        /// </summary>
        private const int mMaximumInputOutputBufferLength = 256;
        private readonly Cognex.InSight.Controls.Display.Internal.SolmetorIoModuleStatusController mStatusController;
        private Cognex.InSight.Controls.Display.Internal.FormatStringTerminator mFormatStringTerminator;
        private bool mFormatStringUseDelimiter;
        private bool mFormatStringUseStandardDelimiter;
        /// <summary>
        /// CheckState also allows Indeterminate, unlike the bool fields around it; as an enum field
        /// it starts at its zero value, Unchecked, until assigned.
        /// </summary>
        private CheckState mFormatStringIncludeLabel;
        private CheckState mFormatStringFixedWidth;
        private Cognex.InSight.Controls.Display.Internal.StringfPad mFormatStringPad;
        /// <summary>
        /// Sixteen flags (one visibility flag and fifteen enabled flags) record the enabled state
        /// of the format-string editing options, each starting false.
        /// </summary>
        private bool mCellTextVisible;
        private bool mAddEnabled;
        private bool mMoveUpEnabled;
        private bool mMoveDownEnabled;
        private bool mRemoveEnabled;
        private bool mDelimiterOptionsEnabled;
        private bool mStandardDelimiterEnabled;
        private bool mCustomDelimiterEnabled;
        private bool mLabelEnabled;
        private bool mIncludeLabelEnabled;
        private bool mCellTextEnabled;
        private bool mDataTypeEnabled;
        private bool mDecimalPlacesEnabled;
        private bool mFixedWidthEnabled;
        private bool mFieldWidthEnabled;
        private bool mPadEnabled;
        /// <summary>
        /// The settings object this control works with; as a field it holds its type's default
        /// until assigned.
        /// </summary>
        private SolmetorSettings mSubject;

        // locations of data in the output spreadsheet 
        private SolmetorCellLocation mFormatOutputBufferCell;
        /// <summary>
        /// Output and input buffers each get their own cell location, and the robot format string
        /// has three: the string, the custom string and the use-custom choice.
        /// </summary>
        private SolmetorCellLocation mFormatInputBufferCell;
        private SolmetorCellLocation mRobotFormatStringCell;
        private SolmetorCellLocation mCustomRobotFormatStringCell;
        private SolmetorCellLocation mUseCustomRobotFormatStringCell;

        // variables pertaining to state of dialog
        private bool mInitializingPositionComboBoxList;

        /// <summary>
        /// Output and input byte totals are separate ints, both 0 until computed.
        /// </summary>
        private int mTotalBytes;

        // formatted buffer controller initialization
        private readonly Cognex.InSight.Controls.Display.Internal.FormatOutputBufferController mFormatOutputBufferController;
        private readonly Cognex.InSight.Controls.Display.Internal.FormatInputBufferController mFormatInputBufferController;
        private int mInputBufferTotalBytes;
        private SolmetorCellLocation mInputBufferGetValue0Cell;

        /// <summary>
        /// Stores a display state so a later state can be compared with the one before it.
        /// </summary>
        private SolmetorDisplayState mPreviousDisplayState;
        /// <summary>
        /// Three dialog-state flags: whether a format string is needed on closing, and whether the
        /// format string dialog or the select-format-view dialog is open.
        /// </summary>
        private bool mNeedFormatStringOnClosing;
        private bool mFormatStringDialogOpen;
        private bool mSelectFormatViewDialogOpen;
        private EasyBuilderSystem mEasyBuilderSystem;
        private EasyBuilderTool mSelectedTool;
        private bool mInitialized;
        private bool mSerialConflict;
        private bool mDirty;
        /// <summary>
        /// The protocol enum starts at its zero value until assigned.
        /// </summary>
        private EasyBuilderProtocolEnum mProtocol;
        /// <summary>
        /// Baud rate, data bits, stop bits, parity and handshake each pair a stored index with an
        /// ignore-change flag; mModeIndex has an index but no flag.
        /// </summary>
        private int mBaudRateIndex;
        private bool mIgnoreBaudRateIndexChange;
        private int mDataBitsIndex;
        private bool mIgnoreDataBitsIndexChange;
        private int mStopBitsIndex;
        private bool mIgnoreStopBitsIndexChange;
        private int mParityIndex;
        private bool mIgnoreParityIndexChange;
        private int mHandshakeIndex;
        private bool mIgnoreHandshakeIndexChange;
        private int mModeIndex;
        private readonly SerialSettingsController mSerialController;

        #endregion input controls for Format String (8)
        #endregion declarations
    }
}
