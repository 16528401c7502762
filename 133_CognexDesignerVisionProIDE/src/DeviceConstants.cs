// Written for this build: no part held the device constants that the communications monitor's tracker
// (Internal/ToolWindows/CommunicationItemTracker.cs) names; the separator is the one its other copy joins with.
namespace Cognex.Designer.VisionPro
{
    /// <summary>
    /// Constants of the device names and addresses.
    /// </summary>
    public static class DeviceConstants
    {
        /// <summary>
        /// Stands between a device's name and a data address of it in a full path ("Device.Address").
        /// </summary>
        public const string DeviceAndDataAddressSeparator = ".";
    }
}
