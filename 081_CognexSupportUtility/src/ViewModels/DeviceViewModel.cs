/*
 * Wraps a CogNamer device for binding, exposing its MAC address, its IP address as text and its
 * host name as read-only properties; a null device is rejected.
 */
using System;
using Cognex.CogNamer.Client;
using Cognex.Mvvm;

namespace Cognex.SupportUtility.ViewModels
{
    /// <summary>
    /// Viewmodel for dealing with <see cref="CogNamerDevice"/> due to lacking INotifyPropertyChanged
    /// </summary>
    public class DeviceViewModel : BaseViewModel
    {
        public CogNamerDevice Device { get; }

        public DeviceViewModel(CogNamerDevice device)
        {
            Device = device;
            if (device == null) { throw new ArgumentNullException(nameof(device)); }
        }

        public string MacAddress => Device.MacAddress;
        public string Ip => Device.IPAddress.ToString();
        public string HostName => Device.HostName;
    }
}
