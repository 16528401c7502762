namespace Cognex.Launcher.Sdk.InSightController
{
    using System;

    /// <summary>
    /// This class contains the FFP validation objects for the SDK. 
    /// This should only ever be used as a read-only object, and never updated.
    /// The only SDK method which returns this class, NetworkManager.GetFfpValidation() uses AppSettings as well as FFP validation to return an object and thus is "read-only".
    /// </summary>
    public class FfpValidation : ICloneable
    {
        /// <summary>
        /// The slmp settings error identifier.
        /// </summary>
        public enum SlmpSettingsErrorId
        {
            /// <summary>
            /// Success!
            /// </summary>
            NoErrors = 0,

            /// <summary>
            /// A generic failure has occurred. @link InResourceDefs.pas::scanerr_PRODUCT_CONFIG_INVALID_SLMP_SETTINGS
            /// </summary>
            csys_status_failure = -1,

            /// <summary>
            /// An invalid timeout setting has occurred. @link SlmpNetConfigResourceDefs.pas::scanerr_SLMP_NET_CONFIG_ERRID_INAPPROPREATE_TIMEOUT_VALUE
            /// </summary>
            ccl_mc_err_invalidTimeout = -2147479161,

            /// <summary>
            /// An invalid PLC type has occurred. @link SlmpNetConfigResourceDefs.pas::scanerr_SLMP_NET_CONFIG_ERRID_INAPPREOPRIATE_PLC_TYPE
            /// </summary>
            ccl_mc_err_invalidPlcType = -2147479154,

            /// <summary>
            /// An invalid remote station setting. @link Vsys_errors.dll.pas::CCL_COMN_ERR_INVALID_ADDRESS
            /// </summary>
            ccl_comn_err_invalidAddress = -2147478694,

            /// <summary>
            /// An invalid poll rate setting has occurred. @link SlmpNetConfigResourceDefs.pas::scanerr_SLMP_NET_CONFIG_ERRID_INAPPROPREATE_POLLRATE_VALUE
            /// </summary>
            ccl_mc_err_invalidPollRate = -2147479160,

            /// <summary>
            /// An invalid pot number setting has occurred. @link SlmpNetConfigResourceDefs.pas::scanerr_SLMP_NET_CONFIG_ERRID_INAPPROPREATE_PORT_NUMBER
            /// </summary>
            ccl_mc_err_invalidPortNumber = -2147479158,

            /// <summary>
            /// Not a valid IP address. @link DaltaVanErrorDefs.pas::CNET_ERR_ADDRESS_FAMILY_NOT_SUPPORTED
            /// </summary>
            cnet_err_addressFamilyNotSupported = -2147481033,

            /// <summary>
            /// Localhost is currently configured.
            /// </summary>
            ccl_mc_warn_invalidIPAddress = 4493,

            // The names the settings page's validation reads these errors by.
            TimeUnitOutOfRange = ccl_mc_err_invalidTimeout,
            PlcPortPollRateOutOfRange = ccl_mc_err_invalidPollRate,
            HostPortOutOfRange = ccl_mc_err_invalidPortNumber,
            PcNumberCannotBeInTheReserveRange = ccl_comn_err_invalidAddress,
            InvalidHostAddress = ccl_mc_warn_invalidIPAddress,
            IpAddressCannotBeEmpty = 4494,
            ErrWebServerPortRemoteStationWithSlmpTcpAddress = 4495,
        }

        /// <summary>
        /// Mapped block error identifier.
        /// </summary>
        public enum MappedBlockErrorId
        {
            /// <summary>
            /// Success!
            /// </summary>
            NoErrors = 0,

            /// <summary>
            /// Generic error. @link CommandStatus.pas::SLMP_GENERIC_FAILURE
            /// </summary>
            csys_status_failure = unchecked((int)0x80000000),

            /// <summary>
            /// An invalid SLMP device type has been configured.
            /// </summary>
            ccl_mc_err_invalidDevice = -2147479167,

            /// <summary>
            /// A mapped block size is out of range.
            /// </summary>
            ccl_comn_err_invalidSize = -2147478693,

            /// <summary>
            /// An invalid block type passed in.
            /// </summary>
            ccl_mc_err_invalidBlockType = -2147479153,

            /// <summary>
            /// No mapped data is configured.
            /// </summary>
            ccl_mc_warn_noBlockMappings = 4492
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not FFP detected an invalid station name.
        /// </summary>
        public bool InvalidStationName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not one or more FFP parameters are invalid.
        /// </summary>
        public bool InvalidParams { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the launcher needs to be restarted to apply the FFP changes.
        /// </summary>
        public bool RestartRequired { get; set; }

        /// <summary>
        /// Gets or sets the slmp settings error.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SlmpSettingsError")]
        public SlmpSettingsErrorId SlmpSettingsError { get; set; }

        /// <summary>
        /// Gets or sets the mapped block error.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("SlmpMappedBlockError")]
        public MappedBlockErrorId MappedBlockError { get; set; }

        /// <summary>
        /// copy.
        /// </summary>
        /// <returns>The copy</returns>
        public FfpValidation Copy()
        {
            // Shallow copy; all members here are bools and enums, so the copy shares no mutable
            // state with the original.
            return this.MemberwiseClone() as FfpValidation;
        }

        /// <inheritdoc/>
        public object Clone()
        {
            // Clone returns the same shallow copy as Copy, typed as object to satisfy ICloneable.
            return this.Copy();
        }
    }
}
