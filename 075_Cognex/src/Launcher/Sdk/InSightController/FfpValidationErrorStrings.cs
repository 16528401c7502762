/*
 * Turns the SLMP settings and mapped block identifiers held by FfpValidation into localized
 * messages through two extension methods, each a switch that reads a string from the SDK
 * resources. NoErrors gives an empty string, and any value without its own case gets that enum's
 * generic message.
 */
namespace Cognex.Launcher.Sdk.InSightController
{
    using Cognex.Launcher.Sdk.Properties;

    using static Cognex.Launcher.Sdk.InSightController.FfpValidation;

    /// <summary>
    /// Provides the localized error string for the <see cref="SlmpSettingsErrorId"/> and <see cref="MappedBlockErrorId"/>.
    /// </summary>
    public static class FfpValidationErrorStrings
    {
        /// <summary>
        /// Gets the localized error string.
        /// </summary>
        /// <param name="errorId">The error identifier.</param>
        /// <returns>A string describing the error condition.</returns>
        public static string GetLocalizedErrorString(this SlmpSettingsErrorId errorId)
        {
            // Alias members share values with the codes they name, so TimeUnitOutOfRange lands in
            // the timeout case, while IpAddressCannotBeEmpty (4494) and
            // ErrWebServerPortRemoteStationWithSlmpTcpAddress (4495) have no case and reach the
            // generic message.
            switch (errorId)
            {
                case SlmpSettingsErrorId.ccl_mc_err_invalidTimeout:
                    return Resources.InvalidTimeout;

                case SlmpSettingsErrorId.ccl_mc_err_invalidPlcType:
                    return Resources.InvalidPlcType;

                case SlmpSettingsErrorId.ccl_comn_err_invalidAddress:
                    return Resources.InvalidRemoteStationSettings;

                case SlmpSettingsErrorId.ccl_mc_err_invalidPollRate:
                    return Resources.InvalidPollRate;

                case SlmpSettingsErrorId.ccl_mc_err_invalidPortNumber:
                    return Resources.InvalidPortNumber;

                // An unsupported address family and the localhost warning (4493, also named
                // InvalidHostAddress) share one IP address message.
                case SlmpSettingsErrorId.cnet_err_addressFamilyNotSupported:
                case SlmpSettingsErrorId.ccl_mc_warn_invalidIPAddress:
                    return Resources.InvalidIpAddress;

                // Case order does not matter in a C# switch, so NoErrors below still matches
                // exactly even though default comes first.
                case SlmpSettingsErrorId.csys_status_failure:
                default:
                    return Resources.GenericInvalidSlmpSettingsError;

                case SlmpSettingsErrorId.NoErrors:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the localized error string.
        /// </summary>
        /// <param name="errorId">The error identifier.</param>
        /// <returns>A string describing the error condition.</returns>
        public static string GetLocalizedErrorString(this MappedBlockErrorId errorId)
        {
            // Only the device type, block size and no-mappings cases get their own messages, and
            // an invalid block type shares the generic one.
            switch (errorId)
            {
                case MappedBlockErrorId.ccl_mc_err_invalidDevice:
                    return Resources.SlmpInvalidDeviceType;

                case MappedBlockErrorId.ccl_comn_err_invalidSize:
                    return Resources.SlmpInvalidBlockSizeErrorMessage;

                case MappedBlockErrorId.csys_status_failure:
                case MappedBlockErrorId.ccl_mc_err_invalidBlockType:
                default:
                    return Resources.GenericInvalidMappedBlockError;

                case MappedBlockErrorId.ccl_mc_warn_noBlockMappings:
                    return Resources.SlmpNoBlockMappingWarnings;

                case MappedBlockErrorId.NoErrors:
                    return string.Empty;
            }
        }
    }
}
