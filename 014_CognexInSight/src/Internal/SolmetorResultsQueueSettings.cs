/*
 * Holds the settings for the results queue: its size, mode, type, reject action, clear-online
 * flag, watched cell and a pass/fail condition mask. The watched cell is stored in two forms, a
 * packed integer and a cell location. Every setter for it ends in the WatchCellValue setter, which
 * rebuilds the location from the integer, so both forms agree after any assignment. The condition
 * mask has one bit per cell condition, which the four Cell* properties read and write. CopyFrom
 * copies every field from another instance.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Cognex.InSight.Internal
{
	/// <summary>
	///   The result queue settings object. This class defines the settings that the insight will use
	/// to operate the result queue.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SolmetorResultsQueueSettings
	{
		private SolmetorResultsQueueMode mMode;
		private bool mClearOnline;
		/// <summary>
		/// Packed watched cell, with the column in the high 16 bits and the row in the low 16 bits.
		/// </summary>
		private int mWatchCellValue;
		/// <summary>
		/// Bit mask indexed by SolmetorCellCondition values, where a set bit marks that condition
		/// as Fail.
		/// </summary>
		private int mCondition;
		private int mQueueSize = 5;
		private SolmetorResultsQueueType mType = SolmetorResultsQueueType.First;
		private SolmetorCellLocation mWatchCellLocation = new SolmetorCellLocation();
		private SolmetorResultsQueueRejectAction mRejectAction = SolmetorResultsQueueRejectAction.FreezeQueue;

		/// <summary>
		/// The location is taken from the source's property and assigned as it is, not rebuilt from
		/// mWatchCellValue.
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
		}

		// /////////////////////////////////////////////////////////////////////
		// Access
		public int QueueSize
		{
			get
			{
				return mQueueSize;
			}
			set
			{
				// Accepted sizes run from 1 to 20. Zero, negatives and anything above 20 throw,
				// and the old size is kept.
				if (value <= 0 || value > 20)
				{
					throw new ArgumentException("Invalid queue size");
				}

				mQueueSize = value;
			}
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
		
		public int WatchCellValue
		{
			get
			{
				return mWatchCellValue;
			}
			set
			{
				mWatchCellValue = value;
				// Unpacks the value and replaces the location so it matches the integer. For
				// example, 0x00030005 gives column 3 and row 5.
				int col = (mWatchCellValue >> 16) & 0xffff;
				int row = mWatchCellValue & 0xffff;
				mWatchCellLocation = new SolmetorCellLocation(row,col);
			}
		}
	
		public string WatchCell
		{
			get
			{
				return WatchCellLocation.ToString();
			}
			set
			{
				// A null or empty name resets the packed value to 0, which gives a location with
				// row 0 and column 0.
				if ( string.IsNullOrEmpty(value) )
				{
					WatchCellValue = 0;
					return;
				}

				// Goes through the WatchCellLocation setter so the packed integer is updated too.
				WatchCellLocation = new SolmetorCellLocation(value);
			}
		}

		public SolmetorCellLocation WatchCellLocation
		{
			get 
			{
				return mWatchCellLocation;
			}
			set 
			{
				// column shifted left 16 bits then add 
				int val = (value.Column << 16) + value.Row;
				// Assigning through WatchCellValue rather than the field stores the packed form
				// and then rebuilds mWatchCellLocation from it. For example, column 3 and row 5
				// pack to 0x00030005.
				WatchCellValue = val;
			}
		}
		
	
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
		/// All four Cell* properties follow one pattern. The getter tests the bit at the position
		/// given by the enum value, and the setter sets that bit for Fail and clears it for any
		/// other value.
		/// </summary>
		public SolmetorResultsQueueCondition CellEqualsZero
		{
			get
			{
				// Each SolmetorCellCondition value is a bit position in mCondition; a set bit means
				// that cell condition counts as Fail.
				if ( ( mCondition & ( 1 << (int)SolmetorCellCondition.EqualsZero) ) > 0 )
				{
					return SolmetorResultsQueueCondition.Fail;
				}
				else
				{
					return SolmetorResultsQueueCondition.Pass;
				}
			}
			set
			{
				if (value == SolmetorResultsQueueCondition.Fail)
				{
					mCondition = mCondition | ( 1 << (int)SolmetorCellCondition.EqualsZero);
				}
				else
				{
					// Clearing ANDs with 0xffff minus this bit, so every bit at position 16 or
					// above is cleared as well.
					mCondition = mCondition & (0xffff & ~(1 << (int)SolmetorCellCondition.EqualsZero));
				}
			}
		}

		public SolmetorResultsQueueCondition CellEqualsErr
		{
			get
			{
				if ((mCondition & (1 << (int)SolmetorCellCondition.EqualsErr)) > 0)
				{
					return SolmetorResultsQueueCondition.Fail;
				}
				else
				{
					return SolmetorResultsQueueCondition.Pass;
				}
			}
			set
			{
				if (value == SolmetorResultsQueueCondition.Fail)
				{
					mCondition = mCondition | (1 << (int)SolmetorCellCondition.EqualsErr);
				}
				else
				{
					mCondition = mCondition & (0xffff & ~(1 << (int)SolmetorCellCondition.EqualsErr));
				}
			}
		}

		public SolmetorResultsQueueCondition CellIsNegative
		{
			get
			{
				if ((mCondition & (1 << (int)SolmetorCellCondition.IsNegative)) > 0)
				{
					return SolmetorResultsQueueCondition.Fail;
				}
				else
				{
					return SolmetorResultsQueueCondition.Pass;
				}
			}
			set
			{
				if (value == SolmetorResultsQueueCondition.Fail)
				{
					mCondition = mCondition | (1 << (int)SolmetorCellCondition.IsNegative);
				}
				else
				{
					mCondition = mCondition & (0xffff & ~(1 << (int)SolmetorCellCondition.IsNegative));
				}
			}
		}

		public SolmetorResultsQueueCondition CellIsPositive
		{
			get
			{
				if ((mCondition & (1 << (int)SolmetorCellCondition.IsPositive)) > 0)
				{
					return SolmetorResultsQueueCondition.Fail;
				}
				else
				{
					return SolmetorResultsQueueCondition.Pass;
				}
			}
			set
			{
				if (value == SolmetorResultsQueueCondition.Fail)
				{
					mCondition = mCondition | (1 << (int)SolmetorCellCondition.IsPositive);
				}
				else
				{
					mCondition = mCondition & (0xffff & ~(1 << (int)SolmetorCellCondition.IsPositive));
				}
			}
		}
	}

	#region enums

    /// <summary>
    /// Kinds of queue change carried by SolmetorResultsQueueChangedEventArgs.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorResultsQueueEventType
    {
        ClientDequeueSlot,
        ClientDequeueOldestSlot,
        ClientHasRequestedSlot,
        ClientHasRequestedLastSlot,
        DequeueSlot,
        DequeueOldestSlot,
        DequeueNewSlot,
        DequeueLastSlot,
        DequeueWatchedCellSlot,
        EnqueueSlot,
        EnqueueDroppedFailSlot,
        EnqueueDroppedPassSlot,
        EnqueueDroppedDisabledSlot,
        EnqueueDroppedMemoryFullSlot,
        EnqueueDroppedSequencerBusySlot,
        ClearSlot,
        OldestSlotFree,
        OldestSlotUsed,
        OldestSlotReserved
	}

	[ComVisible(false)]
	public enum SolmetorResultsQueueMode
	{
		Disabled = 0,
		DroppedFail,
		DroppedPass,
        DroppedCellCondition,
        SaveAll,
        SaveAllContinuousLive,
		Availdata_Count
	}

	[ComVisible(false)]
	public enum SolmetorResultsQueueType
	{
		First = 0,
		Last,
		Cellcondition,
		Availdata_Count
	}

	[ComVisible(false)]
	public enum SolmetorResultsQueueCondition
	{
		Pass = 0,
		Fail,
		Availdata_Count
	}
	#endregion
}

#pragma warning restore 1591
