namespace Cognex.Designer.Devices.TCPIP
{
    /// <summary>
    /// Texts of the TCP server's connections: the server's binding, a connection's name, and the trace of a sent message.
    /// </summary>
    internal static class TcpDeviceResources
    {
        internal const string Conn_ServerBinding = "{0}:{1}";
        internal const string Conn_IdBinding = "{0} <- {1}";
        internal const string Conn_SendMessageBinding = "{0}.Send - [{1}]";
    }
}
