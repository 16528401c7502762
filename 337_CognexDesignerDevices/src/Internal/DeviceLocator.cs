/*
 * Discovers devices by running a set of scanners and recording what they report as available
 * devices in a device table. The constructor copies the scanners, subscribes OnDevicesFound to
 * each scanner's DevicesFound event and attaches a 5-second timer. Start sets ScanEnabled, starts
 * the timer and hands each scanner's scan to TaskManager.StartNew, and each timer tick does the
 * same again while ScanEnabled stays true. Dispose stops and unhooks the timer, then disposes
 * every scanner that implements IDisposable.
 */
namespace Cognex.Designer.Devices.Internal
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Timers;

    /// <summary>
    /// The class that performes the device scans.
    /// </summary>
    internal class DeviceLocator : IDisposable
    {
        // Members
        private static readonly ILogger _logger;
        private readonly DeviceTable     _table;
        private List<IDeviceScanner>     _scanners;
        private Timer                    _timer;
        private bool                     _scanEnabled       = false;
        private ReadOnlyCollection<IDeviceScanner> _readOnlyScanners;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="deviceTable">The <c>DeviceTable</c> that stores the registered devices.</param>
        /// <param name="scanners">The scanner components.</param>
        public DeviceLocator(DeviceTable deviceTable, IEnumerable<IDeviceScanner> scanners)
        {
            _table    = deviceTable;
            // The scanners are copied into a private list, so later changes to the caller's
            // sequence do not affect this locator; the read-only wrapper is a view over this same
            // list.
            _scanners = new List<IDeviceScanner>(scanners);
            _readOnlyScanners = new ReadOnlyCollection<IDeviceScanner>(_scanners);

            // Assigning through the Timer property subscribes OnTimeElapsed; the timer does not
            // run until Start is called.
            Timer = new Timer {Interval = 5000};
            HookUpScanners();
        }

        static DeviceLocator()
        {
            _logger = LogManager.GetLogger("Cognex.Designer.Devices.Internal.DeviceLocator");
        }

        void IDisposable.Dispose()
        {
            // ScanEnabled is cleared first, so a tick that is already running will not re-enable
            // the timer in its finally block.
            ScanEnabled = false;
            _timer.Stop();
            _timer.Elapsed -= OnTimeElapsed;
            _timer.Dispose();

            foreach (var disposable in _scanners.OfType<IDisposable>())
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the discovery of new devices is enabled or not.
        /// </summary>
        public bool ScanEnabled
        {
            get { return _scanEnabled; }
            set { _scanEnabled = value; }
        }

        /// <summary>
        /// Gets a read-only collection of available device scanners.
        /// </summary>
        public ReadOnlyCollection<IDeviceScanner> Scanners
        {
            get { return _readOnlyScanners; }
        }

        private Timer Timer
        {
            get { return _timer; }
            set
            {
                // Returning on the same instance avoids unsubscribing and then resubscribing the
                // handler for no change.
                if (_timer == value)
                    return;

                if (_timer != null)
                    _timer.Elapsed -= OnTimeElapsed;

                _timer = value;

                if (_timer != null)
                    _timer.Elapsed += OnTimeElapsed;
            }
        }

        /// <summary>
        /// Collects the default connections of all scanners and registers them as available devices.
        /// </summary>
        /// <returns>The default device addresses of every scanner.</returns>
        public DeviceAddress[] GetDefaultConnections()
        {
            // ToArray calls each scanner's GetDefaultConnections once, so the array that is
            // registered below is the same one that is returned.
            var connections = _scanners
                .SelectMany(s => s.GetDefaultConnections())
                .ToArray();

            foreach (var connection in connections)
                _table.RegisterAvailableDevice(connection);

            return connections;
        }

        /// <summary>
        /// Starts scanning for devices.
        /// </summary>
        internal void Start()
        {
            ScanEnabled = true;
            Timer.Start();
            StartScanners();
        }

        /// <summary>
        /// Stops scanning for devices.
        /// </summary>
        internal void Stop()
        {
            ScanEnabled = false;
            Timer.Stop();
        }

        private void HookUpScanners()
        {
            foreach (var scanner in _scanners)
            {
                try
                {
                    scanner.DevicesFound += OnDevicesFound;
                }
                catch (Exception e)
                {
                    // A scanner whose subscription throws is logged and skipped here, but it stays
                    // in the list and is still scanned.
                    _logger.WarnException(Strings.DiscoveryFailed, e);
                }
            }
        }

        private void StartScanners()
        {
            foreach (var scanner in _scanners)
            {
                // Copying to a local gives each lambda its own scanner instead of one shared loop
                // variable.
                var s = scanner;
                TaskManager.StartNew(() => SafeScan(s), Strings.StartScanning);
            }
        }

        /// <summary>
        /// Any exception from Scan is logged along with the scanner's device category and then
        /// swallowed, so a failing scanner does not propagate an error out of its task.
        /// </summary>
        private static void SafeScan(IDeviceScanner scanner)
        {
            try
            {
                scanner.Scan();
            }
            catch (Exception e)
            {
                _logger.InfoException(Strings.InitializingDevices + scanner.DeviceCategory, e);
            }
        }

        private void OnDevicesFound(object sender, ScanEventArgs e)
        {
            // Devices found by a scan go into the table in the same way as the default
            // connections.
            foreach (var device in e.Devices)
                _table.RegisterAvailableDevice(device);
        }

        private void OnTimeElapsed(object sender, EventArgs e)
        {
            if (!ScanEnabled)
                return;

            // The timer is paused while the scans are being launched; the finally block turns it
            // back on only if Stop or Dispose has not cleared ScanEnabled in the meantime.
            Timer.Enabled = false;

            try
            {
                StartScanners();
            }
            finally
            {
                if (ScanEnabled)
                    Timer.Enabled = true;
            }
        }
    }
}
