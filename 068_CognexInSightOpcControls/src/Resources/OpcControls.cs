namespace Cognex.InSight.Opc.Controls.Resources
{
    /// <summary>
    /// The OPC controls' texts (the generated class of the OpcControls string table, whose .resx is not in the
    /// sources): the keys that the built files read, with texts read from the keys' names.
    /// </summary>
    internal class OpcControls
    {
        internal static string Date { get { return "Date"; } }
        internal static string Description { get { return "Description"; } }
        internal static string Source { get { return "Source"; } }
        internal static string Time { get { return "Time"; } }
        internal static string EventLogColumn { get { return "Event"; } }
        internal static string EventLogName { get { return "OPC Server Event Log"; } }
        internal static string EventLog_SaveAsType { get { return "XML files (*.xml)|*.xml|Text files (*.txt)|*.txt"; } }
        internal static string SaveEventLog { get { return "Save Event Log"; } }
        internal static string LogSaveFailed { get { return "The event log could not be saved."; } }
        internal static string LogPrintFailed { get { return "The event log could not be printed."; } }
        internal static string ServerTitle { get { return "OPC Server"; } }
        internal static string InvalidUserName { get { return "Invalid user name"; } }
        internal static string InvalidPassword { get { return "Invalid password"; } }
        internal static string OptionsCorrupt { get { return "The options file is corrupt and will be replaced by the default options."; } }
        internal static string OptionsNotSaved { get { return "The options could not be saved."; } }
        internal static string OpcServiceIsDisabled { get { return "The OPC Server service is disabled."; } }
        internal static string IpAddressMinRangeException { get { return "The minimum of the range must be between 0 and 255."; } }
        internal static string IpAddressMaxRangeException { get { return "The maximum of the range must be between 0 and 255."; } }
        internal static string IpAddressFieldParameterException { get { return "The field must be between 0 and 3."; } }
        internal static string IPAddressRangeError_NoArgs { get { return "The IP address is out of range."; } }
        internal static string IPAddressDuplicateError { get { return "The IP address {0} is already used by {1}."; } }
        internal static string PasswordError { get { return "Invalid password."; } }
        internal static string UserNameError { get { return "Invalid user name."; } }
        internal static string DnsNameError { get { return "Invalid DNS name."; } }
        internal static string SensorNameDuplicateError { get { return "The sensor name {0} is already used."; } }
        internal static string SensorNameError { get { return "Invalid sensor name."; } }
        internal static string VerifyPasswordError { get { return "The passwords do not match."; } }
        internal static string TrayText_Suspended { get { return "OPC Server suspended"; } }
        internal static string TrayText_Running { get { return "OPC Server running"; } }
        internal static string TrayText_ErrorsEncountered { get { return "OPC Server errors encountered"; } }
        internal static string Server { get { return "Server"; } }
        internal static string ConfigFile { get { return "Configuration File"; } }
        internal static string OpcEventLog { get { return "OPC Event Log"; } }
        internal static string Uninitialized { get { return "Uninitialized"; } }
        internal static string Initialized { get { return "Initialized"; } }
        internal static string LibraryFailed { get { return "Library failed"; } }
        internal static string DnsResolutionFailed { get { return "DNS resolution failed"; } }
        internal static string IncorrectLogin { get { return "Incorrect login"; } }
        internal static string ConnectionRejected { get { return "Connection rejected"; } }
        internal static string ConnectionClosed { get { return "Connection closed"; } }
        internal static string OpcChannelFailedToInitialize { get { return "OPC channel failed to initialize"; } }
        internal static string LoginSuccessful { get { return "Login successful"; } }
        internal static string UnexpectedLoginResponse { get { return "Unexpected login response"; } }
        internal static string OpcXmlError { get { return "OPC XML error"; } }
        internal static string ConnectionEstablished { get { return "Connection established"; } }
        internal static string NoResponseReceived { get { return "No response received"; } }
        internal static string FailedToSendData { get { return "Failed to send data"; } }
        internal static string ConnectionDropped { get { return "Connection dropped"; } }
        internal static string Default { get { return "Default"; } }
        internal static string English { get { return "English"; } }
        internal static string Japanese { get { return "Japanese"; } }
        internal static string German { get { return "German"; } }
        internal static string French { get { return "French"; } }
        internal static string Spanish { get { return "Spanish"; } }
        internal static string Chinese { get { return "Chinese"; } }
        internal static string Korean { get { return "Korean"; } }
        internal static string OpcRunning { get { return "Running"; } }
        internal static string OpcFailed { get { return "Failed"; } }
        internal static string OpcNoConfig { get { return "No configuration"; } }
        internal static string OpcSuspended { get { return "Suspended"; } }
        internal static string OpcTest { get { return "Test"; } }
        internal static string OpcDisconnected { get { return "Disconnected"; } }
        internal static string Float { get { return "Float"; } }
        internal static string String { get { return "String"; } }
        internal static string Integer { get { return "Integer"; } }
        internal static string Boolean { get { return "Boolean"; } }
        internal static string Invalid { get { return "Invalid"; } }
        internal static string ReadWrite { get { return "Read/Write"; } }
        internal static string Read { get { return "Read"; } }
        internal static string Write { get { return "Write"; } }
        internal static string Uncertain { get { return "Uncertain"; } }
        internal static string Bad { get { return "Bad"; } }
        internal static string Good { get { return "Good"; } }
        internal static string ConfigurationError { get { return "Configuration error"; } }
        internal static string BadNotConnected { get { return "Bad: not connected"; } }
        internal static string BadDeviceFailure { get { return "Bad: device failure"; } }
        internal static string BadSensorFailure { get { return "Bad: sensor failure"; } }
        internal static string BadLastKnown { get { return "Bad: last known value"; } }
        internal static string BadCommFailure { get { return "Bad: communication failure"; } }
        internal static string BadOutOfService { get { return "Bad: out of service"; } }
        internal static string Suspending { get { return "Suspending"; } }
        internal static string ConfigAccess { get { return "Configuration access"; } }
        internal static string ConfigRead { get { return "Configuration read"; } }
        internal static string ConfigInvalid { get { return "Configuration invalid"; } }
        internal static string ConfigNotFound { get { return "Configuration not found"; } }
        internal static string ConfigInUse { get { return "Configuration in use"; } }
        internal static string ComServerFailed { get { return "COM server failed"; } }
        internal static string StartSuspended { get { return "Started suspended"; } }
        internal static string StartedRunning { get { return "Started running"; } }
        internal static string StartRunningFailed { get { return "Start running failed"; } }
        internal static string SuspendedDisconnected { get { return "Suspended, disconnected"; } }
        internal static string OfflineStillConnected { get { return "Offline, still connected"; } }
        internal static string ConfigWritten { get { return "Configuration written"; } }
        internal static string DefaultNewTagName { get { return "NewTag"; } }
        internal static string TagNameInvalid { get { return "Invalid tag name"; } }
        internal static string TagNameIsPredefined { get { return "The tag name is predefined"; } }
        internal static string TagNameAlreadyUsed { get { return "The tag name {0} is already used"; } }
        internal static string Details { get { return "Details"; } }
        internal static string ConfigNotSaved { get { return "The configuration could not be saved."; } }
        internal static string ContinueEditingPrompt { get { return "Do you want to continue editing?"; } }
        internal static string RunSelectMessage { get { return "Select a sensor to see its tags."; } }
        internal static string ConfigEmpty { get { return "The configuration is empty."; } }
        internal static string ContinuePrompt { get { return "Do you want to continue?"; } }
        internal static string ConfigWarning { get { return "Configuration warning"; } }
        internal static string PredefinedTypeChange { get { return "The data type of a predefined tag cannot be changed."; } }
        internal static string PredefinedEdit { get { return "A predefined tag cannot be edited."; } }
        internal static string PredefinedAdd { get { return "A predefined tag cannot be added."; } }
        internal static string BooleanVal_True { get { return "True"; } }
        internal static string BooleanVal_False { get { return "False"; } }
        internal static string ValueHeader { get { return "Value"; } }
        internal static string QualityHeader { get { return "Quality"; } }
        internal static string ConfiguredTags { get { return "Configured Tags"; } }
        internal static string TagHeadingPrefix { get { return "All {0}"; } }
        internal static string AllSensors { get { return "All Sensors"; } }
        internal static string ConfiguredSensors { get { return "Configured Sensors"; } }
        internal static string ConfiguredNotDetected { get { return "Configured, not detected"; } }
        internal static string NoConnect { get { return "Could not connect to the sensor."; } }
        internal static string ResolvingIP { get { return "Resolving the IP address of {0}"; } }
        internal static string ConnectedDns { get { return "Connected to {0} (DNS name)"; } }
        internal static string ConnectedStatic { get { return "Connected to {0} (static IP)"; } }
        internal static string DNSname { get { return "DNS name: {0}"; } }
        internal static string StaticIP { get { return "Static IP: {0}"; } }
        internal static string OpcNotSupported { get { return "OPC is not supported"; } }
    }
}
