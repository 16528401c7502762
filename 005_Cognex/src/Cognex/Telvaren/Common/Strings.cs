namespace Cognex.Telvaren.Common
{
    /// <summary>
    /// The messages of the base framework (exceptions, CogNamer, FTP and network services).
    /// Only the entries that the code reads.
    /// </summary>
    internal static class Strings
    {
        internal static string AttemptingToContact { get { return "Attempting to contact the device..."; } }
        internal static string ChangingNetworkSettings { get { return "Changing network settings..."; } }
        internal static string CogNamerErrorCode_ErrorInsufficientPrivilege { get { return "The user does not have the privilege for this command."; } }
        internal static string CogNamerErrorCode_ErrorInvalidNetworkSettings { get { return "The network settings are not valid."; } }
        internal static string CogNamerErrorCode_ErrorInvalidPassword { get { return "The password is not valid."; } }
        internal static string CogNamerErrorCode_ErrorInvalidUsername { get { return "The user name is not valid."; } }
        internal static string CogNamerErrorCode_ErrorMissingRequiredRecord { get { return "A required record is missing from the request."; } }
        internal static string CogNamerErrorCode_ErrorUnsupportedCommand { get { return "The device does not support this command."; } }
        internal static string CogNamerErrorCode_Failed { get { return "The command failed."; } }
        internal static string CommunicationException { get { return "A communication error occurred."; } }
        internal static string CompletedSuccessfully { get { return "Completed successfully."; } }
        internal static string ConfigurationException_1 { get { return "The configuration file '{0}' is not valid."; } }
        internal static string CouldNotResolveHost { get { return "Could not resolve the host name {0}."; } }
        internal static string FileAlreadyExists { get { return "The file already exists."; } }
        internal static string FileNotFoundException { get { return "The file was not found."; } }
        internal static string FileOperationFailedException { get { return "The file operation failed."; } }
        internal static string FileReadFailed { get { return "Reading the file failed."; } }
        internal static string FileStoreFailed { get { return "Storing the file failed."; } }
        internal static string FileTransferError { get { return "An error occurred during the file transfer."; } }
        internal static string FirmwareNotSupported { get { return "The firmware of the device does not support this operation."; } }
        internal static string FtpConnect { get { return "Could not connect to the FTP server."; } }
        internal static string InsufficientPermissions { get { return "Insufficient permissions."; } }
        internal static string InsufficientReadPermissions { get { return "Insufficient permissions to read the file."; } }
        internal static string InsufficientWritePermissions { get { return "Insufficient permissions to write the file."; } }
        internal static string InvalidAddressException_1 { get { return "The address '{0}' is not valid."; } }
        internal static string InvalidHostName { get { return "The host name is not valid."; } }
        internal static string InvalidLogonException { get { return "The user name or password is not valid."; } }
        internal static string InvalidPassword { get { return "The password is not valid."; } }
        internal static string InvalidResponse { get { return "The device sent a response that is not valid."; } }
        internal static string LimitExceededException { get { return "A limit was exceeded."; } }
        internal static string NotConnectedException { get { return "Not connected."; } }
        internal static string NotRecognizedException { get { return "The system was not recognized."; } }
        internal static string ResponseNotReceived { get { return "No response was received."; } }
        internal static string SerializationTypeException { get { return "The serialized data has an unexpected type."; } }
        internal static string SymbolicTagNotFoundException { get { return "The symbolic tag was not found."; } }
        internal static string TheOperationWasCanceled { get { return "The operation was canceled."; } }
        internal static string TimeoutException { get { return "The operation timed out."; } }
        internal static string USBDriveNotFoundException { get { return "The USB drive was not found."; } }
    }
}
