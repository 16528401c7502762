namespace Cognex.InSight.Opc.Server
{
    /// <summary>
    /// Values start at 1; there is no zero member, so default(OpcServerState) is not a named state.
    /// </summary>
    public enum OpcServerState : int
    {
        OpcRunning = 1,

        OpcFailed = 2,

        OpcNoConfig = 3,

        OpcSuspended = 4,

        OpcTest = 5,

        OpcDisconnected = 6,

        // the names the OPC controls' tray icon (068) gives the same states
        Running = OpcRunning, Suspended = OpcSuspended,
        // the tray icon's state between suspended and running: value not in the sources: the next free one
        InService = 7,
        // the names the OPC controls' runtime (068) gives: ready to go online, and online with sensors missing
        Ready = OpcSuspended, InSightNotAvailable = OpcDisconnected
    }

    /// <summary>
    /// The integer values are fixed; reordering them changes stored or compared states.
    /// </summary>
    public enum OpcClientState : int
    {
        Uninitialized = 0,

        Initialized = 1,

        LibraryFailed = 2,

        DnsResolutionFailed = 3,

        IncorrectLogin = 4,

        ConnectionRejected = 5,

        ConnectionClosed = 6,

        OpcChannelFailedToInitialize = 7,

        LoginSuccessful = 8,

        UnexpectedLoginResponse = 9,

        OpcXmlError = 10,

        ConnectionEstablished = 11,

        NoResponseReceived = 12,

        FailedToSendData = 13,

        ConnectionDropped = 14,

        // the sensor tree's (068) states of a sensor that answered: values not in the sources: the next free ones
        ConfiguredForOPC = 15,

        NotConfiguredForOPC = 16
    }

    /// <summary>
    /// Lists the points at which the parser raises an event.
    /// </summary>
    public enum ParseEvent : int
    {
        UpdateComplete = 0,

        JobStatusComplete = 1,

        JobStatusResponseComplete = 2,

        ItemComplete = 3,

        NameChange = 4
    }

    /// <summary>
    /// Lists what changed on an item.
    /// </summary>
    public enum ItemEvent : int
    {
        QualityChanged = 0,

        ValueChanged = 1,

        CellNameChanged = 2
    }

    /// <summary>
    /// TagGroup identifies the needed subset of Tag Items
    /// </summary>
    public enum TagGroup : int 
    {
        /// <summary>
        /// Items subset identified in the configuration file.
        /// </summary>
        SelectedTags = 0,

        /// <summary>
        /// All Tag items installed on the sensor(s).
        /// </summary>
        AllTags = 1,

        /// <summary>
        /// All user defined tags.
        /// </summary>
        UserDefinedTags = 2
    }

    /// <summary>
    /// Specifies state changes for an OPC Server Configuration.
    /// </summary>
    public enum OpcServerChange : int
    {
        /// <summary>
        /// A new Sensor has been added.
        /// </summary>
        SensorAdded = 0,

        /// <summary>
        /// An existing Sensor has been deleted.
        /// </summary>
        SensorDeleted = 1,

        /// <summary>
        /// Additional Tags have been added.
        /// </summary>
        TagsAdded = 2,

        /// <summary>
        /// Existing Tags have been deleted.
        /// </summary>
        TagsDeleted = 3,

        // the name the OPC controls (068) give TagsAdded
        eTagsAdded = TagsAdded,

        /// <summary>
        /// A sensor's configuration has changed (value not in the sources: the next free one).
        /// </summary>
        InSightConfigChanged = 4
    };

    /// <summary>
    /// Record changes in the OPC Event Log 
    /// </summary>
    public enum OpcEventLogChangedAction : int 
    {
        /// <summary>
        /// An item has been added to the log.
        /// </summary>
        ItemAdded = 0,

        /// <summary>
        /// The log has been cleared.
        /// </summary>
        LogCleared = 1
    }

    /// <summary>
    /// NoError is 0, so default(OpcConfigError) means no error.
    /// </summary>
    public enum OpcConfigError : int
    {
        NoError = 0,

        InvalidUserName = 1,

        InvalidPassword = 2,

        InvalidInSightName = 3,

        InvalidDnsName = 4,

        InvalidInSightElement = 5,

        InvalidIPAddress = 6,

        InvalidPortNumber = 7,

        InvalidTagName = 8,

        InvalidTagElement = 9,

        InvalidConfigFile = 10,

        /// <summary>
        /// OPC data type
        /// </summary>
        InvalidDataType = 11,

        MissingTagName = 12,

        MissingTagDataType = 13,

        MissingInSightName = 14,

        DuplicateInSight = 15,

        DuplicateTagName = 16,

        NoInSightsDefined = 17,

        NoTagsDefined = 18,

        InvalidInitialValue = 19,

        InvalidAccess = 20,

        // the names the OPC controls (068) give NoError
        Ok = NoError, eNoError = NoError
    }

    /// <summary>
    /// ReadWrite is Read|Write (1|2=3); test access with HasFlag or a mask.
    /// </summary>
    [System.Flags]
    public enum OpcAccessRights: int
    {
        Read = 1,

        Write = 2,

        ReadWrite = 3
    }

    /// <summary>
    /// Quality bits are grouped. Bits 0xC0 set the main class (Good 0xC0, Uncertain 0x40, Bad 0),
    /// and the lower bits give the substatus.
    /// </summary>
    [System.Flags]
    public enum OpcQuality : short
    {
        /// <summary>
        /// The value is not specifically known - the manner in which this value is determined
        /// is vendor specific. Examples: Last Known Value, Sensor Not Accurate, EU Exceeded, Sub-Normal.
        /// </summary>
        /// <remarks>
        /// Top two bits
        /// </remarks>
        Uncertain = 0x0040,

        /// <summary>
        /// There is no specific reason why the value is bad. For example, writing to an input is not allowed.
        /// </summary>
        Bad = 0,

        /// <summary>
        /// The value is good There are no special conditions.
        /// </summary>
        Good = 0x00C0,

        /// <summary>
        /// ConfigurationError shares 0x04 with other members, so BadDeviceFailure (0x0C) contains
        /// it.
        /// </summary>
        ConfigurationError = 0x0004,

        BadNotConnected = 0x0002,

        /// <summary>
        /// The combined members overlap; for example BadOutOfService 0x1C includes the bits of
        /// BadLastKnown 0x14 and BadCommFailure 0x18.
        /// </summary>
        BadDeviceFailure = 0x0004 | 0x0008,

        /// <summary>
        /// A sensor is reporting an internal problem.
        /// </summary>
        BadSensorFailure = 0x0010,

        BadLastKnown = 0x0010 | 0x0004,

        BadCommFailure = 0x0010 | 0x0008,

        BadOutOfService = 0x0010 | 0x0004 | 0x0008
    }

    /// <summary>
    /// Default is 0, distinct from any named language.
    /// </summary>
    public enum Language : int
    {
        Default = 0,

        English = 1,

        Japanese = 2,

        German = 3,

        French = 4,

        Spanish = 5,

        Chinese = 6,

        Korean = 7
    }

    /// <summary>
    /// Success and None are separate values; GetString has no case for either.
    /// </summary>
    public enum StatusDetail : int
    {
        Success = 0,

        None = 1,

        ConfigRead = 2,

        ConfigCleared = 3,

        ConfigNoTags = 4,

        ConfigNoSensors = 5,

        ConfigWritten = 6,

        FailedToLoadTags = 7,

        Suspending = 8,

        ConfigAccess = 9,

        ConfigInvalid = 10,

        ConfigNotFound = 11,

        ConfigInUse = 12,

        ComServerFailed = 13,

        StartSuspended = 14,

        StartedRunning = 15,

        StartRunningFailed = 16,

        SuspendedDisconnected = 17,

        OfflineStillConnected = 18,

        // the names the OPC controls' runtime (068) gives: ok is the server's no-error reason (None)
        ok = None, configuration_error = ConfigInvalid, configuration_file_cannot_be_found = ConfigNotFound,
        configuration_file_cannot_be_read = ConfigAccess, configuration_saved = ConfigWritten
    }

    /// <summary>
    /// A trailing comma after the last member is legal in C#.
    /// </summary>
    public enum StatusSource : int
    {
        Server = 0,

        ConfigFile = 1,

        OpcEventLog = 2,

        // the OPC controls' runtime (068) as a source: value not in the sources: the next free one
        Application = 3,
    }
}
