namespace Cognex.Designer.InSight.Devices.Properties
{
    /// <summary>
    /// The communications panel's strings: the driver name the TCP/IP and FTP devices are listed under (the name
    /// the other registrar of this part gives the same drivers).
    /// </summary>
    internal static class CommunicationsPanelResources
    {
        internal static string PanelTitles => "Basic Connection";
    }
}
