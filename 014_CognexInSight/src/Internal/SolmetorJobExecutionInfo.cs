/*
 * Holds the timing, event and pass/fail figures of one job run, plus a separate holder for an
 * available-cell count. Both types are immutable: every field is readonly and set only by internal
 * constructors, so only code in the same assembly creates them and readers get the values back
 * unchanged. The one exception is ResultsQueueWatchCellPassFail, which folds one raw value into
 * zero.
 */
using System;
using System.Runtime.InteropServices;

namespace  Cognex.InSight.Internal
{

    [Serializable(), ComVisible(false)]
    public sealed class SolmetorJobExecutionInfo
    {
        /// <summary>
        /// Stores every argument as given, with no range checks, so any out-of-range value from the
        /// caller comes back unchanged through the properties.
        /// </summary>
        internal SolmetorJobExecutionInfo(float jobTime, float eventTime, int sheetEventType,
            int cellCoordinates, int rqWatchCellPassFail, int jobPassFail)
        {
            mJobTime = jobTime;
            mEventTime = eventTime;
            mSheetEventType = sheetEventType;
            mCellCoordinates = cellCoordinates;
            mRqWatchCellPassFail = rqWatchCellPassFail;
            mJobPassFail = jobPassFail;
        }
        /// <summary>
        /// Chains to the six-argument constructor so the shared fields are set in one place, then
        /// adds only the duration; callers using the shorter form get the float default for it.
        /// </summary>
        internal SolmetorJobExecutionInfo(float jobTime, float eventTime, int sheetEventType,
            int cellCoordinates, int rqWatchCellPassFail, int jobPassFail, float lastJobDuration)
            : this(jobTime, eventTime, sheetEventType, cellCoordinates, rqWatchCellPassFail, jobPassFail)
        {
            mLastJobDuration = lastJobDuration;
        }
        /// <summary>Duration of the last job run in seconds, as the sensor reported it (0 when not reported).</summary>
        public float LastJobDuration
        {
            get
            {
                return mLastJobDuration;
            }
        }
        public float JobTime
        {
            get
            {
                return mJobTime;
            }
        }
        public float EventTime
        {
            get
            {
                return mEventTime;
            }
        }
        public int SheetEventType
        {
            get
            {
                return mSheetEventType;
            }
        }
        public int CellCoordinates
        {
            get
            {
                return mCellCoordinates;
            }
        }
        public int ResultsQueueWatchCellPassFail
        {
            get
            {
                // A raw value of 4 is reported as 0 and every other value passes through, so 1
                // stays 1 and 4 becomes 0.
                return (mRqWatchCellPassFail == 4) ? 0 : mRqWatchCellPassFail;
            }
        }
        public int JobPassFail
        {
            get
            {
                return mJobPassFail;
            }
        }

        private readonly float mJobTime;
        private readonly float mEventTime;
        private readonly int mSheetEventType;
        private readonly int mCellCoordinates;
        private readonly int mJobPassFail;
        private readonly int mRqWatchCellPassFail;
        private readonly float mLastJobDuration;
    }

    /// <summary>
    /// Stores job execution availability information
    /// </summary>
    [Serializable(), ComVisible(false)]
    public sealed class SolmetorJobAvailableCellsInfo
    {
        private readonly int mAvailableCells;
        /// <summary>
        /// Keeps the count exactly as passed; zero or negative values are not rejected.
        /// </summary>
        internal SolmetorJobAvailableCellsInfo(int availableCells)
        {
            mAvailableCells = availableCells;
        }
        public int AvailableCells
        {
            get { return mAvailableCells; }
        }
    }
}
