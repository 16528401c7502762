using System;
using System.Net;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Net {
	/// <summary>
	/// Represents a subnet address and mask.
	/// </summary>
	[Guid("70A3304E-7D40-4271-9B6E-70CDE2C3791F")]
	public class SolmetorNetworkMonitorSubnet {
		
		/// <summary>
		/// The address is stored as given and is not masked here. Two subnets with the same mask
		/// but different host bits therefore compare unequal.
		/// </summary>
		private readonly IPAddress _ipAddress;
		private readonly IPAddress _mask;

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorNetworkMonitorSubnet"/> class.
		/// </summary>
		/// <param name="ip">The base IP address.  It is stored as given.</param>
		/// <param name="mask">The subnet mask.</param>
		public SolmetorNetworkMonitorSubnet(IPAddress ip, IPAddress mask) {
			_ipAddress = ip;
			_mask = mask;
		}
		
		/// <summary>
		/// Returns the associated IP address.
		/// </summary>
		/// <returns>An <see cref="IPAddress"/> object specifying the ip for this sub net.</returns>
		public IPAddress IPAddress {
			get { return _ipAddress; }
		}
		
		/// <summary>
		/// Returns the associated subnet mask.
		/// </summary>
		/// <returns>An <see cref="IPAddress"/> object specifying the subnet mask for this subnet.</returns>
		public IPAddress SubnetMask {
			get { return _mask; }
		}
		
		/// <summary>
		/// Gets the broadcast address associated with this object.
		/// </summary>
		/// <returns>An <see cref="IPAddress"/> object specifying the broadcast for this subnet.</returns>
		public IPAddress BroadcastAddress {
			get {
				byte[] myAddress = _ipAddress.GetAddressBytes();
				byte[] myMask = _mask.GetAddressBytes();

				// The fixed count of 4 means this only handles IPv4 addresses.
				for (int i = 0; i < 4; i++) {
					myAddress[i] = (byte)((myAddress[i] & myMask[i]) | ~myMask[i]);
				}

				return new IPAddress(myAddress);
			}
		}

		/// <summary>
		/// Override to include the mask in the hash code.
		/// </summary>
		/// <returns>A combined hashcode for the base Ip address and mask.</returns>
		public override int GetHashCode() {
			// Equal subnets have equal address and mask, so XOR-ing both hashes stays consistent
			// with Equals.
			return _ipAddress.GetHashCode() ^ _mask.GetHashCode();
		}

		/// <summary>
		/// Provides an overload to allow equal subnet addresses to be equal to one another.
		/// </summary>
		/// <param name="obj">The object to test against this object for equivalency.</param>
		/// <returns>True if the object's IP address and mask equal those of this object, otherwise false.</returns>
		public override bool Equals(object obj) {
			SolmetorNetworkMonitorSubnet otherSubnet = obj as SolmetorNetworkMonitorSubnet;
			if (otherSubnet == null) return false;
			// UpdateRemoteSubnetBrowsers relies on this value comparison to decide whether its
			// browsers must be rebuilt.
			return (_ipAddress.Equals(otherSubnet._ipAddress) && _mask.Equals(otherSubnet._mask));
		}

	}
}
