namespace DeviceScanning
{
    /// <summary>
    /// Texts of the serial port scanner: its device category (the one the serial driver is registered under), the
    /// parameter that names a found port's device, and its log line.
    /// </summary>
    internal static class Strings
    {
        internal const string DeviceCategory = "SerialPort";
        internal const string PortParameterKey = "Name";
        internal const string PreviouslyDiscovered = "Serial port discovered: ";
    }
}
