namespace Cognex.VisionPro.QuickBuild.IO
{
    /// <summary>
    /// The display names of the discrete I/O device types, in the order of <see cref="CogIODeviceType"/>
    /// (the names that the device list and the boards page use).
    /// </summary>
    internal static class CogIODeviceName
    {
        private static readonly string[] names =
        {
            "Cognex 8501", "Cognex 8500Le", "Cognex 8504", "Cognex 8504e", "Cognex 8601", "Cognex 8602",
            "Cognex 8602e", "PCI-DIO24", "PCI-DIO24/S", "USB-1024LS", "TCPIP", "Cognex 8511", "Cognex 8511e",
            "Cognex 8514", "Cognex 8514e"
        };

        public const int DeviceTypeNameLength = 15;

        public static string DeviceTypeName(CogIODeviceType type)
        {
            return names[(int)type];
        }
    }
}
