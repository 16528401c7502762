using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace Cognex.Telvaren.Net.Implementation
{
	/// <summary>
	/// Represents the custom instance of NetworkAdapter for add methods
	/// </summary>
	public class TelvarenNetworkAdapter
	{
		public readonly long Index;
		public readonly IPAddress IP;
		public readonly IPAddress SubnetMask;
		public readonly IPAddress SubnetBroadcast;

		TelvarenNetworkAdapter( long index, IPAddress ip, IPAddress subnetMask )
		{
			this.Index = index;
			this.IP = ip;
			this.SubnetMask = subnetMask;
			byte[] ipBin = ip.GetAddressBytes();
			byte[] maskBin = subnetMask.GetAddressBytes();

			// IPAddress(long) treats the first address byte as the low-order byte, so each byte i
			// is shifted by 8*i.
			long broadcast = 0;
			for ( int i = 0 ; i < ipBin.Length ; i++ )
			{
				int tmp = ( ipBin[i] & maskBin[i] ) | ( ~maskBin[i] );
				// The uint cast keeps the shift of byte 3 from sign-extending into the upper 32
				// bits of the long.
				broadcast |= (uint)( ( tmp & 0xff ) << ( i * 8 ) );
			}
			this.SubnetBroadcast = new IPAddress( broadcast );
		}

		/// <summary>
		/// Gets all of the Telvaren Network adapters for this machine
		/// </summary>
		/// <returns>Array of Telvaren Network Adapters for the local computer</returns>
		public static TelvarenNetworkAdapter[] GetAllNetworkAdapters()
		{
			List<TelvarenNetworkAdapter> outArray = new List<TelvarenNetworkAdapter>();
			var ipAddrRows = Cognex.Telvaren.NativeMethods.Network.GetIpAddressTable();
			for ( int i = 0 ; i < ipAddrRows.Length ; ++i )
			{
				if ( ipAddrRows[i].dwAddr != 0 )
				{
					outArray.Add( new TelvarenNetworkAdapter( ipAddrRows[i].dwIndex, new IPAddress( ipAddrRows[i].dwAddr ),
						new IPAddress( ipAddrRows[i].dwMask ) ) );
				}
			} // foreach ip address in the table

			return outArray.ToArray();
		}

		/// <summary>
		/// Determines if an IP address is in the same Subnet as this Telvaren Network Adapter
		/// </summary>
		/// <param name="ip">The IP to check</param>
		/// <returns>True if ip is on same Subnet as this TelvarenNetworkAdapter</returns>
		public bool IsInSubnet( IPAddress ip )
		{
			bool match = false;
			// Only IPv4 addresses can match; any other family returns false.
			if ( ip.AddressFamily == AddressFamily.InterNetwork )
			{
				match = true;
				byte[] localBytes = this.IP.GetAddressBytes();
				byte[] subMaskBytes = this.SubnetMask.GetAddressBytes();
				byte[] remoteBytes = ip.GetAddressBytes();
				for ( int i = 0 ; i < 4 ; i++ )
				{
					// The addresses match when their network parts are equal; the broadcast
					// address is not needed for this check.
					if ( ( localBytes[i] & subMaskBytes[i] ) != ( remoteBytes[i] & subMaskBytes[i] ) )
					{
						match = false;
						break;
					}
				}
			}
			return match;
		}

		/// <summary>
		/// Tests this TelvarenNetworkAdapter against another TelvarenNetworkAdapter and determines
		/// if they are identical.
		/// </summary>
		/// <param name="obj">The TelvarenNetworkAdapter to test against</param>
		/// <returns>True if the Provide TelvarenNetworkAdapter matches this TelvarenNetworkAdapter</returns>
		public override bool Equals( object obj )
		{
			TelvarenNetworkAdapter other = obj as TelvarenNetworkAdapter;
			if ( other == null )
				return false;

			// Index takes part in equality, so the same address on two interfaces counts as two
			// different adapters.
			return this.Index == other.Index &&
				this.IP.Equals( other.IP ) &&
				this.SubnetMask.Equals( other.SubnetMask );
		}

		/// <summary>
		/// Gets a hash code for this object. Overridden from base class
		/// </summary>
		/// <returns>the hash code</returns>
		public override int GetHashCode()
		{
			return this.IP.GetHashCode() ^ this.SubnetMask.GetHashCode() ^ this.Index.GetHashCode();
		}
	} // public class TelvarenNetworkAdapter
} // namespace Cognex.Telvaren.Net.Implementation
