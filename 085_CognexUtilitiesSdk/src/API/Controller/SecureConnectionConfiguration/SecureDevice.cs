namespace Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration
{
    /// <summary>
    /// The address and host name a controller's certificate is issued for.
    /// </summary>
    public class SecureDevice
    {
        public SecureDevice()
        {
        }

        public SecureDevice(string ip, string hostName)
        {
            Ip = ip;
            HostName = hostName;
        }

        public string Ip { get; set; }

        public string HostName { get; set; }
    }
}
