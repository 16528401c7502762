/*
 * Sweeps one IPv4 subnet with namer Identify requests, sending to one host address per timer tick.
 * The constructor derives the network address and the largest host number from the subnet's
 * address and mask. Start, Refresh and the timer callback share the current host counter and the
 * running flag under a lock on the instance. Each pass begins with a broadcast Identify, then
 * sends a unicast Identify to hosts 1 and upward every 50 ms, and after the last host waits two
 * minutes before the next pass. Replies are not read here; every send goes through the supplied
 * protocol handler.
 */
using System;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using Cognex.Telvaren;
using Cognex.Telvaren.NativeMethods;
using Cognex.Telvaren.Exceptions;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Net.Internal;
using Cognex.InSight.Net.Attributes;
using TelvarenAttributeCollection = Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttributeDictionary;

namespace Cognex.InSight.Net
{
    /// <summary>
    /// This class contains a timer which polls over every ip in a subnet.
    /// </summary>
    internal class SolmetorCogNamerRemoteSubnetBrowser
    {
        private readonly SolmetorNetworkMonitorSubnet mSubnet;
        private readonly SolmetorNetworkMonitorV4Handler mProtoHandler;

        private const int mDiscoveryRateMs = 50;
        private const int mInterScanDelay = 120 * 1000;

        private readonly int mMaxHostAddress;
        private readonly UInt32 mNetAddress;
        private int mCurrentHostAddress = 1;

        private const int NamerPort = 1069;

        private bool mRunning;
        private readonly Timer mTimer;

        #region Constructor

        public SolmetorCogNamerRemoteSubnetBrowser(SolmetorNetworkMonitorSubnet subnet, SolmetorNetworkMonitorV4Handler protoHandler)
        {
            mSubnet = subnet;

            mProtoHandler = protoHandler;

            mNetAddress = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(subnet.IPAddress.GetAddressBytes(), 0) & BitConverter.ToInt32(subnet.SubnetMask.GetAddressBytes(), 0));
            // The inverted mask gives the largest host number, 255 for a /24 mask; a pass stops
            // when the counter reaches this value, so unicast Identify goes only to hosts 1
            // through 254.
            mMaxHostAddress = System.Net.IPAddress.NetworkToHostOrder(~BitConverter.ToInt32(subnet.SubnetMask.GetAddressBytes(), 0));

            // The timer is created stopped, and every schedule is one-shot with an infinite
            // period, so each tick must reschedule the next one, and the lock keeps callbacks from
            // running at the same time.
            mTimer = new Timer(Timer_Tick, null, Timeout.Infinite, Timeout.Infinite);
        }

        #endregion

        #region Public Methods to control the Browser

        public void Start()
        {
            lock (this)
            {
                mRunning = true;
                mCurrentHostAddress = 1;
                mTimer.Change(0, Timeout.Infinite);
            }
        }

        public void Stop()
        {
            lock (this)
            {
                // The timer is only halted on the next tick, when it sees the flag is cleared;
                // Start after that schedules the same timer again.
                mRunning = false;
            }
        }

        /// <summary>
        /// Restarts the sweep from host 1 at once, but only while running; a stopped browser
        /// ignores the call.
        /// </summary>
        public void Refresh()
        {
            lock (this)
            {
                if (mRunning)
                {
                    mCurrentHostAddress = 1;
                    mTimer.Change(0, Timeout.Infinite);
                }
            }
        }

        #endregion

        #region Public Properties

        public SolmetorNetworkMonitorSubnet RemoteSubnet
        {
            get
            {
                return mSubnet;
            }
        }


        #endregion

        #region Private Methods for Searching the subnet for devices

        private void Timer_Tick(object state)
        {
            lock (this)
            {
                if (!mRunning)
                {
                    mTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    return;
                }

                // Host 1 marks the start of a pass, so the broadcast is sent once per pass, just
                // before the first unicast.
                if (mCurrentHostAddress == 1)
                {
                    SendBroadcastIdentify();
                }

                SendIdentify(mCurrentHostAddress);

                mCurrentHostAddress++;

                // At the end of a pass, 254 ticks at 50 ms take about 13 seconds for a /24, and
                // the next pass starts from host 1 after 120 seconds.
                if (mCurrentHostAddress == mMaxHostAddress)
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

        private void SendBroadcastIdentify()
        {
            uint pingAddress = mNetAddress + (uint)mMaxHostAddress;
            IPAddress id = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)pingAddress)));

            mProtoHandler.SendCommandEx(SolmetorNetworkMonitorV4Handler.NamerCommand.Identify, SolmetorNetworkMonitorV4Handler.NamerFlags.None, CogNamerErrorCode.Success, null, new IPEndPoint(id, NamerPort));
        }

        private void SendIdentify(int hostAddress)
        {
            uint pingAddress = mNetAddress + (uint)hostAddress;
            IPAddress id = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int) pingAddress)));

            mProtoHandler.SendCommandEx(SolmetorNetworkMonitorV4Handler.NamerCommand.Identify, SolmetorNetworkMonitorV4Handler.NamerFlags.None, CogNamerErrorCode.Success, null, new IPEndPoint(id, NamerPort));
        }

        #endregion

    }
}
