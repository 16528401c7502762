using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Net.Implementation;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.Explorer
{
    /// <summary>
    /// Runs one background subnet check for a discovered device and decides whether that device
    /// should be listed. Start queues the check on the thread pool and CheckCompleted is raised
    /// from that worker thread.
    /// </summary>
    internal class AddSensorsDeviceChecker
    {
        #region Fields
        
        private static readonly IPAddress BindingIP = IPAddress.Parse("0.0.0.0");

        private readonly ITelvarenSystemInformation _device;
        private readonly TelvarenEthernetSettings _deviceSettings;
        private readonly AddSensorsController _controller;
        private bool _inSubnet;
        private bool _restarted;
        private bool _deviceChecked = false;
        private bool _showingOnDialog = false;
        private bool _checking = false;
        private readonly bool _binding;

        #endregion

        #region Constructors

        public AddSensorsDeviceChecker(ITelvarenSystemInformation device, bool detectedFromIpAssign, AddSensorsController controller)
        {
            _restarted = detectedFromIpAssign;
            _controller = controller;
            _device = device;
            _deviceSettings = (TelvarenEthernetSettings)device.ConnectionSettings;

            // Throws FormatException if the device reports an IP string that does not parse.
            _binding = IPAddress.Parse(_deviceSettings.IpAddress).Equals(BindingIP);
        }

        #endregion

        /// <summary>
        /// Raised when the check has completed
        /// </summary>
        public event EventHandler CheckCompleted;

        #region Properties
        /// <summary>
        /// The system information for the device.
        /// </summary>
        public ITelvarenSystemInformation Device
        {
            get
            {
                return _device;
            }
        }

        /// <summary>
        /// The device's connection settings.
        /// </summary>
        public TelvarenEthernetSettings DeviceSettings
        {
            get
            {
                return _deviceSettings;
            }
        }

        /// <summary>
        /// Indicates if the device was discovered by the IP Assign programm.
        /// </summary>
        public bool Restarted
        {
            get
            {
                return _restarted;
            }
        }

        /// <summary>
        /// Determines whether the device check has completed.
        /// </summary>
        public bool DeviceChecked
        {
            get
            {
                return _deviceChecked;
            }
        }

        /// <summary>
        /// Determines if the device's IP address is in one of the local sub-nets.
        /// </summary>
        public bool IsInSubnet
        {
            get
            {
                return _inSubnet;
            }
        }

        /// <summary>
        /// Determines whether the device should be shown on the dialog.
        /// </summary>
        public bool ShowOnDialog
        {
            get
            {
                if (_binding)
                {
                    return true;
                }

                // Devices found by IP Assign are always listed. Otherwise a device that is
                // unchecked or inside the subnet follows the ShowAllSensors setting. Only a
                // checked device found outside the subnet is listed regardless.
                if (!_restarted && (!_deviceChecked || _inSubnet))
                {
                    return _controller.ShowAllSensors;
                }

                return true;
            }
        }

        /// <summary>
        /// Determines whether the device is currently on the dialog.
        /// </summary>
       public bool ShowingOnDialog
        {
            get
            {
                return _showingOnDialog;
            }
            set
            {
                _showingOnDialog = value;
            }
        }

        /// <summary>
        /// Determines whether a device check is in process.
        /// </summary>
        public bool Checking
        {
            get
            {
                return _checking;
            }
        }

        #endregion

        /// <summary>
        /// Determines if this device can replace an existing device's information.
        /// </summary>
        /// <param name="existing">The device being replaced.</param>
        /// <returns>true if the new information should replace the existing information; otherwise, false.</returns>
        public bool ShouldReplace(AddSensorsDeviceChecker existing)
       {
           // Records only replace one another when the MAC matches, so the MAC is the identity of
           // a device.
           if (existing._deviceSettings.MacId != _deviceSettings.MacId)
           {
               return false;
           }

           // A record that would be listed beats one that would not, even if every setting is the
           // same.
           if (ShowOnDialog && !existing.ShowOnDialog)
           {
               return true;
           }

           // Any change in the network settings counts as newer information. The reference Equals
           // calls throw if the existing IpAddress or HostName is null.
           if (!existing._deviceSettings.IpAddress.Equals(_deviceSettings.IpAddress) ||
               (existing._deviceSettings.Dhcp != _deviceSettings.Dhcp) ||
               !Equals(existing._deviceSettings.SubMask, _deviceSettings.SubMask) ||
               !Equals(existing._deviceSettings.Gateway, _deviceSettings.Gateway) ||
               !Equals(existing._deviceSettings.PrimaryDNS, _deviceSettings.PrimaryDNS) ||
               (existing._deviceSettings.DomainName != _deviceSettings.DomainName) ||
               !existing._deviceSettings.HostName.Equals(_deviceSettings.HostName))
            {
               // Carries the IP Assign flag forward so that replacing a record never drops a
               // device that was forced onto the list.
               if (existing._restarted)
               {
                   _restarted = true;
               }
               return true;
            }
        
            return false;
        }

        #region Methods

        /// <summary>
        /// Starts the device check.
        /// </summary>
       public void Start()
       {
           // Set before queuing, so an Abort called before the worker runs makes it skip the
           // check. CheckCompleted is still raised in that case.
           _checking = true;
           ThreadPool.QueueUserWorkItem(CheckDeviceCallback);
       }

        /// <summary>
        /// Aborts the check on the device.
        /// </summary>
        public void Abort()
        {
            _checking = false;
        }

        // Private methods

        /// <summary>
        /// Check the device's ip settings.
        /// If it is not on the sub-net then we can grey it out.
        /// </summary>
        /// <param name="deviceCheck"></param>
        private void CheckDeviceCallback(object deviceCheck)
        {
            if (_checking)
            {
                try
                {
                    Console.WriteLine("Checking Device " + Device.DisplayName);
                    _inSubnet = IsInLocalSubnet(_deviceSettings);
                    Console.WriteLine("Device " + Device.DisplayName + " in subnet: " + _inSubnet);
                }
                catch (Exception)
                {
                    // Just let this fail silently. Nothing to be done
                }

                // Reached even when the check threw. In that case the device counts as checked
                // with _inSubnet still false, which makes it always shown.
                _checking = false;
                _deviceChecked = true;
            }

            // Raised on every callback, including an aborted one where DeviceChecked stays false.
            if (CheckCompleted != null)
            {
                CheckCompleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Determins if the TelvarenEthernetSettings of a TelvarenAutomationDevice is within the sensors
        /// subnet.
        /// </summary>
        /// <param name="device">The device to check.</param>
        /// <returns>True If it is on the subnet.</returns>
        private bool IsInLocalSubnet(TelvarenEthernetSettings device)
        {

            // The mask of the local adapter the device was discovered on. It is compared against
            // the device's own reported mask.
            IPAddress subnetMask = _controller.GetSubnetMaskForAdapter(device.LocalInterface);
            // Convert the IP address settings to IPAddress objects
            IPAddress subnet = string.IsNullOrEmpty(device.SubMask) ? null : IPAddress.Parse(device.SubMask);

            // Remember that this is all treated as bytes, so the
            // orientation is the reverese of normal.
            int ip = BitConverter.ToInt32(IPAddress.Parse(device.IpAddress).GetAddressBytes(), 0);
            // Both addresses are packed the same way, so a bitwise AND with a mask packed the same
            // way compares network prefixes correctly. The byte order does not matter here.
            int lip = BitConverter.ToInt32(device.LocalInterface.GetAddressBytes(), 0);

            int localsubnet = BitConverter.ToInt32(subnetMask.GetAddressBytes(), 0);

            // With no device mask reported, the local mask decides first, then up to three pings
            // must confirm the device is reachable.
            if (subnet == null || subnet.Equals(IPAddress.Any))
            {
                if ((ip & localsubnet) != (lip & localsubnet))
                    return false;

                // ping
                for (int a = 0; a < 3; ++a)
                {
                    Ping pingsender = new Ping();
                    // A TTL of 1 means a reply can only come from the directly attached network.
                    PingOptions options = new PingOptions(1, false);

                    // Create a buffer of 32 bytes of data to be transmitted.
                    const int DATA_SIZE = 32;
                    // Fills a 32-byte payload. Pinging uses the Send overload without a buffer, so
                    // this payload is never sent.
                    byte[] buffer = new byte[DATA_SIZE];
                    for (int i = 0; i < DATA_SIZE; ++i)
                    {
                        buffer[i] = (byte)i;
                    }

                    // Send the ping packet, wait for a response, then wait for 1 second
                    // more. We only need one device to respond to declare this subnet a
                    // good subnet.
                    lock (_controller)
                    {
                        // Holding the controller lock serialises pings across all checkers. Each
                        // attempt takes about 2 s (1 s timeout plus 1 s sleep), so a silent device
                        // costs about 6 s of lock time.
                        PingReply reply;
                        using (pingsender)
                        {
                            reply = pingsender.Send(IPAddress.Parse(device.IpAddress), 1000);
                        }

                        Thread.Sleep(1000);
                        if (reply.Status == IPStatus.Success)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            else
            {
                // The device that we're attempting is in a VM and there are some weird
                // adapters in the host OS.  Basically, the IP address isn't in the right
                // subnet so we skip here.
                int subnetint = BitConverter.ToInt32(subnet.GetAddressBytes(), 0);
                // The device's own network, taken with its own mask, must match the local network.
                if ((ip & subnetint) != (lip & localsubnet))
                {
                    return false;
                }

                if (subnetint != localsubnet)
                {
                    return false;
                }

                return true;
            }
        }

        #endregion
    }
}
