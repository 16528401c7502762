using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.Internal;
using Xunit;

namespace Tests.Launcher
{
    // A network service whose device scans all end when the test says so, with the devices as found.
    class PendingScanNetworkService : INetworkService
    {
        public readonly TaskCompletionSource<bool> ScansEnd = new TaskCompletionSource<bool>();

        public event Action DevicesChanged { add { } remove { } }
        public event Action<DeviceModel> DeviceBootDetected { add { } remove { } }

        public IEnumerable<Task<DeviceModel>> ScanDevices(IEnumerable<DeviceModel> devices, IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials = null, bool fullScan = true)
        {
            return devices.Select(async device => { await ScansEnd.Task; return new DeviceModel(device); });
        }

        public void RefreshLocalNetwork() { }
        public Task<ICollection<DeviceModel>> ReadNetwork(IProgress<List<DeviceModel>> progress, CancellationToken cts, bool refresh = false, bool readAll = false, NetworkCredential userCredentials = null) => throw new NotSupportedException();
        public Task<IEnumerable<DeviceModel>> Resolve(IEnumerable<string> toResolve, IProgress<List<DeviceModel>> progress, CancellationToken cts, NetworkCredential userCredentials = null, bool refresh = false, bool getServices = false, bool broadcast = false) => throw new NotSupportedException();
        public bool CheckNetworkSettings(DeviceModel device, NetworkSettings newSettings, IEnumerable<ICogNamerRemoteSubnet> subnets, Logger logger = null) => throw new NotSupportedException();
        public Task<DeviceModel> ChangeNetworkSettings(DeviceModel model, NetworkSettings newSettings, NetworkCredential userCredentials, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false) => throw new NotSupportedException();
        public Task<DeviceModel> FactoryReset(DeviceModel model, NetworkCredential userCredentials, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false) => throw new NotSupportedException();
        public Task<DeviceModel> ResetPassword(DeviceModel model, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false) => throw new NotSupportedException();
        public Task<DeviceModel> Restart(DeviceModel model, NetworkCredential userCredentials, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false) => throw new NotSupportedException();
        public Task Identify(DeviceModel model, CancellationToken cts) => throw new NotSupportedException();
        public int MaxHostName => 15;
        public void Dispose() { }
    }

    class NetworkServiceFactory : IFactory
    {
        public readonly PendingScanNetworkService Service = new PendingScanNetworkService();

        public INetworkService CreateNetworkService(CogNamerNetworkDeviceType type, bool trackNetwork = false) => Service;
        public void SetOptions(CultureInfo language = null, IDispatcher notificationDispatcher = null, string backupsDirectory = null, string logDirectory = null, bool useCachedNetworkAdapters = true) { }
        public void NetworkConfiguration(IEnumerable<ICogNamerRemoteSubnet> remoteSubnets, bool discoverMisconfiguredDevices = false) { }
        public IFirmwareUpdateService CreateFirmwareUpdateService(CogNamerNetworkDeviceType type) => throw new NotSupportedException();
        public IBackupRestoreService CreateBackupRestoreService(CogNamerNetworkDeviceType type) => throw new NotSupportedException();
        public void Dispose() { }
    }

    // A UI thread of sorts: runs what is posted to it one at a time, in order, and keeps what escapes (an async void
    // method's exception is posted to the context it started on).
    sealed class RecordingContext : SynchronizationContext, IDisposable
    {
        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        public readonly List<Exception> Escaped = new List<Exception>();

        public RecordingContext()
        {
            new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var work in _queue.GetConsumingEnumerable())
                {
                    try { work(); }
                    catch (Exception e) { lock (Escaped) Escaped.Add(e); }
                }
            }) { IsBackground = true }.Start();
        }

        public override void Post(SendOrPostCallback d, object state) => _queue.Add(() => d(state));

        // Runs the action on the context and waits for it and for everything posted before it.
        public void Run(Action action)
        {
            var done = new ManualResetEventSlim();
            _queue.Add(() => { try { action(); } finally { done.Set(); } });
            Assert.True(done.Wait(10000));
        }

        public void Dispose() => _queue.CompleteAdding();
    }

    static class TestDevices
    {
        // The launcher SDK's string table (its Properties.Resources) is not in the sources, and a device's view
        // model reads its state names from it: here each string reads as its name.
        class StringNames : ResourceManager
        {
            public override string GetString(string name) => name;
            public override string GetString(string name, CultureInfo culture) => name;
        }

        public static DeviceModel[] One()
        {
            typeof(Cognex.Launcher.Sdk.Properties.Resources).GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new StringNames());
            return new[] { new DeviceModel { HostName = "is1", MacAddress = "00:D0:24:01:02:03" } };
        }
    }
}
