using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cognex.Launcher.Sdk.Internal;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Provides the access rights to the locked configuration features that are part of the application.
    /// </summary>
    internal enum SolmetorInSightSecurityAccess
    {
        /// <summary>
        /// Ignore security when reading or writing to the value.
        /// </summary>
        None = -1,

        /// <summary>
        /// Allow full access to the protected feature.
        /// </summary>
        Full = 0,

        /// <summary>
        /// Allow protected access to the protected feature.
        /// </summary>
        Protected = 1,

        /// <summary>
        /// Allow no access to the protected feature.
        /// </summary>
        Locked = 2
    }

    /// <summary>
    /// Provides the auhorization level.
    /// </summary>
    [ComVisible(false)]
    internal enum AuthorizationLevel
    {
        None = 0,
        Protected = 1,
        Full = 2
    }

    /// <summary>
    /// Provides the authorization type.
    /// </summary>
    [ComVisible(false)]
    internal enum AuthorizationType
    {
        None = 0,
        ApprovalOnly = 1,
        DoubleBlind = 2
    }

    // Flags indicating the specific protection action being requested.
    /// <summary>
    /// This enumeration is used to specify the action to return access to a protected feature.
    /// </summary>
    [ComVisible(false)]
    internal enum SolmetorIPProtectAction
    {
        /// <summary>
        /// I/P feature protected status transition: Off to On.
        /// </summary>
        Set = 0,
        /// <summary>
        /// I/P feature protected status transition: On to Off.
        /// </summary>
        Clear = 1,
        /// <summary>
        /// I/P feature protected status transition: On to Off, preserving On state in a "cache". Will happen
        /// automatically only when Job changes, or Sensor power cycles.
        /// </summary>
        TempEditStart = 2,
        /// <summary>
        /// I/P feature protected status transition: from edit back to the cached On state.
        /// </summary>
        TempEditEnd = 3
    };

    /// <summary>
    /// Used by I/O error alert dials
    /// </summary>
    [ComVisible(false)]
    internal enum SolmetorIOStatus
    {
        None = 0,
        OK = 1,
        Faulted = 2
    };

    //---------------------------------------------------------------
    // Miscellaneous Enums
    //---------------------------------------------------------------

    /// <summary>
    /// Provides the flags for Digital I/O modules.
    /// </summary>
    [Flags]
    internal enum SolmetorDioFlags
    {
        /// <summary>
        /// This is a flag value; test it with HasFlag or a bitwise AND, because None is 0.
        /// </summary>
        SupportsStrobe = 1,
        None = 0
    }

    /// <summary>
    /// Specifies the strobe start position type.
    /// </summary>
    [Guid("50FF081D-A50F-4511-95E6-6EBB9FF14ED6")]
    public enum SolmetorStrobeStartPositionType
    {
        /// <summary>
        /// This value specifies that the strobe will start at the time of acquisition start.
        /// </summary>
        AcquisitionStart = 0,

        /// <summary>
        /// This value specifies that the strobe will start at the time of camera trigger.
        /// </summary>
        CameraTrigger = 1
    }

    /// <summary>
    /// Provides values for the output signal type.
    /// </summary>
    [Guid("F2D8AB33-C081-4D50-A1D4-5F69EA4C5CF0")]
    public enum SolmetorOutputListType
    {
        /// <summary>
        /// This value specifies that no the output signal is unknown.
        /// </summary>
        Unknown = -2,

        /// <summary>
        /// This value specifies that the output device's feature is not supported.
        /// </summary>
        Unsupported = -1,

        /// <summary>
        /// This value specifies A group output.
        /// </summary>
        GroupA = 0,

        /// <summary>
        /// This value specifies B group output with lightcontrol support.
        /// </summary>
        GroupBIncludingLightControl = 1,

        /// <summary>
        /// This value specifies B group except strobe (for Windows 1410 Digital I/O Module)
        /// </summary>
        GroupBExceptStrobe = 3,

        /// <summary>
        /// This value specifies B group
        /// </summary>
        GroupB = 4,

        /// <summary>
        /// This value specifies B group including lifeline (for Windows 1410 Digital I/O Module with CIO software version >=1.2.0)
        /// </summary>
        GroupBIncludingLifeline = 5,

        /// <summary>
        /// This value specifies an output that can be associated with an encoder
        /// </summary>
        EncoderSupport = 6,

        /// <summary>
        /// This value specifies an output that can be associated with a serial port
        /// </summary>
        SerialSupport = 7,

        /// <summary>
        /// This value specifies A group output list (only for backward compatibility with I/O modules
        /// with CIO software version 1.0.x and 1.1.x)
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        List1A = 0,

        /// <summary>
        /// This value specifies B group output list including light control (only for backward compatibility with
        /// I/O modules with CIO software version 1.0.x and 1.1.x)
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        List1B = 1,

        /// <summary>
        /// This value specifies B group output list (only for backward compatibility with I/O modules
        /// with CIO software version 1.0.x and 1.1.x)
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        List1 = 3,

        /// <summary>
        /// This value specifies B group output list excepting light control
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        List1BNoLightControl = 4
    }

    /// <summary>
    /// Provides values for host type.
    /// </summary>
    [Guid("1B0AA780-CC95-4C9E-8FF7-6D135D16D6C6")]
    public enum SolmetorHostType
    {
        Server = 0,
        Unknown = 1,
        HostTableEntry = 2,
        InSightEmulator = 3,
        InSightSensor = 4,
        Browser = 5,
        /// <summary>
        /// PC has the same value as InSightEmulator, so a value of 3 may be shown as either name.
        /// </summary>
        [Obsolete("InSightEmulator should be used instead")]
        PC = SolmetorHostType.InSightEmulator
    }

    /// <summary>
    /// Provides values for communications protocol.
    /// </summary>
    public enum SolmetorProtocols
    {
        Any = 0,
        TCP = 1,
        UDP = 2,
        None = -1
    }

    /// <summary>
    /// Provides values for host subype.
    /// </summary>
    [Guid("D3969C65-B35A-4F95-B608-C15563CF81FF"), Flags]
    public enum SolmetorHostSubtype
    {
        Unknown = 0,
        InSightGeneric = 0x100,
        InSight5000Series = 0x101,
        InSight3400 = 0x102,
        InSight1700SeriesWaferReader = 0x103,
        InSightMicroSeries = 0x104,
        InSightEZSeries = 0x105,
        InSightAdvantageEngineSeries = 0x106,
        InSightMicro1000LR = 0x107,
        InSight500Series = 0x108,
        /// <summary>
        /// Several names share a number (0x108, and three names on 0x112), so the name cannot tell
        /// those models apart.
        /// </summary>
        InSightHummingBird = 0x108,
        InSight7000Series = 0x109,
        InSightReserved1 = 0x10A,
        InSightReserved2 = 0x10B,
        InSightDRAVEVIOSeries = 0x10C,
        InSight7000EZSeries = 0x10D,
        InSightMotoSightSeries = 0x10F,
        InSight8200Series = 0x112,
        InSight8400Series = 0x112,
        InSight8405 = 0x112,
        InSight2000Series = 0x113,
        InSightEmulatorGeneric = 0x200,
        InSightEmulatorPcHost = 0x201,
        VisionViewGeneric = 0x300,
        VisionView700 = 0x301,
        VisionViewVGA = 0x302,
        VisionViewPC = 0x303,
        VisionView700A = 0x304,
        VisionViewCE = 0x310,
    }

    /// <summary>
    /// Provides values for serial communications baud rate.
    /// </summary>
    [Guid("5F294117-EF88-4440-9444-E7DA3CB30D8A")]
    public enum SolmetorBaudRate
    {
        Baud1200 = 1200,
        Baud2400 = 2400,
        Baud4800 = 4800,
        Baud9600 = 9600,
        Baud19200 = 19200,
        Baud38400 = 38400,
        Baud57600 = 57600,
        Baud115200 = 115200
    }

    /// <summary>
    /// Provides values for parity.
    /// </summary>
    [Guid("7D63E0BC-DBE7-4494-A1B5-B07749DC6DAE")]
    public enum SolmetorParity
    {
        /// <summary>
        /// Parity values are separate single bits (0x100, 0x200, 0x400).
        /// </summary>
        None = 0x100,
        Odd = 0x200,
        Even = 0x400
    }

    /// <summary>
    /// Provides values for stop-bits.
    /// </summary>
    [Guid("F0A92E04-52CC-469C-AD63-BAE1C68918C8")]
    public enum SolmetorStopBits
    {
        Bits1 = 1,
        /// <summary>
        /// Bits2 is 4, so these values are codes rather than stop-bit counts.
        /// </summary>
        Bits2 = 4
    }

    /// <summary>
    /// Provides values for data-bits.
    /// </summary>
    [Guid("632018E7-699B-45D8-B076-05CF4A44DEDA")]
    public enum SolmetorDataBits
    {
        /// <summary>
        /// Bits7 has the value 4, not 7, so the number is a code and not a bit count; do not use it
        /// as a count.
        /// </summary>
        Bits7 = 4,
        Bits8 = 8
    }

    /// <summary>
    /// Provides the feature family for an In-Sight system.
    /// </summary>
    [Guid("D43C8E13-56AA-4C66-8629-BB2E18D0A621")]
    public enum SolmetorInSightFeatureFamily
    {
        None = 0,
        /// <summary>
        /// LR is 1 and OcrOnly is 2, because implicit values continue from None = 0.
        /// </summary>
        LR,
        OcrOnly
    }

    /// <summary>
    /// Provides values for serial communications handshaking.
    /// </summary>
    [Guid("6C25E593-B666-4332-BA77-140F2701F0EB")]
    public enum SolmetorHandshake
    {
        None = 0,
        /// <summary>
        /// XonXoff is 2 and Hardware is 1, which is not the order they are declared in.
        /// </summary>
        XonXoff = 2,
        Hardware = 1
    }

    /// <summary>
    /// Defines a subset of the I/O device's behavior, used to mean more specific things at Send and Receive time.
    /// </summary>
    [Guid("7F672554-E7FA-445B-9794-1A002FA6FCF5")]
    public enum SolmetorInputType
    {
        UserData = 0,
        /// <summary>
        /// The following members count up from UserData = 0, so inserting a member in the middle
        /// shifts the values after it.
        /// </summary>
        EventTrigger,
        JobIdNumber,
        OnlineOffline,
        AcquisitionTrigger,
        JobLoadSwitch,
        TrackingPulse,
        Encoder,
        SerialRX,
    }

    // This enumeration provides values for the output pin type.
    /// <summary>
    /// This enumeration provides values for the output pin type.
    /// </summary>
    [Guid("B6017DF3-7CEB-420E-AE50-D0F41F8C12E4")]
    public enum SolmetorOutputType
    {
        /// <summary>
        /// This value specifies that the output pin should be programmed.
        /// </summary>
        Programmed = 0,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to go high.
        /// </summary>
        High = 1,

        /// <summary>
        /// This value specifies that output pin should be programmed to
        /// go low.
        /// </summary>
        Low = 2,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Acquisition Start.
        /// </summary>
        AcquisitionStart = 3,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Acquisition End.
        /// </summary>
        AcquisitionEnd = 4,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Job Processed.
        /// </summary>
        JobCompleted = 5,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal System busy.
        /// </summary>
        SystemBusy = 6,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Job load OK.
        /// </summary>
        JobLoadOK = 7,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Job load failed.
        /// </summary>
        JobLoadFail = 8,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Missed Acquisition.
        /// </summary>
        MissedAcquisition = 9,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Tracking Overrun.
        /// </summary>
        TrackingOverrun = 10,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Tracking Queue Full.
        /// </summary>
        TrackingQueueFull = 11,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal On-Line Off-Line.
        /// </summary>
        OnlineOffline = 12,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Strobe.
        /// </summary>
        Strobe = 13,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal IOModuleStandby.
        /// </summary>
        IOModuleStandby = 0x40000000 + 13,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Light Control.
        /// </summary>
        LightControl = 14,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Pass.
        /// </summary>
        Pass = 15,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to signal Fail.
        /// </summary>
        Fail = 16,

        /// <summary>
        /// This value specifies that the output pin should be programmed to
        /// output the lifeline pulse.
        /// </summary>
        Lifeline = 17,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// for Waveform.
        /// </summary>
        Waveform = 18,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to indicate encoder.
        /// </summary>
        Encoder = 19,

        /// <summary>
        /// This value specifies that the output pin should be programmed
        /// to indicate serial transmit.
        /// </summary>
        SerialTransmit = 20,

        /// <summary>
        /// Output delayed after the acquisition. No source gives the value: the next free one after
        /// SerialTransmit.
        /// </summary>
        AcquisitionDelay = 21,
    }

    /// <summary>
    /// Provides values for error detection capability.
    /// </summary>
    [Guid("33BF2E63-AD46-470F-BBF8-88BA5A65C425")]
    public enum SolmetorMode
    {
        Unused = -1,
        None = 0,
        Text = 6,
        Native = 7,
        DeviceNet = 8,
        Motoman = 9,
        Kuka = 10,

        /// <summary>
        /// A mode older firmware reported and that is read as Unused. No source gives the value:
        /// it is the first of the values left free between None and Text.
        /// </summary>
        Legacy = 1,
    }

    /// <summary>
    /// This enumeration provides values for the signal condition
    /// </summary>
    [Guid("B1F3B966-CF70-4BFF-BC6C-553D98C7F635")]
    public enum SolmetorInputSignal
    {
        /// <summary>
        /// This value specifies that the sensor should be trigger at Rising edge.
        /// </summary>
        RisingEdge = 0,

        /// <summary>
        /// This value specifies that the sensor should be trigger at Falling edge.
        /// </summary>
        FallingEdge = 1,

        /// <summary>
        /// This value specifies that the sensor should be trigger at Both rising and falling edge.
        /// </summary>
        BothEdges = 2
    }

    /// <summary>
    /// This enumeration provides values for the output trigger pulse length
    /// </summary>
    [Guid("535741F2-0D49-4AD2-9C95-0129A8E6E300")]
    public enum SolmetorOutputDelayTypeFlags
    {
        /// <summary>
        /// This value specifies that the pulse length is in acqusition count.
        /// </summary>
        AcquisitionCount = 0x00000000,

        /// <summary>
        /// This value specifies that the pulse length is in time after trigger.
        /// </summary>
        TimeAfterTrigger = 0x10000000,

        /// <summary>
        /// This value specifies that the pulse length is in encoder count.
        /// </summary>
        EncoderCount = 0x20000000
    }

    /// <summary>
    /// This enumeration provides values for the Input connector image resolution
    /// </summary>
    [Guid("848C0B30-82BF-43C8-AFA2-C8952549F01F"), Serializable]
    public enum SolmetorImageResolution
    {
        /// <summary>
        /// This value specifies 640x480 images for Kestrel.
        /// </summary>
        Default = 0,

        /// <summary>
        /// This value specifies 640x480 images for In-Sight 1XXX and 3XXX and 
        /// 1280x1024 for In-Sight 5XXX.
        /// </summary>
        Full = 1,

        /// <summary>
        /// This value specifies 320x240 images for In-Sight 1XXX and 3XXX and 
        /// 640x512 for In-Sight 5XXX.
        /// </summary>
        Half = 2,

        /// <summary>
        /// This value specifies 160x120 images for In-Sight 1XXX and 3XXX and 
        /// 320x256 for In-Sight 5XXX.
        /// </summary>
        Quarter = 4
    }

    /// <summary>
    /// This enumeration provides values for the I/O module types.
    /// </summary>
    [Guid("0DBC903B-4534-42C5-9512-8A340FE63959"), Serializable]
    public enum SolmetorIOModule
    {
        CIO_Expansion = -2,
        CIO_None = -1,
        CIO_Standard = 0,
        CIO_1450 = 1,
        CIO_1460 = 2,
        CIO_1400 = 3,
        WAGO_750_341 = 4,
        CIO_Micro = 5,
        CIO_Micro_CC = 6,
    }

    /// <summary>
    /// Defines flags used to specify connection options.
    /// </summary>
    [ComVisible(false)]
    internal enum IspConnect2Options : int
    {
        /// <summary>
        /// Specifies the language for the remote user interface.
        /// </summary>
        ForceLanguage = 1,

        /// <summary>
        /// Prevents the remote user interface from receiving updates.
        /// </summary>
        DisableIsp = 2,

        /// <summary>
        /// Causes the remote user interface to receive result set events once.
        /// </summary>
        SendResultSetOnce = 4,

        /// <summary>
        /// Causes the remote user interface to enter Liveview and postpones all result set events
        /// and application events until the GUI Ready command is received.
        /// </summary>
        LiveWithGuiReady = 8,

        /// <summary>
        /// Connects although the settings version differs. No source gives the value: it is the
        /// first bit after those the other copies of this enum name (16, 32).
        /// </summary>
        IgnoreSettingsVersion = 64,

        /// <summary>
        /// Asks the device to allow going online. No source gives the value: the bit after the one above.
        /// </summary>
        ForceOnlineEnable = 128,
    }

    /// <summary>
    /// Describes the data sets that a connected client supports or supports updates for.
    /// </summary>
    [ComVisible(false)]
    internal enum IspConnectItem : int
    {
        /// <summary>
        /// Each item is its own bit, so several items can be combined with OR.
        /// </summary>
        List = 0x0001,
        ProcGuiConst = 0x0002,
        FuncTable = 0x0004,
        ResText = 0x0008,
        ProcStatus = 0x0010,
        Settings = 0x0020,
        JobInfo = 0x0040,
        ProcView = 0x0080,
        SerialList = 0x0100,
        HostNames = 0x0200,
        IOSettings = 0x0400,
        ErrorMsgBox = 0x0800,
        ColorPalette = 0x1000,
        ConnectAck = 0x2000,
        PassFailSettings = 0x4000,
        /// <summary>
        /// 0x6FFE covers ProcGuiConst through PassFailSettings but not List (0x0001) or ConnectAck
        /// (0x2000).
        /// </summary>
        FW3XCompatible = 0x6FFE,
    }

    /// <summary>
    /// Defines flags to use in RSSP messages.
    /// </summary>
    [Flags, ComVisible(false)]
    internal enum IspFlag : int
    {

        PasteBuffer = 0x0001,

        /// <summary>
        /// Indicates that the client supports the Link database change event.
        /// </summary>
        LinkReq = 0x0002,

        /// <summary>
        /// Indicates whether the client will adhere to limit on simultaneous cell selections.
        /// </summary>
        MultipleSel = 0x0008,

        /// <summary>
        /// Requests that cell references be changed between relative and absolute.
        /// </summary>
        CellRef = 0x0010,

        /// <summary>
        /// Specifies whether a sequence will model absolute cell selections.
        /// </summary>
        AbsCellRef = 0x0020,
        /// <summary>
        /// Specifies whether a sequence will model absolute cell selections.
        /// </summary>
        CellRefMode = 0x0030,

        /// <summary>
        /// Indicates whether user-made cell selections will be limited to custom cells.
        /// </summary>
        CusomOnly = 0x0040,

        /// <summary>
        /// Indicates that the Select() command is currently being processed.
        /// </summary>
        DlgSelecting = 0x0080,

        /// <summary>
        /// Indicates that instead of waiting for the configuration dialog to prompt
        /// for cell states, the client is ready for it to continue and prompt them during
        /// the sequence.
        /// </summary>
        DlgProcReq = 0x0100,
        DlgSingleton = 0x0200,
        WizardInternal = 0x0400,

        /// <summary>
        /// Indicates that the sequence is controlled by a wizard.
        /// </summary>
        WizardMenu = 0x0800,

        /// <summary>
        /// Indicates whether a configuration cell will be selected by a Scan-Select sequence or by 
        /// a Wizard.
        /// </summary>
        WizardSeq = 0x1000,

        /// <summary>
        /// Informs the GUI that the sequence represents a Wizard and indicates whether the current cell is
        /// first in the sequence.
        /// </summary>
        WizardFirst = 0x2000,

        /// <summary>
        /// Indicates that the current sequence represents a Wizard and that the current cell is
        /// the last in the sequence.
        /// </summary>
        WizardFinish = 0x4000,

        /// <summary>
        /// Enables dialog state changes to be made for general global option state changes.  For use with
        /// MakeGuiStateChanges().
        /// </summary>
        DlgSetState = 0x10000,

        /// <summary>
        /// Controls are about to or have just responded to a selection change from an external 
        /// source.  The configuration UI should interpret this as a hint to update all of the UI 
        /// elements, regardless of how caluclation costly it may be to idenify the minimal set.
        /// </summary>
        PadEvent = 0x08000,
    }


    /// <summary>
    /// Provides values for the supported vision tools.
    /// </summary>
    [Guid("1AE26E35-C3C5-477E-90E0-5AA2C4B98B57")]
    public enum SolmetorSupportedTools
    {
        Blob = 1,
        /// <summary>
        /// The tools count up from Blob = 1; explicit values (17, 33, 36, 49, 62) restart the
        /// count, so Caliper is 18 and FeatureFamily4 is 66.
        /// </summary>
        Edge,
        Histogram,
        Symbol,
        Wafer,
        Barcode,
        CompareImage,
        Image,
        PatFind,
        Transforms,
        Geometry,
        OCV,
        Color,
        CvtIdCode,
        DefectInspect = 17,
        Caliper,
        CalibrateGrid,
        CvtPatmax = 33,
        /// <summary>
        /// CvtIdVerify is 34; 35 has no name.
        /// </summary>
        CvtIdVerify,
        WaferOCR = 36,
        WaferBarcode,
        Wafer2D,
        Reserved1 = 49,
        NotchMax,
        EasyBuilderOnly,
        SlaveOnly,
        FeatureFamily0 = 62,
        FeatureFamily1,
        FeatureFamily2,
        FeatureFamily3,
        FeatureFamily4
    }

    public enum SolmetorAuthenticationAlgorithms
    {
        None = 0,
        MD5 = 1,
        SHA1 = 2
    }

    public enum SolmetorEncryptionAlgorithms
    {
        None = 0,
        DES = 1,
        TripleDES = 2,
        AES = 3,
        Blowfish = 4
    }

    [Serializable]
    [Guid("C95B2C59-98B4-4E4F-890F-F70F9803064C")]
    public enum SolmetorColorBitDepth
    {
        /// <summary>
        /// Gray images
        /// </summary>
        D16 = 0,

        /// <summary>
        /// RGB raw images
        /// </summary>
        D24 = 1,
    }

    /// <summary>
    /// Defines setting for network link mode.
    /// </summary>
    public enum SolmetorNetworkLinkModes
    {
        /// <summary>
        /// The setting for unknown.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// The setting for auto negotiation.
        /// </summary>
        AutoNegotiation = 0,
        /// <summary>
        /// The setting for Force10Half.
        /// </summary>
        Force10Half = 100,
        /// <summary>
        ///  The setting for Force10Full.
        /// </summary>
        Force10Full = 101,
        /// <summary>
        ///  The setting for Force100Half.
        /// </summary>
        Force100Half = 102,
        /// <summary>
        ///  The setting for Force100Full.
        /// </summary>
        Force100Full = 103,
        /// <summary>
        ///  The setting for Force1000Full
        /// </summary>
        Force1000Full = 104,
    }

    public enum SolmetorEipWatchdogTimeoutActions
    {
        /// <summary>
        /// The default value corresponds to TimedOut
        /// </summary>
        TransitionToTimedOut = 0,

        /// <summary>
        /// The entire connection will be automatically removed
        /// </summary>
        AutoDelete = 1,
    }

    /// <summary>
    /// Defines service protocols.
    /// </summary>
    [Flags]
    public enum SolmetorProtocolServices
    {
        /// <summary>
        /// Configures no protocol service
        /// </summary>
        None = 0,
        /// <summary>
        /// Configures Modbus protocol service
        /// </summary>
        Modbus = 1,
        /// <summary>
        /// Configures Ethernet/IP protocol service
        /// </summary>
        EipService = 2,
        /// <summary>
        ///  Configures Profinet protocol service
        /// </summary>
        ProfiNetService = 4,
        /// <summary>
        ///  Configures PTP
        /// </summary>
        PTP = 8,
        /// <summary>
        ///  Configures MC-Protocol Scanner
        /// </summary>
        MCProtocolScanner = 16,
        /// <summary>
        /// Configures Powerlink protocol service
        /// </summary>
        Powerlink = 32,
        /// <summary>
        /// Configures IQSS
        /// </summary>
        IQSS = 64,
        /// <summary>
        /// Configures all protocol services 
        /// </summary>
        All = 127
    }
}
