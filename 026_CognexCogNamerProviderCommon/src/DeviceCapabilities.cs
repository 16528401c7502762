namespace Cognex.CogNamerProvider.Common
{
    public class DeviceCapabilities
    {
        // Must have
        public bool Identify { get; set; }
        /// <summary>
        /// These flags arrive as the device defaults in DeviceInfo.DefaultCapabilities.
        /// </summary>
        public bool FactoryReset { get; set; }
        public bool Connect { get; set; } // Change Device Network Configuration
    }
}
