namespace Cognex.Explorer.NetworkInterface
{
    /// <summary>
    /// A saved static IPv4 setting for one network adapter (known by its MAC address), under a name the user gives.
    /// Stored by the network profile store, one file a profile.
    /// </summary>
    public class NetworkProfile
    {
        /// <summary>For the serializer.</summary>
        public NetworkProfile()
        {
        }

        public NetworkProfile(INetworkAdapter adapter, string profileName)
        {
            MacAddress = adapter.MacAddress;
            ProfileName = profileName;
        }

        public string ProfileName { get; set; }

        public string MacAddress { get; set; }

        public string IPAddress { get; set; }

        public string SubnetMask { get; set; }
    }
}
