#region Using directives

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.CogNamerApi;
using Cognex.VisionView.Platform.Services;

using System;
using System.Net;
using System.Threading;

#endregion Using directives

namespace Cognex.VisionView.Platform.Internal
{
    internal sealed class NetworkService : INetworkService
    {
        #region Private Fields

        private readonly ICogNamerSupport _support;
        private readonly ICogNamerDeviceService _cogNamerService;
        private readonly String _hostName;
        private readonly Object _syncRoot;

        #endregion Private Fields

        #region Construction

        /// <summary>
        /// Creates a new instance of the NetworkService class.
        /// </summary>
        /// <param name="hostName">Device host name.</param>
        /// <param name="support"><see cref="ICogNamerSupport"/> object.</param>
        /// <param name="cogNamerService"><see cref="ICogNamerDeviceService"/> object.</param>
        /// <param name="syncRoot">Synchronization object.</param>
        public NetworkService(String hostName, Object syncRoot, ICogNamerSupport support, ICogNamerDeviceService cogNamerService)
        {
            _support = support;
            _cogNamerService = cogNamerService;
            _hostName = hostName;
            _syncRoot = syncRoot;
        }

        #endregion Construction

        #region INetworkService Members

        /// <summary>
        /// Get Cognex device info.
        /// </summary>
        /// <returns>Object representing Cognex device info.</returns>
        TelvarenCogNamerDeviceInfo INetworkService.GetDeviceInfo()
        {
            lock (_syncRoot)
            {
                CogNamerDevice info = _cogNamerService.CogNamerInfo;
                if (info == null)
                    throw new NullReferenceException();

                TelvarenCogNamerDeviceInfo telvarenInfo = new TelvarenCogNamerDeviceInfo(_hostName, info.CogNamerTypeID, info.CogNamerSubTypeID,
                    info.Type, info.Description, info.FirmwareVersion, info.FupVersion, info.SerialNumber, info.DeviceId);

                return telvarenInfo;
            }
        }

        /// <summary>
        /// Gets the DHCP timeout.
        /// </summary>
        int INetworkService.GetDHCPTimeout()
        {
            // The DHCP timeout is handled by the network driver, so no timeout is reported here.
            return ~0;
        }

        /// <summary>
        /// Get the host name.
        /// </summary>
        /// <returns>The host name.</returns>
        String INetworkService.GetHostName()
        {
            lock (_syncRoot)
            {
                return _hostName;
            }
        }

        /// <summary>
        /// Get the primary network interface.
        /// </summary>
        /// <returns>The primary network interface.</returns>
        TelvarenLocalNetworkInterface INetworkService.CreatePrimaryNetworkInterface()
        {
            lock (_syncRoot)
            {
                CogNamerDevice info = _cogNamerService.CogNamerInfo;
                if (info == null)
                    throw new NullReferenceException();

                TelvarenLocalNetworkInterface primaryNic = null;
                foreach (NetworkSettings sett in info.NetworkInfoList)
                {
                    if (sett.PrimaryAdapter || primaryNic == null)
                    {
                        primaryNic = new TelvarenLocalNetworkInterface(sett.HostName, sett.MacAddress, IPAddress.Parse(sett.IPAddress),
                            IPAddress.Parse(sett.SubnetMask),
                            IPAddress.Parse(!String.IsNullOrEmpty(sett.DefaultGateway) ? sett.DefaultGateway : "127.0.0.1"),
                            IPAddress.Parse(!String.IsNullOrEmpty(sett.DnsServer) ? sett.DnsServer : "127.0.0.1"),
                            IPAddress.Parse(!String.IsNullOrEmpty(sett.DnsServer) ? sett.DnsServer : "127.0.0.1"), 
                            sett.DomainName, sett.IsDhcpEnabled);

                        if (sett.PrimaryAdapter)
                            break;
                    }
                }

                return primaryNic;
            }
        }

        /// <summary>
        /// Get local devices
        /// </summary>
        /// <returns>List or local device MAC addresses.</returns>
        String[] INetworkService.GetLocalDevices()
        {
            // The old code to do this is no longer supported by Microsoft. Since the arguments to this function are not
            // present in the stream version of the OpCode.dll, we have to assume that this function is not called.
            return new string[0];
        }

        /// <summary>
        /// Get current IP address.
        /// </summary>
        /// <returns>The current IP address.</returns>
        IPAddress INetworkService.GetCurrentIP()
        {
            return IPAddress.Parse(((INetworkService)this).GetCurrentIPString());
        }

        /// <summary>
        /// Get current IP address string.
        /// </summary>
        /// <returns>The current IP address string.</returns>
        String INetworkService.GetCurrentIPString()
        {
            lock (_syncRoot)
            {
                CogNamerDevice info = _cogNamerService.CogNamerInfo;
                if (info == null)
                    throw new NullReferenceException();

                // First try the primary adapter
                // Finally just return the first address.
                String firstIpAddress = null;
                try
                {
                    foreach (NetworkSettings sett in info.NetworkInfoList)
                    {
                        if (sett.PrimaryAdapter)
                            return sett.IPAddress;

                        if (firstIpAddress == null)
                            firstIpAddress = sett.IPAddress;
                    }
                }
                catch
                {
                }

                return firstIpAddress ?? "0.0.0.0";
            }
        }

        /// <summary>
        /// Get all network interfaces
        /// </summary>
        /// <returns>Array of network interfaces.</returns>
        TelvarenLocalNetworkInterface[] INetworkService.CreateAllNetworkInterfaces()
        {
            lock (_syncRoot)
            {
                CogNamerDevice info = _cogNamerService.CogNamerInfo;
                if (info == null)
                    throw new NullReferenceException();

                TelvarenLocalNetworkInterface[] nics = new TelvarenLocalNetworkInterface[info.NetworkInfoList.Count];
                for (int idx = 0; idx < info.NetworkInfoList.Count; ++idx)
                {
                    NetworkSettings sett = info.NetworkInfoList[idx];
                    nics[idx] = new TelvarenLocalNetworkInterface(sett.HostName, sett.MacAddress, IPAddress.Parse(sett.IPAddress),
                        IPAddress.Parse(sett.SubnetMask),
                        IPAddress.Parse(!String.IsNullOrEmpty(sett.DefaultGateway) ? sett.DefaultGateway : "127.0.0.1"),
                        IPAddress.Parse(!String.IsNullOrEmpty(sett.DnsServer) ? sett.DnsServer : "127.0.0.1"),
                        IPAddress.Parse(!String.IsNullOrEmpty(sett.DnsServer) ? sett.DnsServer : "127.0.0.1"),
                        sett.DomainName, sett.IsDhcpEnabled);
                }

                return nics;
            }
        }

        /// <summary>
        /// Block until we have a valid IP address.
        /// </summary>
        /// <param name="timeout">Timeout.</param>
        /// <param name="exitEvt">Exit event.</param>
        /// <returns>true if successful, false otherwise.</returns>
        bool INetworkService.WaitForValidIPAddress(Int32 timeout, ManualResetEvent exitEvt)
        {
            return _support.WaitForValidIPAddress(timeout, exitEvt);
        }

        #endregion INetworkService Members
    }
}
