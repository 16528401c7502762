namespace Cognex.Designer.Profiler.Runtime.Properties
{
    /// <summary>
    /// The profiler runtime's strings (texts read from their names). The device attributes' keys
    /// (TCP, BasicClient, Port, ...) have no table here, so they show as the keys themselves.
    /// </summary>
    internal static class Resources
    {
        /// <summary>The name of the TCP client's script point.</summary>
        internal static string OnDataReceived => "On data received";

        /// <summary>The description of the TCP client's script point.</summary>
        internal static string ScriptCalledWheneverDataIsReceivedByTheTCPClient => "Script called whenever data is received by the TCP client.";
    }
}
