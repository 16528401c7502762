/*
 * Counts the reads, writes, synchronous reads and writes, and read and write errors that one
 * device address accessor reports through its events, and turns the read count into a smoothed
 * reads-per-second figure. The constructor hooks the accessor's events, and the handlers only bump
 * counters: the property setters raise no change notifications. Each call to Update samples the
 * clock, adds one rate sample to a window of at most 20, copies the accessor's latest error text
 * and then announces every counter in one batch. Reset zeroes the counters, the rate window and
 * the accessor's recurrent error counts, so the next Update only sets a new baseline.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ToolWindows
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Cognex.Designer.Communications;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Devices.Internal.Control.Polling;
    using Cognex.Designer.VisionPro;

    internal class CommunicationItemTracker : NotifyObject
    {
        #region Fields

        /// <summary>
        /// Recent reads-per-second samples, oldest first; UpdateRollingAverage keeps at most 20 and
        /// UpdatesPerSec is their mean.
        /// </summary>
        private readonly List<double> rollingAverage;

        private DeviceAddressAccessor accessor;

        /// <summary>
        /// Clock reading in milliseconds taken at the end of the previous Update; zero or less
        /// means no baseline yet, so the next Update only initialises.
        /// </summary>
        private double lastTimeStamp;

        /// <summary>
        /// NumReads as captured at the previous Update, subtracted from the current count to get
        /// the reads since then.
        /// </summary>
        private int lastUpdates;

        private string deviceName;

        private string lastError;

        private int numReadErrors;

        private int numReads;

        private int numSyncReads;

        private int numSyncWrites;

        private int numWriteErrors;

        private int numWrites;

        private string path;

        private double updatesPerSec;

        #endregion

        #region Constructors and Destructors

        public CommunicationItemTracker(DeviceAddressAccessor accessor)
        {
            this.rollingAverage = new List<double>();

            // The accessor must not be null, because Path and DeviceName are read from it right
            // after the events are hooked.
            this.Accessor = accessor;
            this.Path = this.Accessor.Path;
            this.DeviceName = this.Accessor.DeviceName;
        }

        #endregion

        #region Public Properties

        public string DeviceName
        {
            get
            {
                return this.deviceName;
            }
            set
            {
                this.deviceName = value;
            }
        }

        /// <summary>
        /// Device name and address path joined by the shared device and data address separator.
        /// </summary>
        public string FullPath
        {
            get
            {
                return this.DeviceName + DeviceConstants.DeviceAndDataAddressSeparator + this.Path;
            }
        }

        public string LastError
        {
            get
            {
                return this.lastError;
            }
            set
            {
                this.lastError = value;
            }
        }

        public int NumReadErrors
        {
            get
            {
                return this.numReadErrors;
            }
            set
            {
                this.numReadErrors = value;
            }
        }

        /// <summary>
        /// Like the other counters, changes here are not announced on their own;
        /// RaiseNotifyProperties publishes them during Update.
        /// </summary>
        public int NumReads
        {
            get
            {
                return this.numReads;
            }

            set
            {
                if (this.numReads == value)
                {
                    return;
                }

                this.numReads = value;
            }
        }

        public int NumSyncReads
        {
            get
            {
                return this.numSyncReads;
            }
            set
            {
                this.numSyncReads = value;
            }
        }

        public int NumSyncWrites
        {
            get
            {
                return this.numSyncWrites;
            }
            set
            {
                this.numSyncWrites = value;
            }
        }

        public int NumWriteErrors
        {
            get
            {
                return this.numWriteErrors;
            }

            set
            {
                if (this.numWriteErrors == value)
                {
                    return;
                }

                this.numWriteErrors = value;
            }
        }

        public int NumWrites
        {
            get
            {
                return this.numWrites;
            }

            set
            {
                if (this.numWrites == value)
                {
                    return;
                }

                this.numWrites = value;
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }

            set
            {
                if (this.path == value)
                {
                    return;
                }

                this.path = value;
            }
        }

        public double UpdatesPerSec
        {
            get
            {
                return this.updatesPerSec;
            }
            set
            {
                this.updatesPerSec = value;
            }
        }

        #endregion

        #region Properties

        private DeviceAddressAccessor Accessor
        {
            get
            {
                return this.accessor;
            }

            set
            {
                // Assigning the same accessor again returns here, which keeps the handlers from
                // being subscribed twice and counting each event double.
                if (this.accessor == value)
                {
                    return;
                }

                // Unhook the previous accessor first so its events stop changing this tracker's
                // counters.
                if (this.accessor != null)
                {
                    this.accessor.ReadSync -= this.AccessorReadSync;
                    this.accessor.ReadError -= this.AccessorReadError;
                    this.accessor.WriteSync -= this.AccessorWriteSync;
                    this.accessor.Read -= this.AccessorRead;
                    this.accessor.Write -= this.AccessorWrite;
                    this.accessor.WriteError -= this.AccessorWriteError;
                }

                this.accessor = value;

                if (this.accessor == null)
                {
                    return;
                }

                this.accessor.ReadSync += this.AccessorReadSync;
                this.accessor.ReadError += this.AccessorReadError;
                this.accessor.WriteSync += this.AccessorWriteSync;
                this.accessor.Read += this.AccessorRead;
                this.accessor.Write += this.AccessorWrite;
                this.accessor.WriteError += this.AccessorWriteError;
            }
        }

        #endregion

        #region Public Methods and Operators

        public void Reset()
        {
            this.NumReads = 0;
            this.NumSyncReads = 0;
            this.NumWrites = 0;
            this.NumSyncWrites = 0;
            this.NumReadErrors = 0;
            this.NumWriteErrors = 0;
            // Setting the timestamp to zero makes the next Update take the first-time branch
            // instead of computing a rate across the reset.
            this.lastTimeStamp = 0;
            this.rollingAverage.Clear();
            this.lastUpdates = 0;
            this.UpdatesPerSec = 0;
            this.LastError = "";
            // Also clears the accessor's own recurrent error counts, so Reset needs an accessor to
            // be set.
            this.Accessor.RecurrentReadErrorsCount = 0;
            this.Accessor.RecurrentWriteErrorsCount = 0;
        }

        /// <summary>
        /// Meant to be called repeatedly; the rate covers the time since the previous call.
        /// </summary>
        public void Update()
        {
            double currentTimeStamp = SystemClock.GetSystemMilliseconds();

            // first time through, just init
            if (this.lastTimeStamp <= 0)
            {
                this.lastTimeStamp = currentTimeStamp;
                this.lastUpdates = this.NumReads;
                return;
            }

            int tempLastUpdates = this.NumReads; // thread safety

            double timeDelta = currentTimeStamp - this.lastTimeStamp;

            // Reads since the last call divided by elapsed milliseconds, times 1000; e.g. NumReads
            // rising from 100 to 150 over 500 ms gives 50 / 500 * 1000 = 100 reads per second.
            this.UpdateRollingAverage((tempLastUpdates - this.lastUpdates) / timeDelta * 1000);

            this.UpdateErrorStatus();

            // The window holds at least the sample just added, so the mean is defined; samples of
            // 100 and 80 give 90.
            this.UpdatesPerSec = this.rollingAverage.Average();

            // Counters changed by event handlers since the last call become visible to bound
            // listeners only here.
            this.RaiseNotifyProperties();

            this.lastUpdates = tempLastUpdates;
            // The clock is read again after the work above, so the next interval is measured from
            // this point.
            this.lastTimeStamp = SystemClock.GetSystemMilliseconds();
        }

        #endregion

        #region Methods

        private void AccessorRead(object sender, EventArgs e)
        {
            this.NumReads++;
        }

        private void AccessorReadError(object sender, EventArgs e)
        {
            this.NumReadErrors++;
        }

        private void AccessorReadSync(object sender, EventArgs e)
        {
            this.NumSyncReads++;
        }

        private void AccessorWrite(object sender, EventArgs e)
        {
            this.NumWrites++;
        }

        private void AccessorWriteError(object sender, EventArgs e)
        {
            this.NumWriteErrors++;
        }

        private void AccessorWriteSync(object sender, EventArgs e)
        {
            this.NumSyncWrites++;
        }

        private void UpdateRollingAverage(double a)
        {
            this.rollingAverage.Add(a);

            // When a 21st sample arrives the oldest is dropped, so the mean spans the last 20
            // calls to Update.
            if (this.rollingAverage.Count > 20)
            {
                this.rollingAverage.RemoveAt(0);
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void RaiseNotifyProperties()
        {
            this.OnPropertyChanged("NumReads");
            this.OnPropertyChanged("NumSyncReads");
            this.OnPropertyChanged("NumWrites");
            this.OnPropertyChanged("NumSyncWrites");
            this.OnPropertyChanged("NumReadErrors");
            this.OnPropertyChanged("NumWriteErrors");
            this.OnPropertyChanged("UpdatesPerSec");
            this.OnPropertyChanged("LastError");
        }

        /// <summary>
        /// A read error takes priority over a write error; when the accessor reports neither,
        /// LastError is cleared to an empty string.
        /// </summary>
        private void UpdateErrorStatus()
        {
            if (!string.IsNullOrEmpty(this.Accessor.LastReadError))
            {
                this.LastError = this.Accessor.LastReadError;
                return;
            }

            if (!string.IsNullOrEmpty(this.Accessor.LastWriteError))
            {
                this.LastError = this.Accessor.LastWriteError;
                return;
            }

            this.LastError = string.Empty;
        }

        #endregion
    }
}
