/*
 * Tracks the results queue's per-slot status bytes and slot ids in arrays of 20 entries, along
 * with memory and result counters and the queue settings. The methods that edit slots only walk
 * the first Settings.QueueSize entries. UpdateSlotStatus takes a fresh slot report, counts the
 * used slots, finds where the report differs from the stored state and then overwrites the stored
 * arrays. GetShortStatus copies the slot arrays into a SolmetorResultsQueueShortStatus snapshot,
 * which the event args carry along with an event type and a slot number. CopyFrom gives the copy
 * its own arrays.
 */
using System;

#pragma warning disable 1591

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// This class only contains the frequently changing part of the results queue status.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SolmetorResultsQueueShortStatus
	{
		// /////////////////////////////////////////////////////////////////////
		// Privates
		private readonly int mNumUsedSlots; 
		private readonly byte[] mSlotStatus;
		private readonly int[] mSlotId;

		public int NumUsedSlots
		{
			get { return mNumUsedSlots; }
		}

		public byte[] SlotStatus
		{
			get { return mSlotStatus; }
		}

		public int[] SlotId
		{
			get { return mSlotId; }
		}

		/// <summary>
		/// Copies both arrays into new 20-entry arrays, so the snapshot does not change when the
		/// source does. Array.CopyTo throws if a source array has more than 20 entries.
		/// </summary>
		public SolmetorResultsQueueShortStatus(byte[] slotStatus, int[] slotId, int numUsedSlots)
		{
			int numberOfSlots = 20;

			mSlotStatus = new byte[numberOfSlots];
			slotStatus.CopyTo(mSlotStatus, 0);

			mSlotId = new int[numberOfSlots];
			slotId.CopyTo(mSlotId, 0);

			mNumUsedSlots = numUsedSlots;
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class SolmetorResultsQueueStatus
	{
		internal byte[] mSlotStatus;
		internal int[] mSlotId;
		private int mNumUsedSlots;
		private SolmetorResultsQueueEvent mEvent;
		private int mTotalResults;
		private int mAllocatedMemory;
		private int mAvailMemory;

		public void ClearAllSlotStatus()
		{
			// Only the status bytes are reset here and the slot ids are kept, unlike
			// InvalidateStatus, which resets both.
			for( int i = 0; i < Settings.QueueSize; ++i)
			{
				mSlotStatus[i] = (byte)SolmetorResultsQueueSlotStatus.Undefined;
			}
		}

		public void RemoveStatusAt(int slot)
		{
			// Shifts every entry after the slot up one place, within the queue size. For example,
			// with size 5 and slot 1, entries 2 to 4 move to 1 to 3 and entry 4 is cleared.
			// Entries past the queue size are not touched.
			int numQueueSlots = Settings.QueueSize;

			//move status up
			for (int i = slot; i < numQueueSlots - 1; i++)
			{
				mSlotStatus[i] = mSlotStatus[i + 1];
				mSlotId[i]     = mSlotId[i + 1];
			}

			// last is always empty
			mSlotStatus[numQueueSlots - 1] = (byte)SolmetorResultsQueueSlotStatus.Undefined;
			mSlotId[numQueueSlots - 1] = 0;
		}

		public void InvalidateStatus()
		{
			int numQueueSlots = Settings.QueueSize;
			for (int i = 0; i < numQueueSlots; i++)
			{
				mSlotStatus[i] = (byte)SolmetorResultsQueueSlotStatus.Undefined;
				mSlotId[i] = 0;
			}
		}

        /// <summary>
        /// Returns the index where the new report first differs. If the used count changed, it
        /// returns the new count itself: 3 used before and 4 now gives 4. Otherwise it returns the
        /// first slot among the first numSlots whose id or status differs, or -1 when nothing
        /// differs.
        /// </summary>
        public int UpdateSlotStatus(int numSlots, byte[] newSlotStatus, int[] newSlotId)
        {
            // Count each slot that's not empty or reserved
            int numUsed = 0;
            for( int i = 0; i < numSlots; ++i )
            {
                byte status = newSlotStatus[i];
                // Undefined and Reserved slots do not count as used.
                if( ( status != (byte)SolmetorResultsQueueSlotStatus.Undefined )
                 && ( status != (byte)SolmetorResultsQueueSlotStatus.Reserved ) )
                {
                    numUsed++;
                }
            }

            // Determine the index of the included slot that's changed... or end of list.
            int index = -1;
            if( numUsed != mNumUsedSlots )
                index = numUsed;
            else
            {
                // Slots are the same, so look for case where a slot changed
                // (Asssume same number of slots used.)
                for( int i = 0; i < numSlots; ++i )
                {
                    byte newStatus = newSlotStatus[i];
                    if( ( mSlotId[i] != newSlotId[i] ) || ( mSlotStatus[i] != newStatus ) )
                    {
                        index = i;
                        break;
                    }
                }
            }

            // The stored state is overwritten only after the comparison, because the comparison
            // reads the old arrays. CopyTo copies the whole incoming arrays, not just numSlots
            // entries.
            mNumUsedSlots = numUsed;

			newSlotStatus.CopyTo(mSlotStatus, 0);
			newSlotId.CopyTo(mSlotId, 0);

            return index;
        }

		public SolmetorResultsQueueShortStatus GetShortStatus()
		{
			// The short status copies the arrays, so later updates do not change a snapshot
			// already handed out.
			return new SolmetorResultsQueueShortStatus(mSlotStatus, mSlotId, mNumUsedSlots);
		}

	
		//////////////////////////////////////////////////////////////////////
		// Access
		public int NumUsedSlots
		{
			get { return mNumUsedSlots; }
			set { mNumUsedSlots = value;}
		}

		private readonly SolmetorResultsQueueSettings mSettings = new SolmetorResultsQueueSettings();

		public SolmetorResultsQueueSettings Settings
		{
			get { return mSettings; }
		}
	
		public SolmetorResultsQueueEvent Event
		{
			get { return mEvent; }
			set { mEvent = value; }
		}

		public int TotalResults
		{
			get { return mTotalResults; }
			set { mTotalResults = value; }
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

		public SolmetorResultsQueueStatus()
		{
			// The array size equals the largest QueueSize the settings accept, so every index the
			// slot methods use fits whatever size is set.
			int numberOfSlots = 20;

			mSlotStatus = new byte[numberOfSlots];
			mSlotId     = new int[numberOfSlots];
		}

		// /////////////////////////////////////////////////////////////////////
		// Methods
		public void CopyFrom(SolmetorResultsQueueStatus original)
		{
			mSettings.CopyFrom(original.mSettings);

			mEvent       = original.mEvent;
			mTotalResults = original.mTotalResults;
			mAllocatedMemory = original.mAllocatedMemory;
			mAvailMemory = original.mAvailMemory;
			mNumUsedSlots = original.mNumUsedSlots;

			// The arrays are copied, not shared, so later changes through either object do not
			// show in the other.
			mSlotId    = (int[])original.mSlotId.Clone();
			mSlotStatus = (byte[])original.mSlotStatus.Clone();
		}
	}

	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SolmetorResultsQueueChangedEventArgs : EventArgs
	{
		private readonly SolmetorResultsQueueEventType mEventType;
		private readonly SolmetorResultsQueueShortStatus mShortStatus;
		private readonly int mSlotNum = -1;

		internal SolmetorResultsQueueChangedEventArgs( SolmetorResultsQueueEventType eventType,
							   int slotNum,
				   SolmetorResultsQueueShortStatus shortStatus)
		{
			mEventType = eventType;
			mSlotNum = slotNum;
			mShortStatus = shortStatus;
		}

		public SolmetorResultsQueueEventType EventType
		{
			get { return mEventType; }
		}

		public int SlotNum
		{
			get { return mSlotNum; }
		}

		public SolmetorResultsQueueShortStatus Status
		{
			get { return mShortStatus; }
		}
	}
}

#pragma warning restore 1591
