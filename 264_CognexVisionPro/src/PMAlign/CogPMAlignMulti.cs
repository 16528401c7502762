/*
 * Keeps an ordered collection of pattern items together with shared training settings, a native
 * multi-model and a native queue of item unique IDs that fixes the search order. Constructors
 * allocate both native objects through Module1. FreeNativeResources releases them, and it is
 * reached from Dispose and from the finalizer. Each public property first rejects use after
 * disposal, then raises Changed with a flag bit. Changing grain limits or the train algorithm
 * clears Trained, which marks every item not runnable. Collection and item event handlers hand out
 * unique IDs and keep Trained in step with edits, while the queue readers map stored IDs back to
 * items.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
	[Serializable]
	[CogDocSummary("The CogPMAlignMulti class. " +
		"<para>" +
		"This class is a collection of CogPMAlignPatternItem objects and " +
		"holds the training parameters. This class provides a method to train " +
		"this object and a method to execute the inspection. " +
		"</para>" +
		"<para>" +
		"The user can add patterns, access the patterns, and remove the " +
		"patterns using the standard collection methods. For ease-of-use, " +
		"adding and removing patterns will not un-train the tool; however, " +
		"removing the last runnable pattern will un-train the tool." +
		"</para>")]
	[DefaultMember("Item")]
	public partial class CogPMAlignMulti :
		CogSerializableCollectionBase<CogPMAlignPatternItem>,
		IDeserializationCallback,
		IDisposable
	{
		#region Changed flags

		/// <summary>
		/// Unit bit for the flag set. SfNextSf is 128 * Sf0, the first bit after the seven public
		/// flags (1 through 64), so a derived class can start its own flags there without overlap.
		/// </summary>
		private const long Sf0 = 1L;

		/// <summary>
		/// The flags are distinct powers of two so they can be OR-ed into one Changed event. For
		/// example, the grain setters send 16 | 32 = 48 when both limits move.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ResultStatisticsWindowLength may have changed.")]
		public const long SfResultStatisticWindowLength = 1L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchOrderQueue may have changed.")]
		public const long SfSetSearchOrderQueue = 2L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Trained may have changed.")]
		public const long SfTrained = 4L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedIndex may have changed.")]
		public const long SfSelectedIndex = 8L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GrainLimitCoarse may have changed.")]
		public const long SfGrainLimitCoarse = 16L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GrainLimitFine may have changed.")]
		public const long SfGrainLimitFine = 32L;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainAlgorithm may have changed.")]
		public const long SfTrainAlgorithm = 64L;

		protected const long SfNextSf    = 128L * Sf0;

		#endregion

		#region Fields

		/// <summary>
		/// Backing delegate for MultiChanged. The synchronized add and remove accessors combine and
		/// split it.
		/// </summary>
		private CogPMAlignMultiChangedEventHandler mMultiChanged;

		[NonSerialized]
		private bool mIsDisposed;

		[NonSerialized]
		private bool mDeserialized;

		/// <summary>
		/// Native multi-model pointer. It is allocated in the default and copy constructors, freed
		/// and nulled in FreeNativeResources, and skipped by the formatter.
		/// </summary>
		[NonSerialized]
		private unsafe ccPMMultiModel* mNorbelorMultiModel;

		/// <summary>
		/// -1 means no pattern is selected. The setter accepts only -1 through Count - 1.
		/// </summary>
		private int mSelectedIndex;

		/// <summary>
		/// Native vector of item unique IDs in search order. It is not a managed field, so
		/// GetObjectData writes it separately under "_SearchOrderQueue".
		/// </summary>
		[NonSerialized]
		private unsafe std.IntVector* mSearchOrderQueue;

		/// <summary>
		/// Last unique ID handed out. It starts at -1, so the first item inserted through
		/// OnInsertedItem gets 0. It only increments, so IDs of removed items are not reused.
		/// </summary>
		private int mID;
		private int mResultStatisticWindowLength;
		private bool mTrained;
		private double mGrainLimitCoarse;
		private double mGrainLimitFine;
		private CogPMAlignTrainAlgorithmConstants mTrainAlgorithm;

		#endregion

		#region Serialization
		/// <exclude/>
		[CogDocSummary("Internal Cognex use only.")]
		public event CogPMAlignMultiChangedEventHandler MultiChanged
		{
			// Synchronized locks the instance, so concurrent subscribe and unsubscribe calls do
			// not lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mMultiChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mMultiChanged -= value;
			}
		}

		[SpecialName]
		protected void raise_MultiChanged(object sender, CogPMAlignMultiChangedEventArgs e)
		{
			// Reading the delegate into a local first means a handler removed on another thread
			// between the null test and the call cannot cause a call through null.
			CogPMAlignMultiChangedEventHandler handler = mMultiChanged;
			if (handler != null)
				handler(sender, e);
		}

		private void OnMultiChanged(CogPMAlignMultiChangedEventArgs e)
		{
			raise_MultiChanged(this, e);
		}

		// Serializer
		/// <exclude/>
		[CogDocSummary("Serializer for CogPMAlignMultiPattern object.")]
		[CogDocParam("Info", "The standard SerializationInfo argument.")]
		[CogDocParam("Ctxt", "The standard StreamingContext argument.")]
		protected override void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
		{
			// Serializing after disposal would read a freed native queue, so it is refused first.
			if (mIsDisposed)
				throw new ObjectDisposedException("GetObjectdata");
			base.GetObjectData(Info, Ctxt);
			unsafe
			{
				// The native queue is written under the key "_SearchOrderQueue". The
				// deserialization constructor reads the same key, so both strings must stay equal.
				Module1.SerializeSearchOrderQueue("_SearchOrderQueue", mSearchOrderQueue, Info, Ctxt);
			}
		}

		// Deserialization constructor
		/// <exclude/>
		[CogDocSummary("Serialization constructor for CogPMAlignMutli object.")]
		[CogDocParam("Info", "The standard SerializationInfo argument.")]
		[CogDocParam("Ctxt", "The standard StreamingContext argument.")]
		protected unsafe CogPMAlignMulti(SerializationInfo Info, StreamingContext Ctxt)
			: base(Info, Ctxt)
		{
			mIsDisposed = false;

			// New the native objects
			mSearchOrderQueue = (std.IntVector*)Module1.@new(24ul);
			// The 24-byte block from Module1.@new is turned into a vector in place by
			// IntVectorConstruct. This must happen before DeserializeSearchOrderQueue fills it.
			if (mSearchOrderQueue == null)
				mSearchOrderQueue = (std.IntVector*)(null);
			else
				mSearchOrderQueue = Module1.IntVectorConstruct(mSearchOrderQueue);

			// Let the serializer fill the fields of this
			CogSerializationSurrogate.SetObjectData(this, Info, Ctxt);

			// Unpack the NORBELOR multi model's part
			Module1.DeserializeSearchOrderQueue("_SearchOrderQueue", mSearchOrderQueue, Info, Ctxt);
		}
		#endregion

		#region Copy constructor
		// Copy constructor
		[CogDocSummary("Construct a deep copy of the supplied CogPMAlignMultiPattern object.")]
		[CogDocParam("other", "The CogPMAlignMulti object to be copied. May not be null.")]
		[CogDocException("T:System.ArgumentNullException", "If the supplied argument is null or if the supplied object has been disposed.")]
		public CogPMAlignMulti(CogPMAlignMulti Other)
		{
			// Copy constructor. Item events are hooked only after the items and fields are copied,
			// so the Add calls below do not run OnInsertingItem or OnInsertedItem.
			mIsDisposed = false;
			mDeserialized = false;
			unsafe
			{
				if (Other == null)
				{
					throw new ArgumentNullException("other");
				}

				if (Other.mIsDisposed)
					throw new ArgumentNullException("other");

				// Copy record of changes
				HasChanged = Other.HasChanged;

				// Copy record of deserializing
				mDeserialized = Other.mDeserialized;

				// Copy patterns
				int index;
				// Each item is copied with its own copy constructor. Its UniqueID is then set to
				// the source's ID, so the IDs copied into the queue below resolve to the new
				// items.
				for (index = 0; index < Other.Count; index++)
				{
					CogPMAlignPatternItem pItem = new CogPMAlignPatternItem(Other[index]);
					this.Add(pItem);
					// Copy the unique ID after we have added it.
					pItem.UniqueID = Other[index].UniqueID;
				}

				// New the native multi model
				ccPMMultiModel* model = (ccPMMultiModel*)Module1.@new(8ul);
				// If MultiModelConstruct throws, constructed stays false and the finally block
				// deletes the raw 8-byte block, so the allocation is not leaked.
				bool constructed = false;
				try
				{
					if (model == null)
						mNorbelorMultiModel = (ccPMMultiModel*)(null);
					else
						mNorbelorMultiModel = Module1.MultiModelConstruct(model);
					constructed = true;
				}
				finally
				{
					if (!constructed) Module1.delete(model, 8ul);
				}

				// The fresh queue is built first and then filled element by element from the
				// source's queue by IntVectorAssign, but only when the source still has one.
				mSearchOrderQueue = (std.IntVector*)Module1.@new(24ul);
				if (mSearchOrderQueue == null)
					mSearchOrderQueue = (std.IntVector*)(null);
				else
					mSearchOrderQueue = Module1.IntVectorConstruct(mSearchOrderQueue);

				std.IntVector* queue1;

				queue1 = Other.mSearchOrderQueue;
				if (queue1 != null)
					Module1.IntVectorAssign(mSearchOrderQueue, queue1);

				// Copy fields
				mID = Other.mID;
				// Settings are copied field by field rather than through the property setters, so
				// no Changed event fires and Trained is not cleared during the copy.
				mGrainLimitCoarse = Other.mGrainLimitCoarse;
				mGrainLimitFine = Other.mGrainLimitFine;
				mTrainAlgorithm = Other.mTrainAlgorithm;
				mResultStatisticWindowLength = Other.mResultStatisticWindowLength;
				mSelectedIndex = Other.mSelectedIndex;

				// Subscribes to the collection events and to Changed on every copied item and on
				// its Pattern, so later edits untrain this copy.
				HookEvents();

				// If the copied object trained then it should be retrained
				if (Other.mTrained)
					Train();
			} // unsafe
		} // CogPMAlignMulti() copy constructor
		#endregion
		#region Default Constructor
		// Constructor
		[CogDocSummary("Construct a default CogPMAlignMulti object.")]
		public unsafe CogPMAlignMulti()
		{
			// Initialize managed fields
			mIsDisposed = false;
			mDeserialized = false;
			// -1 is the no-selection value that the SelectedIndex setter accepts.
			mSelectedIndex = -1;
			// The first item inserted gets ID 0, because OnInsertedItem uses ++mID.
			mID = -1;
			mResultStatisticWindowLength = 10;
			mTrained = false;
			// Defaults of 4.0 and 1.0 apply only until the first item is inserted. OnInsertedItem
			// then copies that pattern's grain limits and train algorithm.
			mGrainLimitCoarse = 4.0;
			mGrainLimitFine = 1.0;
			mTrainAlgorithm = CogPMAlignTrainAlgorithmConstants.PatMax;

			// New the native objects
			ccPMMultiModel* model = (ccPMMultiModel*)Module1.@new(8ul);
			bool constructed = false;
			try
			{
				if (model == null)
					mNorbelorMultiModel = (ccPMMultiModel*)(null);
				else
					mNorbelorMultiModel = Module1.MultiModelConstruct(model);
				constructed = true;
			}
			finally
			{
				if (!constructed) Module1.delete(model, 8ul);
			}
			mSearchOrderQueue = (std.IntVector*)Module1.@new(24ul);
			if (mSearchOrderQueue == null)
				mSearchOrderQueue = (std.IntVector*)(null);
			else
				mSearchOrderQueue = Module1.IntVectorConstruct(mSearchOrderQueue);
			// With an empty collection this only subscribes the four collection events.
			HookEvents();
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Both dispose paths end in FreeNativeResources.
		/// </summary>
		private void DisposeManaged()
		{
			FreeNativeResources();
		}

		/// <summary>
		/// Each native object is destroyed, then deleted with the size it was allocated with (8 or
		/// 24), then nulled. Because of the null checks, a second call leaves the pointers alone.
		/// Setting mIsDisposed makes the guarded members throw ObjectDisposedException afterwards.
		/// </summary>
		private unsafe void FreeNativeResources()
		{
			// release the unmanaged resources
			if (mNorbelorMultiModel != null)
			{
				ccPMMultiModel* temp = mNorbelorMultiModel;
				Module1.MultiModelDestroy(temp);
				Module1.delete(temp, 8ul);
				mNorbelorMultiModel = (ccPMMultiModel*)(null);
			}

			if (mSearchOrderQueue != null)
			{
				std.IntVector* temp = mSearchOrderQueue;
				Module1.IntVectorDestroy(temp);
				Module1.delete(temp, 24ul);
				mSearchOrderQueue = (std.IntVector*)(null);
			}
			mIsDisposed = true;
		}

		/// <exclude/>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches free only the native resources.
			if (disposing)
				DisposeManaged();
			else
				FreeNativeResources();
		}

		/// <summary>
		/// Runs only when Dispose() was not called, because Dispose() suppresses finalization.
		/// </summary>
		~CogPMAlignMulti()
		{
			Dispose(false);
		}

		/// <exclude/>
		public sealed override void Dispose() //According to dispose pattern use sealed here
		{
			// Take yourself off of the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Public properties
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfSelectedIndex state flag may be affected.")]
		[CogDocValue("The default value is -1 (non selected).")]
		[CogDocSummary("Gets of sets the selected pattern. It is used by CreateCurrentRecord() to create the PatternTrainImage record. It is used by the edit control to specify the pattern selected in the grid.")]
		[CogDocException("T:System.ArgumentOutOfRangeException", "If the supplied value is less than -1 or greater than the items in the collection.")]
		public int SelectedIndex
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedIndex");
				}
				return mSelectedIndex;
			}
			// For Count 3 the setter accepts -1, 0, 1 and 2 and throws for 3 or -2. Assigning the
			// current value raises nothing.
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedIndex");
				}
				if ((value >= -1) && (value < Count))
				{
					if (mSelectedIndex != value)
					{
						mSelectedIndex = value;
						OnChanged(SfSelectedIndex);
					}
				}
				else
				{
					throw new ArgumentOutOfRangeException("SelectedIndex");
				}
			}
		}

		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfResultStatisticWindowLength state flag may be affected.")]
		[CogDocValue("The default value is 10.")]
		[CogDocException("T:System.ArgumentException", "If the value less than one.")]
		[CogDocSummary("Gets or sets the length of the window over which statistic data is collected. The data is used in SequentialMostSuccessful runtime mode to re-order the patterns in the queue. Calling the setter will cause any existing result statistics to be flushed.")]
		public int ResultStatisticWindowLength
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ResultStatisticWindowLength");
				}
				return mResultStatisticWindowLength;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ResultStatisticWindowLength");
				}
				// Zero and negative lengths are rejected before any state changes.
				if (value < 1)
				{
					throw new ArgumentException("value");
				}
				if (mResultStatisticWindowLength != value)
				{
					mResultStatisticWindowLength = value;
					// The statistics are flushed before Changed fires, so handlers see the new
					// window with empty statistics.
					ResetResultStatistics();
					OnChanged(SfResultStatisticWindowLength);
				}
			}
		}

		[CogDocSummary("Returns true if the multi-model operator is trained. The property is set by the Train() method.")]
		public bool Trained
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Trained");
				}
				return mTrained;
			}
			// Internal, so only code in this assembly sets it. Changed fires only when the value
			// flips. Clearing it also sets Runnable to false on every non-null item, while setting
			// it true leaves the items alone.
			[param: MarshalAs(UnmanagedType.U1)]
			internal set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Trained");
				}
				if (mTrained != value)
				{
					mTrained = value;
					if (!value)
					{
						// Force each pattern to be untrained
						int index;
						for (index = 0; index < Count; index++)
						{
							CogPMAlignPatternItem p = this[index];
							if (p != null)
							{
								p.Runnable = false;
							}
						}
					}
					OnChanged(SfTrained);
				}
			}
		}
		#endregion

		#region Public methods
		[CogDocSummary("Returns the search order queue. The values in the array list are references to the CogPMAlignPatternItems held by the operator that are also in the queue.")]
		public unsafe ArrayList GetSearchOrderQueue()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("SearchOrderQueue");
			}
			int index;

			// Allocate an ArrayList. Insert each pattern from the queue.
			ArrayList vProQueue = new ArrayList();
			// The loop index is cast to ulong so it compares with the native size. IDs that match
			// no current item are skipped, so the list can be shorter than the queue. Each lookup
			// is a linear scan of the collection.
			for (index = 0; (ulong)index < Module1.IntVectorSize(mSearchOrderQueue); index++)
			{
				// Get the unique ID of the item from the queue.
				int uniqueID = *Module1.IntVectorAt(mSearchOrderQueue, (ulong)index);
				// Find the item with that ID.
				CogPMAlignPatternItem item = GetItemByUniqueID(uniqueID);
				if (item != null)
					vProQueue.Add(item);
			}
			return vProQueue;
		}

		[CogDocSummary("Internal Cognex use only. This is mainly used by the control. The method returns the names of the patterns in the queue.")]
		public unsafe ArrayList GetNamesOfPatternsInQueue()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetNamesOfPatternsInQueue");
			}
			int index;
			ArrayList list = new ArrayList();
			// The item for each queued ID is found through GetIndexFromUniqueID and the indexer,
			// and the names are returned in queue order.
			for (index = 0; (ulong)index < Module1.IntVectorSize(mSearchOrderQueue); index++)
			{
				int uniqueID = *Module1.IntVectorAt(mSearchOrderQueue, (ulong)index);
				int idx = GetIndexFromUniqueID(uniqueID);
				CogPMAlignPatternItem item = this[idx];
				list.Add(item.Name);
			}
			return list;
		}

		[CogDocSummary("Internal Cognex use only. This is mainly used by the control. The method returns the internal unique id of the patterns in the queue.")]
		public unsafe ArrayList GetUniqueIDsOfPatternsInQueue()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetUniqueIDsOfPatternsInQueue");
			}
			int index;
			ArrayList list = new ArrayList();
			// Returns the raw IDs in queue order without looking up any item.
			for (index = 0; (ulong)index < Module1.IntVectorSize(mSearchOrderQueue); index++)
			{
				int uniqueID = *Module1.IntVectorAt(mSearchOrderQueue, (ulong)index);
				list.Add(uniqueID);
			}
			return list;
		}

		[CogDocSummary("Gets or sets the coarse grain limit that must be used by all the patterns in the " +
		"operator collection. The property is initialized when the first pattern is added " +
		"to the operator. Valid range is 1 to 25.5. Setting the coarse less than fine " +
		"will also set the fine to the new value.")]
		[CogDocRemarks("The coarse and fine granularity limits represent the largest and " +
		"smallest feature sizes that PatMax uses to locate patterns in a run-time image. " +
		"PatMax uses a range of granularity values within the range you specify.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfGrainLimitCoarse " +
		"and the SfGrainLimitFine state flags may be affected.")]
		[CogDocException("T:System.ArgumentException", "If the value less than one or greater than 25.5.")]
		public double GrainLimitCoarse
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("GrainLimitCoarse");
				}
				return mGrainLimitCoarse;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("GrainLimitCoarse");
				}
				// An equal value returns before the range test, so re-assigning the current value
				// never throws or untrains.
				if (mGrainLimitCoarse != value)
				{
					// Written as two negated tests, so both ends of the range are allowed: 1.0 and
					// 25.5 are accepted.
					if (!(value < 1.0) && !(value > 25.5))
					{
						mGrainLimitCoarse = value;

						// If  user is to able switch order so Fine > Coarse, then
						// let them.  In this case, both should change
						if (value < mGrainLimitFine)
						{
							// Keeps coarse >= fine. With fine at 3, setting coarse to 2 also drops
							// fine to 2 and raises both flags (48).
							mGrainLimitFine = value;
							OnChanged(SfGrainLimitCoarse | SfGrainLimitFine);
						}
						else
						{
							OnChanged(SfGrainLimitCoarse);
						}
						// Set after Changed fires, so a trained multi raises a second Changed
						// carrying SfTrained.
						Trained = false;
					}
					else
					{
						throw new ArgumentException("Value must be greater than one and less than 25.5.");
					}
				}
			}
		}

		[CogDocSummary("Gets or sets the coarse grain limit that must be used by all the patterns in the " +
		"operator collection. The property is initialized when the first pattern is added " +
		"to the operator. Valid range is 1 to 25.5. Setting the coarse less than fine " +
		"will also set the fine to the new value.")]
		[CogDocRemarks("The coarse and fine granularity limits represent the largest and " +
		"smallest feature sizes that PatMax uses to locate patterns in a run-time image. " +
		"PatMax uses a range of granularity values within the range you specify.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfGrainLimitCoarse andthe " +
		" SfGrainLimitFine state flags may be affected.")]
		[CogDocException("T:System.ArgumentException", "If the value less than one or greater than 25.5.")]
		public double GrainLimitFine
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("GrainLimitFine");
				}
				return mGrainLimitFine;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("GrainLimitFine");
				}
				// As with coarse, an equal value is a no-op and the range is 1.0 to 25.5
				// inclusive.
				if (mGrainLimitFine != value)
				{
					if (!(value < 1.0) && !(value > 25.5))
					{
						mGrainLimitFine = value;

						// If  user is to able switch order so Fine > Coarse, then
						// let them.  In this case, both should change
						if (value > mGrainLimitCoarse)
						{
							// Keeps coarse >= fine from the other side. With coarse at 4, setting
							// fine to 6 raises coarse to 6 as well.
							mGrainLimitCoarse = value;
							OnChanged(SfGrainLimitCoarse | SfGrainLimitFine);
						}
						else
						{
							OnChanged(SfGrainLimitFine);
						}
						Trained = false;
					}
					else
					{
						throw new ArgumentException("Value must be greater than one and less than 25.5.");
					}
				}
			}
		}


		[CogDocSummary("Gets or sets the train algorithm that must be used by all the patterns in" +
		" the operator collection. The property is initialized when the first pattern is " +
		"added to the operator.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfTrainAlgorithm state flag may be affected.")]
		[CogDocException("T:System.ArgumentException", "If the value is invalid.")]
		public CogPMAlignTrainAlgorithmConstants TrainAlgorithm
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("TrainAlgorithm");
				}
				return mTrainAlgorithm;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("TrainAlgorithm");
				}
				// Only the six listed algorithms are accepted. Any other value, such as an integer
				// cast to the enum, throws before state changes.
				switch (value)
				{
					case CogPMAlignTrainAlgorithmConstants.PatMax:
					case CogPMAlignTrainAlgorithmConstants.PatQuick:
					case CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick:
					case CogPMAlignTrainAlgorithmConstants.PatMaxHighSensitivity:
					case CogPMAlignTrainAlgorithmConstants.PatFlex:
					case CogPMAlignTrainAlgorithmConstants.PatMaxPerspective:
						if (mTrainAlgorithm != value)
						{
							mTrainAlgorithm = value;
							OnChanged(SfTrainAlgorithm);
							// Changed for the algorithm fires before untraining, so handlers see
							// SfTrainAlgorithm first and SfTrained in a later event.
							Trained = false;
						}
						break;
					default:
						throw new ArgumentException("Invalid Train algorithm.");
				}
			}
		}

		[CogDocSummary("Reset the result statistics window. Only affects SequentialMostSuccessful mode.")]
		public unsafe void ResetResultStatistics()
		{
			// There is no disposed check. After FreeNativeResources the pointer is null, so the
			// call does nothing.
			ccPMMultiModel* mm = mNorbelorMultiModel;
			if (mm != null)
				Module1.MultiModelResetResultStatistics(mm);
		}
		#endregion

		#region Private methods and events

		/// <summary>
		/// Subscribes the collection events, plus Changed on each existing item and on its Pattern.
		/// Constructors call it once all items are present.
		/// </summary>
		private void HookEvents()
		{
			this.InsertingItem += new CogCollectionInsertEventHandler(this.OnInsertingItem);
			this.InsertedItem += new CogCollectionInsertEventHandler(this.OnInsertedItem);
			this.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
			this.Clearing += new EventHandler(this.OnClearing);
			int index;
			for (index = 0; index < Count; index++)
			{
				CogPMAlignPatternItem p1 = this[index];
				if (p1 != null)
				{
					p1.Changed += new CogChangedEventHandler(this.OnChangedSinceMultiTrain);
					CogPMAlignPattern p2 = p1.Pattern;
					if (p2 != null)
					{						
						p2.Changed += new CogChangedEventHandler(this.OnPatternChanged);
					}
				}
			}
		}
		/// <summary>
		/// Removing a newly created delegate works because delegate equality compares the target
		/// and the method.
		/// </summary>
		private void UnhookEvents()
		{
			this.InsertingItem -= new CogCollectionInsertEventHandler(this.OnInsertingItem);
			this.InsertedItem -= new CogCollectionInsertEventHandler(this.OnInsertedItem);
			this.RemovingItem -= new CogCollectionRemoveEventHandler(this.OnRemovingItem);
			this.Clearing -= new EventHandler(this.OnClearing);
			int index;
			for (index = 0; index < Count; index++)
			{
				CogPMAlignPatternItem p1 = this[index];
				if (p1 != null)
				{
					p1.Changed -= new CogChangedEventHandler(this.OnChangedSinceMultiTrain);
					CogPMAlignPattern p2 = p1.Pattern;
					if (p2 != null)
					{						
						p2.Changed -= new CogChangedEventHandler(this.OnPatternChanged);
					}
				}
			}
		}

		#region Collection event handlers
		private void OnInsertingItem(object sender, CogCollectionInsertEventArgs e)
		{
			// UniqueID -1 marks an item not yet in a collection. Any other value is rejected
			// before insertion.
			if ((e.Value as CogPMAlignPatternItem).UniqueID != -1)
			{
				throw new ArgumentException("The pattern item is already in a collection");
			}
		}

		private void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e)
		{
			// RemovingPatternItem runs first. SelectedIndex is then reset to -1 only when it
			// equals the removed item's position, and other selections are left as they are.
			CogPMAlignPatternItem item = e.Value as CogPMAlignPatternItem;
			RemovingPatternItem(item);

			// If the item removed was selected, need to adjust selected index
			if (mSelectedIndex == this.IndexOf(item))
				mSelectedIndex = -1;
		}

		private void OnInsertedItem(object sender, CogCollectionInsertEventArgs e)
		{

			CogPMAlignPatternItem item = e.Value as CogPMAlignPatternItem;

			// Label it.
			int uniqueID = ++mID;
			// IDs grow with each insert (0, 1, 2, ...). The queue stores these IDs, not positions,
			// so reordering or removing items does not change what a queued entry refers to.
			item.UniqueID = uniqueID;
			// Don't put in the queue yet since it is not trained.
			item.Runnable = false;

			// Have the pattern take on the properties of the first pattern item.
			item.InQueue = false;
			CogPMAlignPattern pattern = item.Pattern;
			// Count == 1 means this is the first item. The multi takes its settings through the
			// property setters, which can raise Changed and clear Trained. For example, from the
			// defaults 4 and 1, pattern limits of 3 and 2 set coarse to 3 and then fine to 2.
			if (Count == 1)
			{
				GrainLimitCoarse = pattern.GrainLimitCoarse;
				GrainLimitFine = pattern.GrainLimitFine;
				TrainAlgorithm = pattern.TrainAlgorithm;
			}

			// Three subscriptions: edits to the item, edits to its pattern, and replacement of the
			// pattern all lead to untraining through the handlers below.
			item.Changed += new CogChangedEventHandler(this.OnChangedSinceMultiTrain);
			pattern.Changed += new CogChangedEventHandler(this.OnPatternChanged);
			item.PatternChanging += new CogPMAlignPatternChangingEventHandler(this.OnPatternChanging);
		}

		private void OnChangedSinceMultiTrain(object sender, CogChangedEventArgs e)
		{
			// Untrains only when the item's event carries bit 16 (this class's SfGrainLimitCoarse)
			// and the item reports ChangedSinceMultiTrain as true. Other item changes leave
			// Trained alone.
			bool invalidToken = true;
			CogPMAlignPatternItem item = sender as CogPMAlignPatternItem;
			if (((e.StateFlags & SfGrainLimitCoarse) != 0L) && (item.ChangedSinceMultiTrain == invalidToken))
				Trained = false;
		}

		private void OnPatternChanged(object sender, CogChangedEventArgs e)
		{
			// Any change to a watched pattern untrains the whole multi.
			Trained = false;
		}

		private void OnPatternChanging(object sender, CogPMAlignPatternChangingEventArgs e)
		{
			// The subscription moves from the old pattern to the new one, so later edits to the
			// replacement still untrain, and the old pattern no longer does.
			Trained = false;
			e.OldPattern.Changed -= new CogChangedEventHandler(OnPatternChanged);
			e.NewPattern.Changed += new CogChangedEventHandler(OnPatternChanged);
		}

		private unsafe void OnClearing(object sender, EventArgs e)
		{
			int index;
			// Every item is released through RemovingPatternItem while it is still in the
			// collection. Trained is then cleared and the native queue is emptied to size 0.
			for (index = 0; index < Count; index++)
			{
				CogPMAlignPatternItem item = this[index];
				if (item != null)
				{
					RemovingPatternItem(item);
				}
			}
			Trained = false;
			Module1.IntVectorResize(mSearchOrderQueue, 0ul);
		} // OnClearing
		#endregion

		/// <summary>
		/// Linear search. Returns -1 when no item has the ID.
		/// </summary>
		private int GetIndexFromUniqueID(int uniqueID)
		{
			int index;
			for (index = 0; index < Count; index++)
			{
				if (this[index].UniqueID == uniqueID)
					return index;
			}
			return -1;
		}

		/// <summary>
		/// Linear search. Returns null when no item has the ID.
		/// </summary>
		private CogPMAlignPatternItem GetItemByUniqueID(int uniqueID)
		{
			int index;
			for (index = 0; index < Count; index++)
			{
				CogPMAlignPatternItem item = this[index];
				if (item.UniqueID == uniqueID)
					return item;
			}
			return null;
		}

		#endregion

		#region Utility functions to copy VPro objects to NORBELOR (Currently an in-class helper function belonging to CogPMAlignMulti).

		private unsafe void CopyScaleZoneToNORBELORRunParams(CogPMAlignZoneScale pZone, ccPMMultiModelRunParams* norbelorParams, cc_PMDefs.DOF dof)
		{
			// Copies one scale degree of freedom. The dof value doubles as its bit in the
			// zone-enable mask.
			CogPMAlignZoneConstants zoneType = pZone.Configuration;
			double norbelorNominal, norbelorLow, norbelorHigh, norbelorOverlap;
			norbelorNominal = pZone.Nominal;
			norbelorLow = pZone.Low;
			norbelorHigh = pZone.High;
			norbelorOverlap = pZone.Overlap;

			// The multi-model params pointer is reinterpreted as cc_PMRunParams* for the per-field
			// setters.
			cc_PMRunParams* runParams = (cc_PMRunParams*)norbelorParams;

			// Turn on the bit for this degree of freedom
			if (zoneType == CogPMAlignZoneConstants.LowHigh)
				Module1.RunParamsZoneEnable(runParams, Module1.RunParamsZoneEnable(runParams) | (uint)dof);
			else
				Module1.RunParamsZoneEnable(runParams, Module1.RunParamsZoneEnable(runParams) & ~(uint)dof);

			// Set nominal
			Module1.RunParamsNominal(runParams, dof, norbelorNominal);

			// Set zone
			Module1.RunParamsZone(runParams, dof, norbelorLow, norbelorHigh);

			// Set overlap
			Module1.RunParamsZoneOverlap(runParams, dof, norbelorOverlap);

		}

		private unsafe void CopyAngleZoneToNORBELORRunParams(CogPMAlignZoneAngle pZone, ccPMMultiModelRunParams* norbelorParams, cc_PMDefs.DOF dof)
		{
			// Same steps as the scale copy, except that rotation values are converted to degrees
			// first.
			CogPMAlignZoneConstants zoneType = pZone.Configuration;
			double norbelorNominal, norbelorLow, norbelorHigh, norbelorOverlap;
			norbelorNominal = pZone.Nominal;
			norbelorLow = pZone.Low;
			norbelorHigh = pZone.High;
			norbelorOverlap = pZone.Overlap;
			// Only rotation is converted. For example, a low of Math.PI / 2 radians becomes 90
			// degrees, and the overlap is scaled the same way.
			if (dof == cc_PMDefs.DOF.Rotation)
			{
				// Convert values from the VPro wrapper's radians representation back
				// to NORBELOR's degree representation.
				norbelorLow = norbelorLow * 180 / Math.PI;
				norbelorHigh = norbelorHigh * 180 / Math.PI;
				norbelorNominal = norbelorNominal * 180 / Math.PI;
				norbelorOverlap = norbelorOverlap * 180 / Math.PI;
			}

			// The enable bit for this dof is set for LowHigh zones and cleared otherwise. Nominal,
			// zone and overlap are written in both cases.
			cc_PMRunParams* runParams = (cc_PMRunParams*)norbelorParams;

			// Turn on the bit for this degree of freedom
			if (zoneType == CogPMAlignZoneConstants.LowHigh)
				Module1.RunParamsZoneEnable(runParams, Module1.RunParamsZoneEnable(runParams) | (uint)dof);
			else
				Module1.RunParamsZoneEnable(runParams, Module1.RunParamsZoneEnable(runParams) & ~(uint)dof);

			// Set nominal
			Module1.RunParamsNominal(runParams, dof, norbelorNominal);

			// Set zone
			Module1.RunParamsZone(runParams, dof, norbelorLow, norbelorHigh);

			// Set overlap
			Module1.RunParamsZoneOverlap(runParams, dof, norbelorOverlap);

		}

		// VPro run params to NORBELOR run params
		private unsafe void cfMakePMAlignMultiRunParams(ccPMMultiModelRunParams* norbelorParams, CogPMAlignRunParams vproParams)
		{
			// Copies the managed run parameters into the native struct through the same pointer
			// cast two ways. Timeout is given in milliseconds and passed in seconds, so 500
			// becomes 0.5; when timeout is disabled, infinity is passed.
			cc_PMRunParams* runParams = (cc_PMRunParams*)norbelorParams;
			ccPMAlignRunParams* alignParams = (ccPMAlignRunParams*)norbelorParams;

			// Number to find
			Module1.RunParamsNumToFind(runParams, vproParams.ApproximateNumberToFind);

			// Min accept score.
			Module1.RunParamsAcceptThreshold(runParams, vproParams.AcceptThreshold);

			// Min contrast
			Module1.RunParamsContrastThreshold(runParams, vproParams.ContrastThreshold);

			// Outside region threshold
			Module1.RunParamsOutsideRegionThreshold(runParams, vproParams.OutsideRegionThreshold);

			// Always set this value, otherwise, NORBELOR may use its own defaults
			Module1.RunParamsUseOutsideRegionThreshold(runParams, true);

			// Score using clutter
			Module1.RunParamsScoreUsingClutter(runParams, vproParams.ScoreUsingClutter);

			// Time out
			if (vproParams.TimeoutEnabled)
				Module1.RunParamsTimeout(runParams, vproParams.Timeout / 1000.0);
			else
				Module1.RunParamsTimeout(runParams, double.PositiveInfinity);

			// Angle zone
			CogPMAlignZoneAngle angleZone = vproParams.ZoneAngle;
			// Rotation goes through the angle helper; the three scale degrees of freedom below go
			// through the scale helper.
			CopyAngleZoneToNORBELORRunParams(angleZone, norbelorParams, cc_PMDefs.DOF.Rotation);

			// Scale zone
			CogPMAlignZoneScale scaleZone = vproParams.ZoneScale;
			CopyScaleZoneToNORBELORRunParams(scaleZone, norbelorParams, cc_PMDefs.DOF.Scale);

			// ScaleX zone
			CogPMAlignZoneScale scaleXZone = vproParams.ZoneScaleX;
			CopyScaleZoneToNORBELORRunParams(scaleXZone, norbelorParams, cc_PMDefs.DOF.ScaleX);

			// ScaleY zone
			CogPMAlignZoneScale scaleYZone = vproParams.ZoneScaleY;
			CopyScaleZoneToNORBELORRunParams(scaleYZone, norbelorParams, cc_PMDefs.DOF.ScaleY);

			// XY overlap
			Module1.RunParamsXYOverlap(runParams, vproParams.XYOverlap);

			// Save match info
			Module1.AlignRunParamsSaveMatchInfo(alignParams, vproParams.SaveMatchInfo);

			// Spawn paths
			Module1.AlignRunParamsSpawnPaths(alignParams, 2u);

			// Adjustable Threshold
			if (!vproParams.AutoEdgeThresholdEnabled)
			{
				// A manual edge threshold is enabled and set only when automatic thresholding is
				// off.
				Module1.RunParamsEdgeThresholdEnabled(runParams, true);
				Module1.RunParamsEdgeThreshold(runParams, vproParams.EdgeThreshold);
			}
			else
			{
				// With automatic thresholding on, the manual edge threshold is disabled and its
				// value is not written.
				Module1.RunParamsEdgeThresholdEnabled(runParams, false);
			}
			if (vproParams.CoarseAcceptThresholdEnabled)
			{
				Module1.RunParamsCoarseAcceptThresholdEnabled(runParams, true);
				// The coarse threshold is passed as a ratio of the accept threshold, read back
				// from the struct where it was set earlier in this method. For example, coarse
				// 0.35 with accept 0.7 gives 0.5. Writing AcceptThreshold later would leave the
				// ratio based on the old value.
				Module1.RunParamsCoarseAcceptRatio(runParams, vproParams.CoarseAcceptThreshold / Module1.RunParamsAcceptThreshold(runParams));
			}
			else
			{
				// When the coarse threshold is disabled, no ratio is written.
				Module1.RunParamsCoarseAcceptThresholdEnabled(runParams, false);
			}
		}     
		#endregion
	}
}
