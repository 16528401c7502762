/*
 * Provides the SLMP/MC Protocol Scanner entry for EasyBuilder communication setup. It holds a
 * SolmetorMCProtocolScannerSettings object read from the sensor, writes it into a property
 * Hashtable and reads it back, and builds four edit controls for it. The settings control and the
 * device addressing control are linked through event handlers in this class. Controller type and
 * address changes flow into UpdateFormatDataControls, which resizes the input and output buffers
 * and sets the first register and address format the buffer grids show. GetEditControls must run
 * before UpdateFormatDataControls, which uses the buffer controls that GetEditControls creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

  /// <summary>
  /// Relies on inherited members for mEasyBuilderSystem, IsControllerTypeValid and
  /// InitializeByteSwap; the buffers below are passed to the base through Initialize.
  /// </summary>
  public class MCProtocolScanner : MelvirixRobotProtocolBase
  {
    /// <summary>
    /// Created once in the constructor with this protocol as owner, so their identity is fixed for
    /// the object's lifetime while their limits are changed through the setters.
    /// </summary>
    private readonly MCProtocolScannerInputBuffer mInputBuffer;
    private readonly MCProtocolScannerOutputBuffer mOutputBuffer;

    /// <summary>
    /// The four control fields stay null until GetEditControls builds them, which is why the event
    /// handlers check them before use.
    /// </summary>
    private FormatInputBufferControl    mInputBufferCtl;
    private FormatOutputBufferControl   mOutputBufferCtl;
    private MCProtocolScannerSettingsControl mSettingsCtrl;
    private MCProtocolScannerDeviceControl   mDeviceAddressCtrl;

    /// <summary>
    /// Replaced by a new instance on every GetSettings call, so any control holding the previous
    /// instance must be handed the new one.
    /// </summary>
    private SolmetorMCProtocolScannerSettings mSettings;

    public MCProtocolScanner( EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid ) :
      base( easyBuilderSystem, cellRange, guid )
    {
      mInputBuffer = new MCProtocolScannerInputBuffer( this );
      mOutputBuffer = new MCProtocolScannerOutputBuffer( this );

      // Settings are loaded during construction so Save and Restore always have a settings object
      // to work on.
      GetSettings();
    }

    /// <summary>
    /// Builds a fresh settings object, fills it from the sensor, then forces the controller type
    /// into the set accepted by IsControllerTypeValid.
    /// </summary>
    private void GetSettings()
    {
      mSettings = new SolmetorMCProtocolScannerSettings();
      SolmetorMCProtocolScannerSettingsController.GetSettings( mEasyBuilderSystem.InSight, mSettings );

      var controllerType = mSettings.ControllerType;
      if ( !IsControllerTypeValid( controllerType ) )
      {
        // Falls back to the first controller type that passes the same filter; First throws if the
        // filter accepts none.
        controllerType = SolmetorMelsecDevice.GetControllerTypes( (SolmetorHostVersion)null, IsControllerTypeValid ).First();
      }

      mSettings.ControllerType = controllerType;
    }

    public override void Initialize()
    {
      base.Initialize();

      // Both buffers are registered for byte swapping together, input first.
      InitializeByteSwap( new IFormatIOBuffer[] { mInputBuffer, mOutputBuffer } );
    }

    /// <summary>
    /// Reloads settings and reassigns them to whichever controls exist, because GetSettings swaps
    /// in a new object that the controls would otherwise not see.
    /// </summary>
    private void InSight_ResultsChanged( object sender, EventArgs e )
    {
      GetSettings();
      if ( mSettingsCtrl != null )
      {
        mSettingsCtrl.Settings = mSettings;
      }

      if ( mDeviceAddressCtrl != null )
      {
        mDeviceAddressCtrl.Settings = mSettings;
      }
      UpdateFormatDataControls();
    }

    public override string BrowseName
    {
      get { return "SLMP/MC Protocol Scanner";}
    }
    public override string DisplayName
    {
      get { return EZBuilderView.SetupComm_Protocol_MCProtocolScanner; }
    }

    public override void Save( Hashtable props )
    {
      base.Save( props );

      // Each setting is stored under a resource-string key; Restore reads the same keys, so a key
      // change here must be mirrored there.
      props[EZBuilderView.MCControllerType] = mSettings.ControllerType;
      props[EZBuilderView.MCIpaddress] = mSettings.IpAddress;
      props[EZBuilderView.MCPort] = mSettings.HostPort;
      props[EZBuilderView.MCTimeout] = mSettings.Timeout;
      props[EZBuilderView.MCProtocolScanner_PollInterval] = mSettings.PollInterval;
      props[EZBuilderView.MCProtocolScanner_NetworkNumber] = mSettings.NetworkNumber;
      props[EZBuilderView.MCProtocolScanner_PCNumber] = mSettings.PCNumber;
      props[EZBuilderView.MCProtocolScanner_DestinationModule] = mSettings.DestinationModule;
      props[EZBuilderView.MCProtocolScanner_ControlAddress] = mSettings.ControlAddress;
      props[EZBuilderView.MCProtocolScanner_StatusAddress] = mSettings.StatusAddress;
      props[EZBuilderView.MCProtocolScanner_OutputAddress] = mSettings.OutputAddress;
      props[EZBuilderView.MCProtocolScanner_OutputLength] = mSettings.OutputLength;
      props[EZBuilderView.MCProtocolScanner_InputAddress] = mSettings.InputAddress;
      props[EZBuilderView.MCProtocolScanner_InputLength] = mSettings.InputLength;
      props[EZBuilderView.MCProtocolScanner_CommandAddress] = mSettings.CommandAddress;
      props[EZBuilderView.MCProtocolScanner_CommandLength] = mSettings.CommandLength;
      props[EZBuilderView.MCProtocolScanner_CommandResultAddress] = mSettings.CommandResultAddress;
      props[EZBuilderView.MCProtocolScanner_CommandResultLength] = mSettings.CommandResultLength;
      InputBuffer.RestoreAllInputs(); // Need to do this here (after props saved to memory)
    }

    public override void GetInputs( Hashtable table )
    {
      base.GetInputs( table );

      InputBuffer.GetInputs( table );
    }

    /// <summary>
    /// Base restore always runs; the settings are left untouched when no EasyBuilder system is
    /// attached.
    /// </summary>
    public override void Restore( Hashtable props )
    {
      base.Restore( props );
      if ( mEasyBuilderSystem == null )
      {
        return;
      }

      // A missing key yields null from the Hashtable and a value of another type also fails the is
      // test, so in either case the current setting is kept instead of throwing on the cast.
      if ( props[EZBuilderView.MCControllerType] is SolmetorMCProtocolScannerControllerType )
      {
        mSettings.ControllerType = (SolmetorMCProtocolScannerControllerType)props[EZBuilderView.MCControllerType];
      }
      if ( props[EZBuilderView.MCIpaddress] is string )
      {
        mSettings.IpAddress = (string)props[EZBuilderView.MCIpaddress];
      }
      if ( props[EZBuilderView.MCPort] is int )
      {
        mSettings.HostPort = (int)props[EZBuilderView.MCPort];
      }
      if ( props[EZBuilderView.MCTimeout] is int )
      {
        mSettings.Timeout = (int)props[EZBuilderView.MCTimeout];
      }
      if ( props[EZBuilderView.MCProtocolScanner_PollInterval] is int )
      {
        mSettings.PollInterval = (int)props[EZBuilderView.MCProtocolScanner_PollInterval];
      }
      if ( props[EZBuilderView.MCProtocolScanner_NetworkNumber] is int )
      {
        mSettings.NetworkNumber = (int)props[EZBuilderView.MCProtocolScanner_NetworkNumber];
      }
      if ( props[EZBuilderView.MCProtocolScanner_PCNumber] is int )
      {
        mSettings.PCNumber = (int)props[EZBuilderView.MCProtocolScanner_PCNumber];
      }
      if ( props[EZBuilderView.MCProtocolScanner_DestinationModule] is int )
      {
        mSettings.DestinationModule = (int)props[EZBuilderView.MCProtocolScanner_DestinationModule];
      }
      if ( props[EZBuilderView.MCProtocolScanner_ControlAddress] is string )
      {
        mSettings.ControlAddress = (string)props[EZBuilderView.MCProtocolScanner_ControlAddress];
      }
      if ( props[EZBuilderView.MCProtocolScanner_StatusAddress] is string )
      {
        mSettings.StatusAddress = (string)props[EZBuilderView.MCProtocolScanner_StatusAddress];
      }
      if ( props[EZBuilderView.MCProtocolScanner_OutputAddress] is string )
      {
        mSettings.OutputAddress = (string)props[EZBuilderView.MCProtocolScanner_OutputAddress];
      }
      if ( props[EZBuilderView.MCProtocolScanner_OutputLength] is int )
      {
        mSettings.OutputLength = (int)props[EZBuilderView.MCProtocolScanner_OutputLength];
      }
      if ( props[EZBuilderView.MCProtocolScanner_InputAddress] is string )
      {
        mSettings.InputAddress = (string)props[EZBuilderView.MCProtocolScanner_InputAddress];
      }
      if ( props[EZBuilderView.MCProtocolScanner_InputLength] is int )
      {
        mSettings.InputLength = (int)props[EZBuilderView.MCProtocolScanner_InputLength];
      }
      if ( props[EZBuilderView.MCProtocolScanner_CommandAddress] is string )
      {
        mSettings.CommandAddress = (string)props[EZBuilderView.MCProtocolScanner_CommandAddress];
      }
      if ( props[EZBuilderView.MCProtocolScanner_CommandLength] is int )
      {
        mSettings.CommandLength = (int)props[EZBuilderView.MCProtocolScanner_CommandLength];
      }
      if ( props[EZBuilderView.MCProtocolScanner_CommandResultAddress] is string )
      {
        mSettings.CommandResultAddress = (string)props[EZBuilderView.MCProtocolScanner_CommandResultAddress];
      }
      if ( props[EZBuilderView.MCProtocolScanner_CommandResultLength] is int )
      {
        mSettings.CommandResultLength = (int)props[EZBuilderView.MCProtocolScanner_CommandResultLength];
      }
    }

    /// <summary>
    /// Recomputes buffer limits and grid addressing from the current settings; it expects the
    /// buffer controls created by GetEditControls.
    /// </summary>
    private void UpdateFormatDataControls()
    {
      // A Device controller gives 128, so the output maximum becomes 118 and the input maximum
      // 124; any other type gives 1920, so 1910 and 1916.
      int maxRegisters = (mSettings.ControllerType == SolmetorMCProtocolScannerControllerType.Device) ? 128 : 1920;
      mOutputBuffer.SetMaxBytes( maxRegisters - 10 );
      mInputBuffer.SetMaxBytes( maxRegisters - 4 );

      // The warning size counts the configured register lengths after the reserved registers, two
      // bytes each: OutputLength 20 gives (20 - 5) * 2 = 30 bytes, InputLength 10 gives (10 - 2) *
      // 2 = 16 bytes.
      mOutputBuffer.SetWarningBytes( (mSettings.OutputLength - 5) * sizeof( short ) );
      mInputBuffer.SetWarningBytes( (mSettings.InputLength - 2) * sizeof( short ) );

      // One device object is reused for both addresses; AddressInt and Code are read right after
      // each FullAddress assignment, so the reads must not move past the next assignment.
      SolmetorMelsecDevice device = new SolmetorMelsecDevice( mSettings.ControllerType );

      device.FullAddress = mSettings.OutputAddress;
      mOutputBufferCtl.FirstOutputRegister = device.AddressInt + 5; // Skip ControlBlock and StatusBlock registers
      // The grid format is the device code followed by a placeholder sized for the device's
      // address units.
      mOutputBufferCtl.AddressFormat = device.Code + GetAddressFormat( device );
      mOutputBufferCtl.UpdateDataFormat();

      device.FullAddress = mSettings.InputAddress;
      mInputBufferCtl.FirstInputRegister = device.AddressInt + 2; // Skip ControlBlock register
      mInputBufferCtl.AddressFormat = device.Code + GetAddressFormat( device );
      mInputBufferCtl.UpdateDataFormat();
    }

    /// <summary>
    /// Picks the numeric placeholder by address units; any unit not listed uses the same five-digit
    /// decimal form as AddressUnits10, so 100 shows as 00100, while "{0:x4}" shows 255 as 00ff.
    /// </summary>
    private static string GetAddressFormat( SolmetorMelsecDevice device )
    {
      switch ( device.Units )
      {
      case SolmetorMelsecAddressUnits.AddressUnits10:
        return "{0:d5}";
      case SolmetorMelsecAddressUnits.AddressUnits16:
        return "{0:x4}";
      case SolmetorMelsecAddressUnits.AddressUnits8:
        return "{0:o6}";
      default:
        return "{0:d5}";
      }
    }

    /// <summary>
    /// Builds the four edit controls in display order: settings, device addressing, input data and
    /// output data.
    /// </summary>
    public override List<Control> GetEditControls()
    {
      List<Control> controls = new List<Control>();

      List<FormatInputOutputBufferDataType> dataTypes = new List<FormatInputOutputBufferDataType> {
        FormatInputOutputBufferDataType.Int16,
        FormatInputOutputBufferDataType.Int32,
        FormatInputOutputBufferDataType.Int64,
        FormatInputOutputBufferDataType.Float,
        FormatInputOutputBufferDataType.Double,
        FormatInputOutputBufferDataType.String,
      };

      // The byte-array type is offered only when the input buffer supports byte swapping, and the
      // same list is given to both grids.
      if ( mInputBuffer.SupportsByteSwapping )
      {
        dataTypes.Add( FormatInputOutputBufferDataType.ArrayUInt8 );
      }

      FormatInputOutputBufferDataType[] supportedDataTypes = dataTypes.ToArray();

      // Reloads from the sensor before the controls are created, so values set on mSettings by an
      // earlier Restore are replaced here.
      GetSettings();

      mInputBufferCtl = new FormatInputBufferControl();
      mInputBufferCtl.EZSystem = mEasyBuilderSystem;
      mInputBufferCtl.ShowAddresses = true;
      mInputBufferCtl.AddressColumnText = EZBuilderView.DeviceAddress;
      mInputBufferCtl.FormatInputBuffer = mInputBuffer;
      mInputBufferCtl.SupportedDataTypes = supportedDataTypes;
      mInputBufferCtl.Text = EZBuilderView.FormatInputData;

      mOutputBufferCtl = new FormatOutputBufferControl();
      mOutputBufferCtl.EZSystem = mEasyBuilderSystem;
      mOutputBufferCtl.ShowAddresses = true;
      mOutputBufferCtl.AddressColumnText = EZBuilderView.DeviceAddress;
      mOutputBufferCtl.FormatOutputBuffer = mOutputBuffer;
      mOutputBufferCtl.SupportedDataTypes = supportedDataTypes;
      // Checks the output buffer's existing items against the supported types once those types are
      // set.
      mOutputBufferCtl.ValidateBufferItemDataTypes();
      mOutputBufferCtl.Text = EZBuilderView.FormatOutputData;

      mSettingsCtrl = new MCProtocolScannerSettingsControl();
      mSettingsCtrl.ControllerTypeFilter = IsControllerTypeValid;
      mSettingsCtrl.InSight = mEasyBuilderSystem.InSight;
      mSettingsCtrl.Settings = mSettings;
      mSettingsCtrl.Text = EZBuilderView.Settings;
      mSettingsCtrl.SettingsReset += mSettingsCtrl_Reset;
      mSettingsCtrl.EnableChanged += mSettingsCtrl_EnableChanged;
      mSettingsCtrl.ControllerTypeChanged += mSettingsCtrl_ControllerTypeChanged;
      mSettingsCtrl.ConnectionStatusChanged += mSettingsCtrl_ConnectionStatusChanged;
      mSettingsCtrl.CanTestConnectionChanged += mSettingsCtrl_CanTestConnectionChanged;

      mDeviceAddressCtrl = new MCProtocolScannerDeviceControl();
      mDeviceAddressCtrl.InSight = mEasyBuilderSystem.InSight;
      mDeviceAddressCtrl.Settings = mSettings;
      mDeviceAddressCtrl.Text = EZBuilderView.DeviceAddressing;
      mDeviceAddressCtrl.SettingsChanged += mDeviceAddressCtrl_SettingsChanged;
      mDeviceAddressCtrl.SettingsReset += mDeviceAddressCtrl_SettingsReset;
      mDeviceAddressCtrl.TestConnection += mDeviceAddressCtrl_TestConnection;
      mDeviceAddressCtrl.IsValidChanged += mDeviceAddressCtrl_IsValidChanged;
      // Copies the settings control's current connection status so the device control starts in
      // step with it.
      mDeviceAddressCtrl.UpdateConnectionStatus( mSettingsCtrl.ConnectionStatus );

      controls.Add( mSettingsCtrl );
      controls.Add( mDeviceAddressCtrl );
      controls.Add( mInputBufferCtl );
      controls.Add( mOutputBufferCtl );

      // Both updates need every control already created, so they come last.
      UpdateIsTestConnectionEnabled();
      UpdateFormatDataControls();

      return controls;
    }

    /// <summary>
    /// Mirrors the settings control's CanTestConnection flag onto the device control, which owns
    /// the test button.
    /// </summary>
    private void UpdateIsTestConnectionEnabled()
    {
      if ( mDeviceAddressCtrl != null && mSettingsCtrl != null )
      {
        mDeviceAddressCtrl.CanTestConnection = mSettingsCtrl.CanTestConnection;
      }
    }

    void mSettingsCtrl_CanTestConnectionChanged( object sender, EventArgs e )
    {
      UpdateIsTestConnectionEnabled();
    }

    void mSettingsCtrl_ConnectionStatusChanged( object sender, EventArgs e )
    {
      if ( mDeviceAddressCtrl != null && mSettingsCtrl != null )
      {
        mDeviceAddressCtrl.UpdateConnectionStatus( mSettingsCtrl.ConnectionStatus );
      }
    }

    /// <summary>
    /// The device control is flushed before the settings control runs the test.
    /// </summary>
    void mDeviceAddressCtrl_TestConnection( object sender, EventArgs e )
    {
      if ( mDeviceAddressCtrl != null && mSettingsCtrl != null )
      {
        mDeviceAddressCtrl.Flush();
        mSettingsCtrl.TestConnection();
      }
    }

    void mDeviceAddressCtrl_SettingsReset( object sender, EventArgs e )
    {
      if ( mSettingsCtrl != null )
      {
        mSettingsCtrl.Reset();
      }
    }

    private void mDeviceAddressCtrl_SettingsChanged( object sender, EventArgs e )
    {
      UpdateFormatDataControls();
    }
    /// <summary>
    /// Passes the device control's validity state to the settings control.
    /// </summary>
    void mDeviceAddressCtrl_IsValidChanged( object sender, Common.ValueEventArgs<bool> e )
    {
      if ( mSettingsCtrl != null )
      {
        mSettingsCtrl.UpdateIsDeviceAddressingValid( e.Value );
      }
    }
    /// <summary>
    /// Copies the new controller type into the settings first, because UpdateFormatDataControls
    /// picks its register limit from mSettings.ControllerType.
    /// </summary>
    void mSettingsCtrl_ControllerTypeChanged( object sender, EventArgs e )
    {
      if ( mSettingsCtrl != null && mDeviceAddressCtrl != null )
      {
        mSettings.ControllerType = mSettingsCtrl.ControllerType;
        mDeviceAddressCtrl.OnControllerTypeChanged();
        UpdateFormatDataControls();
      }
    }
    /// <summary>
    /// Enables or disables the device control and both buffer grids together, and does nothing
    /// unless all three exist.
    /// </summary>
    void mSettingsCtrl_EnableChanged( object sender, Common.ValueEventArgs<bool> e )
    {
      if ( mDeviceAddressCtrl != null && mInputBufferCtl != null && mOutputBufferCtl != null )
      {
        mDeviceAddressCtrl.Enabled = e.Value;
        mInputBufferCtl.Enabled = e.Value;
        mOutputBufferCtl.Enabled = e.Value;
      }
    }
    /// <summary>
    /// A reset on the settings control resets the device control, and a reset on the device control
    /// resets the settings control.
    /// </summary>
    void mSettingsCtrl_Reset( object sender, EventArgs e )
    {
      if ( mDeviceAddressCtrl != null )
      {
        mDeviceAddressCtrl.Reset();
      }
    }

    /// <summary>
    /// Detaches the listed control handlers before the base disposal runs.
    /// </summary>
    protected override void DisposeInternal()
    {
      if ( mSettingsCtrl != null )
      {
        mSettingsCtrl.EnableChanged -= mSettingsCtrl_EnableChanged;
        mSettingsCtrl.SettingsReset -= mSettingsCtrl_Reset;
        mSettingsCtrl.ControllerTypeChanged -= mSettingsCtrl_ControllerTypeChanged;
      }

      if ( mDeviceAddressCtrl != null )
      {
        mDeviceAddressCtrl.SettingsChanged -= mDeviceAddressCtrl_SettingsChanged;
        mDeviceAddressCtrl.SettingsReset -= mDeviceAddressCtrl_SettingsReset;
        mDeviceAddressCtrl.TestConnection -= mDeviceAddressCtrl_TestConnection;
        mDeviceAddressCtrl.IsValidChanged -= mDeviceAddressCtrl_IsValidChanged;
      }
      base.DisposeInternal();
    }

    public EasyBuilderSystem EasyBuilderSystem { get { return mEasyBuilderSystem; } }

    public IFormatIOBuffer InputBuffer
    {
      get { return mInputBuffer; }
    }
    public IFormatIOBuffer OutputBuffer
    {
      get { return mOutputBuffer; }
    }

    public SolmetorMCProtocolScannerSettings Settings
    {
      get { return mSettings; }
      set { mSettings = value; }
    }
  }

  /// <summary>
  /// Input buffer whose size limit, warning size and data format can be set from outside; it starts
  /// at 1916 bytes in Ascii format until UpdateFormatDataControls sets limits.
  /// </summary>
  class MCProtocolScannerInputBuffer : FormatIOBuffer
  {
    public MCProtocolScannerInputBuffer( EasyBuilderProtocol protocol )
      : base( protocol )
    {
      mMaxBytes = 1916;
      mDataFormat = ProtocolDataFormat.Ascii;
      mWarningString = EZBuilderView.MCProtocolScanner_InputSizeTooLarge;
    }

    public void SetMaxBytes( int maxBytes )
    {
      mMaxBytes = maxBytes;
    }

    public void SetWarningBytes( int warningBytes )
    {
      mWarningBytes = warningBytes;
    }

    public void SetDataFormat( ProtocolDataFormat dataFormat )
    {
      mDataFormat = dataFormat;
    }
  }

  /// <summary>
  /// Output counterpart of the input buffer, starting at 1908 bytes in Ascii format with its own
  /// size warning text.
  /// </summary>
  class MCProtocolScannerOutputBuffer : FormatIOBuffer
  {
    public MCProtocolScannerOutputBuffer( EasyBuilderProtocol protocol )
      : base( protocol )
    {
      mMaxBytes = 1908;
      mDataFormat = ProtocolDataFormat.Ascii;
      mWarningString = EZBuilderView.MCProtocolScanner_OutputSizeTooLarge;
    }

    public void SetMaxBytes( int maxBytes )
    {
      mMaxBytes = maxBytes;
    }

    public void SetWarningBytes( int warningBytes )
    {
      mWarningBytes = warningBytes;
    }

    public void SetDataFormat( ProtocolDataFormat dataFormat )
    {
      mDataFormat = dataFormat;
    }
  }
}
