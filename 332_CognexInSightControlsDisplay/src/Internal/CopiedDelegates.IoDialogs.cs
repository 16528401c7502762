#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal;
namespace Cognex.InSight.Controls.Display.Internal
{
    // The IO and communication settings dialogs' views, controller and enums, moved here unchanged from
    // CopiedDelegates.cs and DisplayInterfaces.cs so that the dialogs build without the display engine's
    // types those files also name.

    /// <summary>
    /// Explicit values fix each member's integer, so casts to and from int stay stable if members
    /// are reordered. default(CcLinkBaudRate) is Baud_10M, not Unknown.
    /// </summary>
    public enum CcLinkBaudRate
    {
        Baud_10M = 0,
        Baud_5M = 1,
        Baud_2_5M = 2,
        Baud_625k = 3,
        Baud_156k = 4,
        Unknown = 5
    }
    /// <summary>
    /// default(CcLinkExtensionCycles) is Disabled (0), and Unknown takes the next value, 4.
    /// </summary>
    public enum CcLinkExtensionCycles
    {
        Disabled = 0,
        Ext_2X = 1,
        Ext_4X = 2,
        Ext_8X = 3,
        Unknown = 4
    }
    /// <summary>
    /// default(CcLinkVersion) is V1 because it holds 0. None and Unknown are separate values, 2 and
    /// 3.
    /// </summary>
    public enum CcLinkVersion
    {
        V1 = 0,
        V2 = 1,
        None = 2,
        Unknown = 3,
    }
    public delegate void SolmetorIoConfigureModuleEventHandler (
    object sender,
    Cognex.InSight.Controls.Display.Internal.SolmetorIoConfigureModuleEventArgs e);
    /// <summary>
    /// None is first and therefore the default.
    /// </summary>
    public enum SolmetorRobotNetworkProtocol
    {
        None,
        Melvirix,
    }
    /// <summary>
    /// No explicit values, so each member's integer is its position and inserting a member shifts
    /// every later value. For example, PulseCountBasedJobChange is 10.
    /// </summary>
    public enum DiscreteInputType
    {
        UserData,
        EventTrigger,
        ResetCounters,
        JobIdNumber,
        OnlineOffline,
        AcquisitionTrigger,
        JobLoadSwitch,
        TrackingPulse,
        Encoder,
        SerialRX,
        PulseCountBasedJobChange
    }
    /// <summary>
    /// The Fixed members hold 0 and 1 and the settable ones hold 2 and 3. The explicit values keep
    /// that split if members are reordered.
    /// </summary>
    internal enum DiscreteSettingsItemDirection
    {
        FixedInput = 0,
        FixedOutput = 1,
        Input = 2,
        Output = 3,
        Forced = 4
    }
    public interface IAuditMessageView
    {
        Cognex.InSight.Sensor.SolmetorSettings Settings {get; set;}
        string IPAddress {get; set;}
        /// <summary>
        /// Port is a plain Int32, so the type allows negative and out-of-range values.
        /// </summary>
        Int32 Port {get; set;}
        bool AuditMessageEnabled {get; set;}
        bool EventsEnabled {get; set;}
        bool TagsEnabled {get; set;}
        bool SystemChangesEnabled {get; set;}
    }
    /// <summary>
    /// Disposable, so its owner must dispose it.
    /// </summary>
    public interface ICcLinkSettingsController : IDisposable
    {
        Cognex.InSight.SolmetorInSight InSight {get; set;}
        /// <summary>
        /// CommitChanges stands apart from the On...Changed calls below, each of which names a
        /// single field.
        /// </summary>
        void CommitChanges ();
        void OnVersionChanged ();
        void OnBaudRateChanged ();
        void OnStationNumberChanged ();
        void OnNumberOfStationsChanged ();
        void OnExtensionCyclesChanged ();
        void OnComEnableChanged();
    }
    /// <summary>
    /// Each selectable setting has a value and an Enabled flag. The three list settings also take a
    /// set-only Items array of display strings.
    /// </summary>
    public interface ICcLinkSettingsView
    {
        bool ComEnable { get; set; }
        bool ComEnableEnabled { get; set; }
        CcLinkVersion Version { get; set; }
        bool VersionEnabled { get; set; }
        string[] VersionItems { set; }
        CcLinkBaudRate BaudRate { get; set; }
        bool BaudRateEnabled { get; set; }
        string[] BaudRateItems { set; }
        int StationNumber { get; set; }
        bool StationNumberEnabled { get; set; }
        int NumberOfStations { get; set; }
        bool NumberOfStationsEnabled { get; set; }
        CcLinkExtensionCycles ExtensionCycles { get; set; }
        bool ExtensionCyclesEnabled { get; set; }
        string[] ExtensionCyclesItems { set; }
        int InputBits { get; set; }
        int InputWords { get; set; }
        int OutputBits { get; set; }
        int OutputWords { get; set; }
    }
    /// <remarks>
    /// <para>This interface provides access to Settings stuff that lives in the Telecom
    /// library.  It is used internally by the setup controls.</para>
    /// </remarks>
    public interface ISerialSettingsView
    {
        bool UseFixedInputLength { get; set; }
        int FixedInputLength { get; set; }
        int InputTerminator { get; set; }
        int OutputTerminator { get; set; }
        /// <summary>
        /// Write-only choice text, separate from the numeric InputTerminator and OutputTerminator
        /// values.
        /// </summary>
        string InputTerminatorChoice { set; }
        string OutputTerminatorChoice { set; }
        bool TriggerOnFirstByte { get; set; }
        int InputPacketSize { get; set; }
        int OutputPacketSize { get; set; }

