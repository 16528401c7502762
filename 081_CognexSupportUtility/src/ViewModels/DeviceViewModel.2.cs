/*
 * Wraps a CogNamerDevice for display, reading its MAC address, IP address as text and host name
 * from the device on every get.
 */
using Cognex.CogNamer.Client;
using Cognex.Mvvm;

using System;

namespace Cognex.SupportUtility.ViewModels
{
    public class DeviceViewModel
    : BaseViewModel
    {
        public DeviceViewModel(CogNamerDevice device)
        {
            // The device is stored before the null check, but the throw still stops construction,
            // so a created instance always has a device.
            Device = device;
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }
        }

        public CogNamerDevice Device { get; }

        public string MacAddress
        {
            get { return Device.MacAddress; }
        }
        
        public string Ip
        {
            get { return Device.IPAddress.ToString(); }
        }

        public string HostName
        {
            get { return Device.HostName; }
        }
    }
}
