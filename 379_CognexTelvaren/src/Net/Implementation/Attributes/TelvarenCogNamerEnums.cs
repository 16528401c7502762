using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// Predefined commands for communication with TelvarenNetworkDevices
    /// These are used internally to handle communications with devices.  Generally
    /// Device Authors should have no reason to call them directly.    
    /// </summary>
    public enum TelvarenCogNamerCommand
    {
        /// <summary>
        /// Opcode for IP request/response.
        /// </summary>
        IPRequest = 0x01,
        /// <summary>
        /// Opcode for network settings write request.
        /// </summary>
        SetNetwork = 0x02,
        /// <summary>
        /// Reset flash to factory defaults.
        /// </summary>
        FactoryReset = 0x03,
        /// <summary>
        /// Enable ip identify light.
        /// </summary>
        Flash = 0x04,
        /// <summary>
        /// Opcode for discovery.
        /// </summary>
        Hello = 0x05,
        /// <summary>
        /// Restart device.
        /// </summary>
        Restart = 0x06,
        /// <summary>
        /// Set an attribute value.
        /// </summary>
        SetAttribute = 0x07,
        ResetAdminPassword = 0x08,
        /// <summary>
        /// Backup-related packets
        /// </summary>
        BackupStart = 0x48
    }
}

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Detects configuration errors within the TelvarenCogNamerPacket.
    /// </summary>
    public enum TelvarenCogNamerErrorCode
    {
        Success = 0x00,
        Failed = 0x01,
        ErrorUnsupportedCommand = 0x02,
        ErrorInvalidUsername = 0x03,
        ErrorInvalidPassword = 0x04,
        ErrorInsufficientPrivilege = 0x05,
        ErrorMissingRequiredRecord = 0x06,
        ErrorInvalidNetworkSettings = 0x07,
        ErrorOnlySupportedDuringIpRequest = 0x08,
        ErrorNonExistentRecord = 0x09,
        ErrorQueryCacheRecordTruncated = 0x40
    }

    /// <summary>
    /// EditorBrowsable(Never) hides the delegate from IntelliSense, and ComVisible(false) keeps it
    /// out of COM exports.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public delegate void TelvarenCogNamerPacketEventHandler(object sender, TelvarenCogNamerPacketEventArgs e);

    public delegate void TelvarenPacketReceivedEventHandler(object sender, TelvarenPacketReceivedEventArgs e);
}

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// Used to select which attribute to request or set.
    /// </summary>
    public enum TelvarenCogNamerAttributeType
    {
        /// <summary>
        /// Attribute codes fall into ranges: generic attributes run from 0x20 to 0x3f and
        /// device-specific ones from 0x40 to 0x7f. The backup and restore attributes therefore sit
        /// in the device-specific range.
        /// </summary>
        None = 0x00,               // 0
        KnownSystems = 0x01,       // 1

        // Generic and shared attributes
        Credentials = 0x02,        // 2
        DeviceType = 0x20,         // 32
        MacAddress = 0x21,         // 33
        HostName = 0x22,           // 34
        IpAddress = 0x23,          // 35
        NetworkSettings = 0x24,    // 36
        ModelNumber = 0x25,        // 37
        SerialNumber = 0x26,       // 38
        SoftwareVersion = 0x27,    // 39
        Description = 0x28,        // 40
        GroupName = 0x29,          // 41
        OrderingNumber = 0x2a,     // 42
        Services = 0x2b,           // 43
        LanguageId = 0x2c,         // 44
        Comments = 0x2d,           // 45
        DefaultHostName = 0x2e,    // 46

        // Backup and restore attributes
        BackupRestoreContent = 0x40,    // 64
        BackupRestoreSessionID = 0x41,  // 65
        BackupRestoreComplete = 0x42,   // 66
        BackupSessionResponse = 0x43,   // 67
        RestoreSessionResponse = 0x44,  // 68

        // Listed here for convenience, but not sent over the wire
        MinAttribute = DeviceType,
        /// <summary>
        /// These range markers are not sent over the wire, and they share values with real members.
        /// MinAttribute equals DeviceType (0x20) and MinDeviceSpecificAttribute equals
        /// BackupRestoreContent (0x40), so Enum.ToString on those values may print either name.
        /// </summary>
        MaxGenericAttribute = 0x3f,
        MinDeviceSpecificAttribute = 0x40,
        MaxDeviceSpecificAttribute = 0x7f,
    }

    /// <summary>
    /// The high byte is the product family and the low byte the model. A value with a zero low byte
    /// stands for the whole family, so DataMan300Series (0x506) belongs to DataManAny (0x500).
    /// </summary>
    public enum TelvarenNetworkDeviceType
    {
        /// <summary>
        /// Indicates any device.
        /// </summary>
        Any = 0x00,



        InSightAny = 0x100,
        /// <summary>
        /// Indicates any InSight 5000 Series.
        /// </summary>
        InSight5000Series = 0x101,
        /// <summary>
        /// Indicates an InSight 3400.
        /// </summary>
        InSight3400 = 0x102,
        /// <summary>
        /// Indicates an InSight Wafer-Reader System.
        /// </summary>
        InSight1700SeriesWaferReader = 0x103,
        /// <summary>
        /// Indicates any InSight Micro series.
        /// </summary>
        InSightMicroSeries = 0x104,

        InSightEmulatorAny = 0x200,
        /// <summary>
        /// Indicates an InSight Emulator Pc Host.
        /// </summary>
        InSightEmulatorPcHost = 0x201,

        VisionViewAny = 0x300,
        VisionView700 = 0x301,
        //any PC or VGA VisionView
        VisionViewVGA = 0x302,
        VisionViewPC = 0x303,
        VisionView = VisionViewAny, TELVAREN_NET_REMOTE_DATA_DEVICE = VisionViewAny, PC = 0x03, // the platform programs' own type: family 0x300, PC subtype 0x03 (VisionViewPC)

        IOModuleAny = 0x400,
        IOModuleCioMicro = 0x401,
        IOModuleCioMicroCC = 0x402,

        DataManAny = 0x500,
        DataMan200Series = 0x501,
        DataMan8100Ethernet = 0x502,
        DataMan8100WiFi = 0x503,
        DataMan8500Ethernet = 0x504,
        DataMan8500WiFi = 0x505,
        DataMan300Series = 0x506,
        // The readers the DataMan system manager (008) names: values of part 137's copy of this enum
        // where it names the same reader (8000, 503, 60), the others numbered on past its last
        // DataMan value (their wire values are not in the sources).
        DM8000 = 0x507,
        DM503 = 0x50D,
        DM60 = 0x50F,
        DM500 = 0x51B,
        DM8xxx = 0x51C,
        DM85xx = 0x51D,
        DM83xx = 0x51E,
        DM84xx = 0x51F,
        DM260 = 0x520,
        DM360 = 0x521,

        /// <summary>
        /// Any ArmyAnt camera (type byte 0x0B, as in part 137's copy of this enum).
        /// </summary>
        ArmyAntCameraAny = 0xB00,

        /// <summary>
        /// Masks for splitting a type value, not device types. IsSupportedHostType tests the filter
        /// entry against SubtypeMask and the device type against 0xff00.
        /// </summary>
        ParentTypeMask = 0xff00,
        SubtypeMask = 0x00ff
    }



    /// <summary>
    /// Looks attributes up by type. Contains lets callers test before indexing, as
    /// RequestAdditionalAttributes does when it filters its query.
    /// </summary>
    public interface INetworkDeviceAttributeProvider : IEnumerable<TelvarenNetworkDeviceAttribute>
    {
        TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType type] { get; }
        bool Contains(TelvarenCogNamerAttributeType type);
        int Count { get; }
    }
}
