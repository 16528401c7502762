/*
 * Finds devices by polling a fixed set of scanners on a timer and recording each found address in
 * the given device table. Start enables scanning and starts a 5000 ms timer. Each tick pauses the
 * timer, launches one background task per scanner through TaskManager, and then resumes the timer
 * if scanning is still enabled. Scanners report results through their DevicesFound event,
 * subscribed at construction, so registration runs on whatever thread raises it.
 * GetDefaultConnections registers each scanner's default addresses directly and returns them.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;

namespace Cognex.Designer.Devices.Internal
{
    internal class DeviceLocator : IDisposable
    {
        static readonly ILogger Logger = LogManager.GetLogger("Cognex.Designer.Devices.Internal.DeviceLocator");
        private readonly DeviceTable _deviceTable;
        private readonly List<IDeviceScanner> _scanners;
        private Timer _scanTimer;
        private bool _started;
        private readonly ReadOnlyCollection<IDeviceScanner> _readOnlyScanners;

        public DeviceLocator(DeviceTable deviceTable, IEnumerable<IDeviceScanner> scanners)
        {
            this._deviceTable = deviceTable;
            // Copies the sequence once, so the scanner set is fixed for this instance; Scanners
            // wraps this same list read-only.
            this._scanners = new List<IDeviceScanner>(scanners);
            this._readOnlyScanners = new ReadOnlyCollection<IDeviceScanner>(this._scanners);
            // Assigning through the property hooks Elapsed to TimerTick, but the timer only runs
            // after Start.
            this.ScanTimer = new Timer() { Interval = 5000 };
            CreateEventHanlders();
        }

        void IDisposable.Dispose()
        {
            foreach (var s in this._scanners.OfType<IDisposable>())
            {
                s.Dispose();
            }
        }

        public bool ScanEnabled
        {
            get
            {
                return this._started;
            }
            set
            {
                this._started = value;
            }
        }

        public ReadOnlyCollection<IDeviceScanner> Scanners
        {
            get
            {
                return this._readOnlyScanners;
            }
        }

        private Timer ScanTimer
        {
            get
            {
                return this._scanTimer;
            }
            set
            {
                // Unhooks the old timer before hooking the new one, so a replaced timer stops
                // calling TimerTick.
                if (this._scanTimer != value)
                {
                    if (this._scanTimer != null)
                    {
                        this._scanTimer.Elapsed -= this.TimerTick;
                    }
                    this._scanTimer = value;
                    if (this._scanTimer != null)
                    {
                        this._scanTimer.Elapsed += this.TimerTick;
                    }
                }
            }
        }

        public DeviceAddress[] GetDefaultConnections()
        {
            // Flattens all scanners' results: two scanners returning 2 and 1 addresses give a
            // 3-element array, each registered before returning.
            DeviceAddress[] connections = this._scanners.SelectMany(s => s.GetDefaultConnections()).ToArray();
            foreach (DeviceAddress address in connections)
            {
                this._deviceTable.RegisterAvailableDevice(address);
            }
            return connections;
        }

        internal void Start()
        {
            this.ScanEnabled = true;
            this.ScanTimer.Start();
        }

        internal void Stop()
        {
            this.ScanEnabled = false;
            this.ScanTimer.Stop();
        }

        private void CreateEventHanlders()
        {
            foreach (var scanner in this._scanners)
            {
                // A failed subscription is logged and skipped, so the remaining scanners still
                // subscribe.
                try
                {
                    scanner.DevicesFound += this.DevicesFound;
                }
                catch (Exception ex)
                {
                    Logger.WarnException("Error attaching scanner event handlers", ex);
                }
            }
        }

        private void Scan()
        {
            foreach (var scanner in this._scanners)
            {
                // Local copy gives each lambda its own scanner reference.
                var scn = scanner;
                TaskManager.StartNew(() => Scan(scn), "DeviceLocator.Scan");
            }
        }

        private static void Scan(IDeviceScanner scanner)
        {
            try
            {
                scanner.Scan();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so one scanner's error leaves the other tasks
                // and the timer unaffected.
                Logger.InfoException("Error scanning devices => " + scanner.DeviceCategory, ex);
            }
        }

        private void DevicesFound(object sender, ScanEventArgs e)
        {
            foreach (var device in e.Devices)
            {
                this._deviceTable.RegisterAvailableDevice(device);
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            if (!this.ScanEnabled)
                return;

            // Pausing the timer prevents overlapping ticks; since Scan only launches tasks, the
            // pause covers launching, not the scans themselves.
            this.ScanTimer.Enabled = false;
            try
            {
                this.Scan();
            }
            finally
            {
                // Rechecks the flag so a Stop during the tick is not undone.
                if (this.ScanEnabled)
                    this.ScanTimer.Enabled = true;
            }
        }
    }
}
