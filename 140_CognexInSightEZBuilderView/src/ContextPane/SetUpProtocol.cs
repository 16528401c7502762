/*
 * Lets the user choose a communication device type, a manufacturer and a protocol, then writes
 * that choice into an EasyBuilderSystem. Which of two modes runs depends on whether
 * EZSystem.Communication is non-null. In fixed-list mode the drop-downs are filled from resource
 * strings and enum mappings, and OK stores Device, PLCManufacturer, RobotManufacturer and Protocol
 * on the Communication object. In catalog mode the lists come from EZSystem.Devices and the
 * optionally filtered ProtocolMgrs, and OK calls InsertProtocol. The caller sets EZSystem and then
 * calls LoadProtocol; each selection handler then rebuilds the next list down and refreshes
 * protocol visibility, the OK button and the directions text.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.EZBuilderView.Protocols;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Cognex.InSight.Internal;
namespace Cognex.InSight.EZBuilderView.ContextPane {

  /// <summary>
  /// A control that edits one EasyBuilderSystem. Nearly every member dereferences
  /// mEasyBuilderSystem, so EZSystem must be set before LoadProtocol or any selection handler runs.
  /// OK and Cancel end the session by raising ProtocolDone. The IHaveLayoutConstraints
  /// implementation only asks the host to auto-size buttons.
  /// </summary>
  public class SetUpProtocol : UserControl, IHaveLayoutConstraints {
    // Store the size of the left side panel as a static so it can be saved across
    // multiple instances of this class, since tabs each have their own and they reopen fresh.
    private static int sPreviousPanelLength = 190;

    /// <summary>
    /// Each ProtocolComboboxItem pairs a display string with a protocol enum value. CreateItem
    /// wraps the field itself as the list item's Value, so GetProtocol, GetProtocolIndex and
    /// UpdateOkButton can cast SelectedValue back to ProtocolComboboxItem to read the enum. The
    /// same instances are reused every time a protocol list is rebuilt.
    /// </summary>
    private readonly ProtocolComboboxItem mProtocolCCLink = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_CcLink, EasyBuilderProtocolEnum.CCLink );
    private readonly ProtocolComboboxItem mProtocolDeviceNet = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_Devicenet, EasyBuilderProtocolEnum.DeviceNet );
    private readonly ProtocolComboboxItem mProtocolEthernetIp = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_EthernetIp, EasyBuilderProtocolEnum.EthernetIP );
    private readonly ProtocolComboboxItem mProtocolEthernetNative = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_EthernetNative, EasyBuilderProtocolEnum.EthernetNative );
    private readonly ProtocolComboboxItem mProtocolModBusTcp = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_ModbusTcp, EasyBuilderProtocolEnum.ModbusTCP );
    private ProtocolComboboxItem mProtocolProfibus = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_Profibus, EasyBuilderProtocolEnum.PROFIBUS );
    private readonly ProtocolComboboxItem mProtocolProfinet = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_Profinet, EasyBuilderProtocolEnum.PROFINET );
    private readonly ProtocolComboboxItem mProtocolSerialNative = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialNative, EasyBuilderProtocolEnum.SerialNative );
    private readonly ProtocolComboboxItem mProtocolSerialText = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialText, EasyBuilderProtocolEnum.SerialText );
    private readonly ProtocolComboboxItem mProtocolTcpIp = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_TcpIp, EasyBuilderProtocolEnum.TCPIP );
    private readonly ProtocolComboboxItem mProtocolSerialKuka = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialKuka, EasyBuilderProtocolEnum.SerialKuka );
    private readonly ProtocolComboboxItem mProtocolSerialMotoman = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_SerialMotoman, EasyBuilderProtocolEnum.SerialMotoman );
    private ProtocolComboboxItem mProtocolNoneAvailable = new ProtocolComboboxItem( EZBuilderView.Resources.EZBuilderView.SetupCommProtocolNoneAvailable, EasyBuilderProtocolEnum.Unknown );

    /// <summary>
    /// IsErrorWithProtocol shows these messages through errorProviderProtocol next to lblProtocol.
    /// It uses the first one when running on an emulator and the second when the sensor lacks
    /// serial port 1.
    /// </summary>
    private readonly string mProtocolNotSupportedOnEmulatorString = EZBuilderView.Resources.EZBuilderView.SetupCommProtocolErrorProvider;
    private readonly string mProtocolNotSupportedOnSensorString = EZBuilderView.Resources.EZBuilderView.SetupCommProtocolNotSupportedOnSensor;

    #region Construction
    /// <summary>
    /// Initializes a new instance of the SetUpProtocol class.
    /// </summary>
    public SetUpProtocol () {
      // InitializeComponent must run first because InitializeDropDowns fills and wires the combo
      // boxes that it creates.
      InitializeComponent();
      // This fills the fixed device and robot lists before any EasyBuilderSystem is known.
      // LoadProtocol later clears the device list and refills it for the actual mode.
      InitializeDropDowns();
      // Sizes the manufacturer row's columns from the initial control visibility, before any data
      // is loaded.
      UpdateManufacturerTable();

      // Collapses the border of the scrollable panel that hosts the device, manufacturer and
      // protocol fields.
      radScrollablePanel1.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
      var scheme = EasyBuilderControlFactory.SimpleColorScheme;
    }
    #endregion

    #region Cleanup
    /// <summary>
    /// The disposed flag runs the managed cleanup once; base.Dispose still runs on every call. On
    /// the finalizer path (disposing false) the EZSystem reference, the component container and the
    /// splitter width are left alone.
    /// </summary>
    protected override void Dispose ( bool disposing ) {
      if (!this.disposed) {
        if (disposing) {
          // Cleanup
          EZSystem = null;

          if (components != null) {
            components.Dispose();
          }

          // Records the current splitter width in the static field so the next instance opens at
          // the same width. This happens only on explicit disposal.
          OnCleanup();
        }

        this.disposed = true;
        // Once the object is disposed, this stops the finalizer from running Dispose(false) later.
        GC.SuppressFinalize( this );
      }

      base.Dispose( disposing );
    }

    /// <summary>
    /// Reached only when Dispose was never called; it takes the unmanaged path, which only sets the
    /// flag and calls the base.
    /// </summary>
    ~SetUpProtocol () {
      Dispose( false );
    }

    private void OnCleanup () {
      // The guard avoids reading layout data from a missing or already disposed split container.
      // MeasuredLength is the laid-out length of the first split panel.
      if (this.radSplitContainer1 != null && !this.radSplitContainer1.IsDisposed) {
        sPreviousPanelLength = this.radSplitContainer1.SplitPanels[0].SizeInfo.MeasuredLength;
      }
    }
    #endregion

    #region OnLoad
    protected override void OnLoad ( EventArgs e ) {
      base.OnLoad( e );
      // Absolute mode is needed so the restored AbsoluteSize is used instead of the AutoSizeScale
      // ratios set in InitializeComponent. Only the first dimension is restored; the second is
      // left at 0.
      this.radSplitContainer1.SplitPanels[0].SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
      this.radSplitContainer1.SplitPanels[0].SizeInfo.AbsoluteSize = new System.Drawing.Size( sPreviousPanelLength, 0 );

    }
    #endregion

    /// <summary>
    /// The device-type order None, PLC, Robot, Other must match the numeric enum values that
    /// GetDevice and GetDeviceIndex cast directly. The robot order must match GetRobot's +1 offset
    /// and the positions in GetRobotIndex. These two combos get their SelectedIndexChanged handlers
    /// here rather than in InitializeComponent.
    /// </summary>
    private void InitializeDropDowns () {
      cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.None );
      cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.Plc );
      cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.Robot );
      cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.Other );
      cboDeviceType.SelectedIndexChanged += this.cboDeviceType_SelectedIndexChanged;

      cboRobotType.Items.Add( EZBuilderView.Resources.EZBuilderView.Dravevio );
      cboRobotType.Items.Add( EZBuilderView.Resources.EZBuilderView.Denso );
      cboRobotType.Items.Add( EZBuilderView.Resources.EZBuilderView.Fanuc );
      cboRobotType.Items.Add( EZBuilderView.Resources.EZBuilderView.Kuka );
      cboRobotType.Items.Add( EZBuilderView.Resources.EZBuilderView.Melvirix );
      cboRobotType.Items.Add( EZBuilderView.Resources.EZBuilderView.Motoman );
      cboRobotType.Items.Add( EZBuilderView.Resources.EZBuilderView.Staubli );
      cboRobotType.Items.Add( EZBuilderView.Resources.EZBuilderView.Other );
      cboRobotType.SelectedIndexChanged += this.cboRobotType_SelectedIndexChanged;
    }

    /// <summary>
    /// The item text comes from ToString and the Value keeps the original object. Handlers can
    /// therefore cast it back to ProtocolComboboxItem, EasyBuilderProtocolMgr or EasyBuilderDevice,
    /// while plain strings added elsewhere fail those casts.
    /// </summary>
    private RadListDataItem CreateItem ( object obj ) {
      return new RadListDataItem( obj.ToString(), obj );
    }

    #region Properties

    /// <summary>
    /// A plain setter: assigning a system does not refill any list, so LoadProtocol must be called
    /// afterwards.
    /// </summary>
    public EasyBuilderSystem EZSystem {
      get { return this.mEasyBuilderSystem; }
      set { this.mEasyBuilderSystem = value; }
    }

    // Optional callers can provide a filter to limit the protocol mgrs that are shown.
    [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public System.Func<EasyBuilderProtocolMgr, bool> ProtocolMgrFilter { get; set; }

    /// <summary>
    /// Passed unchanged to InsertProtocol in catalog mode; it stays null unless the caller sets it.
    /// </summary>
    [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public int? ProtocolDisplayOrder { get; set; }


    /// <summary>Retreives the installed protocol mgrs, with the optional ProtocolMgrFilter applied.</summary>
    private IEnumerable<EasyBuilderProtocolMgr> ProtocolMgrs {
      get {
        // The Where is lazy and re-evaluated on each enumeration, so a ProtocolMgrFilter assigned
        // later applies to the next list rebuild.
        return mEasyBuilderSystem.ProtocolMgrs.Where( IsProtocolAvailable );
      }
    }

    /// <summary>
    /// A null filter admits every manager; otherwise the caller's predicate decides.
    /// </summary>
    private bool IsProtocolAvailable ( EasyBuilderProtocolMgr protocol ) {
      var filter = ProtocolMgrFilter;
      return filter == null || filter( protocol );
    }

    private bool IsDeviceSupported ( EasyBuilderDevice device ) {
      // True when at least one available manager and the device accept each other, checked in both
      // directions. If the filter rejects every manager, no device is supported and the catalog
      // lists shrink to None and Other.
      return ProtocolMgrs
        .Where( p => device.IsSupportedProtocol( p ) )
        .Any( p => p.IsSupportedDevice( device ) );
    }

    /// <summary>
    /// In fixed-list mode the list is always None, PLC, Robot, Other, matching the enum casts. In
    /// catalog mode it is None, then one entry per distinct DeviceType among supported devices in
    /// first-seen order, then Other. For example, devices of types A, B, A give None, A, B, Other.
    /// The device-type handler treats index 0 as None and the last index as Other.
    /// </summary>
    private void UpdateDeviceList () {
      cboDeviceType.Items.SafeClear();

      if (mEasyBuilderSystem.Communication != null) {
        cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.None );
        cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.Plc );
        cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.Robot );
        cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.Other );
      }
      else {
        cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.None );

        var supported = mEasyBuilderSystem.Devices.Where( IsDeviceSupported );
        var grouped = supported.GroupBy( d => d.DeviceType );
        foreach (var group in grouped) {
          // The group key itself becomes the item. The device-type handler later compares the
          // selected item's Text with each device's DeviceType, so the key's text must equal that
          // value.
          cboDeviceType.Items.Add( group.Key );
        }
        cboDeviceType.Items.Add( EZBuilderView.Resources.EZBuilderView.Other );
      }
    }

    /// <summary>
    /// Runs only in fixed-list mode; catalog mode leaves this list alone, and LoadProtocol hides
    /// it. The order is three fixed makers, then two makers that appear only when
    /// IsModbusPlcSupported is true, then Other last. GetPlc and GetPlcIndex encode exactly this
    /// order.
    /// </summary>
    private void UpdateManufacturersList () {
      if (mEasyBuilderSystem.Communication != null) {

        cboPlcManufacturer.Items.SafeClear();
        cboPlcManufacturer.Items.Add( EZBuilderView.Resources.EZBuilderView.Omron );
        cboPlcManufacturer.Items.Add( EZBuilderView.Resources.EZBuilderView.Fenlevio );
        cboPlcManufacturer.Items.Add( EZBuilderView.Resources.EZBuilderView.Siemens );
        if (IsModbusPlcSupported) {
          cboPlcManufacturer.Items.Add( EZBuilderView.Resources.EZBuilderView.GeFanuc );
          cboPlcManufacturer.Items.Add( EZBuilderView.Resources.EZBuilderView.Schneider );
        }
        cboPlcManufacturer.Items.Add( EZBuilderView.Resources.EZBuilderView.PlcOther );
      }
    }

    /// <summary>
    /// Runs only in fixed-list mode. It lists the same nine protocols as the Other branch of the
    /// device-type handler, with Modbus TCP appended last when IsModbusSupported is true.
    /// </summary>
    private void UpdateProtocolList () {
      if (mEasyBuilderSystem.Communication != null) {

        cboProtocol.Items.SafeClear();
        var items = new[] { mProtocolDeviceNet, mProtocolEthernetIp, mProtocolEthernetNative, mProtocolProfinet, mProtocolSerialKuka, mProtocolSerialMotoman, mProtocolSerialNative, mProtocolSerialText, mProtocolTcpIp };
        cboProtocol.Items.AddRange( items.Select( CreateItem ) );
        if (IsModbusSupported) {
          cboProtocol.Items.Add( CreateItem( mProtocolModBusTcp ) );
        }
      }
    }

    private bool IsModbusPlcSupported {
      // The list without Modbus makers has four entries (Omron, Fenlevio, Siemens, Other). A count
      // above 4 is taken to mean the GE Fanuc and Schneider entries apply.
      get { return IsModbusSupported && (mEasyBuilderSystem.Communication != null) && (mEasyBuilderSystem.Communication.NumberOfPlcManufacturers > 4); }
    }

    /// <summary>
    /// More than nine reported protocols is taken to mean Modbus TCP is available beyond the nine
    /// fixed entries. This is always false in catalog mode, where Communication is null.
    /// </summary>
    private bool IsModbusSupported {
      get { return (mEasyBuilderSystem.Communication != null) && (mEasyBuilderSystem.Communication.NumberOfProtocols > 9); }
    }
    #endregion

    /// <summary>
    /// Setting Dirty to false raises no event, because the setter only signals changes to true. The
    /// emulator and serial-port flags read here feed IsErrorWithProtocol. If InSight is null they
    /// keep their earlier values, which start as false.
    /// </summary>
    internal void LoadProtocol () {
      Dirty = false;
      if (mEasyBuilderSystem.InSight != null) {
        var sensor = mEasyBuilderSystem.InSight.Sensor;
        mSystemIsEmulator = sensor.SystemType.IsEmulator();
        // Only serial port 1 is checked; its answer decides whether DeviceNet and the serial
        // protocols are allowed.
        mSerialPortSupported = sensor.SerialPortSupported( 1 );
      }

      // Every selection is cleared before the lists are refilled, so each later assignment moves
      // from -1 to a real index and runs the matching SelectedIndexChanged handler. Those handlers
      // rebuild the dependent lists.
      cboProtocol.SelectedIndex = -1;
      cboRobotType.SelectedIndex = -1;
      cboPlcManufacturer.SelectedIndex = -1;
      cboManufacturer.SelectedIndex = -1;
      cboDeviceType.SelectedIndex = -1;

      // The lists must be filled before the indices below are computed, because GetDeviceIndex's
      // position and GetProtocolIndex's search both refer to these items.
      UpdateDeviceList();
      UpdateManufacturersList();
      UpdateProtocolList();

      if (mEasyBuilderSystem.Communication != null) {
        EasyBuilderCommunicationDevice device = mEasyBuilderSystem.Communication.Device;
        // The stored enum value is used directly as the list position. The handler this triggers
        // shows the PLC or robot combo and rebuilds or clears the protocol list.
        cboDeviceType.SelectedIndex = GetDeviceIndex( device );

        // Selecting the stored manufacturer runs its handler, which replaces the protocol list
        // with that manufacturer's protocols. The protocol index below is therefore looked up in
        // that shorter list; for example, a PLC stored with DeviceNet is found at position 1 of an
        // EthernetIP, DeviceNet list.
        switch (device) {
          case EasyBuilderCommunicationDevice.PLC:
            cboPlcManufacturer.SelectedIndex = GetPlcIndex( mEasyBuilderSystem.Communication.PLCManufacturer );
            break;

          case EasyBuilderCommunicationDevice.Robot:
            cboRobotType.SelectedIndex = GetRobotIndex( mEasyBuilderSystem.Communication.RobotManufacturer );
            break;
        }

        // GetProtocolIndex searches whatever protocol items the handlers above left in the list.
        cboProtocol.SelectedIndex = GetProtocolIndex( mEasyBuilderSystem.Communication.Protocol );

        // Clears any error icon left from an earlier session before UpdateOkButton re-checks the
        // selection.
        this.errorProviderProtocol.SetError( lblProtocol, string.Empty );
      }
      else {
        // Catalog mode never uses the two fixed-list manufacturer combos. Selecting index 0 (None)
        // runs the device-type handler, which hides the generic manufacturer combo as well.
        cboPlcManufacturer.Visible = false;
        cboRobotType.Visible = false;
        cboDeviceType.SelectedIndex = 0;
      }

      // The OK button and the column layout are refreshed last, after all selections and
      // visibilities have settled.
      UpdateOkButton();
      UpdateManufacturerTable();
    }

    #region Device/Plc/Robot

    /// <summary>
    /// A direct cast, so list position n becomes the enum member whose numeric value is n. An empty
    /// selection (-1) becomes a value that none of the comparisons below match.
    /// </summary>
    private EasyBuilderCommunicationDevice GetDevice ( int index ) {
      return (EasyBuilderCommunicationDevice)index;
    }

    /// <summary>
    /// The inverse cast, also relying on the enum values matching the list order None, PLC, Robot,
    /// Other.
    /// </summary>
    private int GetDeviceIndex ( EasyBuilderCommunicationDevice device ) {
      return (int)device;
    }

    /// <summary>
    /// In fixed-list mode this resets both fixed manufacturer combos and shows only the one
    /// matching the chosen device. For Other it reloads the full fixed protocol list. In catalog
    /// mode it shows nothing more for None or an empty selection, shows every available protocol
    /// manager for the last entry (Other), and for a device type lists the supported devices of
    /// that type.
    /// </summary>
    private void cboDeviceType_SelectedIndexChanged ( object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e ) {
      if (mEasyBuilderSystem.Communication != null) {
        EasyBuilderCommunicationDevice device = GetDevice( cboDeviceType.SelectedIndex );
        // Clearing these selections may run their handlers with -1, which empties the protocol
        // list, so a stale protocol from the previous device cannot stay selected.
        cboPlcManufacturer.SelectedIndex = -1;
        cboRobotType.SelectedIndex = -1;

        cboPlcManufacturer.Visible = device == EasyBuilderCommunicationDevice.PLC;
        cboRobotType.Visible = device == EasyBuilderCommunicationDevice.Robot;

        // The catalog-mode manufacturer combo is never used in fixed-list mode.
        cboManufacturer.Visible = false;
        lblManufacturer.Visible = (device == EasyBuilderCommunicationDevice.PLC) || (device == EasyBuilderCommunicationDevice.Robot);

        if (device == EasyBuilderCommunicationDevice.Other) {
          cboProtocol.Items.SafeClear();
          var writeModbusBufferFunc = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable.FindFunction( "WriteModbusBuffer" );
          var items = new[] { mProtocolDeviceNet, mProtocolEthernetIp, mProtocolEthernetNative, mProtocolProfinet, mProtocolSerialKuka, mProtocolSerialMotoman, mProtocolSerialNative, mProtocolSerialText, mProtocolTcpIp };
          cboProtocol.Items.AddRange( items.Select( CreateItem ) );
          if (IsModbusSupported) {
            cboProtocol.Items.Add( CreateItem( mProtocolModBusTcp ) );
          }
        }
      }
      else {
        // The manufacturer list is rebuilt from scratch on every device-type change in catalog
        // mode.
        cboManufacturer.Items.SafeClear();

        // Covers both the None entry at index 0 and an empty selection at -1.
        if (cboDeviceType.SelectedIndex <= 0) {
          cboManufacturer.Visible = false;
          lblManufacturer.Visible = false;
        }
        else if (cboDeviceType.SelectedIndex == (cboDeviceType.Items.Count - 1)) {
          cboManufacturer.Visible = false;
          lblManufacturer.Visible = false;
          cboProtocol.Items.SafeClear();

          // The manager whose BrowseName equals EthernetIPRobot.Name is left out of this direct
          // list.
          foreach (var protocolMgr in ProtocolMgrs.Where( p => p.BrowseName != EthernetIPRobot.Name )) {
            cboProtocol.Items.Add( CreateItem( protocolMgr ) );
          }
        }
        else {
          // A real device type was chosen, so the user must pick a manufacturer (device) before
          // protocols appear.
          cboManufacturer.Visible = true;
          lblManufacturer.Visible = true;

          var deviceType = cboDeviceType.SelectedItem;
          if (deviceType != null) {
            var type = deviceType.Text;
            foreach (var device in mEasyBuilderSystem.Devices) {
              // Only devices of the chosen type that IsDeviceSupported accepts are listed, so
              // every shown device has at least one usable manager.
              if (device.DeviceType.Equals( type ) && IsDeviceSupported( device )) {
                cboManufacturer.Items.Add( CreateItem( device ) );
              }
            }
            // The trailing Other is a plain string without a device Value.
            // cboManufacturer_SelectedIndexChanged treats it as a request for the combined
            // protocols of all listed devices.
            cboManufacturer.Items.Add( EZBuilderView.Resources.EZBuilderView.Other );
          }
        }
      }

      // These refreshes run after the lists are rebuilt so that visibility, OK state and
      // directions reflect the new items.
      UpdateProtocolVisibility();
      UpdateOkButton();
      UpdateInstructions();
      UpdateManufacturerTable();
    }

    /// <summary>
    /// The three manufacturer combos share one row of tblManufacturer. A visible combo's column
    /// gets 100 percent width, and a hidden one gets a default ColumnStyle (auto-size) so its
    /// column collapses. Callers must run this after changing combo visibility. SuspendLayout and
    /// ResumeLayout(true) apply all three styles in a single layout pass.
    /// </summary>
    private void UpdateManufacturerTable () {
      System.Func<bool, ColumnStyle> getColumnStyle = ( bool x ) => x ? new ColumnStyle( SizeType.Percent, 100 ) : new ColumnStyle();
      tblManufacturer.SuspendLayout();
      // The columns are looked up from the table rather than hard-coded, but they depend on the
      // placement made in InitializeComponent (columns 0, 1 and 2).
      int colMan = tblManufacturer.GetColumn( cboManufacturer );
      int colPlc = tblManufacturer.GetColumn( cboPlcManufacturer );
      int colRobot = tblManufacturer.GetColumn( cboRobotType );
      tblManufacturer.ColumnStyles[colMan] = getColumnStyle( cboManufacturer.Visible );
      tblManufacturer.ColumnStyles[colPlc] = getColumnStyle( cboPlcManufacturer.Visible );
      tblManufacturer.ColumnStyles[colRobot] = getColumnStyle( cboRobotType.Visible );
      tblManufacturer.ResumeLayout( true );
    }

    /// <summary>
    /// The position of "Other" depends on IsModbusPlcSupported. With Modbus the list is Omron,
    /// Fenlevio, Siemens, GE Fanuc, Schneider, Other (0 to 5). Without it the list is Omron,
    /// Fenlevio, Siemens, Other, so index 3 means Other. Any index not handled, including -1,
    /// yields NoPlc.
    /// </summary>
    private EasyBuilderPLCManufacturer GetPlc ( int index ) {
      // An empty selection (-1) or any position above 5 leaves this default of Unknown.
      EasyBuilderPLCManufacturer plc = EasyBuilderPLCManufacturer.Unknown;
      switch (index) {
        case 0:
          plc = EasyBuilderPLCManufacturer.Omron;
          break;
        case 1:
          plc = EasyBuilderPLCManufacturer.Fenlevio;
          break;
        case 2:
          plc = EasyBuilderPLCManufacturer.Siemens;
          break;
        case 3:
          // Position 3 is the first Modbus-only maker when that pair is listed; otherwise it is
          // the Other entry. Position 4 follows the same rule.
          if (IsModbusPlcSupported) {
            plc = EasyBuilderPLCManufacturer.GEFanuc;
          }
          else {
            plc = EasyBuilderPLCManufacturer.Other;
          }
          break;
        case 4:
          if (IsModbusPlcSupported) {
            plc = EasyBuilderPLCManufacturer.Schneider;
          }
          else {
            plc = EasyBuilderPLCManufacturer.Other;
          }
          break;
        // Position 5 exists only in the six-entry list, so it is always Other.
        case 5:
          plc = EasyBuilderPLCManufacturer.Other;
          break;
      }

      return plc;
    }

    /// <summary>
    /// The inverse of GetPlc for the same list order; for example, Other gives 5 with the Modbus
    /// pair listed and 3 without it. The two Modbus-only makers, and any value without a case here,
    /// give -1 and leave the PLC list unselected.
    /// </summary>
    private int GetPlcIndex ( EasyBuilderPLCManufacturer plc ) {
      var index = -1;

      switch (plc) {
        case EasyBuilderPLCManufacturer.Other:
          if (IsModbusPlcSupported) {
            index = 5;
          }
          else {
            index = 3;
          }
          break;

        case EasyBuilderPLCManufacturer.Omron:
          index = 0;
          break;

        case EasyBuilderPLCManufacturer.Fenlevio:
          index = 1;
          break;

        case EasyBuilderPLCManufacturer.Siemens:
          index = 2;
          break;

        case EasyBuilderPLCManufacturer.GEFanuc:
          if (IsModbusPlcSupported) {
            index = 3;
          }
          break;

        case EasyBuilderPLCManufacturer.Schneider:
          if (IsModbusPlcSupported) {
            index = 4;
          }
          break;
      }

      return index;
    }

    /// <summary>
    /// Replaces the protocol list with the protocols allowed for the chosen PLC maker. An empty
    /// selection maps to Unknown, no case matches, and the list stays empty. For the Modbus-only
    /// makers the list stays empty when IsModbusSupported is false, so OK cannot be enabled.
    /// </summary>
    private void cboPlcManufacturer_SelectedIndexChanged ( object sender, EventArgs e ) {
      EasyBuilderPLCManufacturer plc = GetPlc( cboPlcManufacturer.SelectedIndex );
      cboProtocol.Items.SafeClear();

      switch (plc) {
        case EasyBuilderPLCManufacturer.Melvirix:
          cboProtocol.Items.Add( CreateItem( mProtocolCCLink ) );
          // Preselecting the only protocol lets OK enable at once, without another click.
          cboProtocol.SelectedValue = mProtocolCCLink;
          break;

        case EasyBuilderPLCManufacturer.Omron:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetIp ) );
          cboProtocol.Items.Add( CreateItem( mProtocolDeviceNet ) );
          break;

        // Other offers EtherNet/IP and DeviceNet, plus Modbus TCP when the system reports support
        // for it.
        case EasyBuilderPLCManufacturer.Other:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetIp ) );
          cboProtocol.Items.Add( CreateItem( mProtocolDeviceNet ) );
          if (IsModbusSupported) {
            cboProtocol.Items.Add( CreateItem( mProtocolModBusTcp ) );
          }
          break;

        case EasyBuilderPLCManufacturer.Fenlevio:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetIp ) );
          cboProtocol.Items.Add( CreateItem( mProtocolDeviceNet ) );
          break;

        case EasyBuilderPLCManufacturer.GEFanuc:
          cboProtocol.Items.SafeClear();
          if (IsModbusSupported) {
            cboProtocol.Items.Add( CreateItem( mProtocolModBusTcp ) );
            cboProtocol.SelectedValue = mProtocolModBusTcp;
          }
          break;

        case EasyBuilderPLCManufacturer.Schneider:
          cboProtocol.Items.SafeClear();
          if (IsModbusSupported) {
            cboProtocol.Items.Add( CreateItem( mProtocolModBusTcp ) );
            cboProtocol.SelectedValue = mProtocolModBusTcp;
          }
          break;

        case EasyBuilderPLCManufacturer.Siemens:
          cboProtocol.Items.Add( CreateItem( mProtocolProfinet ) );
          cboProtocol.SelectedValue = mProtocolProfinet;
          break;
      }

      // These refreshes run after the new protocol list is in place.
      UpdateProtocolVisibility();
      UpdateOkButton();
      UpdateInstructions();
    }

    private EasyBuilderRobotManufacturer GetRobot ( int index ) {
      // Robot items start at enum value 1, so list position 0 (Dravevio) maps to value 1, position 6
      // (Staubli) to 7, and an empty selection (-1) to value 0. The order of items added in
      // InitializeDropDowns must match this mapping.
      return (EasyBuilderRobotManufacturer)index + 1;
    }

    /// <summary>
    /// The inverse of GetRobot for the first seven list positions. The switch has no case for
    /// Other, so Other and any value not listed give -1 and leave the robot list unselected.
    /// </summary>
    private int GetRobotIndex ( EasyBuilderRobotManufacturer robot ) {
      var index = -1;

      switch (robot) {
        case EasyBuilderRobotManufacturer.DRAVEVIO:
          index = 0;
          break;

        case EasyBuilderRobotManufacturer.Denso:
          index = 1;
          break;

        case EasyBuilderRobotManufacturer.FANUC:
          index = 2;
          break;

        case EasyBuilderRobotManufacturer.Kuka:
          index = 3;
          break;

        case EasyBuilderRobotManufacturer.Melvirix:
          index = 4;
          break;

        case EasyBuilderRobotManufacturer.Motoman:
          index = 5;
          break;

        case EasyBuilderRobotManufacturer.Staubli:
          index = 6;
          break;
      }

      return index;
    }

    /// <summary>
    /// Each robot maker is offered mProtocolEthernetNative plus one serial protocol. Two makers get
    /// a maker-specific serial item in place of mProtocolSerialNative. An empty selection maps to
    /// enum value 0, which matches no case and leaves the list empty.
    /// </summary>
    private void cboRobotType_SelectedIndexChanged ( object sender, PositionChangedEventArgs e ) {
      EasyBuilderRobotManufacturer robot = GetRobot( cboRobotType.SelectedIndex );
      cboProtocol.Items.SafeClear();

      switch (robot) {
        case EasyBuilderRobotManufacturer.DRAVEVIO:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetNative ) );
          cboProtocol.Items.Add( CreateItem( mProtocolSerialNative ) );
          break;

        case EasyBuilderRobotManufacturer.Denso:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetNative ) );
          cboProtocol.Items.Add( CreateItem( mProtocolSerialNative ) );
          break;

        case EasyBuilderRobotManufacturer.FANUC:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetNative ) );
          cboProtocol.Items.Add( CreateItem( mProtocolSerialNative ) );
          break;

        case EasyBuilderRobotManufacturer.Kuka:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetNative ) );
          cboProtocol.Items.Add( CreateItem( mProtocolSerialKuka ) );
          break;

        case EasyBuilderRobotManufacturer.Melvirix:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetNative ) );
          cboProtocol.Items.Add( CreateItem( mProtocolSerialNative ) );
          break;

        case EasyBuilderRobotManufacturer.Motoman:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetNative ) );
          cboProtocol.Items.Add( CreateItem( mProtocolSerialMotoman ) );
          break;

        case EasyBuilderRobotManufacturer.Other:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetNative ) );
          cboProtocol.Items.Add( CreateItem( mProtocolSerialNative ) );
          break;

        case EasyBuilderRobotManufacturer.Staubli:
          cboProtocol.Items.Add( CreateItem( mProtocolEthernetNative ) );
          cboProtocol.Items.Add( CreateItem( mProtocolSerialNative ) );
          break;
      }

      UpdateProtocolVisibility();
      UpdateOkButton();
    }

    /// <summary>
    /// Catalog mode only. A real device lists every available manager it supports. The trailing
    /// Other entry, or any value that is not a device, lists the combined managers of all devices
    /// shown above it.
    /// </summary>
    private void cboManufacturer_SelectedIndexChanged ( object sender, EventArgs e ) {
      cboProtocol.Items.SafeClear();

      var manItem = cboManufacturer.SelectedValue;
      var device = manItem as EasyBuilderDevice;
      if (device == null) {
        // The bound Count - 1 stops before the trailing Other entry, which carries no device.
        for (int i = 0; i < cboManufacturer.Items.Count - 1; i++) {
          var item = cboManufacturer.Items[i].Value as EasyBuilderDevice;
          if (item != null) {
            foreach (var protocolMgr in ProtocolMgrs) {
              // Both sides of the support check must agree. The Any test compares object
              // references, so each manager is added once even when several devices support it.
              if (protocolMgr.IsSupportedDevice( item ) && item.IsSupportedProtocol( protocolMgr ) && !cboProtocol.Items.Any( l => l.Value == protocolMgr )) {
                cboProtocol.Items.Add( CreateItem( protocolMgr ) );
              }
            }
          }
        }
      }
      else {
        var protocols = ProtocolMgrs;
        // Only the device's own IsSupportedProtocol check is applied here, not the manager's
        // IsSupportedDevice.
        foreach (var protocolMgr in protocols) {
          if (device.IsSupportedProtocol( protocolMgr )) {
            cboProtocol.Items.Add( CreateItem( protocolMgr ) );
          }
        }
        var count = cboProtocol.Items.Count;
        // Going through -1 before 0 makes sure a change event fires even if index 0 was already
        // selected. cboProtocol_SelectedIndexChanged then updates the OK button for the single
        // choice.
        if (count == 1) {
          cboProtocol.SelectedIndex = -1;
          cboProtocol.SelectedIndex = 0;
        }
      }

      UpdateProtocolVisibility();
      UpdateOkButton();
      UpdateInstructions();
    }

    /// <summary>
    /// All three manufacturer combos share this handler (wired in InitializeComponent), so showing
    /// or hiding any of them re-evaluates the protocol row and OK.
    /// </summary>
    private void cboManufacturer_VisibleChanged ( object sender, EventArgs e ) {
      UpdateProtocolVisibility();
      UpdateOkButton();
    }

    /// <summary>
    /// The protocol row shows once any manufacturer combo has a selection, or when the device type
    /// is the last entry (Other). It checks SelectedIndex rather than Visible, which is why the
    /// handlers clear hidden combos to -1. For example, in fixed-list mode None sits at index 0 of
    /// 4 entries, so the row stays hidden. With an empty device list, SelectedIndex -1 equals Count
    /// - 1 and the row shows.
    /// </summary>
    private void UpdateProtocolVisibility () {
      bool visible = false;
      if (cboManufacturer.SelectedIndex >= 0) {
        visible = true;
      }
      else if (cboPlcManufacturer.SelectedIndex >= 0) {
        visible = true;
      }
      else if (cboRobotType.SelectedIndex >= 0) {
        visible = true;
      }
      else if (cboDeviceType.SelectedIndex == (cboDeviceType.Items.Count - 1)) {
        visible = true;
      }

      lblProtocol.Visible = visible;
      cboProtocol.Visible = visible;
    }

    /// <summary>
    /// The result comes from the current SelectedValue. It is Unknown when nothing is selected or
    /// when the selected item is a catalog protocol manager rather than a ProtocolComboboxItem.
    /// </summary>
    private EasyBuilderProtocolEnum GetProtocol ( int index ) {
      var ret = EasyBuilderProtocolEnum.Unknown;
      var item = cboProtocol.SelectedValue as ProtocolComboboxItem;

      if (item != null) {
        ret = item.Protocol;
      }

      return ret;
    }

    /// <summary>
    /// Counts only ProtocolComboboxItem values, which matches list positions in fixed-list mode
    /// where every item is one. An empty list gives -1. If no item matches, the loop ends on the
    /// last item's position; for example, searching EthernetIP, DeviceNet for ModbusTCP gives 1.
    /// </summary>
    private int GetProtocolIndex ( EasyBuilderProtocolEnum protocol ) {
      var index = -1;
      foreach (var item in cboProtocol.Items.Select( i => i.Value ).OfType<ProtocolComboboxItem>()) {
        index++;
        if (item.Protocol == protocol) {
          break;
        }
      }
      return index;
    }

    /// <summary>
    /// Any protocol change re-runs validation, which also sets or clears the error icon.
    /// </summary>
    private void cboProtocol_SelectedIndexChanged ( object sender, EventArgs e ) {
      UpdateOkButton();
    }

    /// <summary>
    /// The directions text depends on the selected device text and the text of cboManufacturer
    /// only. A specific message needs the selected value's ToString to equal that manufacturer's
    /// resource string. Any other manufacturer gets the per-device default, and device types other
    /// than PLC and Robot get the general default.
    /// </summary>
    private void UpdateInstructions () {
      // A missing selection is treated as the None text, so the comparisons below never see null.
      var devString = (cboDeviceType.SelectedValue == null) ? EZBuilderView.Resources.EZBuilderView.None : cboDeviceType.SelectedValue.ToString();
      var manString = (cboManufacturer.SelectedValue == null) ? EZBuilderView.Resources.EZBuilderView.None : cboManufacturer.SelectedValue.ToString();

      string instruction = null;
      if (devString == EZBuilderView.Resources.EZBuilderView.Plc) {
        if (manString == EZBuilderView.Resources.EZBuilderView.GeFanuc) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Plc_GeFanuc;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Melvirix) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Plc_Melvirix;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Omron) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Plc_Omron;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.FenlevioAutomation) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Plc_FenlevioAutomation;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.SchneiderElectric) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Plc_SchneiderElectric;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Siemens) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Plc_Siemens;
        }
        else {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Plc_Default;
        }
      }
      else if (devString == EZBuilderView.Resources.EZBuilderView.Robot) {
        if (manString == EZBuilderView.Resources.EZBuilderView.Dravevio) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Robot_Dravevio;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Denso) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Robot_Denso;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Fanuc) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Robot_Fanuc;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Kuka) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Robot_Kuka;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Melvirix) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Robot_Melvirix;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Motoman) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Robot_Motoman;
        }
        else if (manString == EZBuilderView.Resources.EZBuilderView.Staubli) {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Robot_Staubli;
        }
        else {
          instruction = EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Robot_Default;
        }
      }

      // When neither PLC nor Robot matched, instruction is still null and the general directions
      // are shown.
      this.lblDirectionsContent.Text = instruction ?? EZBuilderView.Resources.EZBuilderView.SetupComm_AllInstructions_Default;
    }

    /// <summary>
    /// A one-line summary built from the stored Communication settings, not the current selections;
    /// it is empty in catalog mode. Device None gives only the device text, Other gives only the
    /// protocol text, and PLC or Robot gives "&lt;device text&gt; - &lt;protocol text&gt;". A
    /// stored protocol not among these ten items leaves the protocol part empty.
    /// </summary>
    public string ProtocolString {
      get {
        string protocolDisplay = string.Empty;
        if (mEasyBuilderSystem.Communication != null) {
          var device = mEasyBuilderSystem.Communication.Device;
          var deviceNumber = GetDeviceIndex( mEasyBuilderSystem.Communication.Device );
          var plcPick = GetPlcIndex( mEasyBuilderSystem.Communication.PLCManufacturer );
          var robotPick = GetRobotIndex( mEasyBuilderSystem.Communication.RobotManufacturer );

          // This array is the nine fixed protocols plus Modbus TCP; it is searched for the stored
          // protocol's display text.
          var protocols = new[] { mProtocolDeviceNet, mProtocolEthernetIp, mProtocolEthernetNative, mProtocolProfinet, mProtocolSerialKuka, mProtocolSerialMotoman, mProtocolSerialNative, mProtocolSerialText, mProtocolTcpIp, mProtocolModBusTcp };
          string protocolString = string.Empty;
          foreach (var item in protocols) {
            if (item.Protocol == mEasyBuilderSystem.Communication.Protocol) {
              protocolString = item.ToString();
              break;
            }
          }

          string deviceName = string.Empty;
          // The device text is read from the current device list at the enum's position. If the
          // list is shorter than that, for example before LoadProtocol has filled it, the name
          // stays empty.
          if ((deviceNumber >= 0) && (deviceNumber < cboDeviceType.Items.Count)) {
            deviceName = cboDeviceType.Items[deviceNumber].Text;
          }

          if (device == EasyBuilderCommunicationDevice.None) {
            protocolDisplay = deviceName;
          }
          else if (device == EasyBuilderCommunicationDevice.Other) {
            protocolDisplay = protocolString;
          }
          else {
            protocolDisplay = $"{deviceName} - {protocolString}";
          }
        }

        return protocolDisplay;
      }
    }

    /// <summary>
    /// The emulator rule is checked first. On an emulator, any protocol other than EthernetNative,
    /// EthernetIP, TCPIP, ModbusTCP or Unknown is rejected. Otherwise, without serial port 1,
    /// DeviceNet and the three serial protocols are rejected. For example, an emulator with
    /// SerialText gets the emulator message only. The error icon is set or cleared as a side
    /// effect, and the return value is true for either rejection.
    /// </summary>
    private bool IsErrorWithProtocol ( EasyBuilderProtocolEnum protocol ) {
      bool emulatorProtocolNotSupported = false;
      bool notSupportedBySensorSerialPort = false;

      if (protocol != EasyBuilderProtocolEnum.EthernetNative && protocol != EasyBuilderProtocolEnum.EthernetIP && protocol != EasyBuilderProtocolEnum.TCPIP && protocol != EasyBuilderProtocolEnum.ModbusTCP && protocol != EasyBuilderProtocolEnum.Unknown && mSystemIsEmulator) {
        emulatorProtocolNotSupported = true;
      }
      else if (!mSerialPortSupported) {
        if ((protocol == EasyBuilderProtocolEnum.DeviceNet) || (protocol == EasyBuilderProtocolEnum.SerialKuka) || (protocol == EasyBuilderProtocolEnum.SerialMotoman) || (protocol == EasyBuilderProtocolEnum.SerialNative) || (protocol == EasyBuilderProtocolEnum.SerialText)) {
          notSupportedBySensorSerialPort = true;
        }
      }

      if (emulatorProtocolNotSupported) {
        this.errorProviderProtocol.SetError( lblProtocol, mProtocolNotSupportedOnEmulatorString );
      }
      else if (notSupportedBySensorSerialPort) {
        this.errorProviderProtocol.SetError( lblProtocol, mProtocolNotSupportedOnSensorString );
      }
      else {
        this.errorProviderProtocol.SetError( lblProtocol, string.Empty );
      }

      return emulatorProtocolNotSupported || notSupportedBySensorSerialPort;
    }

    /// <summary>
    /// OK stays disabled while the protocol row is hidden. In fixed-list mode a
    /// ProtocolComboboxItem must be selected and pass IsErrorWithProtocol. In catalog mode any
    /// protocol selection is enough.
    /// </summary>
    private void UpdateOkButton () {
      bool enableOk = false;
      if (cboProtocol.Visible) {
        if (mEasyBuilderSystem.Communication != null) {
          var protocolItem = cboProtocol.SelectedValue as ProtocolComboboxItem;
          if (protocolItem != null) {
            EasyBuilderProtocolEnum pick = protocolItem.Protocol;

            if (!IsErrorWithProtocol( pick )) {
              enableOk = true;
            }
          }
          else {
            // With no protocol chosen, any earlier error icon is removed so it does not refer to a
            // previous choice.
            this.errorProviderProtocol.SetError( lblProtocol, string.Empty );
          }
        }
        else {
          if (cboProtocol.SelectedIndex >= 0) {
            enableOk = true;
          }
        }
      }

      this.btnOK.Enabled = enableOk;
    }

    /// <summary>
    /// Invoked in catalog mode just before InsertProtocol, and only when a protocol manager is
    /// selected.
    /// </summary>
    internal Action BeforeInsertProtocol { get; set; }

    /// <summary>
    /// In fixed-list mode all four settings are written from the current selections, including the
    /// ones that do not apply to the device. The input-buffer function string is then updated for
    /// the new protocol, and results are refreshed. In catalog mode a device is passed only when
    /// the manufacturer combo is visible and holds a device; the Other entry or a hidden combo
    /// gives null.
    /// </summary>
    private void btnOK_Click ( object sender, EventArgs e ) {
      if (mEasyBuilderSystem.Communication != null) {
        mEasyBuilderSystem.Communication.Device = GetDevice( cboDeviceType.SelectedIndex );
        mEasyBuilderSystem.Communication.PLCManufacturer = GetPlc( cboPlcManufacturer.SelectedIndex );
        // With no robot selected, GetRobot(-1) stores enum value 0.
        mEasyBuilderSystem.Communication.RobotManufacturer = GetRobot( cboRobotType.SelectedIndex );
        var protocol = GetProtocol( cboProtocol.SelectedIndex );
        mEasyBuilderSystem.Communication.Protocol = protocol;
        mEasyBuilderSystem.Communication.UpdateInputBufferFunctionString( protocol );

        mEasyBuilderSystem.UpdateResults();
      }
      else {
        var protocolMgr = cboProtocol.SelectedValue as EasyBuilderProtocolMgr;
        if (protocolMgr != null) {
          EasyBuilderDevice device = null;
          if (cboManufacturer.Visible) {
            device = cboManufacturer.SelectedValue as EasyBuilderDevice;
          }

          var action = BeforeInsertProtocol;
          if (action != null) {
            action();
          }

          mEasyBuilderSystem.InsertProtocol( device, protocolMgr, ProtocolDisplayOrder );
        }
      }

      // Dirty is set and ProtocolDone(true) is raised on every OK click, including a catalog-mode
      // click with no manager selected. DirtyChanged fires only if Dirty was false before.
      Dirty = true;
      FireProtocolDone( true );
    }

    /// <summary>
    /// Cancel writes nothing and leaves Dirty as it was.
    /// </summary>
    private void btnCancel_Click ( object sender, EventArgs e ) {
      FireProtocolDone( false );
    }

    public event ProtocolDoneEventHandler ProtocolDone;

    /// <summary>
    /// The handler is copied to a local variable first, so a subscriber removed after the null
    /// check cannot cause a null call.
    /// </summary>
    private void FireProtocolDone ( bool accepeted ) {
      var eh = ProtocolDone;
      if (eh != null) {
        eh( this, new ProtocolDoneEventArgs( accepeted ) );
      }
    }

    /// <summary>
    /// DirtyChanged fires only on a false-to-true transition. Clearing the flag, as LoadProtocol
    /// does, raises nothing.
    /// </summary>
    public bool Dirty {
      get { return mDirty; }
      set {
        if (mDirty != value) {
          mDirty = value;

          if (mDirty) {
            var eh = DirtyChanged;
            if (eh != null) {
              eh( this, EventArgs.Empty );
            }
          }
        }
      }
    }

    public event EventHandler DirtyChanged;
    #region IHaveLayoutConstraints Members

    /// <summary>
    /// Returns a fresh constraint object on each call, asking only for auto-sized buttons.
    /// </summary>
    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints () {
      return new LayoutConstraints { ButtonsShouldAutosize = true };
    }
    #endregion
    #endregion

    #region Designer
    /// <summary>
    /// mSystemIsEmulator and mSerialPortSupported change only in LoadProtocol, and only when
    /// InSight is non-null. Until then both are false, which makes IsErrorWithProtocol reject
    /// DeviceNet and the serial protocols.
    /// </summary>
    private bool disposed;
    private EasyBuilderSystem mEasyBuilderSystem;
    private bool mSystemIsEmulator;
    private bool mSerialPortSupported;
    private bool mDirty;
    private System.ComponentModel.IContainer components;
    private Cognex.InSight.Controls.UI.GroupBox grpCommunication;
    private Cognex.InSight.Controls.UI.Button btnCancel;
    private Cognex.InSight.Controls.UI.Button btnOK;
    private Cognex.InSight.Controls.UI.DropDownList cboRobotType;
    private Cognex.InSight.Controls.UI.Label lblManufacturer;
    private Cognex.InSight.Controls.UI.DropDownList cboPlcManufacturer;
    private Cognex.InSight.Controls.UI.Label lblDevice;
    private Cognex.InSight.Controls.UI.DropDownList cboDeviceType;
    private Cognex.InSight.Controls.UI.Label lblProtocol;
    private Cognex.InSight.Controls.UI.DropDownList cboProtocol;
    private Cognex.InSight.Controls.UI.GroupBox grpDirections;
    private Cognex.InSight.Controls.UI.Label lblDirectionsContent;
    private System.Windows.Forms.ErrorProvider errorProviderProtocol;
    private Cognex.InSight.Controls.UI.DropDownList cboManufacturer;
    private TableLayoutPanel tblManufacturer;
    private TableLayoutPanel tableLayoutPanel4;
    private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;
    private TableLayoutPanel tableLayoutPanel3;
    private TableLayoutPanel tableLayoutPanel2;
    private Telerik.WinControls.UI.RadSplitContainer radSplitContainer1;
    private Telerik.WinControls.UI.SplitPanel splitPanel1;
    private Telerik.WinControls.UI.SplitPanel splitPanel2;

    /// <summary>
    /// Builds the control tree. The left split panel holds the communication group with the device,
    /// manufacturer and protocol fields and the OK and Cancel buttons; the right split panel holds
    /// the directions label. Sizes, positions and texts mostly come from the resource file through
    /// ApplyResources. The BeginInit/SuspendLayout calls and their matching EndInit/ResumeLayout
    /// calls at the end defer layout until every property is set.
    /// </summary>
    private void InitializeComponent () {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( SetUpProtocol ));
      this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.lblDevice = new Cognex.InSight.Controls.UI.Label();
      this.cboProtocol = new Cognex.InSight.Controls.UI.DropDownList();
      this.lblProtocol = new Cognex.InSight.Controls.UI.Label();
      this.cboDeviceType = new Cognex.InSight.Controls.UI.DropDownList();
      this.lblManufacturer = new Cognex.InSight.Controls.UI.Label();
      this.tblManufacturer = new System.Windows.Forms.TableLayoutPanel();
      this.cboManufacturer = new Cognex.InSight.Controls.UI.DropDownList();
      this.cboPlcManufacturer = new Cognex.InSight.Controls.UI.DropDownList();
      this.cboRobotType = new Cognex.InSight.Controls.UI.DropDownList();
      this.grpCommunication = new Cognex.InSight.Controls.UI.GroupBox();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.btnCancel = new Cognex.InSight.Controls.UI.Button();
      this.btnOK = new Cognex.InSight.Controls.UI.Button();
      this.grpDirections = new Cognex.InSight.Controls.UI.GroupBox();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.lblDirectionsContent = new Cognex.InSight.Controls.UI.Label();
      // Registering the ErrorProvider in components makes Dispose release it together with the
      // container.
      this.errorProviderProtocol = new System.Windows.Forms.ErrorProvider(this.components);
      this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
      this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
      this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
      ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
      this.radScrollablePanel1.PanelContainer.SuspendLayout();
      this.radScrollablePanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblDevice)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboProtocol)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblProtocol)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboDeviceType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblManufacturer)).BeginInit();
      this.tblManufacturer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboManufacturer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboPlcManufacturer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboRobotType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpCommunication)).BeginInit();
      this.grpCommunication.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpDirections)).BeginInit();
      this.grpDirections.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblDirectionsContent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderProtocol)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
      this.radSplitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
      this.splitPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
      this.splitPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // radScrollablePanel1
      // 
      resources.ApplyResources(this.radScrollablePanel1, "radScrollablePanel1");
      this.tableLayoutPanel3.SetColumnSpan(this.radScrollablePanel1, 3);
      this.radScrollablePanel1.Name = "radScrollablePanel1";
      // 
      // radScrollablePanel1.PanelContainer
      // 
      this.radScrollablePanel1.PanelContainer.Controls.Add(this.tableLayoutPanel2);
      resources.ApplyResources(this.radScrollablePanel1.PanelContainer, "radScrollablePanel1.PanelContainer");
      this.radScrollablePanel1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radScrollablePanel1.RootElement.Padding")));
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      // Rows from top to bottom: device label, device combo, manufacturer label, manufacturer
      // table, protocol label, protocol combo.
      this.tableLayoutPanel2.Controls.Add(this.lblDevice, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.cboProtocol, 0, 5);
      this.tableLayoutPanel2.Controls.Add(this.lblProtocol, 0, 4);
      this.tableLayoutPanel2.Controls.Add(this.cboDeviceType, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.lblManufacturer, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.tblManufacturer, 0, 3);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // lblDevice
      // 
      resources.ApplyResources(this.lblDevice, "lblDevice");
      this.lblDevice.BackColor = System.Drawing.Color.Transparent;
      this.lblDevice.Name = "lblDevice";
      // 
      // cboProtocol
      // 
      resources.ApplyResources(this.cboProtocol, "cboProtocol");
      this.cboProtocol.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
      this.cboProtocol.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.errorProviderProtocol.SetIconAlignment(this.cboProtocol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboProtocol.IconAlignment"))));
      this.cboProtocol.MaxDropDownItems = 12;
      this.cboProtocol.Name = "cboProtocol";
      this.cboProtocol.RootElement.MinSize = new System.Drawing.Size(60, 20);
      this.cboProtocol.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboProtocol.RootElement.Padding")));
      this.cboProtocol.SelectedTextValue = null;
      this.cboProtocol.SuspendSelectionEvents = false;
      // Only the protocol and the two manufacturer-style combos get SelectedIndexChanged handlers
      // here; the device-type and robot combos are wired in InitializeDropDowns.
      this.cboProtocol.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboProtocol_SelectedIndexChanged);
      // 
      // cboProtocol.GetChildAt(0)
      // 
      this.cboProtocol.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.cboProtocol.GetChildAt(0).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
      // 
      // lblProtocol
      // 
      resources.ApplyResources(this.lblProtocol, "lblProtocol");
      this.lblProtocol.BackColor = System.Drawing.Color.Transparent;
      this.lblProtocol.Name = "lblProtocol";
      // 
      // cboDeviceType
      // 
      resources.ApplyResources(this.cboDeviceType, "cboDeviceType");
      this.cboDeviceType.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
      this.cboDeviceType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.cboDeviceType.Name = "cboDeviceType";
      this.cboDeviceType.RootElement.MinSize = new System.Drawing.Size(60, 20);
      this.cboDeviceType.SelectedTextValue = null;
      this.cboDeviceType.SuspendSelectionEvents = false;
      // 
      // lblManufacturer
      // 
      resources.ApplyResources(this.lblManufacturer, "lblManufacturer");
      this.lblManufacturer.BackColor = System.Drawing.Color.Transparent;
      this.lblManufacturer.Name = "lblManufacturer";
      // 
      // tblManufacturer
      // 
      resources.ApplyResources(this.tblManufacturer, "tblManufacturer");
      // The three manufacturer combos occupy columns 0, 1 and 2 of one row, which
      // UpdateManufacturerTable's column lookups rely on.
      this.tblManufacturer.Controls.Add(this.cboManufacturer, 0, 0);
      this.tblManufacturer.Controls.Add(this.cboPlcManufacturer, 1, 0);
      this.tblManufacturer.Controls.Add(this.cboRobotType, 2, 0);
      this.tblManufacturer.Name = "tblManufacturer";
      // 
      // cboManufacturer
      // 
      resources.ApplyResources(this.cboManufacturer, "cboManufacturer");
      this.cboManufacturer.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
      this.cboManufacturer.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.cboManufacturer.Name = "cboManufacturer";
      this.cboManufacturer.RootElement.MinSize = new System.Drawing.Size(50, 20);
      this.cboManufacturer.SelectedTextValue = null;
      this.cboManufacturer.SuspendSelectionEvents = false;
      this.cboManufacturer.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboManufacturer_SelectedIndexChanged);
      // This VisibleChanged handler is shared by all three manufacturer combos.
      this.cboManufacturer.VisibleChanged += new System.EventHandler(this.cboManufacturer_VisibleChanged);
      // 
      // cboPlcManufacturer
      // 
      resources.ApplyResources(this.cboPlcManufacturer, "cboPlcManufacturer");
      this.cboPlcManufacturer.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
      this.cboPlcManufacturer.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.cboPlcManufacturer.Name = "cboPlcManufacturer";
      this.cboPlcManufacturer.RootElement.MinSize = new System.Drawing.Size(50, 20);
      this.cboPlcManufacturer.SelectedTextValue = null;
      this.cboPlcManufacturer.SuspendSelectionEvents = false;
      this.cboPlcManufacturer.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboPlcManufacturer_SelectedIndexChanged);
      this.cboPlcManufacturer.VisibleChanged += new System.EventHandler(this.cboManufacturer_VisibleChanged);
      // 
      // cboRobotType
      // 
      resources.ApplyResources(this.cboRobotType, "cboRobotType");
      this.cboRobotType.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
      this.cboRobotType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.cboRobotType.Name = "cboRobotType";
      this.cboRobotType.RootElement.MinSize = new System.Drawing.Size(50, 20);
      this.cboRobotType.SelectedTextValue = null;
      this.cboRobotType.SuspendSelectionEvents = false;
      this.cboRobotType.VisibleChanged += new System.EventHandler(this.cboManufacturer_VisibleChanged);
      // 
      // grpCommunication
      // 
      this.grpCommunication.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.grpCommunication.Controls.Add(this.tableLayoutPanel3);
      resources.ApplyResources(this.grpCommunication, "grpCommunication");
      this.grpCommunication.Name = "grpCommunication";
      this.grpCommunication.RootElement.MinSize = new System.Drawing.Size(192, 0);
      this.grpCommunication.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpCommunication.RootElement.Padding")));
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      // The OK button sits in column 0 spanning two columns, Cancel in column 2, and the
      // scrollable field panel spans all three columns of row 0.
      this.tableLayoutPanel3.Controls.Add(this.btnCancel, 2, 1);
      this.tableLayoutPanel3.Controls.Add(this.radScrollablePanel1, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnOK, 0, 1);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnCancel.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Padding")));
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.tableLayoutPanel3.SetColumnSpan(this.btnOK, 2);
      this.btnOK.Name = "btnOK";
      this.btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnOK.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnOK.RootElement.Padding")));
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // grpDirections
      // 
      this.grpDirections.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.grpDirections.Controls.Add(this.tableLayoutPanel4);
      resources.ApplyResources(this.grpDirections, "grpDirections");
      this.grpDirections.Name = "grpDirections";
      this.grpDirections.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpDirections.RootElement.Padding")));
      // 
      // tableLayoutPanel4
      // 
      resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
      this.tableLayoutPanel4.Controls.Add(this.lblDirectionsContent, 0, 0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      // 
      // lblDirectionsContent
      // 
      resources.ApplyResources(this.lblDirectionsContent, "lblDirectionsContent");
      this.lblDirectionsContent.BackColor = System.Drawing.Color.Transparent;
      this.lblDirectionsContent.Name = "lblDirectionsContent";
      // 
      // errorProviderProtocol
      // 
      this.errorProviderProtocol.ContainerControl = this;
      // 
      // radSplitContainer1
      // 
      this.radSplitContainer1.Controls.Add(this.splitPanel1);
      this.radSplitContainer1.Controls.Add(this.splitPanel2);
      resources.ApplyResources(this.radSplitContainer1, "radSplitContainer1");
      this.radSplitContainer1.Name = "radSplitContainer1";
      this.radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
      this.radSplitContainer1.SplitterWidth = 4;
      this.radSplitContainer1.TabStop = false;
      // 
      // splitPanel1
      // 
      this.splitPanel1.Controls.Add(this.grpCommunication);
      resources.ApplyResources(this.splitPanel1, "splitPanel1");
      this.splitPanel1.Name = "splitPanel1";
      // 
      // splitPanel1.RootElement
      // 
      this.splitPanel1.RootElement.AccessibleDescription = resources.GetString("splitPanel1.RootElement.AccessibleDescription");
      this.splitPanel1.RootElement.AccessibleName = resources.GetString("splitPanel1.RootElement.AccessibleName");
      this.splitPanel1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("splitPanel1.RootElement.Alignment")));
      this.splitPanel1.RootElement.AngleTransform = ((float)(resources.GetObject("splitPanel1.RootElement.AngleTransform")));
      this.splitPanel1.RootElement.FlipText = ((bool)(resources.GetObject("splitPanel1.RootElement.FlipText")));
      this.splitPanel1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("splitPanel1.RootElement.Margin")));
      this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(200, 25);
      this.splitPanel1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("splitPanel1.RootElement.Padding")));
      this.splitPanel1.RootElement.Text = resources.GetString("splitPanel1.RootElement.Text");
      this.splitPanel1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("splitPanel1.RootElement.TextOrientation")));
      // These proportional sizes apply only until OnLoad switches the first panel to an absolute
      // size.
      this.splitPanel1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(-0.2224547F, 0F);
      this.splitPanel1.SizeInfo.MinimumSize = new System.Drawing.Size(200, 25);
      this.splitPanel1.SizeInfo.SplitterCorrection = new System.Drawing.Size(-159, 0);
      this.splitPanel1.TabStop = false;
      // 
      // splitPanel2
      // 
      this.splitPanel2.Controls.Add(this.grpDirections);
      resources.ApplyResources(this.splitPanel2, "splitPanel2");
      this.splitPanel2.Name = "splitPanel2";
      this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
      this.splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0.2224547F, 0F);
      this.splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(159, 0);
      this.splitPanel2.TabStop = false;
      // 
      // SetUpProtocol
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      // The split container is the control's only direct child, so it carries the whole layout.
      this.Controls.Add(this.radSplitContainer1);
      this.Name = "SetUpProtocol";
      this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
      this.radScrollablePanel1.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblDevice)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboProtocol)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblProtocol)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboDeviceType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblManufacturer)).EndInit();
      this.tblManufacturer.ResumeLayout(false);
      this.tblManufacturer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboManufacturer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboPlcManufacturer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboRobotType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpCommunication)).EndInit();
      this.grpCommunication.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpDirections)).EndInit();
      this.grpDirections.ResumeLayout(false);
      this.tableLayoutPanel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.lblDirectionsContent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderProtocol)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
      this.radSplitContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
      this.splitPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
      this.splitPanel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
