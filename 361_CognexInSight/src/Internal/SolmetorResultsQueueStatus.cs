/*
 * Tracks the live state of a results queue: its settings, last event, result and memory counts,
 * and two parallel arrays of slot status bytes and slot ids that start with 20 entries each.
 * UpdateSlotStatus takes a new slot report, reports what changed and stores the report. The other
 * methods clear, shift or copy the arrays, and GetShortStatus hands out a copied snapshot. The
 * Settings object is kept for the life of the status, and CopyFrom fills it in place.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorResultsQueueStatus
    {
        private readonly SolmetorResultsQueueSettings mSettings = new SolmetorResultsQueueSettings();
        private SolmetorResultsQueueEvent mEvent;
        private int mTotalResults;
        private int mAllocatedMemory;
        private int mAvailMemory;
        private int mNumUsedSlots;
        internal byte[] mSlotStatus;
        internal int[] mSlotId;

        public SolmetorResultsQueueStatus()
        {
            mSlotStatus = new byte[20];
            mSlotId = new int[20];
        }

        public int NumUsedSlots
        {
            get
            {
                return mNumUsedSlots;
            }
            set
            {
                mNumUsedSlots = value;
            }
        }

        public SolmetorResultsQueueSettings Settings
        {
            get
            {
                return mSettings;
            }
        }

        public SolmetorResultsQueueEvent Event
        {
            get
            {
                return mEvent;
            }
            set
            {
                mEvent = value;
            }
        }

        public int TotalResults
        {
            get
            {
                return mTotalResults;
            }
            set
            {
                mTotalResults = value;
            }
        }

        public int AllocatedMemory
        {
            get { return mAllocatedMemory; }
            set { mAllocatedMemory = value; }
        }

        public int AvailMemory
        {
            get { return mAvailMemory; }
            set { mAvailMemory = value; }
        }

        /// <summary>
        /// Resets only the status bytes and leaves the slot ids as they are, unlike
        /// InvalidateStatus, which clears both.
        /// </summary>
        public void ClearAllSlotStatus()
        {
            Fill<byte>(ref mSlotStatus, 0);
        }

        /// <summary>
        /// Removes one slot from both arrays by moving later entries down and setting the last
        /// entry to 0: statuses [a,b,c,d] with slot 1 become [a,c,d,0]. A slot at or past the end
        /// changes nothing, and a negative slot throws.
        /// </summary>
        public void RemoveStatusAt(int slot)
        {
            ShiftLeft<byte>(ref mSlotStatus, slot, 0);
            ShiftLeft(ref mSlotId, slot, 0);
        }

        public void InvalidateStatus()
        {
            Fill<byte>(ref mSlotStatus, 0);
            Fill(ref mSlotId, 0);
        }

        /// <summary>
        /// Counts used slots among the first numSlots entries, skipping Empty and NotAvailable. Returns
        /// the new used count when that count changed, otherwise the first differing slot index, or
        /// -1 when nothing changed.
        /// </summary>
        public int UpdateSlotStatus(int numSlots, byte[] newSlotStatus, int[] newSlotId)
        {
            var numUsedSlots = 0;
            // Only the first numSlots entries count, capped at the new array's length so a large
            // numSlots cannot index past it.
            var count = Math.Min(numSlots, newSlotStatus.Length);
            for (var i = 0; i < count; i++)
            {
                if ((newSlotStatus[i] != (byte)SolmetorResultsQueueSlotStatus.Empty) && (newSlotStatus[i] != (byte)SolmetorResultsQueueSlotStatus.NotAvailable))
                {
                    numUsedSlots++;
                }
            }


            // The stored arrays grow before the comparison below, so indexing them up to count and
            // the later CopyTo of the whole new arrays stay in range. The arrays never shrink, so
            // entries past a shorter new report keep their old values.
            if (mSlotStatus.Length < newSlotStatus.Length)
            {
                Array.Resize(ref mSlotStatus, newSlotStatus.Length);
                Array.Resize(ref mSlotId, newSlotId.Length);
            }

            var changedSlot = -1;
            // A change in the used count takes precedence over the slot comparison: going from 2
            // to 3 used slots returns 3, while the same count with only slot 1's id differing
            // returns 1.
            if (numUsedSlots != mNumUsedSlots)
            {
                changedSlot = numUsedSlots;
            }
            else
            {
                for (var i = 0; i < count; i++)
                {
                    if ((mSlotId[i] != newSlotId[i]) ||
                        (mSlotStatus[i] != newSlotStatus[i]))
                    {
                        changedSlot = i;
                        break;
                    }
                }
            }

            mNumUsedSlots = numUsedSlots;


            newSlotStatus.CopyTo(mSlotStatus, 0);
            newSlotId.CopyTo(mSlotId, 0);

            return changedSlot;
        }

        /// <summary>
        /// The returned snapshot copies both arrays, so later updates here do not change it.
        /// </summary>
        public SolmetorResultsQueueShortStatus GetShortStatus()
        {
            return new SolmetorResultsQueueShortStatus(mSlotStatus, mSlotId, mNumUsedSlots);
        }

        public void CopyFrom(SolmetorResultsQueueStatus original)
        {
            mSettings.CopyFrom(original.mSettings);
            mEvent = original.mEvent;
            mTotalResults = original.mTotalResults;
            mAllocatedMemory = original.mAllocatedMemory;
            mAvailMemory = original.mAvailMemory;
            mNumUsedSlots = original.mNumUsedSlots;

            // The arrays are copied, not shared, so later slot updates on either object do not
            // affect the other.
            mSlotId = (int[])original.mSlotId.Clone();
            mSlotStatus = (byte[])original.mSlotStatus.Clone();
        }

        /// <summary>
        /// Same as the three-argument overload, using the element type's default value, which is 0
        /// for numbers.
        /// </summary>
        private static void ShiftLeft<T>(ref T[] array, int index)
        {
            ShiftLeft(ref array, index, default(T));
        }

        private static void ShiftLeft<T>(ref T[] array, int index, T defaultValue)
        {
            var i = index;
            for (; i < array.Length - 1; i++)
            {
                array[i] = array[i + 1];
            }

            for (; i < array.Length; i++)
            {
                array[i] = defaultValue;
            }
        }

        private static void Fill<T>(ref T[] array, T value)
        {
            for (var i = 0; i < array.Length; i++)
            {
                array[i] = value;
            }
        }
    }
}
