/*
 * Keeps an observable list of view items that mirrors the hosts a CogNamer listener reports,
 * optionally filtered. Each item is built by the factory and tracked in a dictionary keyed by MAC
 * address, so adds and changes replace any older entry for the same address. Events that are
 * neither adds nor changes rebuild the whole list from the listener's hosts. The collection
 * disposes the listener when it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Cognex.CogNamer.Client;

namespace Cognex.SupportUtility.ViewModels
{
    public class CognamerDeviceCollection<T> : IDisposable
    {
        private readonly CogNamerListener _listener;
        private readonly Func<CogNamerDevice, T> _factory;
        private readonly Predicate<CogNamerDevice> _shouldInclude;
        private readonly Dictionary<string, T> _knownDevices;

        public CognamerDeviceCollection(CogNamerListener listener, Func<CogNamerDevice, T> factory, Predicate<CogNamerDevice> shouldInclude = null)
        {
            if (listener == null) { throw new ArgumentNullException(nameof(listener)); }

            Devices = new ObservableCollection<T>();
            _listener = listener;
            _factory = factory;
            // A null predicate means every device is included.
            _shouldInclude = shouldInclude ?? (_ => true);

            _knownDevices = new Dictionary<string, T>();

            // The handler is attached before Refresh, so any HostsChanged raised by the refresh is
            // seen.
            _listener.HostsChanged += ListenerOnHostsChanged;
            _listener.Refresh();
        }

        public ObservableCollection<T> Devices { get; }

        public void Dispose()
        {
            _listener?.Dispose();
        }

        private void ListenerOnHostsChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs is AddHostPropertyChangedEventArgs addEventArgs)
            {
                CogNamerDevice newDevice = addEventArgs.AddedDevice;
                if (_shouldInclude(newDevice))
                {
                    T convertedDevice = _factory(newDevice);
                    AddDevice(newDevice.MacAddress, convertedDevice);
                }

                return;
            }

            // A change first removes the entry under the old device's MAC address, so a device
            // whose new state fails the filter disappears from the list.
            if (propertyChangedEventArgs is ChangeHostPropertyChangedEventArgs changeHostEventText)
            {
                CogNamerDevice newDevice = changeHostEventText.AddedDevice;
                RemoveDevice(changeHostEventText.RemovedDevice.MacAddress);
                if (_shouldInclude(newDevice))
                {
                    T convertedDevice = _factory(newDevice);
                    AddDevice(newDevice.MacAddress, convertedDevice);
                }
            }
            else
            {
                // Any other event kind triggers a full rebuild.
                ResetDevices();
            }
        }

        private void ResetDevices()
        {
            _knownDevices.Clear();
            Devices.Clear();

            foreach (CogNamerDevice newDevice in _listener.Hosts)
            {
                if (_shouldInclude(newDevice))
                {
                    T convertedDevice = _factory(newDevice);
                    _knownDevices[newDevice.MacAddress] = convertedDevice;
                    Devices.Add(convertedDevice);
                }
            }
        }

        private void RemoveDevice(string macAddress)
        {
            // An unknown MAC address is ignored.
            if (_knownDevices.TryGetValue(macAddress, out T originalDevice))
            {
                Devices.Remove(originalDevice);
                _knownDevices.Remove(macAddress);
            }
        }

        private void AddDevice(string macAddress, T newDevice)
        {
            // Removing first keeps one entry per MAC address: a second add for the same address
            // replaces the item in both the dictionary and Devices.
            RemoveDevice(macAddress);
            _knownDevices[macAddress] = newDevice;
            Devices.Add(newDevice);
        }
    }
}
