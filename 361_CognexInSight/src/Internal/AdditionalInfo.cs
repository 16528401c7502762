/*
 * Defines the library's shared codes: numbers for messages exchanged with a device, bit sets for
 * result items, features and settings, codes for network device attributes and the records that
 * carry them, serial and discrete I/O settings, and the interfaces for discrete I/O lines. Nothing
 * here holds state or runs logic; the values only take effect in code that casts them, switches on
 * them or masks them. Many enums give two or more names to one value, so Enum.GetName and ToString
 * may return a name other than the one written in source. Some enums are [Flags] bit sets with
 * mask members, and others are plain codes that only look like bits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.InSight;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Codes run from -1 and 0 through a low block of 1 to 98 and a high block of 101 to 265, with
    /// unassigned gaps in both. Members past 187 are written with leading commas, and 227 to 232
    /// are listed out of numeric order. Every value is explicit, so adding a member never shifts
    /// its neighbours. Only the numbers matter, not where a member is declared.
    /// </summary>
    [ComVisible(false)]
    public enum IspMsgType
    {
        /// <summary>
        /// Enum.GetValues orders values by unsigned magnitude, so this -1 is listed last, after the
        /// largest positive code, not first.
        /// </summary>
        Disconnected = -1,
        None = 0,
        Connect = 1,
        GPDisconnect = 2,
        Copy = 3,
        GetCells = 4,
        GetCellState = 5,
        GetExpr = 6,
        GetIOState = 7,
        GetProfile = 8,
        GetValue = 9,
        File = 10,
        JobInfoUpdate = 11,
        Load = 12,
        LoadBuf = 13,
        Manual = 14,
        New = 15,
        Online = 16,
        Paste = 17,
        RunSingleInit = 18,
        RunSingleOK = 19,
        RunSingleCancel = 20,
        RunSingleChange = 21,
        RunSingleRun = 22,
        Save = 23,
        SetCellState = 24,
        SetCurrentView = 25,
        SetSettings = 26,
        SetExpr = 27,
        SetValue = 28,
        MBSelect = 29,
        SetLive = 30,
        ButtonEvent = 31,
        CheckBoxEvent = 32,
        EditFloatEvent = 33,
        EditIntEvent = 34,
        EditRegionEvent = 35,
        EditStringEvent = 36,
        ListBoxEvent = 37,
        DialogEvent = 38,
        WizardEvent = 39,
        SelectEvent = 40,
        LinkEvent = 41,

        RestoreDlgData = 42,
        SwitchCurrentView = 43,

        GetHostNames = 44,
        GetProcStatus = 45,
        RunSingleTune = 46,
        PriorityPacket = 47,

        GuiCaps = 48,

        GetOcvFont = 49,
        CmdToProc = 50,

        BifParse = 51,
        SntpSync = 52,
        SntpGetData = 53,
        SntpSetDateTime = 54,

        /// <summary>
        /// LastRequest is 55, but members up to 98 follow it, so a range test bounded by
        /// LastRequest leaves out 56 to 98.
        /// </summary>
        LastRequest = 55,

        EditCircleEvent = 56,
        EditLineEvent = 57,
        EditPointEvent = 58,

        EditAnnulusEvent = 59,
        EvCmd = 60,
        SetTag = 61,

        GetGraphics = 62,
        GetCellData = 63,

        UpdateKernelData = 64,

        EditFontModel = 65,

        ResultsQueue = 66,

        GetPolygon = 67,
        SetPolygon = 68,
        EditPolygonEvent = 69,

        GetComposite = 70,
        CompositeRegionCmd = 71,
        EditCompositeRegionEvent = 72,

        GetDefectData = 73,

        Connect2 = 74,

        ResultSetOptions = 75,

        CrcMsg = 76,

        SetIPProtect = 77,

        LineScanCmd = 78,

        ColorToolCmd = 79,

        /// <summary>
        /// 80 and 81 have no name; numbering resumes at 82 here and later skips 92.
        /// </summary>
        SetUserList = 82,
        GetOcrMaxFontData = 83,
        AuthorizationEvent = 84,

        RequestIPsecRuleList = 85,

        AuthorizeEvent = 86,

        AuthorizeChangeEvent = 87,
        OcrMaxImport = 88,
        OcrMaxExport = 89,
        EncoderCmd = 90,
        OcrMaxAutoTuneCmd = 91,
        AuthorizeChangeAdvancedEvent = 93,
        MessageFrameGP = 94,
        SheetInfoUpdate = 95,
        JobServerPathReq = 96,
        DefaultRegionReq = 97,
        EditBeadPathEvent = 98,
        /// <summary>
        /// 99 and 100 are unassigned, and the second block starts at 101.
        /// </summary>
        Arc = 101,
        Chain = 102,
        Circle = 103,
        CopyData = 104,
        Cross = 105,
        DialogBackupData = 106,
        DialogData = 107,
        WizardData = 108,
        EdgePro = 109,
        EmptyRange = 110,
        Expr = 111,
        FileList = 112,
        Fix = 113,
        FuncDescr = 114,
        FuncTable = 115,
        Hist = 116,
        Line = 117,
        MessageBox = 118,
        Offset = 119,
        Point = 120,
        Poly = 121,
        ProfileInit = 122,
        Profile = 123,
        ProfileComplete = 124,
        Region = 125,
        Response = 126,
        Text = 130,
        Annulus = 131,
        FourSide = 132,
        Image = 134,
        Live = 136,
        ResText = 137,
        JobInfo = 138,
        Settings = 139,
        Status = 140,
        CurrentCellState = 141,
        ConnectAck = 142,
        FirmwareAck = 144,
        LinkReq = 145,
        /// <summary>
        /// Cell kinds run from 146 to 166 with 150 unassigned; 167 is skipped before the three Arg
        /// codes 168 to 170.
        /// </summary>
        CellEmpty = 146,
        CellFloat = 147,
        CellInteger = 148,
        CellString = 149,
        CellFormula = 151,
        CellButton = 152,
        CellChart = 153,
        CellCheckBox = 154,
        CellColorLabel = 155,
        CellEditFloat = 156,
        CellEditInt = 157,
        CellEditRegion = 158,
        CellEditString = 159,
        CellListBox = 160,
        CellMultiStatus = 161,
        CellStatus = 162,
        CellDialog = 163,
        CellWizard = 164,
        CellSelect = 165,
        CellLink = 166,
        ArgInteger = 168,
        ArgFloat = 169,
        ArgString = 170,

        PropertySheetUpdateStart = 171,
        UpdateComplete = 172,
        LastInGroup = 173,

        SerialList = 175,
        ProcView = 176,
        HostNames = 177,
        InputChain = 178,

        DialogDataEx = 181,

        Cross2 = 183,
        ProcGuiConst = 184,

        OcvFont = 186,

        OcvFontImage = 187
        , Box = 188
        , RespFromProc = 189
        , BifResp = 190
        , SntpCurrData = 191
        , TimeZone = 192
        , CustomFunc = 193
        , CustomUpdate = 194

        , CellEditCircle = 195
        , CellEditLine = 196
        , CellEditPoint = 197

        , CellEditAnnulus = 198

        , ArgProperties = 199
        , CellStatusLight = 200
        , PatternMatch = 201
        , EvResp = 202
        , FocusMetric = 203
        , MessageBoxEx = 204
        , CellError = 205

        , InitKernelData = 206
        , BeginUpdate = 207
        , ResultsQueueData = 208

        , EvResp2 = 209

        , CompositeRegion = 210

        , PolygonData = 211

        , CellEditPolygon = 212
        , Polygon = 213

        , CompositeRegionData = 214
        , CellEditComposite = 215

        , DefectData = 216

        , ColorToolData = 217

        , Image2 = 219
        , Live2 = 220
        , CapsList = 221

        , Thumbnail = 222
        , PassFail = 223
        , Crc = 224

        , LineScanResp = 225


        , Line2 = 226

        , CellEditMaskedRegion = 231
        , CellEditPolylinePath = 232
        , MaskedRegionData = 229
        , PolylinePathData = 230
        , MaskedRegion = 227
        , PolylinePath = 228

        , EdgePoints = 233

        , ExtremePoints = 234

        , DefectPoints = 235

        , Arrow = 236

        , UserList = 237

        , FilledBox = 238

        , CellEditMultiGraphics = 239


        , OcrMaxFontData = 241
        , IPsecRuleList = 242

        , AuthorizeData = 243

        , OcrMaxExportData = 244
        , TraceData = 246
        , OcrMaxCharacterImage = 247
        , EncoderRsp = 248
        , OcrMaxAutoTuneResponse = 249

        , OcrMaxAutoTuneModelImage = 250
        , OcrMaxAutoTuneExportData = 251

        , MessageFramePG = 252

        , JobOperation = 253

        , CellOcrMaxAutoTune = 254

        , FenvavelInvalidPermission = 255

        , SheetInfo = 256

        , JobServerPathResp = 257

        , DefaultRegion = 258

        , BeadPath = 259

        , BeadPathEdit = 260

        , BeadPathEditInspectionAreas = 261

        , EdgePointsEx = 262

        , BeadInspectResultData = 263

        , ToolImage = 264
        , ColorSamplePointList = 265
    }

    /// <summary>
    /// Handlers get an IspReader and an int length instead of the sender and EventArgs pair that
    /// the LinkEventHandler, MessageSentEventHandler and similar delegates here use.
    /// </summary>
    [ComVisible(false)]
    public delegate void IspPacketEventHandler(IspReader reader, int len);

    /// <summary>
    /// RqShortStatus and the members above it are distinct bits from 0x01 to 0x80. The type has no
    /// [Flags] attribute, so ToString on a combination such as 0x03 prints "3", not joined names.
    /// FW3XCompatible, 0x8F, is Image, Graphics, CellText, ProcessedImage and RqShortStatus
    /// (0x01+0x02+0x04+0x08+0x80) and leaves out the three cell bits 0x10, 0x20 and 0x40. All,
    /// 0xFF, sets all eight.
    /// </summary>
    [ComVisible(false)]
    public enum IspResultItem
    {
        Image = 0x01,
        Graphics = 0x02,
        CellText = 0x04,
        ProcessedImage = 0x08,
        CellValue = 0x10,
        CellExpression = 0x20,
        CellGraphics = 0x40,

        RqShortStatus = 0x80,

        FW3XCompatible = 0x8F,
        All = 0xFF,
    }

    /// <summary>
    /// Standard sender and arguments pattern, carrying a LinkEventArgs.
    /// </summary>
    [ComVisible(false)]
    public delegate void LinkEventHandler(object sender, LinkEventArgs e);

    /// <summary>
    /// Buttons take one bit each from 0x01 to 0x40. None is the empty set, so HasFlag(None) is true
    /// for any value. Ok is a second name for OK (1), so ToString of 1 may print either name.
    /// </summary>
    [Flags(), ComVisible(false)]
    public enum MessageBoxFlags
    {
        OK = 0x0001,
        Cancel = 0x0002,
        Yes = 0x0004,
        No = 0x0008, Retry = 0x0010, Ignore = 0x0020,
        // Names the display's message box uses: no button yet, OK, and the reply that a
        // PlaySound request was handled (it leaves the message box open).
        None = 0, Ok = OK, WAV = 0x0040,
    };

    /// <summary>
    /// Carries only the message code, with no sender or arguments object.
    /// </summary>
    [ComVisible(false)]
    public delegate void MessageReceivedHandler(IspMsgType msgType);

    [ComVisible(false)]
    public delegate void MessageSentEventHandler(object sender, MessageSentEventArgs e);

    /// <summary>
    /// Internal, so only this assembly can declare fields or events of this delegate type.
    /// </summary>
    [ComVisible(false)]
    internal delegate void MsgWaiterProgressRequestedHandler(object sender,
        MsgWaiterProgressRequestedEventArgs e);

    /// <summary>
    /// Sub-commands run 0 to 20 in order. OpenPropertySheet is not a new code but another name for
    /// AutoTuneClickEvent (19), so a switch cannot have case labels for both.
    /// </summary>
    internal enum OcrMaxAutoTuneSubCommands
    {
        StartAutoTuneMode = 0,
        AutoSegment = 1,
        AutoTune = 2,
        ShowAutoSegmentGraphics = 3,
        DeleteRecord = 4,
        GetRecordCurrentGraphics = 5,
        GetRecordModelGraphics = 6,
        ExitAutoTuneMode = 7,
        AutoTuneWithManualRegions = 8,
        ExportData = 9,
        ImportData = 10,
        SetAutoTuneParameters = 11,
        AddRecord = 12,
        UpdateRecord = 13,
        GetAutoTuneSettings = 14,
        GetDiagnosticData = 15,
        Cancel = 16,
        GetOcrMaxSettingsExpression = 17,
        GetOcrMaxInspectionImage = 18,
        AutoTuneClickEvent = 19,
        AutoTuneDialogState = 20, OpenPropertySheet = AutoTuneClickEvent,
    }

    /// <summary>
    /// Three states, 0 to 2. Mixed and MixedState are extra names for SomeEnabled (2), so a
    /// comparison with any of the three names matches the other two as well.
    /// </summary>
    [ComVisible(false)]
    public enum OcvCharacterEnableState
    {
        /// <summary>
        /// None of the CharacterData classes are enabled
        /// </summary>
        AllDisabled = 0,
        /// <summary>
        /// All of the CharacterData classes are enabled
        /// </summary>
        AllEnabled,
        /// <summary>
        /// 1 or more CharacterData class are enabled
        /// </summary>
        SomeEnabled,
        Mixed = SomeEnabled,
        MixedState = SomeEnabled,
    }

    [ComVisible(false)]
    public enum OcvFontPolarity
    {
        DarkOnLight,
        LightOnDark,
    }

    /// <summary>
    /// Carries a COM GUID instead of ComVisible(false), so COM clients see this enum under that
    /// identifier and its numeric values; changing a value changes what they receive. The other
    /// GUID-tagged enums below follow the same rule.
    /// </summary>
    [Guid("8632ED28-7A1C-4947-AFAD-2F03D1D21B43")]
    public enum OutputNameListMode
    {
        Default = 0,
        OpcNames = 1,
        NonOpcNames = 2,
    }

    /// <summary>
    /// NoRun is 0, so default(ProfileItemType) and an unset field read as NoRun.
    /// </summary>
    [ComVisible(false)]
    public enum ProfileItemType
    {
        NoRun = 0,
        Invalid,
        Numeric,
        Other,
    }

    /// <summary>
    /// Two disjoint ranges, 0 to 17 ending at LastGP and 1000 to 1007 ending at LastPG, so a
    /// value's range alone tells which group it is in. Invalid and Empty share -1, outside both
    /// ranges.
    /// </summary>
    [ComVisible(false)]
    internal enum RQMessageType
    {
        Empty = -1,
        Invalid = Empty,
        Event = 0,
        SendSlot = 1,
        AppendData = 2,
        DeleteSlot = 3,
        DeleteAll = 4,
        WatchCell = 5,
        SendStatus = 6,
        SendThumb = 7,
        StatusThumb = 8,
        DisableIspMsg = 9,
        Setup = 10,
        SetupOpt = 11,
        Destroy = 12,
        SetupProcSet = 13,
        FreezeQueue = 14,
        ShortStatus = 15,
        SetRejectAction = 16,
        LastGP = 17,
        MsgBegin = 1000,
        MsgEnd = 1001,
        NewItem = 1002,
        SendStatusResp = 1003,
        SendThumbResp = 1004,
        StatusThumbResp = 1005,
        ShortStatusResp = 1006,
        LastPG = 1007,
    }

    /// <summary>
    /// Same shape as System.Func&lt;TArg, TResult&gt; but with the type parameters in the opposite
    /// order. Delegate types are not convertible to one another even with matching signatures, so a
    /// Func must be wrapped to pass as a ResultFunc.
    /// </summary>
    public delegate TResult ResultFunc<TResult, TArg>(TArg arg);

    /// <summary>
    /// Standard sender and arguments pattern, carrying a SolmetorResultsQueueChangedEventArgs.
    /// </summary>
    [ComVisible(false)]
    public delegate void ResultsQueueChangedEventHandler(object sender, SolmetorResultsQueueChangedEventArgs e);

    /// <summary>
    /// Numbering starts at 1, so 0, which includes default(ResultsQueueMsg), has no name.
    /// </summary>
    [ComVisible(false)]
    public enum ResultsQueueMsg
    {
        SlotRequestComplete = 1,
        DeleteResultComplete,
        ClearQueueComplete,
        DisableMessagesComplete,
        FreezeQueueComplete,
        QueuedResultsChanged,
        SettingsChanged,
        StatusChanged,
    }

    /// <summary>
    /// Without an access modifier the enum is internal. Its values are powers of two from 2 to
    /// 16384, with 1 unused, and combine with | even without [Flags]. FAST_ENCRYPTION and
    /// LEGACY_ENCRYPTION reuse 32 and 64, the values of INSERT and REMOVE, so a mask test for one
    /// succeeds for the other and ToString may print either name.
    /// </summary>
    enum SaveType
    {
        COUNTONLY = 2,
        COPY = 4,
        CUT = 8,
        CLEAR = 16,
        INSERT = 32,
        REMOVE = 64,
        DIALOG = 128,
        LOCK = 256,
        CTAGONLY = 512,
        NOCTAG = 1024,
        NOSYMTAG = 2048,
        EXPORT = 4096,
        /// <summary>
        /// 8192 is BACKUP (a copy kept for undo, the cells stay). JOB sits at 16384.
        /// </summary>
        BACKUP = 8192,
        JOB = 16384,
        FAST_ENCRYPTION = 32,
        LEGACY_ENCRYPTION = 64

    }

    /// <summary>
    /// Two directions, 0 and 1; LowMiddleCutOff is the default value.
    /// </summary>
    [Guid("F43E0E61-4BB0-4FFF-B08D-7F07B16CEEBC")]
    public enum ScoringMethodDirection
    {
        LowMiddleCutOff = 0,
        HighOuterCutOff = 1,
    }

    /// <summary>
    /// EditorBrowsable(Never) and Browsable(false) hide the enum from IntelliSense listings and
    /// from property grids, but it stays public and usable. Omit is 0 and is the default.
    /// </summary>
    [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public enum SheetToStringOptions
    {
        Omit,
        Name,
        Index
    }

    /// <summary>
    /// Implicit values 0 to 3, with Horizontally as the default.
    /// </summary>
    [ComVisible(false)]
    public enum ShiftCells
    {
        Horizontally,
        Vertically,
        EntireRow,
        EntireColumn,
    }

    /// <summary>
    /// Standard sender and arguments pattern, carrying an UndoEventArgs.
    /// </summary>
    [ComVisible(false)]
    public delegate void UndoEventHandler(object sender, UndoEventArgs e);

    /// <summary>
    /// Explicit values 0 to 5; Reset is 0 and so the default.
    /// </summary>
    [Guid("C33D3378-F6DE-489C-92C7-9B64CA10B74D")]
    public enum UndoEventType
    {
        Reset = 0,
        PushStack = 1,
        PopStack = 2,
        Add = 3,
        Redo = 4,
        Undo = 5
    };
}

namespace Cognex.InSight.Net
{
    /// <summary>
    /// Light control kinds run 0 to 12 with no gaps; None is 0.
    /// </summary>
    [Guid("97213A74-8164-4C4A-A6A4-FAB428C41A74")]
    public enum SolmetorLightControlType
    {
        None = 0,
        i4CH = 1,
        Wafer = 2,
        Ring = 3,
        i5000 = 4,
        IDEngine = 5,
        WaferExt = 6,
        /// <summary>
        /// Obsolete without a message, so each use gets a build-time obsolete warning but still
        /// works. Value 7 stays taken, so stored values keep mapping to this name.
        /// </summary>
        [Obsolete]
        HummingBird = 7,
        IS7000 = 8,
        AT70 = 9,
        ISAE62 = 10,
        IS2000 = 11,
        IS2000Mini = 12
    }

    /// <summary>
    /// IPRequest is 1 and the implicit members follow to Identify at 6, with Remove set to 7.
    /// Nothing is skipped, and 0 has no name.
    /// </summary>
    [Guid("10F2E714-15C3-4DD2-8A20-0AC98B3447C1")]
    public enum SolmetorNetworkMonitorCommand
    {
        IPRequest = 1,
        SetNetwork,
        FactoryReset,
        Flash,
        Hello,
        Identify, Remove = 7
    }

    /// <summary>
    /// VersionMask 0x3 covers Version3 and Version4, and LocationMask 0x700 covers InSubnet,
    /// OutOfSubnet and RemoteSubnets; UnsupportedDevices stands alone at 0x10000. Example: for
    /// 0x102, masking with VersionMask gives 0x2 (Version4) and masking with LocationMask gives
    /// 0x100 (InSubnet). Because the masks are members, ToString of 0x3 prints VersionMask.
    /// </summary>
    [Flags(), Guid("C3673C6B-A8B0-4CF3-B660-68D813A291EF")]
    public enum SolmetorNetworkMonitorScope
    {
        None = 0,
        Version3 = 0x1,
        Version4 = 0x2,
        VersionMask = 0x3,
        InSubnet = 0x100,
        OutOfSubnet = 0x200,
        RemoteSubnets = 0x400,
        LocationMask = 0x700,
        UnsupportedDevices = 0x10000
    }

    /// <summary>
    /// One bit per feature, from 0x1 to 0x10, so any subset combines with |.
    /// </summary>
    [Flags(), Guid("8C918DF2-991A-40A4-8686-DD091A870329")]
    public enum SolmetorSupportedFeatures
    {
        None = 0,
        OPC = 0x1,
        AutoExposure = 0x2,
        MasterSlave = 0x4,
        Terminal = 0x8,
        LocalStorage = 0x10
    }
}

namespace Cognex.InSight.Net.Attributes
{
    /// <summary>
    /// Legacy is 0, meaning no bits set. Enum.HasFlag(Legacy) is true for every value, so testing
    /// for Legacy needs == Legacy. The other members are single bits from 0x1 to 0x400.
    /// </summary>
    [Flags()]
    internal enum FenvavelSettings
    {
        Legacy = 0,
        Advanced = 0x1,
        NativeEnabled = 0x2,
        FTPEnabled = 0x4,
        sFIPEnabled = 0x8,
        OPCChannelEnabled = 0x10,
        IPSecEnabled = 0x20,
        HttpsEnabled = 0x40,
        SecureSupported = 0x80,
        Secure = 0x100,
        SshEnabled = 0x200,
        SFtpEnabled = 0x400
    }

    /// <summary>
    /// Attribute types run 0 to 28 in order. CogNamerRecordType uses the same names with other
    /// numbers: DeviceType is 0 here and 32 there, ApplicationId is 27 here and 46 there, and the
    /// three Fenvavel members come in a different relative order. A cast between the two enums
    /// therefore lands on the wrong member, so conversion must go by name or by an explicit table.
    /// </summary>
    internal enum SolmetorNetworkDeviceAttributeType
    {
        DeviceType = 0,
        MacAddress = 1,
        IpAddress = 2,
        NetworkSettings = 3,
        HostName = 4,
        ModelNumber = 5,
        SerialNumber = 6,
        SoftwareVersion = 7,
        Description = 8,
        GroupName = 9,
        OrderingNumber = 10,
        Services = 11,
        LanguageId = 12,
        Comments = 13,
        InSightFupVersion = 14,
        InSightSecurityBits = 15,
        InSightSupportedFeatures = 16,
        MasterDeviceConfiguration = 17,
        SlaveDeviceConfiguration = 18,
        FenvavelAddress = 19,
        FenvavelAddressSecondary = 20,
        FenvavelSettings = 21,
        InSightHardwareType = 22,
        InSightHardwarePartNumber = 23,
        InSightNumberOfSupportedCameras = 24,
        InSightMultiCameraInfo = 25,
        InSightLightControl = 26,
        ApplicationId = 27,
        Unknown = 28
    }

    /// <summary>
    /// Any is 0, so an unset device type reads as Any.
    /// </summary>
    internal enum SolmetorNetworkDeviceType
    {
        Any = 0,
        InSight = 1,
        InSightEmulator = 2,
        VisionView = 3,
        IoModule = 4
    }

    /// <summary>
    /// The read side of a set of device attributes keyed by type: enumeration yields the
    /// attributes, Count gives their number and the indexer fetches one by type. The interface does
    /// not state what the indexer does for an absent type, so callers can test with Contains first.
    /// </summary>
    internal interface INetworkDeviceAttributeProvider : IEnumerable<SolmetorNetworkDeviceAttribute>
    {
        bool Contains(SolmetorNetworkDeviceAttributeType type);
        int Count {
            get;
        }
        SolmetorNetworkDeviceAttribute this[SolmetorNetworkDeviceAttributeType type] {
            get;
        }
    }
}

namespace Cognex.InSight.Net.Internal
{
    /// <summary>
    /// Two application ids, with Normal as 0 and the default.
    /// </summary>
    internal enum ApplicationIdDefines
    {
        Normal = 0,
        FailSafe = 1
    }

    /// <summary>
    /// Record codes fall in three blocks, 0 to 4, 32 to 46 and 64 to 76, plus Unknown at 65535, the
    /// largest value that fits in 16 bits. 5 to 31 and 47 to 63 have no names.
    /// </summary>
    internal enum CogNamerRecordType
    {
        None = 0,
        KnownSystems = 1,
        Credentials = 2,
        TransactionId = 3,
        AcknowledgeKey = 4,
        DeviceType = 32,
        MacAddress = 33,
        HostName = 34,
        IpAddress = 35,
        NetworkSettings = 36,
        ModelNumber = 37,
        SerialNumber = 38,
        SoftwareVersion = 39,
        Description = 40,
        GroupName = 41,
        OrderingNumber = 42,
        Services = 43,
        LanguageId = 44,
        Comments = 45,
        ApplicationId = 46,
        InSightFupVersion = 64,
        InSightSecurityBits = 65,
        InSightSupportedFeatures = 66,
        MasterDeviceConfiguration = 67,
        SlaveDeviceConfiguration = 68,
        FenvavelSettings = 69,
        FenvavelAddress = 70,
        FenvavelAddressSecondary = 71,
        InSightHardwareType = 72,
        InSightHardwarePartNumber = 73,
        InSightNumberOfSupportedCameras = 74,
        InSightMultiCameraInfo = 75,
        InSightLightControl = 76,
        Unknown = 65535
    }
}

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Three algorithms, with None as 0 and the default.
    /// </summary>
    [Guid("59087055-7CB3-4EC4-AD85-3592E9043566")]
    public enum SolmetorAuthenticationAlgorithms
    {
        None = 0,
        MD5 = 1,
        SHA1 = 2
    }

    /// <summary>
    /// Each value equals its rate, so (int)Baud9600 is 9600 and a cast from an int rate gives the
    /// member back. An unlisted rate such as 14400 still casts without error, to an unnamed value.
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
    /// D16 and D24 are 0 and 1, so (int)D24 is 1, not 24; the bit depth has to be mapped from the
    /// name.
    /// </summary>
    [Guid("C95B2C59-98B4-4E4F-890F-F70F9803064C"), Serializable()]
    public enum SolmetorColorBitDepth
    {
        D16 = 0,
        D24 = 1,
    }

    /// <summary>
    /// Bits8 is 8 but Bits7 is 4, so the value cannot be used as the bit count.
    /// </summary>
    [Guid("632018E7-699B-45D8-B076-05CF4A44DEDA")]
    public enum SolmetorDataBits
    {
        Bits7 = 4,
        Bits8 = 8
    }

    /// <summary>
    /// All, 0x7, is the union of the three support bits. The enum is internal even though it
    /// carries a GUID.
    /// </summary>
    [Flags(), Guid("BEC0D90E-FB75-4EF5-8C50-40DCFE625EF7")]
    internal enum SolmetorDioFlags
    {
        None = 0,
        SupportsStrobe = 0x1,
        SupportsBiDirect = 0x2,
        SupportsTriColorLED = 0x4,
        All = 0x7
    }

    /// <summary>
    /// The underlying type is byte. An unchecked cast from a larger int keeps only the low byte, so
    /// 256 becomes Input (0).
    /// </summary>
    [Guid("EA7DB8D6-3503-4451-AB37-4C0C9BFD02A4")]
    public enum SolmetorDioLineDirection : byte
    {
        Input = 0,
        Output = 1
    }

    /// <summary>
    /// Byte-based like the line direction, with three values from 0 to 2.
    /// </summary>
    [Guid("5B092713-7742-4822-9631-E3775979DC12")]
    public enum SolmetorDioTriColorType : byte
    {
        OffGreen = 0,
        OffRed = 1,
        RedGreen = 2
    }

    /// <summary>
    /// Unknown is -1, below the two defined actions 0 and 1.
    /// </summary>
    [Guid("2A0C7D74-6519-4DAB-B6DE-67143D36D986")]
    public enum SolmetorEipWatchdogTimeoutActions
    {
        TransitionToTimedOut = 0,
        AutoDelete = 1,
        Unknown = -1
    }

    /// <summary>
    /// Five algorithms, 0 to 4, with None as 0.
    /// </summary>
    [Guid("050489CA-4DC6-4EA2-8E91-BBA45C3324E8")]
    public enum SolmetorEncryptionAlgorithms
    {
        None = 0,
        DES = 1,
        TripleDES = 2,
        AES = 3,
        Blowfish = 4
    }

    /// <summary>
    /// Three handshake modes, 0 to 2, with None as 0.
    /// </summary>
    [Guid("6C25E593-B666-4332-BA77-140F2701F0EB")]
    public enum SolmetorHandshake
    {
        None = 0,
        Hardware = 1,
        XonXoff = 2
    }

    /// <summary>
    /// The codes are sequential, not bits, despite [Flags]. They form blocks 0x100 to 0x11B, 0x200
    /// to 0x201 and 0x300 to 0x310, each opened by a Generic member, so value &amp; 0xFF00 gives
    /// that member: 0x104 &amp; 0xFF00 is 0x100, InSightGeneric. For a code that isn't defined,
    /// Flags formatting may print a combination of names or a number.
    /// </summary>
    [Flags(), Guid("D3969C65-B35A-4F95-B608-C15563CF81FF")]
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
        /// <summary>
        /// InSight500Series and InSightHummingBird are both 264 (0x108), written in decimal among
        /// hex neighbours; InSightVS80Series, 280, is 0x118.
        /// </summary>
        InSight500Series = 264,
        InSightHummingBird = 264,
        InSight7000Series = 0x109,
        InSightReserved1 = 0x10A,
        InSightReserved2 = 0x10B,
        InSightDRAVEVIOSeries = 0x10C,
        InSightEZ700Series = 0x10D,
        InSightVCSeries = 0x10E,
        InSightMotoSightSeries = 0x10F,
        InSight8000Series = 0x112,
        InSight2000Series = 0x113,
        InSight7000G2Series = 0x114,
        InSight9000Series = 0x115,
        InSightVS20Series = 0x116,
        InSightVS70Series = 0x117,
        InSightVS80Series = 280,
        InSightGss2000 = 0x119,
        InSightGss8000 = 0x11A,
        InSight8500Series = 0x11B,
        /// <summary>
        /// The short names the explorer's emulator table uses, each the subtype ParseSystemSubtype gives
        /// its models.
        /// </summary>
        Insight = InSight5000Series,
        Wafer = InSight1700SeriesWaferReader,
        IM = InSightMicro1000LR,
        In1400 = InSightMicroSeries,
        InSightEZ = InSightEZSeries,
        InSightEZ700 = InSightEZ700Series,
        InAdvant = InSightAdvantageEngineSeries,
        Ring = InSight7000Series,
        InSight7000 = InSight7000Series,
        Yaskawa = InSightMotoSightSeries,
        IS81 = InSight8000Series,
        IS85 = InSight8500Series,
        InSight2000 = InSight2000Series,
        InSight9000 = InSight9000Series,
        VisionSensorMelvirix = InSightVS20Series,
        VisionSensorMelvirix7 = InSightVS70Series,
        VisionSensorMelvirix8 = InSightVS80Series,
        InSightEmulatorGeneric = 0x200,
        InSightEmulatorPcHost = 0x201,
        VisionViewGeneric = 0x300,
        VisionView700 = 0x301,
        VisionViewVGA = 0x302,
        VisionViewPC = 0x303,
        VisionView700A = 0x304,
        VisionViewCE = 0x310
    }

    /// <summary>
    /// Distinct values run 0 to 14. PC shares 3 with InSightEmulator, and Emulator, Emulated,
    /// NetDevice and SOLMETOR repeat 3 and 4, so a switch can use only one name per value and
    /// ToString may print any of them.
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
        /// The false argument makes uses warn with this text rather than fail to build. As an alias
        /// of 3, it compares equal to InSightEmulator.
        /// </summary>
        [Obsolete("InSightEmulator should be used instead", false)]
        PC = 3,
        /// <summary>
        /// An older vision host, which the display's file dialog shows with its own icon and file
        /// name rules.
        /// </summary>
        OptiVisionv1 = 6,
        /// <summary>An FTP server listed in the explorer's network (value not in the sources: the next free one).</summary>
        FtpServer = 7,
        /// <summary>A host of an older explorer, whose HMI connection is not known (value not in the sources: the next free one).</summary>
        OldExplorer = 8,
        Serial = 9, // value not in the sources: the next free one
        Mobile = 10, // value not in the sources: the next free one
        // Names of the EZ-Builder view (140) for the same hosts.
        Emulator = InSightEmulator, Emulated = InSightEmulator, NetDevice = InSightSensor, SOLMETOR = InSightSensor,
        // Client..LeopardOrDragonfly (140): values not in the sources: the next free ones
        Client = 11, Disconnected = 12, In5100 = 13, LeopardOrDragonfly = 14
    }

    /// <summary>
    /// Values run from -2 to 19, with the two negatives ahead of CIO_Standard at 0. After
    /// BiDirectional, only Driver, ButtonFlash and Ethernet (17 to 19) add new values; the other
    /// names there repeat earlier ones, such as None at -1 and Local at 0.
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
        // value not in the sources: the next free one
        Edge = 7,
        // value not in the sources: the next free one
        Weak = 8,
        // value not in the sources: the next free one
        EthernetIPModule = 9,
        // value not in the sources: the next free one
        ProfinetModule = 10,
        // value not in the sources: the next free one
        ModbusModule = 11,
        // value not in the sources: the next free one
        CurrentSinkSafetyOne = 12,
        // value not in the sources: the next free one
        CurrentSourceSafetyOne = 13,
        // value not in the sources: the next free one
        DirectEthernetIOAndFiringLogic = 14,
        // value not in the sources: the next free one
        Discrete16Outputs = 15,
        // value not in the sources: the next free one
        BiDirectional = 16,
        // The EZ-Builder view (140) names the CC-Link I/O module so; Driver: value not in the sources: the next free one
        CcLinkIOModule = CIO_Micro_CC, Driver = 17,
        // The EZ-Builder view (140) labels this module's lines too; value not in the sources: the next free one
        ButtonFlash = 18,
        // The discrete I/O dialog's (332) names, by the module texts it shows for them (Local: Standard, Expansion: CIO-1450,
        // Wago750_352: CIO-1400, WagoDIN: WAGO 750-341, CognexOne: CIO-Micro); Ethernet: value not in the sources: the next free one
        None = CIO_None, Local = CIO_Standard, Expansion = CIO_1450, Expansion1460 = CIO_1460, Wago750_352 = CIO_1400, WagoDIN = WAGO_750_341,
        CognexOne = CIO_Micro, CognexOneCC = CIO_Micro_CC, Ethernet = 19
    }

    /// <summary>
    /// Full, Half, Quarter and Eighth are 1, 2, 4 and 8, doubling at each step, and 3 and 5 to 7
    /// have no name. Default is 0, so code that divides by the value has to handle Default first.
    /// </summary>
    [Guid("848C0B30-82BF-43C8-AFA2-C8952549F01F"), Serializable()]
    public enum SolmetorImageResolution
    {
        Default = 0,
        Full = 1,
        Half = 2,
        Quarter = 4,
        Eighth = 8
    }

    /// <summary>
    /// Feature families 0 to 8, with None as 0.
    /// </summary>
    [Guid("D43C8E13-56AA-4C66-8629-BB2E18D0A621")]
    public enum SolmetorInSightFeatureFamily
    {
        None = 0,
        LR = 1,
        OcrOnly = 2,
        Dravevio = 3,
        Is2000_110 = 4,
        Is2000_120 = 5,
        Is2000_130 = 6,
        Is2000_130PlusBlob = 7,
        Gss = 8
    }

    /// <summary>
    /// Implicit values 0 to 2, with RisingEdge as the default.
    /// </summary>
    [Guid("B1F3B966-CF70-4BFF-BC6C-553D98C7F635")]
    public enum SolmetorInputSignal
    {
        RisingEdge,
        FallingEdge,
        BothEdges
    }

    /// <summary>
    /// Values are implicit from 0 to 10, so inserting a member before Init shifts every later
    /// value.
    /// </summary>
    [Guid("7F672554-E7FA-445B-9794-1A002FA6FCF5")]
    public enum SolmetorInputType
    {
        UserData,
        EventTrigger,
        JobIdNumber,
        OnlineOffline,
        AcquisitionTrigger,
        JobLoadSwitch,
        TrackingPulse,
        Encoder,
        SerialRX,
        PulseCountBasedJobChange,
        Init
    }

    /// <summary>
    /// Unused is -1 and None is 0; 1 to 5 are unnamed and the named codes run 6 to 15. The alias
    /// lines reuse 6, 7, 9, 10 and -1, so after StreamingSerial only PcComm and NotSupported add
    /// new values.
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
        SingleByteIsPingResponse = 11,
        OnDemandSerial = 12, // value not in the sources: the next free one
        StreamingSerial = 13, // value not in the sources: the next free one
        // Names of the EZ-Builder view's serial protocols (140) for the same modes.
        ResultString = Native, SerialNative = Native, DataEntry = Text, SerialAscii = Text, Normal = Motoman,
        RobotTcpMotomanSerial = Motoman, MotorolaEncoder = Kuka, RobotTcpKukaSerial = Kuka, Unknown = Unused,
        PcComm = 14, // value not in the sources: the next free one
        NotSupported = 15, // value not in the sources: the next free one
    }

    /// <summary>
    /// The forced modes form one run, 0x64 to 0x68 (100 to 104), apart from AutoNegotiation at 0
    /// and Unknown at -1, so a range test from Force10Half to Force1000Full picks out every forced
    /// mode.
    /// </summary>
    [Guid("5C0B4D9A-E05B-4FAB-A492-7477873B1514")]
    public enum SolmetorNetworkLinkModes
    {
        AutoNegotiation = 0,
        Force10Half = 0x64,
        Force10Full = 0x65,
        Force100Half = 0x66,
        Force100Full = 0x67,
        Force1000Full = 0x68,
        Unknown = -1
    }

    /// <summary>
    /// No [Flags] attribute, and AcquisitionCount is 0 and the default. TimeAfterTriggerEnabled
    /// needs unchecked((int)0x80000000) because 0x80000000 is 2147483648, one above int.MaxValue;
    /// the cast wraps it to int.MinValue, -2147483648, the only negative member.
    /// </summary>
    [Guid("535741F2-0D49-4AD2-9C95-0129A8E6E300")]
    public enum SolmetorOutputDelayTypeFlags
    {
        AcquisitionCount = 0,
        TimeAfterTrigger = 0x10000000,
        EncoderCount = 0x20000000,
        // value not in the sources: the next free one in the type bits (mask 0xF0000000)
        None = 0x30000000,
        // value not in the sources: the next free one in the type bits (mask 0xF0000000)
        AcquisitionDelay = 0x40000000,
        // value not in the sources: the next free one in the type bits (mask 0xF0000000)
        EncoderDelay = 0x50000000,
        // value not in the sources: the next free one in the type bits (mask 0xF0000000)
        AcquisitionDelayEnabled = 0x60000000,
        // value not in the sources: the next free one in the type bits (mask 0xF0000000)
        EncoderDelayEnabled = 0x70000000,
        // value not in the sources: the next free one in the type bits (mask 0xF0000000)
        TimeAfterTriggerEnabled = unchecked((int)0x80000000)
    }

    /// <summary>
    /// Implicit values run 0 to 13, from Programmed to Strobe.
    /// </summary>
    [Guid("B6017DF3-7CEB-420E-AE50-D0F41F8C12E4")]
    public enum SolmetorOutputType
    {
        Programmed,
        High,
        Low,
        AcquisitionStart,
        AcquisitionEnd,
        JobCompleted,
        SystemBusy,
        JobLoadOK,
        JobLoadFail,
        MissedAcquisition,
        TrackingOverrun,
        TrackingQueueFull,
        OnlineOffline,
        Strobe,
        /// <summary>
        /// 0x4000000D is Strobe's 13 with bit 30 added, so masking with 0xFF gives 13, the value of
        /// Strobe.
        /// </summary>
        IOModuleStandby = 0x4000000D,
        /// <summary>
        /// The explicit 14 restarts the implicit count; without it, Pass and the members after it
        /// would continue from 0x4000000E.
        /// </summary>
        LightControl = 14,
        /// <summary>
        /// Pass through SynchronizerFail take 15 to 22 implicitly; 23 has no name because PassFail
        /// is set to 24.
        /// </summary>
        Pass,
        Fail,
        Lifeline,
        Waveform,
        Encoder,
        SerialTransmit,
        SynchronizerComplete,
        SynchronizerFail,
        PassFail = 24,
        // value not in the sources: the next free one
        EngineeringUnit = 25,
        // value not in the sources: the next free one
        Controlled = 26
    }

    /// <summary>
    /// None, Odd and Even are the separate bits 0x100, 0x200 and 0x400. None is not 0, so
    /// default(SolmetorParity), which is 0, has no name.
    /// </summary>
    [Guid("7D63E0BC-DBE7-4494-A1B5-B07749DC6DAE")]
    public enum SolmetorParity
    {
        None = 256,
        Odd = 0x200,
        Even = 0x400
    }

    /// <summary>
    /// Service bits run 0x1 to 0x100, and All, 0x1FF, is their union. EthernetIp, EthernetIP,
    /// PowerLink and CcLink only rename existing bits. DocumentBuilder, 0x200, lies outside All, so
    /// value &amp; All drops it.
    /// </summary>
    [Flags(), Guid("EDE6FC60-795A-4465-9F5A-860946833470")]
    public enum SolmetorProtocolServices
    {
        None = 0,
        /// <summary>
        /// Melsec shares 0 with None. HasFlag(Melsec) is true for any value, so only an equality
        /// test works, and that test cannot tell Melsec from None.
        /// </summary>
        Melsec = 0,
        Modbus = 0x1,
        EipService = 0x2,
        ProfiNetService = 0x4,
        PTP = 0x8,
        MCProtocolScanner = 0x10,
        Powerlink = 0x20,
        IQSS = 0x40,
        CcLinkIEFB = 0x80,
        OpcUA = 0x100,
        All = 0x1FF,
        // Names of the EZ-Builder view (140) for the same services.
        EthernetIp = EipService, EthernetIP = EipService, PowerLink = Powerlink, CcLink = CcLinkIEFB,
        DocumentBuilder = 0x200 // value not in the sources: the next free bit
    }

    /// <summary>
    /// Not a flag set: Any is its own code 0, not TCP|UDP, which would be 3 and has no name. None
    /// is -1.
    /// </summary>
    [Guid("A9FCC252-B190-42C8-B3D3-63EBC3B06BE8")]
    public enum SolmetorProtocols
    {
        Any = 0,
        TCP = 0x1,
        UDP = 0x2,
        None = -1
    }

    /// <summary>
    /// Icon types are explicit and contiguous from 0 to 35.
    /// </summary>
    [Guid("C71F7144-6301-4C42-9450-98C50389150F")]
    public enum SolmetorSensorIconType
    {
        Generic = 0,
        InSight5000 = 1,
        InSight5400R = 2,
        InSightEmulator = 3,
        InSight3400 = 4,
        InSight1000 = 5,
        InSight3000 = 6,
        InSight4000 = 7,
        InSight1700 = 8,
        InSightAE = 9,
        InSightMicro = 10,
        InSightMicro1000LR = 11,
        InSightDM60 = 12,
        InSight500 = 13,
        InSightRogue = 14,
        InSightEZ100 = 15,
        InSightAdvantageEngine = 16,
        InSightMotoSight = 17,
        InSightEZ700 = 18,
        InSight8000 = 19,
        InSight2000mini = 20,
        InSight2000_xxx = 21,
        InSightZebra = 22,
        InSight9000Series = 23,
        InSightVS20Series = 24,
        InSightVS70Series = 25,
        InSightVS80Series = 26,
        InSightMicro2100 = 27, InSightMicro2100LR = 28, InSight2100 = 29, InSightWafer = 30, InSightAdvantage = 31,
        InSightAdvantageEngine2 = 32, InSight7000 = 33, InSight7000G2 = 34, InSight7000EZ = 35
    }

    /// <summary>
    /// Bits2 is 4, not 2; as with SolmetorDataBits, the value is not the count.
    /// </summary>
    [Guid("F0A92E04-52CC-469C-AD63-BAE1C68918C8")]
    public enum SolmetorStopBits
    {
        Bits1 = 1,
        Bits2 = 4
    }

    /// <summary>
    /// Three start positions, 0 to 2.
    /// </summary>
    [Guid("50FF081D-A50F-4511-95E6-6EBB9FF14ED6")]
    public enum SolmetorStrobeStartPositionType
    {
        AcquisitionStart = 0,
        CameraTrigger = 1,
        AllRowsExposed = 2
    }

    /// <summary>
    /// There is no 0 member, so the default value has no name. Each explicit value restarts the
    /// implicit count: Blob starts the run at 1 and CvtIdCode ends it at 14.
    /// </summary>
    [Guid("1AE26E35-C3C5-477E-90E0-5AA2C4B98B57")]
    public enum SolmetorSupportedTools
    {
        Blob = 1,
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
        /// <summary>
        /// 17 restarts the count, so Caliper is 18 and CalibrateGrid 19, and 15, 16, 20 and 21 are
        /// left unnamed.
        /// </summary>
        DefectInspect = 17,
        Caliper,
        CalibrateGrid,
        HmiWebView = 22,
        CvtPatmax = 33,
        CvtIdVerify,
        WaferOCR = 36,
        WaferBarcode,
        Wafer2D,
        /// <summary>
        /// From 43 the count jumps to 49, and Reserved1 is followed by NotchMax 50, EasyBuilderOnly
        /// 51 and SlaveOnly 52.
        /// </summary>
        PatFindPlus = 43,
        Reserved1 = 49,
        NotchMax,
        EasyBuilderOnly,
        SlaveOnly,
        /// <summary>
        /// FeatureFamily0 to FeatureFamily4 are 62 to 66, and the run continues with
        /// ReadIDMaxDotCode 67, FfpPassFailOnly 68 and LiteUI 69.
        /// </summary>
        FeatureFamily0 = 62,
        FeatureFamily1,
        FeatureFamily2,
        FeatureFamily3,
        FeatureFamily4,
        ReadIDMaxDotCode,
        FfpPassFailOnly,
        LiteUI,
        SalesModel = 91,
        // values not in the sources: the next free ones (tool ids the sensor reports, so guessed)
        Analyze = 92,
        Calibrate = 93,
        Calibration = 94,
        Circle = 95,
        Compute = 96,
        EasyBuilderFilter = 97,
        Extraction = 98,
        Find = 99,
        FindCurve = 100,
        FindPatternPxPyIs = 101,
        FixedFrameGrabber = 102,
        Generic = 103,
        LineMax = 104,
        Locator = 105,
        MeasureDistance = 106,
        Measurement = 107,
        MultiSearch = 108,
        MultiSearchRectangle = 109,
        OCRMax = 110,
        PresenceAbsence = 111,
        PresenceAbsenceInspection = 112,
        ReadPostal = 113,
        Search = 114,
        Sensor = 115,
        Shape = 116,
        InspectionGroup = 117 // value not in the sources: the next free one
    }

    /// <summary>
    /// ICloneable is listed again here although ISolmetorDiscreteLine already extends it. The duplicate
    /// has no effect.
    /// </summary>
    [Guid("5DE3D246-4B8C-45B6-8FA6-B9F2D23269A4")]
    public interface ISolmetorDiscreteInputLine : ISolmetorDiscreteLine, ICloneable
    {
        /// <summary>
        /// Input lines add the settable Type, Signal and Name to the members of
        /// ISolmetorDiscreteLine.
        /// </summary>
        SolmetorInputType Type {
            get;
            set;
        }
        SolmetorInputSignal Signal {
            get;
            set;
        }
        string Name {
            get;
            set;
        }
    }

    /// <summary>
    /// Line, IsBiDirectional and SupportsTriColorLED are read-only, while Direction and
    /// TriColorType can be set. Clone, inherited from ICloneable, returns object, so callers cast
    /// the copy back to the line interface.
    /// </summary>
    [Guid("E61E6294-3BBE-4DBF-98C5-4B40AF266418")]
    public interface ISolmetorDiscreteLine : ICloneable
    {
        int Line {
            get;
        }
        bool IsBiDirectional {
            get;
        }
        SolmetorDioLineDirection Direction {
            get;
            set;
        }
        bool SupportsTriColorLED {
            get;
        }
        SolmetorDioTriColorType TriColorType {
            get;
            set;
        }
    }

    /// <summary>
    /// Output lines add a settable type, delay, pulse and name, along with a read-only IsHighSpeed
    /// and a check for allowed output types.
    /// </summary>
    [Guid("58BC7356-7DC1-4877-ADEF-2024B7AF6BD5")]
    public interface ISolmetorDiscreteOutputLine : ISolmetorDiscreteLine, ICloneable
    {
        SolmetorOutputType Type {
            get;
            set;
        }
        int DelayNumber {
            get;
            set;
        }
        /// <summary>
        /// Despite the Is prefix, the property is typed as SolmetorOutputDelayTypeFlags, so it
        /// holds one of that enum's codes rather than true or false.
        /// </summary>
        SolmetorOutputDelayTypeFlags DelayNumberIsTimeAfterTrigger {
            get;
            set;
        }
        bool PulseEnabledOrStrobedEdge {
            get;
            set;
        }
        int PulseLength {
            get;
            set;
        }
        string Name {
            get;
            set;
        }
        bool IsHighSpeed {
            get;
        }
        /// <summary>
        /// Lets a caller check a type before assigning Type; the interface does not say what the
        /// Type setter does with a type that fails this check.
        /// </summary>
        bool IsValidOutputType(SolmetorOutputType type);
    }
}
