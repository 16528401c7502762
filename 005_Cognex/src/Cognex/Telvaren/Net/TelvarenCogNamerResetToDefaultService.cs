/*
 * Resets one device's network settings in a single blocking call. ResetToDefaults creates a
 * listener, resolves the device from the given address and asks the user, through the status
 * callback, to cycle power. It then waits until the packet handler sees an IP request carrying
 * that device's MAC address, and sends the resolved network settings back with the given
 * credentials. Two events link the threads: the handler sets one when the request arrives, and
 * every exit path sets the other, which Dispose waits on before releasing the listener. Because
 * Dispose closes both events, each instance serves one call.
 */
using System;
using System.Threading;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Net
{
    internal sealed class TelvarenCogNamerResetToDefaultService
    {
        private readonly string _deviceAddress;
        private readonly ManualResetEvent _ipConfigReceived = new ManualResetEvent(false);

        /// <summary>
        /// This must be set before Dispose runs, or Dispose blocks forever in WaitOne.
        /// </summary>
        private readonly ManualResetEvent _cmdProcDone = new ManualResetEvent(false);

        private string _stateString = string.Empty;
        private Exception _unhandledException;
        private TelvarenCogNamerListener _listener;
        private TelvarenCogNamerDevice _device;
        /// <summary>
        /// Once true, the packet handler ignores every further packet.
        /// </summary>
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
        /// Sets _done before waiting, so the handler stops reacting, and closes the events only
        /// after the listener is disposed.
        /// </summary>
        private void Dispose()
        {
            _done = true;
            _cmdProcDone.WaitOne();
            if (_listener != null)
            {
                _listener.Dispose();
            }
            _ipConfigReceived.Close();
            _cmdProcDone.Close();
        }

        /// <summary>
        /// Blocks until the device sends an IP request, stopEvt is set or _done is set.
        /// </summary>
        public void ResetToDefaults(ManualResetEvent stopEvt, Action<string> statusCallBack)
        {
            try
            {
                _stateString = "Initializing...";
                if (statusCallBack != null)
                    statusCallBack(_stateString);

                _listener = new TelvarenCogNamerListener();
                _listener.DiscoverMisconfiguredDevices = true;
                _listener.PacketReceived += HandleCogNamerPacket;

                // If the device cannot be resolved, the exception goes to the outer catch, which
                // records it and sets _cmdProcDone.
                if (_device == null)
                {
                    _device = _listener.Resolve(_deviceAddress);
                    if (_device == null)
                    {
                        throw new ApplicationException(string.Format("Couldn't resolve host '{0}'", _deviceAddress));
                    }
                }

                _stateString = "Please manually cycle power...";
                if (statusCallBack != null)
                    statusCallBack(_stateString);

                // Waits in 500 ms slices so stopEvt and _done are checked about twice a second;
                // WaitOne(0) tests stopEvt without blocking.
                while (!_ipConfigReceived.WaitOne(500, false))
                {
                    if (_done || (stopEvt != null && stopEvt.WaitOne(0, false)))
                    {
                        _cmdProcDone.Set();
                        return;
                    }
                }

                _stateString = "Resetting device settings...";
                if (statusCallBack != null)
                    statusCallBack(_stateString);

                try
                {
                    // Passes the settings read from the resolved device back unchanged.
                    _listener.SendSetNetwork(_device, _username, _password,
                                                _device.HostName, _device.IsDhcpEnabled, _device.IPAddress, _device.SubnetMask, _device.DefaultGateway,
                                                _device.DnsServer, _device.DomainName, true);
                    _stateString = "Done";
                    if (statusCallBack != null)
                        statusCallBack(_stateString);
                }
                catch (Exception ex)
                {
                    // A send failure reaches only _stateString and _unhandledException; the status
                    // callback is not told.
                    _unhandledException = ex;
                    _stateString = ex.Message;
                }
                finally
                {
                    _done = true;
                    _cmdProcDone.Set();
                }
            }
            catch (Exception ex)
            {
                _unhandledException = ex;
                _cmdProcDone.Set();
            }
            finally
            {
                Dispose();
            }
        }

        /// <summary>
        /// Matches on the IPRequest command and the numeric MAC address, so requests from other
        /// devices, or any before _device is resolved, are ignored.
        /// </summary>
        private void HandleCogNamerPacket(object sender, TelvarenCogNamerPacketEventArgs e)
        {
            // Make sure that processing of received Ip is no longer performed after Dispose method is called.
            if (_done)
            {
                return;
            }

            if (e.Command == Cognex.Telvaren.Net.Implementation.Attributes.TelvarenCogNamerCommand.IPRequest &&
                 _device != null && e.Device.MacAddressLong == _device.MacAddressLong)
            {
                _ipConfigReceived.Set();
            }
        }
    }
}