        #region Communications

        /// <summary>
        /// Communication settings are combo-box indexes, not values. Build each list first, because
        /// an index only has meaning against the list built by the matching Build call.
        /// </summary>
        int BaudRateIndex { get; set; }
        int DataBitsIndex { get; set; }
        int StopBitsIndex { get; set; }
        int ParityIndex { get; set; }
        int HandshakeIndex { get; set; }
        /// <summary>
        /// The mode names are supplied by the caller; ModeIndex indexes into this array.
        /// </summary>
        void SetModes(string[] modes);
        int ModeIndex { get; set; }

        bool BaudRateEnabled { set; }
        bool DataBitsEnabled { set; }
        bool StopBitsEnabled { set; }
        bool ParityEnabled { set; }
        bool HandshakeEnabled { set; }
        #endregion
        
        #region Message Triggering

        bool FixedInputLengthEnabled { set; }
        bool InputTerminatorEnabled { set; }
        bool UseFixedInputLengthEnabled { set; }
        #endregion

        #region Results

        bool OutputTerminatorEnabled { set; }

        #endregion

        bool DetailsGroupBoxVisible { set; }
        bool ExpansionIOAttachedLabelVisible { set; }
        bool DeviceNetModeDetailsVisible { set; }
        bool NativeOrTextModeDetailsVisible { set; }

        /// <summary>
        /// The flags decide whether the lowest baud rates are offered, so the index positions shift
        /// with them. Rebuild the list before restoring BaudRateIndex.
        /// </summary>
        void BuildBaudRateComboBoxList(bool allow1200, bool allow2400);
        void BuildDataBitsComboBoxList();
        void BuildStopBitsComboBoxList();
        void BuildParityComboBoxList();
        void BuildHandshakeComboBoxList();
        void BuildModeComboBoxList();

