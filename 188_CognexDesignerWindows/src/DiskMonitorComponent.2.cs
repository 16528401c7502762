/*
 * Reports disk usage in gibibytes and percent for the one drive root chosen by the saved Drive
 * value. A dispatcher timer runs while the component is enabled; its interval is five minutes by
 * default and can be set in whole minutes through Interval. Each tick, as well as Init and
 * Refresh, calls UpdateValues. That method scans the system drives for a ready one whose root
 * matches Drive, fills the five published figures and raises change notification for each. A
 * private property setter manages the timer's Tick subscription, so replacing the timer moves the
 * handler with it.
 */
using System;
using System.Windows.Threading;
using Cognex.Designer.Components;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;

using Cognex.Designer.Core;

namespace Cognex.Designer.Windows
{
    using Resources = Cognex.Designer.Windows.Properties.Resources;
    [DisplayName(typeof(Resources), "DiskMonitor")]
    [Category(typeof(Resources), "Utilities")]
    [Description(typeof(Resources), "PollsTheChoosenDriveForItDiskUsage")]
    [TypeName("DiskMonitorComponent")]
    [Parameter(typeof(Resources), 0, "Drive", "Drive", typeof(string), "C:\\")]
    [Parameter(typeof(Resources), 1, "Interval", "Intervalminutes", typeof(int), 5)]
    public class DiskMonitorComponent : UserComponentBase
    {
        private string _drive;
        private DispatcherTimer _dispatcherTimer;

        public DiskMonitorComponent()
        {
            var dispatcherTimer = new DispatcherTimer();
            // 300000 ms is five minutes, matching the default Interval parameter.
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(300000.0);
            // Assigning through the property rather than the field is what subscribes the Tick
            // handler.
            _dispatcherTimer_Tick = dispatcherTimer;
        }

        [Published]
        public double Capacity { get; private set; }

        [Saved]
        public string Drive
        {
            get { return _drive; }
            set
            {
                // A null or empty value is stored unchanged and then matches no drive root.
                if (!String.IsNullOrEmpty(value))
                {
                    // Normalizes short input to the root form DriveInfo reports: "D" becomes "D:\"
                    // and "D:" becomes "D:\".
                    if (value.Length == 1 && Char.IsLetter(value[0]))
                        value += ":\\";
                    else if (value.Length == 2 && Char.IsLetter(value[0]) && value[1] == ':')
                        value += "\\";
                }

                _drive = value;
            }
        }

        [Published]
        public double FreeSpace { get; private set; }

        [Saved]
        public int Interval
        {
            // TotalMinutes is truncated by the cast, so a 90-second interval reads back as 1.
            get { return (int)_dispatcherTimer_Tick.Interval.TotalMinutes; }
            set { _dispatcherTimer_Tick.Interval = TimeSpan.FromMinutes(value); }
        }

        [Published]
        public bool IsRunning
        {
            // IsRunning is computed from the timer, so OnEnableChanged raises its notification
            // explicitly.
            get { return _dispatcherTimer_Tick.IsEnabled; }
        }

        [Published]
        public double PercentFree { get; private set; }

        [Published]
        public double PercentUsed { get; private set; }

        [Published]
        public double UsedSpace { get; private set; }

        private DispatcherTimer _dispatcherTimer_Tick
        {
            get { return _dispatcherTimer; }
            set
            {
                // Unhooks the old timer before hooking the new one, so at most one timer drives
                // the handler.
                if (_dispatcherTimer != value)
                {
                    if (_dispatcherTimer != null)
                    {
                        _dispatcherTimer.Tick -= dispatcherTimer_Tick;
                    }
                    _dispatcherTimer = value;

                    if (_dispatcherTimer != null)
                    {
                        _dispatcherTimer.Tick += dispatcherTimer_Tick;
                    }
                }
            }
        }

        public override void Init()
        {
            // Reads the drive once immediately, so the values exist before the first timer tick.
            UpdateValues();
        }

        [Published]
        public void Refresh()
        {
            // The handler ignores its arguments, so passing nulls is enough.
            dispatcherTimer_Tick(null, null);
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return null;
        }

        protected override void OnEnableChanged()
        {
            if (Enabled)
            {
                _dispatcherTimer_Tick.Start();
            }
            else
            {
                _dispatcherTimer_Tick.Stop();
            }
            OnPropertyChanged("IsRunning");
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            UpdateValues();
        }

        private void UpdateValues()
        {
            var drives = System.IO.DriveInfo.GetDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                var driveInfo = drives[i];
                bool isReady = driveInfo.IsReady;
                // The comparison ignores case, so "c:\" matches "C:\".
                if (isReady && driveInfo.RootDirectory.FullName.Equals(Drive, StringComparison.OrdinalIgnoreCase))
                {
                    // Bytes are divided by 1073741824 (2^30) and rounded to one decimal:
                    // 500107862016 bytes gives 465.8.
                    Capacity = Math.Round((double)driveInfo.TotalSize / 1073741824.0, 1);
                    FreeSpace = Math.Round((double)driveInfo.TotalFreeSpace / 1073741824.0, 1);
                    // UsedSpace and both percentages are derived from the already rounded values.
                    // With Capacity 465.8 and FreeSpace 100.0, UsedSpace is 365.8, PercentFree is
                    // 21.5 and PercentUsed is 78.5.
                    UsedSpace = Math.Round(Capacity - FreeSpace, 1);
                    PercentFree = Math.Round(100.0 * FreeSpace / Capacity, 1);
                    PercentUsed = Math.Round(100.0 * UsedSpace / Capacity, 1);
                    OnPropertyChanged("Capacity");
                    OnPropertyChanged("FreeSpace");
                    OnPropertyChanged("UsedSpace");
                    OnPropertyChanged("PercentFree");
                    OnPropertyChanged("PercentUsed");
                    // Stops at the first match. If no ready drive matches, all previous values
                    // stay as they were and no notification is raised.
                    return;
                }
            }
        }
    }
}
