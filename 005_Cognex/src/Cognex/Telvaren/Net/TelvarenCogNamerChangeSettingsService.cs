using System;
using System.Threading;
using System.Net;

using Cognex.Telvaren.Common;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Net
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// This service can be used to change the network settings of a network
    /// device which uses the TELVAREN-CogNamer utility.
    /// </summary>
    public sealed class TelvarenCogNamerChangeSettingsService
    {
        readonly string _address;
        TelvarenCogNamerListener _listener;

        TelvarenEthernetSettings _newSettings;
        readonly string _username;
        readonly string _password;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCogNamerChangeSettingsService"/> class.
        /// </summary>
        /// <param name="hostName">Address or hostname of the device to be modified.</param>
        /// <param name="username">
        /// Username that is allowed to modify the network settings of the device to be changed.
        /// </param>
        /// <param name="password">
        /// The password of the <paramref name="username"/>.
        /// </param>
        public TelvarenCogNamerChangeSettingsService(string hostName, string username, string password)
        {
            _address = hostName;
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Change specified device settings.
        /// </summary>
        /// <param name="settings">
        /// New device settings
        /// </param>
        /// <param name="stopEvt">
        /// Signals when the identification process should stop.
        /// </param>
        /// <param name="StatusCallBack">
        /// A routine to receive status information, such as when the change process is complete.
        /// </param>
        public void Change(TelvarenEthernetSettings settings, ManualResetEvent stopEvt, Action<string> StatusCallBack)
        {
            _newSettings = settings;
            ManualResetEvent ownedStopEvt = null;

            try
            {
                // Supplies a never-signaled event so the rest of the method can test stopEvt
                // without null checks.
                if (null == stopEvt)
                {
                    stopEvt = ownedStopEvt = new ManualResetEvent(false);
                }

                _listener = new TelvarenCogNamerListener();
                // Needed so a device whose current settings put it off the host's subnet can still
                // be resolved and reconfigured.
                _listener.DiscoverMisconfiguredDevices = true;

                // see if we can find it
                TelvarenCogNamerDevice device = _listener.Resolve(_address);
                // After one failed resolve, a refresh is sent and replies get 3 s to arrive. A
                // stop during that wait aborts.
                if (device == null && !stopEvt.WaitOne(0, false))
                {
                    _listener.Refresh();
                    if (stopEvt.WaitOne(3 * 1000, false))
                    {
                        // just exit the service
                        return;
                    }
                    device = _listener.Resolve(_address);
                }

                // if we still can't find it, then we failed
                if (device == null)
                {
                    throw new ApplicationException(string.Format(Cognex.Telvaren.Common.Strings.CouldNotResolveHost, _address));
                }

                // Send the new settings to the device
                if (!stopEvt.WaitOne(0, false))
                {
                    if (null != StatusCallBack) StatusCallBack(Strings.ChangingNetworkSettings);

                    // Every address field must parse. Empty or malformed text throws
                    // FormatException, except that empty fields are allowed when DHCP is requested.
                    _listener.SendSetNetwork(device, _username, _password,
                        _newSettings.HostName,
                        _newSettings.Dhcp,
                        ParseAddress(_newSettings.IpAddress),
                        ParseAddress(_newSettings.SubMask),
                        ParseAddress(_newSettings.Gateway),
                        ParseAddress(_newSettings.PrimaryDNS),
                        _newSettings.DomainName,
                        false);
                    // Gives the device time to apply the settings before it is looked up again.
                    // This wait ends early if stopEvt is signaled.
                    stopEvt.WaitOne(3 * 1000, false);
                }

                // Wait to see the updated information
                if (!stopEvt.WaitOne(0, false))
                {
                    if (null != StatusCallBack) StatusCallBack(Strings.AttemptingToContact);

                    _listener.Refresh();
                    // Each of the three retries waits 3 s for replies, and a failure is thrown
                    // when all three fail.
                    for (int retry=0; retry < 3; retry++)
                    {
                        if (stopEvt.WaitOne(3 * 1000, false))
                        {
                            return;
                        }
                        device = _listener.Resolve(_newSettings.HostName);
                        if (device != null)
                        {
                            break;
                        }
                        _listener.Refresh();
                    }

                    if (device == null)
                    {
                        throw new ApplicationException(string.Format(Cognex.Telvaren.Common.Strings.CouldNotResolveHost, _newSettings.HostName));
                    }

                    if (null != StatusCallBack) StatusCallBack(Strings.CompletedSuccessfully);
                }
            }
            finally
            {
                // Runs only after the listener was created. An earlier throw would leave it null.
                _listener.Dispose();
                if (ownedStopEvt != null)
                {
                    ownedStopEvt.Dispose();
                }
            }
        }

        private IPAddress ParseAddress(string text)
        {
            return _newSettings.Dhcp && string.IsNullOrEmpty(text) ? IPAddress.Any : IPAddress.Parse(text);
        }
    }
}
