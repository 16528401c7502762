namespace Cognex.Designer.Devices.IDE.Internal
{
    /// <summary>
    /// The device the explorer's menus ask to add or configure: its category and the driver chosen under it
    /// (the names DriverAssociations registers the driver types under).
    /// </summary>
    public class DeviceConnection
    {
        public string DeviceCategory { get; set; }

        public string DriverName { get; set; }
    }
}
