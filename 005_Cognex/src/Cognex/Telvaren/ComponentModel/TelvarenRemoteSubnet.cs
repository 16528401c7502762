/*
 * Pairs an address with a mask and compares by value: two instances are equal when both address
 * and mask are equal, and the hash XORs both to match.
 */
using System;
using System.Net;

namespace Cognex.Telvaren.ComponentModel
{
	public class TelvarenRemoteSubnet
	{
        /// <summary>
        /// The constructor always overwrites these initial values.
        /// </summary>
        private readonly IPAddress mIPAddress = IPAddress.Parse(@"127.0.0.1");
        private readonly IPAddress mMask = IPAddress.Parse(@"127.0.0.1");

		public TelvarenRemoteSubnet(IPAddress address, IPAddress mask)
		{
			mIPAddress = address;
			mMask = mask;
		}

	    public IPAddress IPAddress { get { return mIPAddress; } }
	    
        public IPAddress Mask { get { return mMask; } }

	    public override int GetHashCode()
		{
			return mIPAddress.GetHashCode() ^ mMask.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			TelvarenRemoteSubnet sn;
			sn = obj as TelvarenRemoteSubnet;
			if (sn == null)
				return false;

			return ((sn.mIPAddress.Equals(mIPAddress)) && (sn.mMask.Equals(mMask)));
		}
	}
}
