namespace Cognex.Designer.Devices.IDE.Properties
{
    /// <summary>
    /// The strings of the device IDE (only the entries that its code reads). Menu entries find
    /// their headers here by property name.
    /// </summary>
    public static class Resources
    {
        public static class Categories
        {
            public static string NewDeviceMenu => "0New";
        }

        public static string _0Device => "{0} Device";
        public static string _Add => "_Add";
        public static string _ConfigureConnectionOn => " - Configure Connection on ";
        public static string _DisableSimulation => "_Disable Simulation";
        public static string _Edit => "_Edit";
        public static string _ErrorDeviceAlreadyConnected => "A device with the UID '{0}' is already connected.";
        public static string _Reconnect => "_Reconnect";
        public static string _Remove => "_Remove";
        public static string _SelectSimulation => "_Select Simulation";
        public static string _Simulation => "_Simulation";
        public static string Add0Device => "Add {0} Device";
        public static string ChangeSimulation => "Change Simulation";
        public static string ConnectAddExternalDevices => "Connect and add external devices";
        public static string ControllerText => " (controller {0})";
        public static string CreateDevice => "CreateDevice";
        public static string Device => " - Device ";
        public static string DeviceDetected => "Device detected: {0}";
        public static string DeviceFailedToStart => "Device failed to start";
        public static string DeviceFileFilter => "Device files (*.*)|*.*";
        public static string deviceId => "deviceId";
        public static string DeviceName => "DeviceName";
        public static string DeviceNode_Id => "Device node: {0}";
        public static string Devices => "Devices";
        public static string DeviceSercieObjectNull => "The device service object is null.";
        public static string DeviceService => "DeviceService";
        public static string DeviceServiceCouldNotAdd => "The device service could not add the device.";
        public static string DeviceWithUIDAlreadyExist => "A device with the UID '{0}' already exists.";
        public static string Error => "Error";
        public static string FailedToMapCategoryToDriver => "Failed to map the device category to a driver";
        public static string FolderBrowser => "FolderBrowser";
        public static string FolderBrowserDialogTitle => "Select a folder";
        public static string IDS_Reconnect => " - Reconnect ";
        public static string IDS_ReconnectDeviceExists => "A device with the UID '{0}' already exists.";
        public static string Name => "Name: ";
        public static string ProjectDevicePath => "ProjectDevicePath";
        public static string PropertyNamePath => "PropertyNamePath";
        public static string PropertyValues => " - Property Values ";
        public static string Simulate => "Simulate";
        public static string SimulationInstanceNameFormat => "{0} Simulation";
        public static string Type => "Type: ";
        public static string Using0 => "Using {0}";
    }
}
