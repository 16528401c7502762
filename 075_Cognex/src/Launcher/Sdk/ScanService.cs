using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// Keeps reading the state of the devices added to it (written from its callers: the launcher's status and report
    /// view models and the designer's attached controllers, which add devices, pause the scan and dispose it): every
    /// interval, unless paused, each device is scanned through the network service, which reports each new state.
    /// </summary>
    public sealed class ScanService : IDisposable
    {
        private readonly INetworkService _service;
        private readonly IProgress<DeviceModel> _progress;
        private readonly TimeSpan _interval;
        private readonly NetworkCredential _credentials;
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private readonly List<DeviceModel> _devices = new List<DeviceModel>();
        private Task _scanning;

        public ScanService(INetworkService service, IProgress<DeviceModel> progress, TimeSpan interval, NetworkCredential credentials = null)
        {
            _service = service;
            _progress = progress;
            _interval = interval;
            _credentials = credentials;
        }

        /// <summary>While true, no device is scanned.</summary>
        public bool PauseScan { get; set; }

        /// <summary>Adds a device to the scan (a device already in it is not added twice); the first one starts it.</summary>
        public void AddDevice(DeviceModel device)
        {
            lock (_devices)
            {
                if (_devices.Any(known => known.IsEqual(device)))
                    return;
                _devices.Add(device);
                if (_scanning == null)
                    _scanning = Task.Run(Scan);
            }
        }

        private async Task Scan()
        {
            while (!_cancel.IsCancellationRequested)
            {
                if (!PauseScan)
                {
                    DeviceModel[] devices;
                    lock (_devices)
                        devices = _devices.ToArray();
                    try
                    {
                        await Task.WhenAll(_service.ScanDevices(devices, _progress, _cancel.Token, _credentials, false));
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                }
                try
                {
                    await Task.Delay(_interval, _cancel.Token);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        /// <summary>Stops the scan.</summary>
        public void Dispose()
        {
            _cancel.Cancel();
        }
    }
}
