/*
 * Carries one results queue change to event handlers: the kind of event, the slot number and a
 * short status snapshot. All three are fixed in the internal constructor and exposed read-only.
 * The snapshot's arrays are copies made when it was built, not the queue's live arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [Serializable]
    [ComVisible(false)]
    public class SolmetorResultsQueueChangedEventArgs : EventArgs
    {
        private readonly SolmetorResultsQueueEventType mEventType;
        private readonly SolmetorResultsQueueShortStatus mShortStatus;
        private readonly int mSlotNum = -1;

        internal SolmetorResultsQueueChangedEventArgs(SolmetorResultsQueueEventType eventType, int slotNum, 
            SolmetorResultsQueueShortStatus shortStatus)
        {
            mEventType = eventType;
            mSlotNum = slotNum;
            mShortStatus = shortStatus;
        }

        public SolmetorResultsQueueEventType EventType
        {
            get
            {
                return mEventType;
            }
        }

        public int SlotNum
        {
            get
            {
                return mSlotNum;
            }
        }

        public SolmetorResultsQueueShortStatus Status
        {
            get
            {
                return mShortStatus;
            }
        }
    }
}
