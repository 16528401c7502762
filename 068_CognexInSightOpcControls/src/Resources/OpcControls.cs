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
    }
}
