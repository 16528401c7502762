using System;
using System.ComponentModel;
using System.Collections;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild 
{
	/// <summary>
	/// Contains constants for specifying which queue the CogJobResultHistory class
	/// should use.
	/// </summary>
	public class CogJobResultHistoryConstants
	{
		/// <summary>
		/// The queue to use.
		/// </summary>
		public enum CogQueueConstants
		{
			/// <summary>
			/// Store the results from all Done signals.
			/// </summary>
			All = 0,

			/// <summary>
			/// Store the results from Done signals indicating something went wrong.
			/// </summary>
			Failures,

			/// <summary>
			/// Part 240's queue switch names All so (its left half, drawn with the pass, warn and fail marks).
			/// </summary>
			Unvisited = All,

			/// <summary>
			/// Part 240's queue switch names Failures so (its right half, drawn with the fail mark only).
			/// </summary>
			Visited = Failures
		};
	}

	/// <summary>
	/// This class manages a queue of CogToolBlock results for the CogUserInterfaceManager. This
	/// allows the the user to easily navigate between the results stored in the result queue. 
	/// </summary>
	[Editor("Cognex.VisionPro.QuickBuild.CogJobResultHistoryEdit, Cognex.VisionPro.QuickBuild.Controls, Version=87.0.0.0, Culture=neutral, " +
				     "PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class CogJobResultHistory : ICogJobResultHistory
	{
		/// <summary>
		/// _currentQueueCache always refers to whichever of _queueAll and _queueFailures matches
		/// _currentQueue. _currentItemIndex is -1 when there is no current item or it is not in
		/// that queue.
		/// </summary>
		string _name;
		CogJobResultHistoryConstants.CogQueueConstants _currentQueue;
		CogHistoryQueue _currentQueueCache;
		ICogRecord _currentItem;
		int _currentItemIndex;

		private CogHistoryQueue _queueAll;
		private CogHistoryQueue _queueFailures;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Job name.</param>
		public CogJobResultHistory(string name) : this(name, 16, 16)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Job name.</param>
		/// <param name="maxLength">Max length of result history queue.</param>
		public CogJobResultHistory(string name, int maxLength) : this(name, maxLength, maxLength)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Job name</param>
		/// <param name="allMaxLength">Max length of result history queue.</param>
		/// <param name="failureMaxLength">Max length of failure result history queue.</param>
		public CogJobResultHistory(string name, int allMaxLength, int failureMaxLength)
		{
			this._name = name;
			_queueAll = new CogHistoryQueue(allMaxLength);
			_queueFailures = new CogHistoryQueue(failureMaxLength);
			_currentQueue = CogJobResultHistoryConstants.CogQueueConstants.All;
			_currentItem = null;
			_currentItemIndex = -1;
			// The queue cache must be set before any member reads _currentQueueCache.
			CacheCurrentQueue();
		}


		/// <summary>
		/// Determines which queue to use. This should be one of the values in 
		/// CogJobResultHistoryConstants.CogQueueConstants.
		/// </summary>
		/// <value>The queue to use.</value>
		public CogJobResultHistoryConstants.CogQueueConstants CurrentQueue
		{
			get
			{
				return _currentQueue;
			}
			set
			{
				if (_currentQueue != value)
				{
					_currentQueue = value;
					CacheCurrentQueue();

					// now determine if the current item is in the new queue. If not, select a new
					// current item.
					object oldItem = _currentItem;
					int oldIndex = _currentItemIndex;
					// Keeps the selection whenever the same record is also present in the newly
					// chosen queue.
					int newIndex = _currentQueueCache.IndexOf(_currentItem);
					if (newIndex == -1)
					{
						if (_currentQueueCache.Count > 1)
						{
							// Select the oldest failure because we know there is at least one. The oldest
							// failure is guaranteed to be at index 1 (because index 0 is the latest item,
							// and there is at least one item besides the latest that's in the queue via the
							// count > 1 test above).
							_currentItem = (ICogRecord) _currentQueueCache[1];
							_currentItemIndex = 1;
						}
						else if (_currentQueueCache.Count > 0)
						{
							// there were no failures, but there is a Latest result. Select that result.
							_currentItem = (ICogRecord) _currentQueueCache[0];
							_currentItemIndex = 0;
						}
						else
						{
							// there are no results at all.
							_currentItem = null;
							_currentItemIndex = -1;
						}
					}
					else
					{
						// the current item is also in the new queue
						_currentItemIndex = newIndex;
					}

					// Events are raised in this order: queue, then item, then index. The item and
					// index events fire only when those values actually changed.
					OnCurrentQueueChanged();
					if (_currentItem != oldItem)
					{
						OnCurrentItemChanged();
					}
					if (_currentItemIndex != oldIndex)
					{
						OnCurrentItemIndexChanged();
					}
				}
			}
		}

		/// <summary>
		/// The currently selected result.
		/// </summary>
		/// <value>The current result.</value>
		public ICogRecord CurrentItem
		{
			get
			{
				return _currentItem;
			}
			set
			{
				if (_currentItem != value)
				{
					_currentItem = value;
					// get the index
					int oldIndex = _currentItemIndex;
					if (_currentItem != null)
					{
						// If the record is not in the current queue, IndexOf gives -1. Setting the
						// item to null sets the index to -1.
						_currentItemIndex = _currentQueueCache.IndexOf(_currentItem);
					}
					else
					{
						_currentItemIndex = -1;
					}
					OnCurrentItemChanged();
					if (oldIndex != _currentItemIndex)
					{
						OnCurrentItemIndexChanged();
					}
				}
			}
		}

		/// <summary>
		/// The index of the current item in the currently selected queue.
		/// </summary>
		public int CurrentItemIndex
		{
			get
			{
				return _currentItemIndex;
			}
			set
			{
				if (value == -1)
				{
					CurrentItem = null;
				}
				else
				{
					// Any index other than -1 must lie inside the current queue, or the indexer
					// fails.
					object item = _currentQueueCache[value];
					CurrentItem = (ICogRecord) item;
				}
			}
		}

		/// <summary>
		/// The last result added to the current queue.
		/// </summary>
		/// <value>The latest result added to the current queue.</value>
		public ICogRecord LatestItem
		{
			get
			{
				if (_currentQueueCache.Count > 0)
				{
					return (ICogRecord) _currentQueueCache[0];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets a collection view of the results stored in the current queue. If
		/// a new result is added to the underlying queue, the contents of the
		/// current queue view changes.
		/// </summary>
		/// <value>The collection view of the results stored in the current queue.</value>
		public System.Collections.ICollection CurrentQueueViewer
		{
			get
			{
				return _currentQueueCache;
			}
		}

		/// <summary>
		/// Gets whether or not the history is tracking user results as they come in and
		/// giving the user the most recent result. Or whether the history has been
		/// disabled as the result of the user selecting some result history item.
		/// </summary>
		/// <value>True or false.</value>
		public bool Running
		{
			get
			{
				// An empty queue, or a selection that is null or equal to the newest entry, counts
				// as following live results.
				bool running = (_currentQueueCache.Count > 0) ? 
					((_currentItem == null) || (_currentQueueCache[0] == _currentItem)) : true;

				return running;
			}
		}

		/// <summary>
		/// Gets the maximum length of the current queue.
		/// </summary>
		/// <value>The maximum queue length.</value>
		public int MaxQueueLength
		{
			get
			{
				return _currentQueueCache.MaxLength;
			}
		}

		/// <summary>
		/// Overridden to allow the display control to simply parse this object's name
		/// to populate the tab's name on the GUI.
		/// </summary>
		/// <returns>This object's name.</returns>
		public override string ToString()
		{
			return _name;
		}
		
		/// <summary>
		/// Notifies the result history that a new result has become available.
		/// </summary>
		/// <param name="result">The new result.</param>
		public void AddNewUserResult(ICogRecord result)
		{
			// Running has to be read before the enqueue, because Enqueue changes what index 0
			// holds.
			bool newIsLatest = this.Running;
			bool newIsFailure = IsFailure(result);
			bool addedToAll = newIsLatest;
			// The second argument tells the queue whether the new record counts as added. For the
			// All queue that is true only while following live results.
			_queueAll.Enqueue(result, addedToAll);

			bool addedToFailures = false;
			if (_queueFailures.Count > 0)
			{
				// The failure queue's entry 0 is its latest item, and it is counted as added only
				// if that item is itself a failure and the history is following live results. A
				// newly failed record does not affect this test.
				bool latestFailureIsLatest = IsFailure((ICogRecord) _queueFailures[0]);
				addedToFailures = newIsLatest & latestFailureIsLatest;
			}

			_queueFailures.Enqueue(result, addedToFailures);

			// When following live results, the selection moves to the new record at index 0.
			if (newIsLatest)
			{
				_currentItem = result;
				int oldIndex = _currentItemIndex;
				_currentItemIndex = 0;
				OnCurrentItemChanged();
				if (oldIndex != _currentItemIndex)
				{
					OnCurrentItemIndexChanged();
				}
			}

			// Raises QueueItemsChanged if the displayed queue counted the record as added, and
			// otherwise only LatestQueueItemChanged.
			if (((_currentQueue == CogJobResultHistoryConstants.CogQueueConstants.All) && addedToAll)
				|| ((_currentQueue == CogJobResultHistoryConstants.CogQueueConstants.Failures) && addedToFailures))
			{
				OnQueueItemsChanged();
			}
			else
			{
				OnLatestQueueItemChanged();
			}
		}

		/// <summary>
		/// Get a queue by specifying one of the constants in CogJobResultHistoryConstants.CogQueueConstants.
		/// This lets the user display more than one of the result history queues at the same time.
		/// </summary>
		/// <param name="queue">The queue to get.</param>
		/// <returns>The queue viewing object. Watch out! The queue object returned by
		/// this function is also used internally, so do no pass it around willy nilly.</returns>
		public CogHistoryQueue GetQueueViewer(CogJobResultHistoryConstants.CogQueueConstants queue)
		{
			if (queue == CogJobResultHistoryConstants.CogQueueConstants.All)
			{
				return _queueAll;
			}
			else if (queue == CogJobResultHistoryConstants.CogQueueConstants.Failures)
			{
				return _queueFailures;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Clear both of the queues.
		/// </summary>
		public void Clear()
		{
			// All three events fire even if the history was already empty.
			_queueAll.Clear();
			_queueFailures.Clear();
			_currentItem = null;
			_currentItemIndex = -1;

			OnCurrentItemChanged();
			OnCurrentItemIndexChanged();
			OnQueueItemsChanged();
		}
	
		/// <summary>
		/// Invoked when the current queue property changes - either when the user explicitly
		/// changes the current queue selection, or if the queue changed implicity because
		/// a new item arrived. In the latter case, this event will be invoked AFTER the
		/// corresponding CurrentQueueItemsChanged event has been invoked.
		/// </summary>
		public event System.EventHandler CurrentQueueChanged;

		/// <summary>
		/// Invoked when a item is added or removed from one of the queues.
		/// </summary>
		public event System.EventHandler QueueItemsChanged;

		/// <summary>
		/// Invoked when a new result is added to the end of either queue.
		/// </summary>
		public event System.EventHandler LatestQueueItemChanged;

		/// <summary>
		/// The current item differs from the item at Queue[0]. The result was
		/// either explicitly selected by the user, or implicityly switched from latest
		/// when the queue changes.
		/// </summary>
		public event System.EventHandler CurrentItemChanged;

		/// <summary>
		/// The index argument for the current item changed. If the item is removed from 
		/// the queue, the index is set to -1, but the current item may still be valid.
		/// </summary>
		public event System.EventHandler CurrentItemIndexChanged;

		protected virtual void OnCurrentQueueChanged()
		{
			if (CurrentQueueChanged != null)
			{
				CurrentQueueChanged(this, new System.EventArgs());
			}
		}

		protected virtual void OnQueueItemsChanged()
		{
			if (QueueItemsChanged != null)
			{
				QueueItemsChanged(this, new System.EventArgs());
			}
		}

		protected virtual void OnLatestQueueItemChanged()
		{
			if (LatestQueueItemChanged != null)
			{
				LatestQueueItemChanged(this, new System.EventArgs());
			}
		}

		protected virtual void OnCurrentItemChanged()
		{
			if (CurrentItemChanged != null)
			{
				CurrentItemChanged(this, new System.EventArgs());
			}
		}

		protected virtual void OnCurrentItemIndexChanged()
		{
			if (CurrentItemIndexChanged != null)
			{
				CurrentItemIndexChanged(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// A record counts as a failure when its RunStatus result is Reject or the raw value -1. A
		/// missing or wrongly typed RunStatus counts as not failing.
		/// </summary>
		private static bool IsFailure(ICogRecord record)
		{
			bool failure = false;
			try
			{
				CogRunStatus runStatus =
					(CogRunStatus) record.SubRecords["RunStatus"].Content;
				if ((runStatus.Result == CogToolResultConstants.Reject) ||
					((int) runStatus.Result == -1))
				{
					failure = true;
				}
			}
			catch (Exception)
			{
			}
			return failure;
		}

		private void CacheCurrentQueue()
		{
			_currentQueueCache = GetQueueViewer(_currentQueue);
		}

	}

	/// <summary>
	/// A collection of ICogJobResultHistory objects.
	/// </summary>
	public class CogJobResultHistoryCollection : Cognex.VisionPro.Implementation.CogCollectionBase
	{
		/// <summary>
		/// Sf0 and SfNextSf are not used by the members of this class.
		/// </summary>
		private const long Sf0 = 4L;
		protected const long SfNextSf = 4L;

		/// <summary>
		/// Create an empty collection.
		/// </summary>
		public CogJobResultHistoryCollection() {}

		/// <summary>
		/// Create a copy of one collection in a new collection.
		/// </summary>
		/// <param name="other">The collection to copy.</param>
		public CogJobResultHistoryCollection(CogJobResultHistoryCollection other) : base(other) {}

		protected override System.Object Clone()
		{
			return new CogJobResultHistoryCollection(this);
		}

		/// <summary>
		/// Add a item to this collection.
		/// </summary>
		/// <param name="value">Item to add.</param>
		public void Add(ICogJobResultHistory value)
		{
			List.Add(value);
		}

		/// <summary>
		/// Insert a item.
		/// </summary>
		/// <param name="index">Place to insert.</param>
		/// <param name="value">item to insert at the index.</param>
		public void Insert(int index, ICogJobResultHistory value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Remove a item from the collection.
		/// </summary>
		/// <param name="value">Item to remove.</param>
		public void Remove(ICogJobResultHistory value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Element access.
		/// </summary>
		/// <param name="index">Index of item to retrieve or store.</param>
		public new ICogJobResultHistory this[int index]
		{
			get { return (ICogJobResultHistory) List[index]; }
			set { List[index] = value; }
		}
        
		/// <summary>
		/// Test whether a given item is a member of the collection.
		/// </summary>
		/// <param name="value">Item to test.</param>
		/// <returns>
		/// Return <c>true</c> if and only if <c>value</c> is a member of the collection.
		/// </returns>
		public bool Contains(ICogJobResultHistory value)
		{
			return List.Contains(value);
		}
        
		/// <summary>
		/// Find the location of a item in the collection.
		/// </summary>
		/// <param name="value">item to find.</param>
		/// <returns>
		/// If <c>value</c> is a member of the collection, returns the zero-based index of it; otherwise, -1.
		/// </returns>
		public int IndexOf(ICogJobResultHistory value)
		{
			return List.IndexOf(value);
		}
        
		/// <summary>
		/// Find the location of a item in the collection.
		/// </summary>
		/// <param name="jobName">Name of the item to find.</param>
		/// <returns>
		/// If <c>value</c> is a member of the collection, returns the zero-based index of it; otherwise, -1.
		/// </returns>
		public int IndexOf(string jobName)
		{
			// Matches by ToString, which gives the job name for CogJobResultHistory; the first
			// match wins.
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].ToString() == jobName)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Only ICogJobResultHistory values are accepted. Insert and replace both throw
		/// ArgumentException for anything else, including null.
		/// </summary>
		protected override void OnInsertingItem(int index, object value)
		{
			if (!(value is ICogJobResultHistory))
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkJobResultHistoryInterfaceNotImplemented"));
			}
			else
			{
				base.OnInsertingItem (index, value);
			}
		}

		protected override void OnReplacingItem(int index, object oldValue, object newValue)
		{
			if (!(newValue is ICogJobResultHistory))
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkJobResultHistoryInterfaceNotImplemented"));
			}
			else
			{
				base.OnReplacingItem (index, oldValue, newValue);
			}
		}
	}
}
