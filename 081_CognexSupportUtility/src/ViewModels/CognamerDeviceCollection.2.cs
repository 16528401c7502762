/*
 * Keeps an ObservableCollection of view models in step with the hosts a CogNamerListener reports,
 * keyed by MAC address in _knownDevices. The constructor subscribes to HostsChanged and then asks
 * the listener to refresh. An add event creates and inserts one item, a change event removes the
 * old MAC's item and then adds the new device, and any other event rebuilds the whole list from
 * listener.Hosts. Each device passes the optional predicate before the factory is called, and
 * Dispose disposes the listener, so this collection owns it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management;
using Cognex.CogNamer.Client;

namespace Cognex.SupportUtility.ViewModels
{
    public class CognamerDeviceCollection<T>
    : IDisposable
    {
        private readonly CogNamerListener _listener;
        private readonly Func<CogNamerDevice, T> _factory;
        private readonly Predicate<CogNamerDevice> _shouldInclude;
        private readonly Dictionary<string, T> _knownDevices;

        public CognamerDeviceCollection(CogNamerListener listener, Func<CogNamerDevice,T> factory, 
                                        Predicate<CogNamerDevice> shouldInclude=null)
        {
            if (listener == null)
            {
                throw new ArgumentNullException(nameof(listener));
            }

            Devices = new ObservableCollection<T>();
            _listener = listener;
            _factory = factory;
            // A missing predicate becomes one that accepts every device.
            _shouldInclude = shouldInclude ?? (_ => true);
            _knownDevices = new Dictionary<string, T>();

            // The handler is attached before Refresh so that hosts reported by the refresh reach
            // the collection.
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
            // Both casts use as, so at most one of added and changed is non-null, and an argument
            // of neither type takes the reset branch.
            AddHostPropertyChangedEventArgs added = propertyChangedEventArgs as AddHostPropertyChangedEventArgs;
            ChangeHostPropertyChangedEventArgs changed = propertyChangedEventArgs as ChangeHostPropertyChangedEventArgs;

            if (added != null)
            {
                var addedDevice = added.AddedDevice;
                if (!_shouldInclude(addedDevice))
                {
                    // filter
                    return;
                }

                var deviceViewModel = _factory(addedDevice);
                AddDevice(addedDevice.MacAddress, deviceViewModel);
            }
            else if (changed != null)
            {
                var newDevice = changed.AddedDevice;
                // The old entry is removed before the filter runs, so a device whose new state is
                // excluded drops out of the list instead of keeping its stale item.
                RemoveDevice(changed.RemovedDevice.MacAddress);
                if (!_shouldInclude(newDevice))
                {
                    // filter
                    return;
                }

                var newDeviceViewModel = _factory(newDevice);
                AddDevice(newDevice.MacAddress, newDeviceViewModel);
            }
            else
            {
                // Any other event argument, for example a plain PropertyChangedEventArgs, causes a
                // full rebuild rather than an incremental update.
                ResetDevices();
            }
        }

        private void ResetDevices()
        {
            // Both stores are cleared together because removal looks items up through the
            // dictionary, and an entry left in one would make RemoveDevice miss or keep the wrong
            // item.
            _knownDevices.Clear();
            Devices.Clear();
            foreach (var device in _listener.Hosts)
            {
                if (!_shouldInclude(device))
                {
                    continue;
                }
                var vm = _factory(device);
                _knownDevices[device.MacAddress] = vm;
                Devices.Add(vm);
            }
        }

        private void RemoveDevice(string macAddress)
        {
            T deviceToRemove;
            if (_knownDevices.TryGetValue(macAddress, out deviceToRemove))
            {
                Devices.Remove(deviceToRemove);
                _knownDevices.Remove(macAddress);
            }
        }

        private void AddDevice(string macAddress, T newDevice)
        {
            // Removing any existing item for the MAC first keeps one entry per address; the
            // replacement is appended at the end, so Devices follows arrival order rather than the
            // original position.
            RemoveDevice(macAddress);
            _knownDevices[macAddress] = newDevice;
            Devices.Add(newDevice);
        }
    }
}
