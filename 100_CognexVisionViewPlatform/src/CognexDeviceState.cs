using Cognex.VisionView.Platform.Internal;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// The device's folders that the platform services share (set by CogPlatform.InitDeviceSettings)
    /// and the state of the installed features.
    /// </summary>
    internal sealed class CognexDeviceState
    {
        public string ApplicationFolder { get; set; }

        public string PlatformFolder { get; set; }

        public string WebRootFolder { get; set; }

        public string FeatureRootFolder { get; set; }

        public string TempBackupWebPath { get; set; }

        public string FeatureRootPendingFolder { get; set; }

        /// <summary>
        /// The folder that keeps the licence file; clearing the application settings spares it.
        /// </summary>
        public string LicenseStorageFolder { get; set; }

        public FeatureState FeatureState { get; set; }
    }
}
