/*
 * Pushes new IP settings to one networked device found by host name, through a
 * TelvarenCogNamerListener that also finds misconfigured devices. Change resolves the device,
 * retrying once after a refresh and a 3-second pause. It then sends the settings with the stored
 * credentials, waits up to 3 seconds, and refreshes and looks the device up under its new host
 * name. A caller's stop event is checked between steps; when none is given, one is made and
 * disposed here. The listener and new settings live in fields, so each call replaces those of the
 * last.
 */
using System;
using System.Net;
using System.Threading;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Net
{
    public sealed class TelvarenCogNamerChangeSettingsService
    {
        private readonly string _address;
        private TelvarenCogNamerListener _listener;
        private TelvarenEthernetSettings _newSettings;
        private readonly string _username;
        private readonly string _password;

        public TelvarenCogNamerChangeSettingsService(string hostName, string username, string password)
        {
            _address = hostName;
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Throws ApplicationException when the host can't be resolved, or when the stop event is
        /// set during the retry pause. IPAddress.Parse throws when the IP address, mask, gateway or
        /// primary DNS string isn't a valid address, and it does so before anything is sent, since
        /// the arguments are evaluated first.
        /// </summary>
        public void Change(TelvarenEthernetSettings settings, ManualResetEvent stopEvt, Action<string> StatusCallBack)
        {
            _newSettings = settings;
            ManualResetEvent ownedStopEvt = null;

            try
            {
                if (stopEvt == null)
                {
                    stopEvt = ownedStopEvt = new ManualResetEvent(false);
                }

                _listener = new TelvarenCogNamerListener
                {
                    DiscoverMisconfiguredDevices = true
                };

                var device = _listener.Resolve(_address);

                if (device == null && !stopEvt.WaitOne(0, false))
                {
                    _listener.Refresh();
                    // WaitOne returns true only if the stop event is set within the 3 seconds, so
                    // a cancelled wait counts as a failed lookup rather than being retried.
                    if (stopEvt.WaitOne(3000, false))
                    {
                        throw new ApplicationException(string.Format(Strings.CouldNotResolveHost, _address));
                    }
                    device = _listener.Resolve(_address);
                }

                if (device == null)
                {
                    throw new ApplicationException(string.Format(Strings.CouldNotResolveHost, _address));
                }

                if (!stopEvt.WaitOne(0, false))
                {
                    if (StatusCallBack != null)
                    {
                        StatusCallBack(Strings.ChangingNetworkSettings);
                    }

                    _listener.SendSetNetwork
                        (
                            target: device,
                            username: _username,
                            password: _password,
                            hostName: _newSettings.HostName,
                            isDhcp: _newSettings.Dhcp,
                            ip: IPAddress.Parse(_newSettings.IpAddress),
                            subtMask: IPAddress.Parse(_newSettings.SubMask),
                            gateway: IPAddress.Parse(_newSettings.Gateway),
                            dnsServer: IPAddress.Parse(_newSettings.PrimaryDNS),
                            domain: _newSettings.DomainName,
                            isFactoryDefault: false
                        );

                    // Gives the device up to 3 seconds to apply the settings; a set stop event
                    // ends the wait early, and the next check then skips the lookup.
                    stopEvt.WaitOne(3000, false);
                }

                if (!stopEvt.WaitOne(0, false))
                {
                    if (StatusCallBack != null)
                    {
                        StatusCallBack(Strings.AttemptingToContact);
                    }

                    _listener.Refresh();
                    // Up to three lookups, back to back with no delay, stopping at the first one
                    // that finds the device.
                    for (var i = 0; i < 3; i++)
                    {
                        device = _listener.Resolve(_newSettings.HostName);
                        if (device != null)
                        {
                            break;
                        }
                    }

                    if (StatusCallBack != null)
                    {
                        StatusCallBack(Strings.CompletedSuccessfully);
                    }
                }
            }
            finally
            {
                _listener.Dispose();
                // Only an event made in this method is disposed; a caller's stop event stays owned
                // by the caller.
                if (ownedStopEvt != null)
                {
                    ownedStopEvt.Dispose();
                }
            }
        }
    }
}
