/*
 * Scans one remote IPv4 subnet by sending a Namer Identify command to each host address in turn,
 * one every 50 ms. Each pass starts with a subnet-directed broadcast, and passes are two minutes
 * apart. The constructor derives the network number and the host-part range from the subnet's
 * address and mask. Start, Stop, Refresh and the timer callback all lock the instance around the
 * shared host position and running flag, and every send goes through the protocol handler's
 * SendCommandEx.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Diagnostics.CodeAnalysis;
using Cognex.Telvaren.NativeMethods;
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Net
{
  internal class SolmetorCogNamerRemoteSubnetBrowser
  {
    private const int mDiscoveryRateMs = 50; // 50 milliseconds
    private const int mInterScanDelay = 120000; // 2 minutes
    private const int NamerPort = 1069;

    private readonly SolmetorNetworkMonitorSubnet mSubnet;
    private readonly SolmetorNetworkMonitorV4Handler mProtoHandler;
    private readonly int mMaxHostAddress;
    private readonly UInt32 mNetAddress;
    private bool mRunning;
    private int mCurrentHostAddress = 1;
    private readonly Timer mTimer;

    public SolmetorCogNamerRemoteSubnetBrowser(SolmetorNetworkMonitorSubnet subnet, SolmetorNetworkMonitorV4Handler protoHandler)
    {
      mSubnet = subnet;
      mProtoHandler = protoHandler;

      mNetAddress = (UInt32)IPAddress.NetworkToHostOrder( (Int32)(BitConverter.ToUInt32( subnet.IPAddress.GetAddressBytes(),0) & BitConverter.ToUInt32( subnet.SubnetMask.GetAddressBytes(),0)) );
      // The inverted mask gives the host-part range in host order; a /24 mask yields 255, the
      // offset of the subnet broadcast address.
      mMaxHostAddress = IPAddress.NetworkToHostOrder((Int32)~(BitConverter.ToUInt32( subnet.SubnetMask.GetAddressBytes(), 0 )));
      // Created disarmed and with no period; every schedule is one-shot, and each tick arms the
      // next.
      mTimer = new Timer( new TimerCallback(Timer_Tick), null, Timeout.Infinite, Timeout.Infinite );
    }

    public void Start()
    {
      lock( this )
      {
        mRunning = true;
        mCurrentHostAddress = 1;
        mTimer.Change(0, Timeout.Infinite);
      }
    }

    public void Stop()
    {
      lock( this )
      {
        // The timer keeps running until its next tick sees the flag clear and halts it.
        mRunning=false;
      }
    }

    public void Refresh()
    {
      lock( this )
      {
        if( mRunning )
        {
          // Begin another search
          mCurrentHostAddress = 1;
          // Resetting to host 1 also makes the tick, which fires at once, re-send the broadcast.
          mTimer.Change(0, Timeout.Infinite);
        }
      }
    }

    public SolmetorNetworkMonitorSubnet RemoteSubnet
    {
      get { return mSubnet; }
    }

		private void Timer_Tick(object state)
    {
      lock( this )
      {
        // Halting rather than disposing lets a stopped browser be restarted with Start.
        if( !mRunning ) {
          mTimer.Change(Timeout.Infinite, Timeout.Infinite);
          return;
        }

        if(mCurrentHostAddress == 1)
        {
          SendBroadcastIdentify();
        }

        SendIdentify(mCurrentHostAddress);

        mCurrentHostAddress ++;

        // The pass ends before mMaxHostAddress itself is probed, so a /24 sends to hosts 1 through
        // 254, and offset 255 is reached only through the broadcast.
        if( mCurrentHostAddress == mMaxHostAddress ) 
        {
          mCurrentHostAddress = 1;
          mTimer.Change(mInterScanDelay, Timeout.Infinite);
        }
        else
        {
          mTimer.Change(mDiscoveryRateMs, Timeout.Infinite);
        }      
      }
    }

    [SuppressMessage( "Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification="Errors are rare and indicate something is horribly wrong." )]
    private void SendBroadcastIdentify()
    {     
      UInt32 hostAddress = mNetAddress + (UInt32)mMaxHostAddress;
      IPAddress hostIP = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)hostAddress)));
      
      mProtoHandler.SendCommandEx(SolmetorNetworkMonitorV4Handler.NamerCommand.Identify, SolmetorNetworkMonitorV4Handler.NamerFlags.None, CogNamerErrorCode.Success, null, new IPEndPoint( hostIP, NamerPort ) );
    }

    [SuppressMessage( "Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification="Errors are rare and indicate something is horribly wrong." )]
    private void SendIdentify(int hostAddress)
    {      
      UInt32 dwHostAddr = mNetAddress + (UInt32) hostAddress;
      IPAddress hostIP = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)dwHostAddr)));

      mProtoHandler.SendCommandEx(SolmetorNetworkMonitorV4Handler.NamerCommand.Identify, SolmetorNetworkMonitorV4Handler.NamerFlags.None, CogNamerErrorCode.Success, null, new IPEndPoint( hostIP, NamerPort ) );
    }
  }
}
