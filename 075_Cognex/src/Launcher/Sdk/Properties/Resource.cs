namespace Cognex.Launcher.Sdk.Properties
{
    /// <summary>
    /// The second string table of the launcher SDK (the socket, firmware and service messages).
    /// Its keys are looked up in the SDK's resource table like those of <see cref="Resources"/>;
    /// the texts are in no part.
    /// </summary>
    internal static class Resource
    {
        private static string Get(string key)
        {
            return Resources.ResourceManager.GetString(key, Resources.Culture);
        }

        internal static string IspSocket_ThrowIfStatusError_InSight_Locked { get { return Get("IspSocket_ThrowIfStatusError_InSight_Locked"); } }
        internal static string IspSocket_ThrowIfStatusError_Invalid_Username { get { return Get("IspSocket_ThrowIfStatusError_Invalid_Username"); } }
        internal static string IspSocket_ThrowIfStatusError_Invalid_Password { get { return Get("IspSocket_ThrowIfStatusError_Invalid_Password"); } }
        internal static string IspSocket_ThrowIfStatusError_Invalid_Certificate { get { return Get("IspSocket_ThrowIfStatusError_Invalid_Certificate"); } }
        internal static string IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_ { get { return Get("IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_"); } }
        internal static string IspSocket_ThrowIfStatusError_EasyBuilder_Only { get { return Get("IspSocket_ThrowIfStatusError_EasyBuilder_Only"); } }
        internal static string IspSocket_ThrowIfStatusError_Invalid_Version { get { return Get("IspSocket_ThrowIfStatusError_Invalid_Version"); } }
        internal static string IspSocket_ThrowIfStatusError_Socket_Exception { get { return Get("IspSocket_ThrowIfStatusError_Socket_Exception"); } }
        internal static string IspSocket_ThrowIfStatusError_Credentials_invalid__Access_Level { get { return Get("IspSocket_ThrowIfStatusError_Credentials_invalid__Access_Level"); } }
        internal static string IspSocket_ThrowIfStatusError_Internal_Connect_Error { get { return Get("IspSocket_ThrowIfStatusError_Internal_Connect_Error"); } }
        internal static string IspSocket_ThrowIfStatusError_Credentials_invalid__No_Directory_Server_information { get { return Get("IspSocket_ThrowIfStatusError_Credentials_invalid__No_Directory_Server_information"); } }
        internal static string Completed_flash_write__restarting_ { get { return Get("Completed_flash_write__restarting_"); } }
        internal static string ConnectionErrorResponse { get { return Get("ConnectionErrorResponse"); } }
        internal static string DeviceNotCompatible { get { return Get("DeviceNotCompatible"); } }
        internal static string Failed_to_load_the_Firmware_Update_DLL { get { return Get("Failed_to_load_the_Firmware_Update_DLL"); } }
        internal static string FileAlreadyExists { get { return Get("FileAlreadyExists"); } }
        internal static string FileReadFailed { get { return Get("FileReadFailed"); } }
        internal static string FileStoreFailed { get { return Get("FileStoreFailed"); } }
        internal static string FileTransferError { get { return Get("FileTransferError"); } }
        internal static string FirmwareNotSupported { get { return Get("FirmwareNotSupported"); } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_A_communication_error { get { return Get("FirmwareUpdateException_CreateFromErrorCode_A_communication_error"); } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_A_communication_timeout { get { return Get("FirmwareUpdateException_CreateFromErrorCode_A_communication_timeout"); } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_An_internal_error_ { get { return Get("FirmwareUpdateException_CreateFromErrorCode_An_internal_error_"); } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_An_invalid_IO_parameters { get { return Get("FirmwareUpdateException_CreateFromErrorCode_An_invalid_IO_parameters"); } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_An_out_of_memory_error_ { get { return Get("FirmwareUpdateException_CreateFromErrorCode_An_out_of_memory_error_"); } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_An_unexpected_error_ { get { return Get("FirmwareUpdateException_CreateFromErrorCode_An_unexpected_error_"); } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_Failure_to_automatically_restart__perform_a_manual_restart { get { return Get("FirmwareUpdateException_CreateFromErrorCode_Failure_to_automatically_restart__perform_a_manual_restart"); } }
        internal static string FirmwareUpdateException_CreateFromErrorCode_Invalid_operation { get { return Get("FirmwareUpdateException_CreateFromErrorCode_Invalid_operation"); } }
        internal static string FirmwareUpdateService_GetProgressString_Completed_primary_firmware_file_update { get { return Get("FirmwareUpdateService_GetProgressString_Completed_primary_firmware_file_update"); } }
        internal static string FirmwareUpdateService_GetProgressString_Start_primary_firmware_file_update { get { return Get("FirmwareUpdateService_GetProgressString_Start_primary_firmware_file_update"); } }
        internal static string FirmwareUpdateService_GetProgressString_Writing_to_flash { get { return Get("FirmwareUpdateService_GetProgressString_Writing_to_flash"); } }
        internal static string FtpConnect { get { return Get("FtpConnect"); } }
        internal static string InsufficientReadPermissions { get { return Get("InsufficientReadPermissions"); } }
        internal static string InsufficientWritePermissions { get { return Get("InsufficientWritePermissions"); } }
        internal static string InvalidPassword { get { return Get("InvalidPassword"); } }
        internal static string MisconfiguredDevicesArentSupported { get { return Get("MisconfiguredDevicesArentSupported"); } }
        internal static string TheControllersState0WillNotAllowChangingThe { get { return Get("TheControllersState0WillNotAllowChangingThe"); } }
        internal static string Unable_to_initialize_the_Firmware_Update_SDK { get { return Get("Unable_to_initialize_the_Firmware_Update_SDK"); } }
        internal static string Waiting_for_flash_write_to_complete__do_not_restart_the_vision_system_ { get { return Get("Waiting_for_flash_write_to_complete__do_not_restart_the_vision_system_"); } }
    }
}
