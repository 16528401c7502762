/*
 * Stores an IP address and subnet mask pair behind the ICogNamerRemoteSubnet interface.
 */
using Cognex.CogNamer.Client;
using System.Net;

namespace CogNamer.RemoteSubnet
{
	internal class RemoteSubnetConfig : ICogNamerRemoteSubnet
	{
		private IPAddress ipAddress;

		private IPAddress mask;

		public IPAddress IPAddress
		{
			get
			{
				return ipAddress;
			}
			set
			{
				// Stored as given, with no check, so null is kept.
				ipAddress = value;
			}
		}

		public IPAddress Mask
		{
			get
			{
				return mask;
			}
			set
			{
				mask = value;
			}
		}
	}
}
