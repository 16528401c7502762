/*
 * Keeps a fixed snapshot of results queue slots: each slot's status byte, each slot's id and the
 * number of used slots. The constructor copies both arrays, so later changes to the source arrays
 * do not reach the snapshot, and null arrays throw.
 */
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorResultsQueueShortStatus
    {
        private readonly int mNumUsedSlots;
        private readonly byte[] mSlotStatus;
        private readonly int[] mSlotId;

        public int NumUsedSlots
        {
            get
            {
                return mNumUsedSlots;
            }
        }

        public byte[] SlotStatus
        {
            get
            {
                return mSlotStatus;
            }
        }

        public int[] SlotId
        {
            get
            {
                return mSlotId;
            }
        }


        public SolmetorResultsQueueShortStatus(byte[] slotStatus, int[] slotId, int numUsedSlots)
        {
            mSlotStatus = new byte[slotStatus.Length];
            slotStatus.CopyTo(mSlotStatus, 0);
            mSlotId = new int[slotId.Length];
            slotId.CopyTo(mSlotId, 0);

            mNumUsedSlots = numUsedSlots;
        }

    }
}
