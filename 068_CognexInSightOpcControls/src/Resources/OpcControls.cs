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
        internal static string DefaultNewTagName { get { return "Tag"; } }
        internal static string TagNameInvalid { get { return "Invalid tag name."; } }
        internal static string TagNameIsPredefined { get { return "The tag name is predefined."; } }
        internal static string TagNameAlreadyUsed { get { return "The tag name {0} is already used."; } }
        internal static string PredefinedTypeChange { get { return "The data type of a predefined tag cannot be changed."; } }
        internal static string PredefinedEdit { get { return "A predefined tag cannot be edited."; } }
        internal static string PredefinedAdd { get { return "A predefined tag name cannot be added."; } }
        internal static string BooleanVal_True { get { return "True"; } }
        internal static string BooleanVal_False { get { return "False"; } }
        internal static string ValueHeader { get { return "Value"; } }
        internal static string QualityHeader { get { return "Quality"; } }
        internal static string ConfiguredTags { get { return "Configured Tags"; } }
        internal static string TagHeadingPrefix { get { return "All {0}"; } }
        internal static string NoConnect { get { return "Unable to connect."; } }
        internal static string ConfiguredSensors { get { return "Configured Sensors"; } }
        internal static string AllSensors { get { return "All Sensors"; } }
        internal static string ResolvingIP { get { return "Resolving the IP address of {0}..."; } }
        internal static string ConnectedDns { get { return "Connected by DNS name {0}"; } }
        internal static string ConnectedStatic { get { return "Connected by static IP address {0}"; } }
        internal static string DNSname { get { return "DNS name: {0}"; } }
        internal static string StaticIP { get { return "Static IP: {0}"; } }
        internal static string OpcNotSupported { get { return "OPC is not supported."; } }
        internal static string ConfiguredNotDetected { get { return "Configured, not detected."; } }
        internal static string ConfigEmpty { get { return "The configuration is empty."; } }
        internal static string ContinuePrompt { get { return "Do you want to continue?"; } }
        internal static string ConfigWarning { get { return "Configuration Warning"; } }
        internal static string TrayText_Suspended { get { return "OPC Server suspended"; } }
        internal static string TrayText_Running { get { return "OPC Server running"; } }
        internal static string TrayText_ErrorsEncountered { get { return "OPC Server errors encountered"; } }
        // The keys of the status, state, language, data type, access and quality texts: where the OPC server's own
        // string table (255 Resources/OpcServer.resx) holds the same key, its text; else the text the key's name gives.
        internal static string Bad { get { return "Bad"; } }
        internal static string BadCommFailure { get { return "Bad: communication failure"; } }
        internal static string BadDeviceFailure { get { return "Bad: device failure"; } }
        internal static string BadLastKnown { get { return "Bad: last known value"; } }
        internal static string BadNotConnected { get { return "Bad: not connected"; } }
        internal static string BadOutOfService { get { return "Bad: out of service"; } }
        internal static string BadSensorFailure { get { return "Bad: sensor failure"; } }
        internal static string Boolean { get { return "Boolean"; } }
        internal static string Chinese { get { return "Chinese"; } }
        internal static string ComServerFailed { get { return "Error creating a COM server."; } }
        internal static string ConfigAccess { get { return "Problem accessing OPC configuration file."; } }
        internal static string ConfigFile { get { return "OPC server configuration file problem"; } }
        internal static string ConfigInUse { get { return "OPC configuration file {0} is in use by another application."; } }
        internal static string ConfigInvalid { get { return "The OPC configuration file contains invalid data."; } }
        internal static string ConfigNotFound { get { return "OPC configuration file was not found."; } }
        internal static string ConfigRead { get { return "OPC configuration file {0} read and loaded."; } }
        internal static string ConfigWritten { get { return "OPC configuration file {0} written."; } }
        internal static string ConfigurationError { get { return "Configuration error"; } }
        internal static string ConnectionClosed { get { return "Connection terminated."; } }
        internal static string ConnectionDropped { get { return "Connection to sensor dropped."; } }
        internal static string ConnectionEstablished { get { return "Connection established."; } }
        internal static string ConnectionRejected { get { return "Connection rejected."; } }
        internal static string Default { get { return "Default"; } }
        internal static string DnsResolutionFailed { get { return "Unable to connect to sensor."; } }
        internal static string English { get { return "English"; } }
        internal static string FailedToSendData { get { return "Unable to send data to sensor."; } }
        internal static string Float { get { return "Float"; } }
        internal static string French { get { return "French"; } }
        internal static string German { get { return "German"; } }
        internal static string Good { get { return "Good"; } }
        internal static string IncorrectLogin { get { return "Login incorrect."; } }
        internal static string Initialized { get { return "Initialized."; } }
        internal static string Integer { get { return "Integer"; } }
        internal static string Invalid { get { return "Invalid"; } }
        internal static string Japanese { get { return "Japanese"; } }
        internal static string Korean { get { return "Korean"; } }
        internal static string LibraryFailed { get { return "Failed to load TCP library."; } }
        internal static string LoginSuccessful { get { return "Login successful."; } }
        internal static string NoResponseReceived { get { return "No response packet received from the sensor. Is the sensor connected to the network?"; } }
        internal static string OfflineStillConnected { get { return "OPC Server cannot start, client(s) still connected."; } }
        internal static string OpcChannelFailedToInitialize { get { return "Failed to initialize OPC channel."; } }
        internal static string OpcDisconnected { get { return "Disconnected"; } }
        internal static string OpcEventLog { get { return "OPC Event Log"; } }
        internal static string OpcFailed { get { return "Failed"; } }
        internal static string OpcNoConfig { get { return "No configuration"; } }
        internal static string OpcRunning { get { return "Running"; } }
        internal static string OpcSuspended { get { return "Suspended"; } }
        internal static string OpcTest { get { return "Test"; } }
        internal static string OpcXmlError { get { return "OPC XML error."; } }
        internal static string Read { get { return "Read."; } }
        internal static string ReadWrite { get { return "Read/Write."; } }
        internal static string Server { get { return "OPC Server"; } }
        internal static string Spanish { get { return "Spanish"; } }
        internal static string StartRunningFailed { get { return "OPC Server failed to go to running state."; } }
        internal static string StartSuspended { get { return "OPC Server started in suspended state."; } }
        internal static string StartedRunning { get { return "OPC Server started in running mode."; } }
        internal static string String { get { return "String"; } }
        internal static string SuspendedDisconnected { get { return "OPC Server suspended, sensor(s) disconnected."; } }
        internal static string Suspending { get { return "OPC Server suspending."; } }
        internal static string Uncertain { get { return "Uncertain"; } }
        internal static string UnexpectedLoginResponse { get { return "Unexpected login response."; } }
        internal static string Uninitialized { get { return "Not initialized."; } }
        internal static string Write { get { return "Write"; } }
    }
}
