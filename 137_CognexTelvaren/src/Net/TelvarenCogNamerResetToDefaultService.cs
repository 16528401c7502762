using System;
using System.Threading;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net
{
    /// <summary>
    /// Waits for the device to ask for an IP configuration, which happens when it is power cycled
    /// by hand, and then sends its current network settings flagged as factory default.
    /// </summary>
    internal sealed class TelvarenCogNamerResetToDefaultService
    {
        private readonly string _deviceAddress;
        private readonly ManualResetEvent _ipConfigReceived = new ManualResetEvent(false);
        private readonly ManualResetEvent _cmdProcDone = new ManualResetEvent(false);
        private Exception _unhandledException;
        private string _stateString = String.Empty;

        private TelvarenCogNamerListener _listener;
        private TelvarenCogNamerDevice _device;

        private bool _done;

        private readonly string _username;
        private readonly string _password;


        public TelvarenCogNamerResetToDefaultService(string deviceAddress, string username, string password)
        {
            _deviceAddress = deviceAddress;
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Sets _done first so that the wait loop and the packet handler both stop. It then blocks
        /// until _cmdProcDone is set, which happens when the wait loop exits, when the reset attempt
        /// ends or when the outer catch runs.
        /// </summary>
        private void Dispose()
        {
            _done = true;

            // wait for command processing thread to signal done event ...
            _cmdProcDone.WaitOne();

            // ... before disposing TELVAREN interfaces
            if (_listener != null)
            {
                _listener.Dispose();
            }
            _ipConfigReceived.Close();
            _cmdProcDone.Close();
        }

        /// <summary>
        /// Exceptions are kept in _unhandledException rather than rethrown. Setting stopEvt or
        /// _done cancels the wait.
        /// </summary>
        public void ResetToDefaults(ManualResetEvent stopEvt, Action<string> statusCallBack)
        {
            try
            {
                // =====================
                // === INITIALIZATION
                // =====================

                _stateString = "Initializing...";

                // status callback
                if (statusCallBack != null)
                {
                    statusCallBack(_stateString);
                }

                _listener = new TelvarenCogNamerListener {DiscoverMisconfiguredDevices = true};
                // The handler is attached before the device is resolved, but it returns early
                // until _device is set. It compares against _device only once _device is set.
                _listener.PacketReceived += HandleCogNamerPacket;

                // if we don't have a device, resolve it
                if (_device == null)
                {
                    _device = _listener.Resolve(_deviceAddress);
                    if (_device == null)
                    {
                        throw new ApplicationException(String.Format("Couldn't resolve host '{0}'", _deviceAddress));
                    }
                }


                // =====================
                // === WAIT FOR POWER CYCLE
                // =====================

                _stateString = "Please manually cycle power...";

                // status callback
                if (statusCallBack != null)
                {
                    statusCallBack(_stateString);
                }

                // Polls every 500 ms so that a _done set by Dispose ends the wait and releases
                // Dispose.
                while (!_ipConfigReceived.WaitOne(500, false))
                {
                    if (_done || (stopEvt != null && stopEvt.WaitOne(0, false)))
                    {
                        _cmdProcDone.Set();
                        return;
                    }
                }


                // =====================
                // === RESET DEFAULTS
                // =====================

                _stateString = "Resetting device settings...";

                // status callback
                if (statusCallBack != null)
                {
                    statusCallBack(_stateString);
                }


                try
                {
                    // set the new IP to reset device to defaults
                    _listener.SendSetNetwork
                        (
                            sensor: _device,
                            username: _username,
                            password: _password,
                            hostname: _device.HostName,
                            useDhcp: _device.IsDhcpEnabled,
                            ip: _device.IPAddress,
                            subnet: _device.SubnetMask,
                            gateway: _device.DefaultGateway,
                            dns: _device.DnsServer,
                            domainName: _device.DomainName,
                            reset: true
                        );

                    _stateString = "Done";

                    // status callback
                    if (statusCallBack != null)
                    {
                        statusCallBack(_stateString);
                    }
                }
                catch (Exception e)
                {
                    _unhandledException = e;
                    _stateString = e.Message;
                }
                finally
                {
                    // Signals _cmdProcDone so that Dispose can proceed.
                    _done = true;
                    _cmdProcDone.Set();
                }
            }
            catch (Exception e)
            {
                _unhandledException = e;
                _cmdProcDone.Set();
            }
            finally
            {
                Dispose();
            }
        }

        /// <summary>
        /// Ignores everything except an IPRequest from the resolved device, matched by MAC address.
        /// </summary>
        private void HandleCogNamerPacket(object sender, TelvarenCogNamerPacketEventArgs e)
        {
            // ignore requests if done
            if (_done)
            {
                return;
            }

            // look for the set_ip (IPRequest) request
            if (e.Command != TelvarenCogNamerCommand.IPRequest)
            {
                return;
            }

            // verify that request came from the device of interest
            if (_device != null && e.Device.MacAddressLong == _device.MacAddressLong)
            {
                _ipConfigReceived.Set();
            }
        }
    }
}
