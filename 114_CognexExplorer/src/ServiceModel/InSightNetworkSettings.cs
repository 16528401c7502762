/*
 * Holds a device's network settings; addresses stay unparsed strings, and Dhcp defaults to false.
 */
namespace Cognex.Explorer.ServiceModel
{
	public class InSightNetworkSettings
	{
		public string MacId { get; set;}
		public string IpAddress { get; set; }
		public string SubnetMask { get; set; }
		public string Gateway { get; set; }
		public string Dns { get; set; }
		public bool Dhcp { get; set; }
	}
}
