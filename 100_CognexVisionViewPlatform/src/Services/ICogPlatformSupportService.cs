using System;

using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.VisionView.Platform.Services
{
    /// <summary>
    /// Identity of the device as shown to users and reported through CogNamer.
    /// </summary>
    public interface ICogPlatformSupportService
    {
        /// <summary>
        /// Unique Device Id
        /// </summary>
        string DeviceId { get; }

        /// <summary>
        /// Current installed version
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Device hardware name
        /// </summary>
        string ProductType { get; }

        /// <summary>
        /// Device type used by CogNamer
        /// </summary>
        TelvarenNetworkDeviceType CogNamerID { get; }

        /// <summary>
        /// Hardware model string, kept apart from ProductType.
        /// </summary>
        string Model { get; }
    }
}
