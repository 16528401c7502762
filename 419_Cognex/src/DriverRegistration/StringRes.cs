namespace DriverRegistration
{
    /// <summary>
    /// Names the TCP drivers are registered under: the driver path, the two device categories and the driver name.
    /// </summary>
    internal static class StringRes
    {
        internal const string PseudoDriverName = "TCPIP";
        internal const string TcpServerPseudoDeviceString = "TCP Server";
        internal const string TcpClientPseudoDeviceString = "TCP Client";
        internal const string TcpServerPseudoDeviceDescriptionString = "Basic";
    }
}
