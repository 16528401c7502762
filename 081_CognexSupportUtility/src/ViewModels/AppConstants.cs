/*
 * Shared application constants: a file extension and the CogNamer network device types of
 * interest.
 */
using Cognex.CogNamer.Client.Attributes;

namespace Cognex.SupportUtility.ViewModels
{
    public static class AppConstants
    {
        /// <summary>
        /// Stored without a leading dot.
        /// </summary>
        public const string FileExtension = "supportInfo";

        public static readonly CogNamerNetworkDeviceType[] DesiredDeviceTypes =
        {
            CogNamerNetworkDeviceType.CommBridgeSpike,
            CogNamerNetworkDeviceType.Controller
        };
    }
}
