/*
 * Polls one drive's disk usage and publishes it as rounded figures in gigabytes and percentages.
 * When the component is enabled, a dispatcher timer is created on the application's dispatcher
 * thread and started. Each tick runs UpdateDiskUsage, which finds the drive whose root matches
 * Drive and raises a property change for every figure. Init and Refresh take the same reading at
 * once, without waiting for the timer. Interval is in minutes and is copied onto the timer if it
 * already exists; otherwise it is read when the timer is created.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;

namespace Cognex.Designer.Windows
{
    /// <summary>
    /// Polls the choosen drive for it disk usage.
    /// </summary>
    [TypeName("DiskMonitorComponent")]
    [Category(typeof(Resources), "Utilities")]
    [Parameter(typeof(Resources), 1.0f, "Interval", "Intervalminutes", typeof(int), 5)]
    [DisplayName(typeof(Resources), "DiskMonitor")]
    [Parameter(typeof(Resources), 0.0f, "Drive", "Drive", typeof(string), "C:\\")]
    [Description(typeof(Resources), "PollsTheChoosenDriveForItDiskUsage")]
    public class DiskMonitorComponent : UserComponentBase
    {
        /// <summary>
        /// Holds the value after the Drive setter has normalized it into a root path such as "C:\".
        /// </summary>
        private string _Drive;
        private double _Capacity;
        private DispatcherTimer _diskTimer;
        private double _freeSpace;
        /// <summary>
        /// Polling period in minutes; the constructor's 5 matches the parameter default and gives a
        /// 300000 ms timer.
        /// </summary>
        private int _Interval;
        private double _percentFree;
        private double _percentUsed;

        private double _usedSpace;

        public DiskMonitorComponent()
        {
            _Interval = 5;
        }

        /// <summary>
        /// Gets the total disk space.
        /// </summary>
        /// <value>The total space.</value>
        [Published]
        public double Capacity
        {
            get => _Capacity;
            private set => _Capacity = value;
        }

        /// <summary>
        /// Gets the disk folder to monitor, i.e., "C:\"
        /// </summary>
        /// <value>The drive.</value>
        [Saved]
        public string Drive
        {
            get => this._Drive;
            set
            {
                // Null or empty is stored unchanged; no drive root matches it, so UpdateDiskUsage
                // then leaves every figure as it was.
                if (string.IsNullOrEmpty(value))
                {
                    this._Drive = value;
                    return;
                }

                // Bare letters are completed to root form: "D" becomes "D:\" and "D:" becomes
                // "D:\", so they match DriveInfo.RootDirectory.FullName. Any other string is
                // stored as given and only matches if it is already a root path.
                if (value.Length == 1)
                {
                    if (char.IsLetter(value[0])) value += @":\";
                }
                else
                {
                    if (value.Length == 2)
                    {
                        if (char.IsLetter(value[0]) && value[1] == ':') value += @"\";
                    }
                }

                this._Drive = value;
            }
        }

        /// <summary>
        /// Gets the free disk space.
        /// </summary>
        /// <value>The free space.</value>
        [Published]
        public double FreeSpace
        {
            get => this._freeSpace;
            private set => this._freeSpace = value;
        }

        /// <summary>
        /// Gets the interval in minutes.
        /// </summary>
        /// <value>
        /// The interval.
        /// </value>
        [Saved]
        public int Interval
        {
            get => _Interval;
            set
            {
                _Interval = value;
                // Before the timer exists the value is only stored; EnsureDiskTimer reads
                // _Interval when it builds the timer.
                if (_diskTimer == null) return;
                _diskTimer.Interval = TimeSpan.FromMinutes(value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the component is running (IsEnabled).
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        [Published]
        public bool IsRunning => _diskTimer != null && _diskTimer.IsEnabled;

        /// <summary>
        /// The setter moves the Tick handler from the old timer to the new one, so each timer has
        /// one subscription. Assigning the same timer again returns early and so does not add a
        /// second handler.
        /// </summary>
        private DispatcherTimer DiskTimer
        {
            get => this._diskTimer;
            set
            {
                if (this._diskTimer == value) return;
                if (this._diskTimer != null) this._diskTimer.Tick -= DiskTimer_Tick;
                this._diskTimer = value;
                if (this._diskTimer != null) this._diskTimer.Tick += DiskTimer_Tick;
            }
        }

        /// <summary>
        /// Gets the percent free.
        /// </summary>
        /// <value>The percent free.</value>
        [Published]
        public double PercentFree
        {
            get => _percentFree;
            private set => _percentFree = value;
        }

        /// <summary>
        /// Gets the percent used.
        /// </summary>
        /// <value>The percent used.</value>
        [Published]
        public double PercentUsed
        {
            get => _percentUsed;
            private set => _percentUsed = value;
        }

        /// <summary>
        /// Gets the used disk space.
        /// </summary>
        /// <value>The used space.</value>
        [Published]
        public double UsedSpace
        {
            get => _usedSpace;
            private set => _usedSpace = value;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Init()
        {
            UpdateDiskUsage();
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        [Published]
        public void Refresh()
        {
            // DiskTimer_Tick ignores its arguments, so passing nulls is enough to force an
            // immediate reading.
            DiskTimer_Tick(null, null);
        }

        /// <summary>
        /// Gets the script points.
        /// </summary>
        /// <returns>
        /// ScriptablePoint[].
        /// </returns>
        protected override ScriptablePoint[] GetScriptPoints() => null;

        /// <summary>
        /// Called when [enable changed].
        /// </summary>
        protected override void OnEnableChanged()
        {
            if (Enabled)
            {
                // Disabling only stops the timer and keeps its Tick handler, so re-enabling
                // restarts the same timer without subscribing again.
                EnsureDiskTimer().Start();
                OnPropertyChanged(nameof(IsRunning));
            }
            else if (_diskTimer != null)
            {
                _diskTimer.Stop();
                OnPropertyChanged(nameof(IsRunning));
            }
        }

        /// <summary>
        /// Creates the timer on the application dispatcher's thread, so its ticks run there. If
        /// there is no application, or the caller is already on that thread, the timer is created
        /// directly. Minutes are converted to milliseconds, for example 5 * 60000 = 300000 ms.
        /// </summary>
        private DispatcherTimer EnsureDiskTimer()
        {
            if (this._diskTimer == null)
            {
                Application app = Application.Current;
                Dispatcher dispatcher = app?.Dispatcher;
                if ((dispatcher == null) || dispatcher.CheckAccess())
                    DiskTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(_Interval * 60000.0) };
                else
                    DiskTimer = dispatcher.Invoke(() => new DispatcherTimer
                    {
                        Interval = TimeSpan.FromMilliseconds(_Interval * 60000.0),
                    });
            }

            return this._diskTimer;
        }

        private void DiskTimer_Tick(object sender, EventArgs e)
        {
            UpdateDiskUsage();
        }

        /// <summary>
        /// Reads the disk usage of the configured drive.
        /// </summary>
        private void UpdateDiskUsage()
        {
            // Uses the first ready drive whose root equals Drive, ignoring case, so "c:\" matches
            // "C:\". If no drive matches, nothing is changed and no notifications are raised.
            DriveInfo[] drives = DriveInfo.GetDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                DriveInfo drive = drives[i];
                if (drive.IsReady && drive.RootDirectory.FullName.Equals(Drive, StringComparison.OrdinalIgnoreCase))
                {
                    // Byte counts are divided by 2^30 and rounded to one decimal, for example
                    // 500107862016 bytes gives 465.8. The used space and both percentages are
                    // computed from the rounded values. For example, a capacity of 465.8 with
                    // 120.3 free gives 345.5 used, 25.8 percent free and 74.2 percent used.
                    Capacity = Math.Round(drive.TotalSize / 1073741824.0, 1);
                    FreeSpace = Math.Round(drive.TotalFreeSpace / 1073741824.0, 1);
                    UsedSpace = Math.Round(Capacity - FreeSpace, 1);
                    PercentFree = Math.Round(100 * FreeSpace / Capacity, 1);
                    PercentUsed = Math.Round(100 * UsedSpace / Capacity, 1);
                    // Notifications are raised only after all five values are set, so a listener
                    // reading any property sees a consistent set of figures.
                    OnPropertyChanged(nameof(this.Capacity));
                    OnPropertyChanged(nameof(this.FreeSpace));
                    OnPropertyChanged(nameof(this.PercentFree));
                    OnPropertyChanged(nameof(this.PercentUsed));
                    OnPropertyChanged(nameof(this.UsedSpace));
                    return;
                }
            }
        }
    }
}
