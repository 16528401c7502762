// The firmware update's string table (the generated class of its Resource.resx, which is not in the sources): the
// keys that the part's files read, with the plainest texts their names give.
namespace Cognex.InSight.FirmwareUpdate.Properties
{
    internal static class Resource
    {
        internal static string Completed_flash_write__restarting_ { get { return "Completed flash write, restarting."; } }
        internal static string ConnectFailed { get { return "Connect failed."; } }
        internal static string Failed_to_load_the_Firmware_Update_DLL { get { return "Failed to load the Firmware Update DLL."; } }
        internal static string FileAlreadyExists { get { return "The file already exists."; } }
        internal static string FileReadFailed { get { return "The file read failed."; } }
        internal static string FileStoreFailed { get { return "The file store failed."; } }
        internal static string FileTransferError { get { return "File transfer error."; } }
        internal static string FirmwareFileIsCorrupted { get { return "The firmware file is corrupted."; } }
        internal static string FirmwareNotSupported { get { return "The firmware is not supported."; } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_A_communication_error { get { return "A communication error."; } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_A_communication_timeout { get { return "A communication timeout."; } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_An_internal_error_ { get { return "An internal error."; } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_An_invalid_IO_parameters { get { return "An invalid IO parameters."; } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_An_out_of_memory_error_ { get { return "An out of memory error."; } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_An_unexpected_error_ { get { return "An unexpected error."; } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_Failure_to_automatically_restart__perform_a_manual_restart { get { return "Failure to automatically restart, perform a manual restart"; } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_Invalid_operation { get { return "Invalid operation"; } }
        internal static string FirmwareUpdateService_GetProgressString_Start_primary_firmware_file_update { get { return "Start primary firmware file update"; } }
        internal static string FtpConnect { get { return "Unable to connect to FTP."; } }
        internal static string HostnameNotProvided { get { return "The host name was not provided."; } }
        internal static string InsufficientReadPermissions { get { return "Insufficient read permissions."; } }
        internal static string InsufficientWritePermissions { get { return "Insufficient write permissions."; } }
        internal static string InvalidPassword { get { return "Invalid password."; } }
        internal static string UnableToCreateDownloadPackage { get { return "Unable to create the download package."; } }
        internal static string Unable_to_initialize_the_Firmware_Update_SDK { get { return "Unable to initialize the Firmware Update SDK"; } }
        internal static string UnabledToResolveTheSensorsByName { get { return "Unable to resolve the sensor by name."; } }
        internal static string Waiting_for_flash_write_to_complete__do_not_restart_the_vision_system_ { get { return "Waiting for flash write to complete, do not restart the vision system."; } }
    }
}
