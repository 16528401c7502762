/*
 * Holds the settings of a results queue: its size, pass and fail sizes, type, reject action, mode,
 * clear-online flag, watched cell and condition bits. The watched cell is stored twice, as a
 * packed integer and as a cell location. Every setter for either form goes through WatchCellValue,
 * so both stay in step. The four condition properties each read or change one bit of Condition.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorResultsQueueSettings
    {
        private int mQueueSize = 5;
        private int mPassQueueSize;
        private int mFailQueueSize;
        private SolmetorResultsQueueType mType = SolmetorResultsQueueType.First;
        private SolmetorResultsQueueRejectAction mRejectAction = SolmetorResultsQueueRejectAction.FreezeQueue;
        private SolmetorResultsQueueMode mMode;
        private bool mClearOnline;
        private int mWatchCellValue;
        private SolmetorCellLocation mWatchCellLocation;
        private int mCondition;

        public SolmetorResultsQueueSettings()
        {
        }

        /// <summary>
        /// Copies every field directly, including both forms of the watched cell, so no setter
        /// validation or repacking runs.
        /// </summary>
        public void CopyFrom(SolmetorResultsQueueSettings original)
        {
            mQueueSize = original.mQueueSize;
            mMode = original.mMode;
            mType = original.mType;
            mClearOnline = original.mClearOnline;
            mWatchCellValue = original.mWatchCellValue;
            mWatchCellLocation = original.WatchCellLocation;
            mCondition = original.mCondition;
            mRejectAction = original.mRejectAction;
            mPassQueueSize = original.PassQueueSize;
            mFailQueueSize = original.FailQueueSize;
        }

        /// <summary>
        /// The public setter accepts only 1 through 20 and throws ArgumentException otherwise.
        /// SetQueueSize only clamps negatives to 0 and has no upper limit, so it can store 0 or a
        /// value above 20.
        /// </summary>
        public int QueueSize
        {
            get
            {
                return mQueueSize;
            }
            set
            {
                if (value <= 0 || value > 20)
                {
                    throw new ArgumentException("Invalid queue size");
                }
                mQueueSize = value;
            }
        }

        public int PassQueueSize
        {
            get
            {
                return mPassQueueSize;
            }
            set
            {
                mPassQueueSize = value;
            }

        }
        public int FailQueueSize
        {
            get
            {
                return mFailQueueSize;
            }
            set
            {
                mFailQueueSize = value;
            }

        }

        internal void SetQueueSize(int size)
        {
            mQueueSize = Math.Max(0, size);
        }

        public SolmetorResultsQueueRejectAction RejectAction
        {
            get
            {
                return mRejectAction;
            }
            set
            {
                mRejectAction = value;
            }
        }

        public SolmetorResultsQueueType Type
        {
            get
            {
                return mType;
            }
            set
            {
                mType = value;
            }
        }

        public bool ClearOnline
        {
            get
            {
                return mClearOnline;
            }
            set
            {
                mClearOnline = value;
            }
        }

        public SolmetorResultsQueueMode Mode
        {
            get
            {
                return mMode;
            }
            set
            {
                mMode = value;
            }
        }

        /// <summary>
        /// Splits the packed value: bits 16 to 31 become r and bits 0 to 15 become c, and they are
        /// passed to the location as (c, r). For 0x00030005, r is 3 and c is 5.
        /// </summary>
        public int WatchCellValue
        {
            get
            {
                return mWatchCellValue;
            }
            set
            {
                mWatchCellValue = value;
                var r = (mWatchCellValue >> 16) & 0xffff;
                var c = mWatchCellValue & 0xffff;

                mWatchCellLocation = new SolmetorCellLocation(c, r);
            }
        }

        /// <summary>
        /// Null or empty text sets the packed value to 0. Other text is parsed by the cell location
        /// constructor and then packed through WatchCellLocation.
        /// </summary>
        public string WatchCell
        {
            get
            {
                return WatchCellLocation.ToString();
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    WatchCellValue = 0;
                    return;
                }

                WatchCellLocation = new SolmetorCellLocation(value);

            }

        }

        /// <summary>
        /// Packs Column into the upper 16 bits and adds Row, then stores through WatchCellValue,
        /// which rebuilds mWatchCellLocation from the packed value instead of keeping the given
        /// object.
        /// </summary>
        public SolmetorCellLocation WatchCellLocation
        {
            get
            {
                return mWatchCellLocation;
            }
            set
            {
                WatchCellValue = ((value.Column << 16) + value.Row);
            }
        }

        /// <summary>
        /// Bit 0 is CellEqualsZero, bit 1 CellEqualsErr, bit 2 CellIsNegative and bit 3
        /// CellIsPositive; a set bit means Fail.
        /// </summary>
        public int Condition
        {
            get
            {
                return mCondition;
            }

            set
            {
                mCondition = value;
            }
        }

        /// <summary>
        /// Any value other than Fail clears the bit, so it reads back as Pass.
        /// </summary>
        public SolmetorResultsQueueCondition CellEqualsZero
        {
            get
            {
                return ((mCondition & 1) > 0) ? SolmetorResultsQueueCondition.Fail : SolmetorResultsQueueCondition.Pass;
            }
            set
            {
                if (value == SolmetorResultsQueueCondition.Fail)
                {
                    mCondition |= 1;
                }
                else
                {
                    // Clearing uses 0xffff minus the bit, which also clears every bit above 15:
                    // setting Pass here turns 0x10005 into 0x00004.
                    const int mask = 0xffff - 1;
                    mCondition &= mask;
                }
            }
        }

        public SolmetorResultsQueueCondition CellEqualsErr
        {
            get
            {
                return ((mCondition & 2) > 0) ? SolmetorResultsQueueCondition.Fail : SolmetorResultsQueueCondition.Pass;
            }
            set
            {
                if (value == SolmetorResultsQueueCondition.Fail)
                {
                    mCondition |= 2;
                }
                else
                {
                    const int mask = 0xffff - 2;
                    mCondition &= mask;
                }
            }
        }

        public SolmetorResultsQueueCondition CellIsNegative
        {
            get
            {
                return ((mCondition & 4) > 0) ? SolmetorResultsQueueCondition.Fail : SolmetorResultsQueueCondition.Pass;
            }
            set
            {
                if (value == SolmetorResultsQueueCondition.Fail)
                {
                    mCondition |= 4;
                }
                else
                {
                    const int mask = 0xffff - 4;
                    mCondition &= mask;
                }
            }
        }

        public SolmetorResultsQueueCondition CellIsPositive
        {
            get
            {
                return ((mCondition & 8) > 0) ? SolmetorResultsQueueCondition.Fail : SolmetorResultsQueueCondition.Pass;
            }
            set
            {
                if (value == SolmetorResultsQueueCondition.Fail)
                {
                    mCondition |= 8;
                }
                else
                {
                    const int mask = 0xffff - 8;
                    mCondition &= mask;
                }
            }
        }
    }
}
