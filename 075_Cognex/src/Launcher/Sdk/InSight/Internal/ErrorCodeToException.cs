/*
 * Maps a native firmware-update error code to an SdkException that carries a numeric code and a
 * localized message.
 */
using Cognex.Launcher.Sdk.Properties;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    public class ErrorCodeToException
    {
        /// <summary>
        /// Unexpected, internal and out-of-memory errors get code 1. A communication error gets 2.
        /// Invalid arguments, a failed automatic restart and an invalid operation get 4, and a
        /// timeout gets 6.
        /// </summary>
        internal static SdkException CreateFromErrorCode(int error_code)
        {
            switch (error_code)
            {
                case (int)LogCode.ISFWU_ERR_UNEXPECTED:
                    return new SdkException(1, Resource.FirmwareUpdateException_CreateFromErrorCode_An_unexpected_error_);
                case (int)LogCode.ISFWU_ERR_INTERNAL:
                    return new SdkException(1, Resource.FirmwareUpdateException_CreateFromErrorCode_An_internal_error_);
                case (int)LogCode.ISFWU_ERR_NOMEMORY:
                    return new SdkException(1, Resource.FirmwareUpdateException_CreateFromErrorCode_An_out_of_memory_error_);
                case (int)LogCode.ISFWU_ERR_TIMEOUT:
                    return new SdkException(6, Resource.FirmwareUpdateException_CreateFromErrorCode_A_communication_timeout);
                case (int)LogCode.ISFWU_ERR_INVALIDARG:
                    return new SdkException(4, Resource.FirmwareUpdateException_CreateFromErrorCode_An_invalid_IO_parameters);
                case (int)LogCode.ISFWU_ERR_COMM:
                    return new SdkException(2, Resource.FirmwareUpdateException_CreateFromErrorCode_A_communication_error);
                case (int)LogCode.ISFWU_ERR_RESTART_SENSOR:
                    return new SdkException(4, Resource.FirmwareUpdateException_CreateFromErrorCode_Failure_to_automatically_restart__perform_a_manual_restart);
                case (int)LogCode.ISFWU_ERR_INVALID_OPERATION:
                    return new SdkException(4, Resource.FirmwareUpdateException_CreateFromErrorCode_Invalid_operation);
            }
            // Any value without a case falls through to code 1 with the unexpected-error message,
            // so the method always returns an exception and never null.
            return new SdkException(1, Resource.FirmwareUpdateException_CreateFromErrorCode_An_unexpected_error_);
        }
    }
}
