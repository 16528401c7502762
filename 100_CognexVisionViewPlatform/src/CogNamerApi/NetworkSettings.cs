namespace Cognex.VisionView.Platform.CogNamerApi
{
	/// <summary>
	/// Mutable settings of one network adapter; every value is kept as an unparsed string.
	/// </summary>
	public class NetworkSettings
	{
		/// <summary>
		/// This is the name of the network adapter Such as "Local Area Connection" or "Wireless Network Connection"
		/// </summary>
		public string Name;

		/// <summary>
		/// Indicates if this the "primary" network adapter. 
		/// Normally this device is the one that will connect to the device.
		/// </summary>
        public bool PrimaryAdapter;

		/// <summary>
		/// Indicates if this adapter is configured to use DHCP.
		/// </summary>
		public bool IsDhcpEnabled;

        /// <summary>
		/// This is the MAC address of the network adapter.
        /// </summary>
        public string MacAddress;

        /// <summary>
		/// This is the IP address of the network adapter.
        /// </summary>
		public string IPAddress;

        /// <summary>
		/// This is the subnet mask of the network adapter.
        /// </summary>
		public string SubnetMask;

        /// <summary>
		/// This is the default gateway of the network adapter.
        /// </summary>
		public string DefaultGateway;

		/// <summary>
		/// This is the DNS server address of the network adapter.
		/// </summary>
		public string DnsServer;

        /// <summary>
		/// This is the DNS domain of the network adapter.
        /// </summary>
		public string DomainName;

        /// <summary>
		/// This is the DNS host name. (Windows network name)
        /// </summary>
        public string HostName;

	}
}