        /// <summary>
        /// Offline is get-only, so the view reports it and the presenter does not set it.
        /// </summary>
        bool Offline { get; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines the interface that the SOLMETOR Display Line Scan View must implement.
    /// </summary>
    public interface ILineScanView
    {
        /// <summary>
        /// Updates the diagnostics.
        /// </summary>
        /// <param name="encoderCount">The number of encoder pulses since the vision system started.</param>
        /// <param name="lineCount">The number of line scans since the vision system started.</param>
        /// <param name="lineOverlapCount">The number of line scans that overlap the line scan that was just completed.</param>
        /// <param name="lineOverlapIncreasing"><c>true</c> to indicate that the line overlap count is increasing; <c>false</c> to indicate that it is decreasing.</param>
        /// <param name="bufferOverrunCount">The number of buffer overrun events that have occurred.</param>
        /// <param name="bufferOverrunIncreasing"><c>true</c> to indicate that the number of buffer overruns is increasing; <c>false</c> to indicate that it is decreasing.</param>
        /// <param name="stepsPerSecond">Encoder steps per second.</param>
        /// <param name="framesPerSecond">Vision system frames per second.</param>
        void UpdateDiagnostics(long encoderCount, int lineCount, int lineOverlapCount, bool lineOverlapIncreasing, int bufferOverrunCount, bool bufferOverrunIncreasing, string stepsPerSecond, string framesPerSecond);
        
        /// <summary>
        /// Populates the maximum image height combo box with the given heights.
        /// </summary>
        /// <param name="heights">The height sizes.</param>
        void SetMaxImageHeights(IEnumerable<int> heights);

        /// <summary>
        /// Gets/sets the current maximum image height.
        /// </summary>
        /// <remarks>
        /// When the image height is non-zero, a corresponding height should be in the combo box.
        /// When the image height is zero, it should correspond to the "Default" combo box index.
        /// </remarks>
        int MaxImageHeight { get; set; }
        /// <summary>
        /// When the control is disabled, MaxImageHeight still holds a value. As the remark above
        /// says, zero means the "Default" entry, not a height of zero lines.
        /// </summary>
        bool MaxImageHeightEnabled { get; set; }

        /// <summary>
        /// Gets/sets whether encoder support is available.
        /// </summary>
        bool EncoderSupported { get; set; }
        /// <summary>
        /// The type and direction lists must be populated before EncoderType and EncoderDirection
        /// are set, so the selected value has an entry to match.
        /// </summary>
        void SetEncoderTypes(IEnumerable<SolmetorLineScanEncoderTypeDisplayItem> types);
        SolmetorLineScanEncoderType EncoderType { get; set; }
        void SetEncoderDirections(IEnumerable<SolmetorLineScanEncoderDirectionDisplayItem> directions);
        SolmetorLineScanEncoderDirection EncoderDirection { get; set; }
        bool EncoderTypeEnabled { get; set; }
        bool EncoderDirectionEnabled { get; set; }
        /// <summary>
        /// Get-only: the view decides whether encoder settings can be edited. EncoderTypeEnabled
        /// and EncoderDirectionEnabled only gate the individual controls.
        /// </summary>
        bool CanEditEncoderSettings { get; }

        /// <summary>
        /// Gets/sets whether low light mode is supported.
        /// </summary>
        bool IsLowLightModeSupported { get; set; }

        /// <summary>
        /// Gets/sets whether the low light mode controls are enabled.
        /// </summary>
        bool IsLowLightModeEnabled { get; set; }

        /// <summary>
        /// Gets/sets whether low light mode is enabled.
        /// </summary>
        bool IsLowLightMode { get; set; }

        /// <summary>
        /// Returns the description of why low light mode could not be enabled.
        /// </summary>
        string LowLightModeError { get; set; }

        /// <summary>
        /// Close ends the view from the presenter side. Visible lets the presenter tell whether the
        /// view is still on screen before pushing more diagnostics.
        /// </summary>
        void Close();

        /// <summary>
        /// Whether to show the wait cursor or not.
        /// </summary>
        bool ShowWaitCursor { set; }

        /// <summary>
        /// Returns whether the view is visible or not.
        /// </summary>
        bool Visible { get; }

        /// <summary>
        /// Indicates whether to allow the OK button to connect to OnOK.
        /// </summary>
        bool AllowOK { set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines the interface that the SOLMETOR Display Network Settings View must implement.
    /// </summary>
    public interface INetworkSettingsView
    {
        // Host Name Panel
        string HostName { get; set; }
        bool DhcpEnabled { get; set; }
        /// <summary>
        /// Each Modbus value comes with a Min and a Max property. A presenter should set the bounds
        /// before the value, so the value is not checked against stale limits.
        /// </summary>
        int ModbusMaxConnections { get; set; }
        int ModbusMaxConnectionsMin { get; set; }
        int ModbusMaxConnectionsMax { get; set; }
        int ModbusIdleTimeout { get; set; }
        int ModbusIdleTimeoutMin { get; set; }
        int ModbusIdleTimeoutMax { get; set; }
        /// <summary>
        /// Read-only because it reflects the protocol the user picked in the view;
        /// ModbusSettingsEnabled is the separate, writable switch for the Modbus inputs.
        /// </summary>
        bool IsModbusSelected { get; }
        bool ModbusSettingsEnabled { get; set; }

        // Static Settings Panel
        IPAddress StaticIPAddress { get; set; }
        IPAddress StaticSubnetMask { get; set; }
        IPAddress StaticDefaultGateway { get; set; }
        IPAddress StaticDnsServer { get; set; }
        string StaticDomainName { get; set; }

        // DHCP Settings Panel
        IPAddress DhcpIPAddress { get; set; }
        IPAddress DhcpSubnetMask { get; set; }
        IPAddress DhcpDefaultGateway { get; set; }
        IPAddress DhcpDnsServer { get; set; }
        string DhcpDomainName { get; set; }
        bool DhcpTimeoutEnabled { get; set; }

        // Watchdog Panel
        SolmetorEipWatchdogTimeoutActions EipWatchdogTimeoutAction { get; set; }
        bool EipWatchdogTimeoutActionEnabled { get; set; }

        // Protocol Panel
        SolmetorProtocolServices ProtocolService { get; set; }
        bool ProtocolServiceEnabled { get; set; }
        int TelnetPort { get; set; }
        bool TelnetPortEnabled { get; set; }

        // Entire Control
        bool EntireControlEnabled { get; set; }

        // Stuff
        int DhcpTimeout { get; set; }
        bool DhcpSettingsVisible { set; }
        /// <summary>
        /// Write-only: the view never decides validity itself; the presenter pushes the result
        /// here.
        /// </summary>
        bool OKEnabled { set; }

        // Error Panels
        string HostNameErrorInfo { get; set; }
        string StaticIPAddressErrorInfo { get; set; }
        string StaticSubnetMaskErrorInfo { get; set; }
        string StaticDefaultGatewayErrorInfo { get; set; }
        string StaticDnsServerErrorInfo { get; set; }
        string StaticDomainNameErrorInfo { get; set; }
        string TelnetPortErrorInfo { get; set; }

        /// <summary>
        /// The host name change manager is read-only here; the view owns it, and callers must not
        /// swap it out through this contract.
        /// </summary>
        Cognex.InSight.UserAccess.Internal.FenvavelHostNameChange HostNameChangeManager { get; }

		bool IPsecEnabled { get; set; }
        string PowerlinkErrorInfo { get; set; }

        bool IQSensorSolutionVisible { get; set; }

        bool EipWatchdogTimeoutVisible { get; set; }

        /// <summary>
        /// LinkMode is get-only because the selection is made in the view. Presenters fill the
        /// choices through SetLinkModeOptions, and the option passed there as current is what
        /// LinkMode reports until the user changes it.
        /// </summary>
        NetworkSettingsLinkModeOption LinkMode { get; }
        bool LinkModeEnabled { get; set; }
        string LinkModeWarning { get; set; }
        /// <summary>
        /// CurrentLinkMode is write-only display text, separate from the selectable LinkMode, so
        /// the active mode can be shown even when it differs from the pending selection.
        /// </summary>
        string CurrentLinkMode { set; }
        bool CurrentLinkModeVisible { set; }
        /// <summary>
        /// The current option is passed together with the list, so the view can select it in the
        /// same step that fills the choices.
        /// </summary>
        void SetLinkModeOptions(IEnumerable<NetworkSettingsLinkModeOption> options, NetworkSettingsLinkModeOption current);

        /// <summary>
        /// The available protocol services come from the sensor as one info object, and the view
        /// rebuilds its protocol choices from it in a single call.
        /// </summary>
        void UpdateProtocolServices(SolmetorProtocolServicesInfo info);

        bool IsRobotProtocolSupported { get; set; }
        SolmetorRobotNetworkProtocol RobotProtocol { get; set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IPtpTimeSyncStatusView
    {
        PtpTimeSyncStatus State { set; }
        string LocalClockId { set; }
        string CurrentMasterId { set; }
        string CurrentGrandMasterId { set; }
        /// <summary>
        /// The offset, delay and drift are floats with no unit given in this contract; keep the
        /// sender and the view on the same unit.
        /// </summary>
        float  OffsetFromMaster { set; }
        float  OneWayDelayFromMaster { set; }
        float  DriftToMaster { set; }
        bool   PtpTimeSyncEnabled { get; set; }

        /// <summary>
        /// The status values are pushed from outside. StartUpdate and StopUpdate bracket the period
        /// in which the view expects them, so call them in pairs.
        /// </summary>
        void StartUpdate();

        void StopUpdate();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IPtpTimeSyncView
    {
        bool UsePtpTimeSynchronization { set; }
    }
}
