/*
 * Holds an address and mask pair as a value object: equality and the hash both combine the two
 * parts. Two instances built from equal addresses and equal masks therefore match as dictionary
 * keys or set members.
 */
using System;
using System.Net;

namespace Cognex.Telvaren.ComponentModel
{
  public class TelvarenRemoteSubnet
  {
    private readonly IPAddress mIPAddress = IPAddress.Parse("127.0.0.1");
    private readonly IPAddress mMask = IPAddress.Parse("127.0.0.1");

    public IPAddress IPAddress { get { return mIPAddress; } }
    public IPAddress Mask { get { return mMask; } }

    public TelvarenRemoteSubnet(IPAddress address, IPAddress mask)
    {
      mIPAddress = address;
      mMask = mask;
    }

    public override int GetHashCode()
    {
      return mIPAddress.GetHashCode() ^ mMask.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      TelvarenRemoteSubnet other = obj as TelvarenRemoteSubnet;
      if (other == null)
        return false;
      return other.mIPAddress.Equals(mIPAddress) && other.mMask.Equals(mMask);
    }
  }
}
