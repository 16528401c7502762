/*
 * Wraps the results queue taken from _inSight's internal object and adapts it to the ITelvaren
 * results-queue services: freeze and thaw, browsing by index, image fetches, reject handling and
 * auto-save. Queue change events drive the main flow. Each event refreshes the cached short
 * status. When a new failing result arrives while online, with pause/freeze or auto-save on, the
 * queue is frozen at its newest slot, a pause timer may be armed, and an auto-save is offered.
 * Freeze and unfreeze calls made during a save are held in _requestWhileSaving and replayed by
 * SaveComplete or by clearing IsSaving. In separate mode a pass/fail filter hides slots, so public
 * indexes are filtered positions that FromIndexToSlotNum maps to raw slots.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Provides access to the InSightDisplay ResultsQueue and support class to meet the Cognex.Telvaren API requirements.
	/// </summary>
	internal class SolmetorInSightResultsQueue : ISolmetorResultsQueueFilter, Cognex.Telvaren.ComponentModel.ITelvarenResultsQueueService,
		Cognex.Telvaren.ComponentModel.ITelvarenResultsQueueEditService, Cognex.Telvaren.ComponentModel.ITelvarenResultsQueueRejectActionServiceEx,
		Cognex.Telvaren.ComponentModel.ITelvarenResultsQueueRejectActionService,
		Cognex.Telvaren.ComponentModel.ITelvarenResultsQueueAutoSaveService, Cognex.Telvaren.ComponentModel.ITelvarenMultiResultsQueueService,
		IDisposable
	{
		private readonly SolmetorInSight _inSight;
		/// <summary>
		/// Set to null by Dispose; SetFrozen and several getters check for null so they do nothing
		/// after disposal.
		/// </summary>
		private ISolmetorResultsQueue _rq = null;

		/// <summary>
		/// Cached full status, holding settings such as mode and queue size; refreshed only in the
		/// constructor and on SettingsChanged events.
		/// </summary>
		private SolmetorResultsQueueStatus _rqSettings = null;
		/// <summary>
		/// Cached short status, holding slot ids, slot statuses and the used count; most index
		/// checks and mappings read this snapshot rather than querying the queue.
		/// </summary>
		private SolmetorResultsQueueShortStatus _rqStatus = null;

		/// <summary>
		/// Counts pending pause expiries. A reject bumps it modulo 3 and each pause-timer tick
		/// decrements it; the queue unfreezes when it reaches 0. Freeze, clear and setting changes
		/// reset it to 0.
		/// </summary>
		private int _pauseRequest = 0;
		/// <summary>
		/// Sentinel values for _requestWhileSaving. -3 means nothing deferred and -2 means unfreeze
		/// after the save. Any other value, -1 included, is a deferred FreezeQueue index.
		/// </summary>
		private const int _noRequestWhileSaving = -3;
		private const int _unfreezeAfterSave = -2;

		/// <summary>
		/// When true, a reject freezes the queue. Together with _autoSaveEnabled it selects the
		/// reject action sent to the queue.
		/// </summary>
		private bool _pauseOrFreeze = false;
		private bool _autoSaveEnabled = false;
		private bool _autoSavePending = false;
		/// <summary>
		/// Fires every 1000 ms while auto-save is enabled and polls short status through
		/// OnRequestStatusForAutoSave.
		/// </summary>
		private System.Windows.Forms.Timer _autoSaveUpdateTimer;
		/// <summary>
		/// Ends a timed pause. Its interval is set per reject from _delaySeconds, and it is
		/// disabled whenever the user browses, freezes or clears.
		/// </summary>
		private System.Windows.Forms.Timer _pauseTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// -1 means a reject freezes with no pause. 0 marks the queue paused but starts no timer. A
		/// positive value pauses and unfreezes after that many seconds.
		/// </summary>
		private int _delaySeconds = -1;

		private event EventHandler _filterChanged;
		private event EventHandler _settingsChanged;
		/// <summary>
		/// Slot id of the newest failing result already handled. A reject triggers a freeze only
		/// when the newest failing id differs from this baseline.
		/// </summary>
		private int _lastQueuedReject = -1;
		private SolmetorResultsQueueRejectAction _lastRejectAction = SolmetorResultsQueueRejectAction.None;

		/// <summary>
		/// Holds a freeze or unfreeze request made while _saving was true, using the sentinel
		/// values above.
		/// </summary>
		private int _requestWhileSaving = _noRequestWhileSaving;
		private bool _frozen = false;
		private bool _paused = false;
		private bool _saving = false;
		/// <summary>
		/// Filtered index of the result being viewed, or -1 when live. It is non-negative only
		/// while frozen, which SetResultsIndex enforces.
		/// </summary>
		private int _resultsIndex = -1;

		/// <summary>
		/// Set by a manual FreezeQueue call. The next reject freeze clears it and, while it is set,
		/// does not mark the queue as saving.
		/// </summary>
		private bool _manualFreezeEvent = false;

		private System.Threading.SynchronizationContext _autoSaveContext;

		private bool _isSeparateMode;
		private bool _showPass = true;
		private bool _showFail = true;

		public SolmetorInSightResultsQueue(SolmetorInSight inSight)
		{
			_inSight = inSight;
			_rq = inSight.GetInternalIsp().ResultsQueue;
			_rqSettings = _rq.GetStatus();
			_rqStatus = _rq.GetShortStatus();

			_lastQueuedReject = GetLastQueuedReject();
			_rq.ResultsQueueChanged += ResultsQueueChanged;
			_pauseTimer.Tick += _pauseTimer_Tick;

			_autoSaveUpdateTimer = new System.Windows.Forms.Timer();
			_autoSaveUpdateTimer.Interval = 1000;
			_autoSaveUpdateTimer.Tick += new EventHandler(OnRequestStatusForAutoSave);

			UpdateSeparateMode();
		}

		/// <summary>
		/// Handler for every queue event. A failure in one step is logged, and the later steps
		/// still run where they have their own try blocks.
		/// </summary>
		private void ResultsQueueChanged(object sender, SolmetorResultsQueueChangedEventArgs e)
		{
			try {
				// Refreshed first so every check below sees the queue as it is after this event.
				_rqStatus = _rq.GetShortStatus();
				if (e.EventType == SolmetorResultsQueueEventType.SettingsChanged) {
					_rqSettings = _rq.GetStatus();
					UpdateSeparateMode();
					OnSettingsChanged(e);
				}

				// An empty queue has nothing to view, so a frozen state is dropped; UnfreezeQueue
				// defers this if a save is running.
				if (_rqStatus.NumUsedSlots == 0)
				{
					try {
						UnfreezeQueue();
					} catch (Exception ex) {
						Cognex.Telvaren.TelvarenApplication.LogCriticalException("ResultsQueueChanged", ex);
					}
				}

				// Deletes or a clear can shrink the queue below the current index; it is clamped
				// to the last slot, or -1 when empty.
				if (_resultsIndex > _rqStatus.NumUsedSlots - 1)
				{
					try {
						ResultsIndex = Math.Max(-1, _rqStatus.NumUsedSlots - 1);
					} catch (Exception ex) {
						Cognex.Telvaren.TelvarenApplication.LogCriticalException("ResultsQueueChanged", ex);
					}
				}

				// Finds the largest failing slot id among the used slots, or -1 when none fail.
				int lastReject = -1;
				for (int index = 0; index < _rqStatus.NumUsedSlots; index++)
				{
					if ((SolmetorResultsQueueSlotStatus)_rqStatus.SlotStatus[index] == SolmetorResultsQueueSlotStatus.Fail && _rqStatus.SlotId[index] > lastReject)
						lastReject = _rqStatus.SlotId[index];
				}

				// A delete can take away the newest failing slot; the last reject seen then
				// follows the newest one left, so an older reject does not fire again. Slot ids
				// are 16-bit counters that wrap, so they are compared for equality only.
				if (e.EventType == SolmetorResultsQueueEventType.DeleteResultComplete)
					_lastQueuedReject = lastReject;

				// New rejects are acted on only for Enqueued events while online, and only if
				// pausing/freezing or auto-save is enabled.
				if (_inSight.State == SolmetorInSightState.Online && e.EventType == SolmetorResultsQueueEventType.Enqueued && (_pauseOrFreeze || _autoSaveEnabled))
				{
					// Skipped when already frozen, so a failure queued during a freeze does not
					// restart the pause or offer another save.
					if (lastReject != -1 && _lastQueuedReject != lastReject && !_frozen)
					{
						_lastQueuedReject = lastReject;

						// The paused flag is set before SetFrozen so that handlers of the freeze
						// events already see IsPaused.
						_paused = _delaySeconds >= 0;

						try
						{
							// A reject freeze under auto-save is marked as saving, so further
							// freeze and unfreeze requests are deferred until SaveComplete.
							if (!_manualFreezeEvent && _autoSaveEnabled)
								_saving = true;
							_manualFreezeEvent = false;
							// -1 makes SetFrozen view the newest slot, for example index 4 when 5
							// slots are used.
							SetFrozen(true, -1);
						}
						catch (Exception ex)
						{
							Cognex.Telvaren.TelvarenApplication.LogCriticalException("ResultsQueueChanged", ex);
						}

						if (PausedChanged != null)
							PausedChanged(this, EventArgs.Empty);

						if (_delaySeconds >= 0)
						{
							// From the usual 0 this becomes 1, so the next timer tick brings it
							// back to 0 and unfreezes.
							_pauseRequest = (_pauseRequest + 1) % 3;
							if (_pauseTimer != null && _delaySeconds > 0)
							{
								// Seconds become milliseconds with a 50 ms floor, for example 3
								// seconds gives 3000. A delay of 0 starts no timer, so the pause
								// lasts until something else unfreezes.
								_pauseTimer.Interval = Math.Max(50, _delaySeconds * 1000);
								_pauseTimer.Enabled = true;
							}
						}

						if (RequestRejectAction != null)
							RequestRejectAction(this, EventArgs.Empty);

						if (_autoSaveEnabled && !_autoSavePending && AutoSaveAvailable != null)
						{
							// Handlers set Cancel to decline the save. SaveComplete then runs at
							// once to clear the saving state and settle the freeze.
							System.ComponentModel.CancelEventArgs cea = new System.ComponentModel.CancelEventArgs();
							_autoSavePending = true;
							AutoSaveAvailable(this, cea);
							if (cea.Cancel)
							{
								SaveComplete();
							}
						}
					}
				}

				if (StatusChanged != null)
					StatusChanged(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				Cognex.Telvaren.TelvarenApplication.LogCriticalException("ResultsQueueChanged", ex);
			}
		}

		/// <summary>
		/// Recomputes separate mode from the settings. Entering separate mode resets both filters
		/// to visible and raises the filter Changed event. Leaving it leaves the flags untouched,
		/// because IsSlotStatusVisible ignores them outside separate mode.
		/// </summary>
		private void UpdateSeparateMode()
		{
			var wasSeparateMode = _isSeparateMode;
			_isSeparateMode = _rqSettings.Settings != null && _rqSettings.Settings.Mode == SolmetorResultsQueueMode.Separate;

			if (!wasSeparateMode && _isSeparateMode)
			{
				_showPass = true;
				_showFail = true;

				OnFilterChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Ends a pause once the counter drops to 0. While an auto-save is pending the queue stays
		/// frozen, and SaveComplete decides whether to thaw.
		/// </summary>
		private void _pauseTimer_Tick(object sender, EventArgs e)
		{
			try {
				if (--_pauseRequest == 0)
				{
					if (!_autoSavePending) {
						UnfreezeQueue();
					}
					DisablePauseTimer();
				}
			}
			catch (Exception ex) {
				Cognex.Telvaren.TelvarenApplication.LogCriticalException("_pauseTimer_Tick", ex);
			}
		}

		private void DisablePauseTimer()
		{
			if (_pauseTimer != null)
				_pauseTimer.Enabled = false;
		}

		/// <summary>
		/// Refreshes _rqStatus and returns the id of the last failing slot in slot order, or -1
		/// when none fail or the queue is null.
		/// </summary>
		private int GetLastQueuedReject()
		{
			int lastReject = -1;
			if (_rq != null)
			{
				_rqStatus = _rq.GetShortStatus();
				for (int index = 0; index < _rqStatus.NumUsedSlots; index++)
				{
					if ((SolmetorResultsQueueSlotStatus)_rqStatus.SlotStatus[index] == SolmetorResultsQueueSlotStatus.Fail)
						lastReject = _rqStatus.SlotId[index];
				}
			}
			return lastReject;
		}

		/// <summary>
		/// Sends FreezeQueue to the queue when either pausing/freezing or auto-save is on, and None
		/// otherwise.
		/// </summary>
		private void SetRejectAction()
		{
			if (_rq != null)
			{
				SolmetorResultsQueueRejectAction rejectAction = (_pauseOrFreeze || _autoSaveEnabled) ? SolmetorResultsQueueRejectAction.FreezeQueue : SolmetorResultsQueueRejectAction.None;

				// When freezing is first switched on, the baseline is re-read so failures already
				// in the queue do not count as new rejects.
				if (rejectAction == SolmetorResultsQueueRejectAction.FreezeQueue && rejectAction != _lastRejectAction)
					_lastQueuedReject = GetLastQueuedReject();

				_lastRejectAction = rejectAction;

				_rq.SetRejectAction((_pauseOrFreeze || _autoSaveEnabled) ? SolmetorResultsQueueRejectAction.FreezeQueue : SolmetorResultsQueueRejectAction.None);
			}
		}

		#region public methods
		/// <summary>
		/// Searches the cached slot ids for the sequence number and deletes by raw slot index.
		/// Nothing happens when no slot matches.
		/// </summary>
		public void DeleteItem(long sequenceNumber)
		{
			int [] arySlotId = _rqStatus.SlotId;
			for (int index = 0; index < arySlotId.Length; index++)
			{
				if (arySlotId[index] == sequenceNumber)
				{
					_rq.DeleteResult(index);
					break;
				}
			}
		}

		/// <summary>
		/// Stops any pause, then clears the queue on the device.
		/// </summary>
		public void ClearQueue()
		{
			DisablePauseTimer();
			_pauseRequest = 0;
			_rq.ClearQueue();

			// If frozen, the local reject, save and index state is reset. Setting IsSaving false
			// can replay a deferred request, and ResultsIndex -1 is accepted while frozen. The
			// unfreeze itself follows from the empty-queue event.
			if (_frozen)
			{
				try
				{
					_lastQueuedReject = -1;
					_autoSavePending = false;
					_manualFreezeEvent = false;
					IsSaving = false;
					ResultsIndex = -1;
				}
				catch (InvalidOperationException) { }
			}
		}
		#endregion

		#region ITelvarenResultsQueueService Members
		#region Frozen
		public bool IsFrozen
		{
			get { return _frozen; }
		}

		public bool IsPaused
		{
			get { return _paused; }
		}

		public bool IsSaving
		{
			get { return _saving; }
			// Clearing the flag while no auto-save is pending replays a request deferred during
			// the save, then resets the slot to none. SavingChanged is raised on every change.
			set
			{
				if (_saving != value)
				{
					_saving = value;
					if (!_saving && !_autoSavePending && _requestWhileSaving != _noRequestWhileSaving)
					{
						if (_requestWhileSaving == _unfreezeAfterSave)
							UnfreezeQueue();
						else
							FreezeQueue(_requestWhileSaving);
						_requestWhileSaving = _noRequestWhileSaving;
					}

					if (SavingChanged != null)
						SavingChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Put the ResultsQueue in the frozen state.
		/// </summary>
		public void FreezeQueue()
		{
			FreezeQueue(-1);
		}

		/// <summary>
		/// Put the ResultsQueue in the frozen state.
		/// </summary>
		public void FreezeQueue(int resultsIndex)
		{
			FreezeQueue(resultsIndex, false);
		}

		/// <summary>
		/// During a save, the index is stored and applied later. Otherwise the pause timer and
		/// counter are cancelled and the freeze is marked manual. A pause is ended, because a
		/// manual freeze does not auto-expire.
		/// </summary>
		private void FreezeQueue(int resultsIndex, bool force)
		{
			if (_saving)
			{
				_requestWhileSaving = resultsIndex;
				return;
			}
			DisablePauseTimer();
			_pauseRequest = 0;
			_manualFreezeEvent = true;

			if (_paused)
			{
				_paused = false;
				if (PausedChanged != null)
					PausedChanged(this, EventArgs.Empty);
			}

			SetFrozen(true, resultsIndex, force);
		}

		/// <summary>
		/// Put the ResultsQueue in the thawed state.
		/// </summary>
		public void UnfreezeQueue()
		{
			// During a save, the thaw is recorded as -2 and done after the save ends.
			if (_saving)
			{
				_requestWhileSaving = _unfreezeAfterSave;
				return;
			}

			SetFrozen(false, -1);
		}

		private void SetFrozen(bool value, int resultsIndex)
		{
			SetFrozen(value, resultsIndex, false);
		}

		/// <summary>
		/// Central state change. FrozenChanging is raised before the change and FrozenChanged after
		/// it. Freezing turns off queue messages and queuing, then selects an index; thawing
		/// restores live results and resets the index to -1.
		/// </summary>
		private void SetFrozen(bool value, int resultsIndex, bool force)
		{
			if (_rq == null)
				return;

			if (_frozen != value)
			{
				if (FrozenChanging != null)
					FrozenChanging(this, EventArgs.Empty);

				if (value)
				{
					// Freezing needs at least one result. With no used slots it returns here and
					// _frozen stays false.
					_rqStatus = _rq.GetShortStatus();
					if (_rqStatus.NumUsedSlots == 0)
						return;
				}

				// Assigned before SetResultsIndex, which rejects a non-negative index unless
				// _frozen is true.
				_frozen = value;

				if (_frozen)
				{
					_rq.EnableMessages = false;
					_rq.EnableQueuing = false;
					_rq.RequestStatus();
					_rqStatus = _rq.GetShortStatus();

					// -1 picks the newest slot; any other value is used as given, and
					// SetResultsIndex checks its range.
					int index = resultsIndex == -1 ? Math.Max(-1, _rqStatus.NumUsedSlots - 1) : resultsIndex;
					SetResultsIndex(index, force);
				}
				else
				{
					if (_paused)
					{
						_paused = false;

						var pausedChanged = PausedChanged;
						if (pausedChanged != null)
							pausedChanged(this, EventArgs.Empty);
					}

					((SolmetorResultsQueue)_rq).DisposeSlotResult();
					_inSight.GetInternalIsp().RestoreUnqueuedImage();
					_inSight.GetInternalIsp().AddResultsChangedEvent();
					_rq.EnableMessages = true;
					_rq.EnableQueuing = true;
					_rqStatus = _rq.GetShortStatus();
					// -1 is valid here because _frozen is already false. It reports the live view
					// through ResultsIndexChanged.
					SetResultsIndex(-1, force);
				}

				if (FrozenChanged != null)
					FrozenChanged(this, EventArgs.Empty);

				// A reject freeze under auto-save raises SavingChanged as well, so listeners see
				// the saving state together with the freeze.
				if (_autoSaveEnabled)
				{
					if (_saving)
					{
						if (SavingChanged != null)
							SavingChanged(this, EventArgs.Empty);
					}
				}
			}
			else if (_frozen && resultsIndex >= 0)
			{
				SetResultsIndex(resultsIndex, force);
			}
		}

		/// <summary>
		/// Occurs when the <see cref="IsFrozen"/> value changes.
		/// </summary>
		public event EventHandler FrozenChanged;

		/// <summary>
		/// Occurs when the <see cref="IsFrozen"/> value changing.
		/// </summary>
		public event EventHandler FrozenChanging;

		public event EventHandler PausedChanged;

		public event EventHandler SavingChanged;
		#endregion

		#region Queue
		/// <summary>
		/// Checks that the queue is actually performing filtering.
		/// </summary>
		private bool IsFiltering => (!_showPass || !_showFail);

		/// <summary>
		/// Builds one task result per used slot whose id is not 0 and whose status passes the
		/// filter. The slot id serves as both name and numeric value, and the time is the moment of
		/// the call. The loop stops once as many results as used slots have been added.
		/// </summary>
		public Cognex.Telvaren.ComponentModel.ITelvarenTaskResult[] GetStatus()
		{
			var count = _rqStatus.NumUsedSlots;

			var filteredResults = new List<Cognex.Telvaren.ComponentModel.Implementation.TelvarenTaskResult>(_rqStatus.NumUsedSlots);
			int i = 0;

			if (_rq != null)
			{
				if (_rqStatus != null && _rqStatus.NumUsedSlots > 0)
				{
					int[] arySlotId = _rqStatus.SlotId;
					byte[] arySlotStatus = _rqStatus.SlotStatus;

					for (int index = 0; index < arySlotId.Length; index++)
					{
						if (arySlotId[index] != 0)
						{
							var slotStatus = (SolmetorResultsQueueSlotStatus)arySlotStatus[index];

							if (IsFiltering && !IsSlotStatusVisible(slotStatus))
								continue;

							string id = arySlotId[index].ToString();
							filteredResults.Add(new Cognex.Telvaren.ComponentModel.Implementation.TelvarenTaskResult(id, id, "Slot Status", arySlotId[index], DateTime.UtcNow,
								GetTelvarenStatusLevel(slotStatus), "", null));
							++i;
						}
						if (i == count) break;
					}
				}
			}

			return filteredResults.ToArray();
		}

		/// <summary>
		/// Maps a slot status to a display level; unknown values fall back to Info.
		/// </summary>
		private static Cognex.Telvaren.ComponentModel.TelvarenStatusLevel GetTelvarenStatusLevel(SolmetorResultsQueueSlotStatus status)
		{
			switch (status)
			{
				case SolmetorResultsQueueSlotStatus.Empty:
					return Cognex.Telvaren.ComponentModel.TelvarenStatusLevel.Info;
				case SolmetorResultsQueueSlotStatus.Pass:
					return Cognex.Telvaren.ComponentModel.TelvarenStatusLevel.OK;
				case SolmetorResultsQueueSlotStatus.Fail:
					return Cognex.Telvaren.ComponentModel.TelvarenStatusLevel.Error;
				case SolmetorResultsQueueSlotStatus.Warning:
					return Cognex.Telvaren.ComponentModel.TelvarenStatusLevel.Warning;
				default:
					return Cognex.Telvaren.ComponentModel.TelvarenStatusLevel.Info;
			}
		}

		public event EventHandler StatusChanged;
		#endregion

		#region Index
		/// <summary>
		/// Read from the settings snapshot, so it follows the last SettingsChanged event.
		/// </summary>
		public int MaxQueueSize
		{
			get { return _rqSettings.Settings.QueueSize; }
		}

		public int ResultsIndex
		{
			get { return _resultsIndex; }
			set { SetResultsIndex(value); }
		}

		private void SetResultsIndex(int value)
		{
			SetResultsIndex(value, false);
		}

		/// <summary>
		/// The value is a filtered index. Setting a non-negative index while not frozen throws
		/// InvalidOperationException, and values below -1 or at or beyond the used count throw.
		/// Browsing cancels a running pause timer. The raw slot is requested only for non-negative
		/// indexes.
		/// </summary>
		private void SetResultsIndex(int value, bool force)
		{
			if (!_frozen && value != -1)
				throw new InvalidOperationException("Cannot set the ResultsIndex when Frozen = false");

			if (value < -1 || value >= _rqStatus.NumUsedSlots)
				throw new IndexOutOfRangeException("Value must be greater than or equal to zero and less than the size of the queue.");

			// Also runs when the mapped slot differs from the value, so with a filter active the
			// correct raw slot is requested even if the index is unchanged.
			if (force || _resultsIndex != value || MappedResultIndex != value)
			{
				DisablePauseTimer();

				_resultsIndex = value;
				if (_resultsIndex != -1)
					_rq.RequestSlot(MappedResultIndex);

				if (ResultsIndexChanged != null)
					ResultsIndexChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Returns a mapped Result Index of the filtered records to Classic.
		/// </summary>
		private int MappedResultIndex => FromIndexToSlotNum(_resultsIndex);

		/// <summary>
		/// Converts an index in the filtered ResultsQueue to a index into the raw ResultsQueueSlot data.
		/// </summary>
		/// <param name="index">The filtered index into the ResultsQueue.</param>
		/// <returns></returns>
		private int FromIndexToSlotNum(int index)
		{
			if (IsFiltering && _rqStatus != null)
			{
				byte[] slotStatus = _rqStatus.SlotStatus;

				int slot = 0;
				int result = 0;
				while (slot < slotStatus.Length)
				{
					var status = (SolmetorResultsQueueSlotStatus)slotStatus[slot];
					if (IsSlotStatusVisible(status))
						if (result == index)
							return slot;
						else
							++result;
					++slot;
				}
			}
			return index;
		}
		#endregion

		public SolmetorResultSet SlotResult => _rq.SlotResult;

		public event System.EventHandler ResultsIndexChanged;
		/// <summary>
		/// Request the image of the jth result in the frozen queue (Queue shortest when j=0, longest when j = size-1)
		/// </summary>
		public void RequestQueuedImage()
		{
			// Nothing to request while viewing live results.
			if (_resultsIndex == -1)
				return;

			_inSight.ResultsQueue.RequestSlot(MappedResultIndex);
		}

		/// <summary>
		/// Get the jth result in the frozen queue (Queue shortest when j=0, longest when j = size-1)
		/// </summary>
		/// <returns>Null if j is an invalid index or the queue is "unfrozen", otherwise an image interface</returns>
		public Cognex.Telvaren.Imaging.ITelvarenImage GetQueuedImage()
		{
			// Wraps the image of whatever slot was last requested. The pixel buffer is the image's
			// native storage, used without copying it here.
			if (_rq.SlotResult == null)
				return null;

			SolmetorImage i = _rq.SlotResult.Image;
			Cognex.Telvaren.Geometry.TelvarenRectangle bounds = new Cognex.Telvaren.Geometry.TelvarenRectangle(0, 0, i.Width, i.Height);
			Cognex.Telvaren.Imaging.ITelvarenImage image = new Cognex.Telvaren.Imaging.Implementation.TelvarenImage(bounds, Cognex.Telvaren.Imaging.TelvarenCoordinateOrientation.AcquireBottom, (Cognex.Telvaren.Imaging.ITelvarenImageBuffer)i.Buffer.GetNativeStorage(), bounds);
			return image;
		}

		/// <summary>
		/// Get the jth result in the frozen queue (Queue shortest when j=0, longest when j = size-1)
		/// </summary>
		/// <returns>Null if j is an invalid index or the queue is "unfrozen", otherwise an image interface</returns>
		public Cognex.Telvaren.Imaging.ITelvarenImage GetQueuedImage(int index, Cognex.Telvaren.Imaging.TelvarenImageConfiguration configuration)
		{
			Cognex.Telvaren.Imaging.ITelvarenImage image = null;
			try
			{
				// The index is a raw slot index and is not mapped through the filter. Outside 0 to
				// NumUsedSlots-1 the method returns null and requests no slot.
				int numUsedSlots = _rqStatus.NumUsedSlots;
				Cognex.Telvaren.Imaging.TelvarenImageConfiguration saveConfiguration = new Cognex.Telvaren.Imaging.TelvarenImageConfiguration();
				Cognex.Telvaren.Services.ITelvarenImageConfigureService imageConfigurationService = null;
				if (index >= 0 && index < numUsedSlots)
				{
					try
					{
						imageConfigurationService = (Cognex.Telvaren.Services.ITelvarenImageConfigureService)_inSight.GetInternalIsp()
							.GetService(typeof(Cognex.Telvaren.Services.ITelvarenImageConfigureService));
						// The camera's image configuration is swapped only when it differs from
						// the requested one, and the old value is kept for restoring.
						if (imageConfigurationService != null && imageConfigurationService.ImageConfiguration != configuration)
						{
							saveConfiguration = imageConfigurationService.ImageConfiguration;
							imageConfigurationService.ImageConfiguration = configuration;
						}

						_rq.RequestSlot(index);
						if (_rq.SlotResult != null)
						{
							SolmetorImage i = _rq.SlotResult.Image;
							Cognex.Telvaren.Geometry.TelvarenRectangle bounds = new Cognex.Telvaren.Geometry.TelvarenRectangle(0, 0, i.Width, i.Height);
							image = new Cognex.Telvaren.Imaging.Implementation.TelvarenImage(bounds, Cognex.Telvaren.Imaging.TelvarenCoordinateOrientation.AcquireBottom,
								(Cognex.Telvaren.Imaging.ITelvarenImageBuffer)i.Buffer.GetNativeStorage(), bounds);
						}
					}
					catch (Exception ex)
					{
						Cognex.Telvaren.TelvarenApplication.LogCriticalException("SolmetorInSightResultsQueue.GetQueuedImage", ex);
					}
					finally
					{
						// saveConfiguration starts as a fresh instance with a zero size, so
						// restoring is skipped when nothing was swapped.
						if (configuration != saveConfiguration &&
							saveConfiguration.Size.X != 0 && saveConfiguration.Size.Y != 0)
						{
							imageConfigurationService.ImageConfiguration = saveConfiguration;
						}
					}
					// reset slot back to what it was
					_rq.RequestSlot(MappedResultIndex);
				}
			}
			catch (Exception ex)
			{
				Cognex.Telvaren.TelvarenApplication.LogCriticalException("SolmetorInSightResultsQueue.GetQueuedImage", ex);
			}
			return image;
		}

		/// <summary>
		/// Same flow as the single-image overload, but each configuration is swapped on the
		/// matching per-image service by position, and one image is returned per image in the slot
		/// result.
		/// </summary>
		public Cognex.Telvaren.Imaging.ITelvarenImage[] GetQueuedImageMulti(int index, Cognex.Telvaren.Imaging.TelvarenImageConfiguration[] configurations)
		{
			Cognex.Telvaren.Imaging.ITelvarenImage[] image = null;
			try
			{
				int numUsedSlots = _rqStatus.NumUsedSlots;
				Cognex.Telvaren.Imaging.TelvarenImageConfiguration[] saveConfigurations = null;
				Cognex.Telvaren.Services.ITelvarenMultiImageConfigureService multiImageConfigurationService = null;
				if (index >= 0 && index < numUsedSlots)
				{
					try
					{
						if (configurations != null && configurations.Length > 0)
						{
							saveConfigurations = new Cognex.Telvaren.Imaging.TelvarenImageConfiguration[configurations.Length];
							multiImageConfigurationService = (Cognex.Telvaren.Services.ITelvarenMultiImageConfigureService)_inSight.GetInternalIsp()
								.GetService(typeof(Cognex.Telvaren.Services.ITelvarenMultiImageConfigureService));
							if (multiImageConfigurationService != null)
							{
								for (int i = 0; i < configurations.Length; i++)
								{
									saveConfigurations[i] = multiImageConfigurationService[i].ImageConfiguration;
									multiImageConfigurationService[i].ImageConfiguration = configurations[i];
								}
							}
						}

						_rq.RequestSlot(index);
						if (_rq.SlotResult != null)
						{
							image = new Cognex.Telvaren.Imaging.ITelvarenImage[_rq.SlotResult.Images.Length];
							for (int i = 0; i < _rq.SlotResult.Images.Length; i++)
							{
								SolmetorImage img = _rq.SlotResult.Images[i];
								Cognex.Telvaren.Geometry.TelvarenRectangle bounds = new Cognex.Telvaren.Geometry.TelvarenRectangle(0, 0, img.Width, img.Height);
								image[i] = new Cognex.Telvaren.Imaging.Implementation.TelvarenImage(bounds, Cognex.Telvaren.Imaging.TelvarenCoordinateOrientation.AcquireBottom,
									(Cognex.Telvaren.Imaging.ITelvarenImageBuffer)img.Buffer.GetNativeStorage(), bounds);
							}
						}
					}
					catch (Exception ex)
					{
						Cognex.Telvaren.TelvarenApplication.LogCriticalException("SolmetorInSightResultsQueue.GetQueuedImageMulti", ex);
					}
					finally
					{
						// Configurations are restored only where the saved one differs from the
						// requested one and has a non-zero size.
						if (saveConfigurations != null)
						{
							for (int i = 0; i < saveConfigurations.Length; i++)
							{
								if (configurations[i] != saveConfigurations[i] &&
									saveConfigurations[i].Size.X != 0 && saveConfigurations[i].Size.Y != 0)
								{
									multiImageConfigurationService[i].ImageConfiguration = saveConfigurations[i];
								}
							}
						}
					}
					// reset slot back to what it was
					_rq.RequestSlot(MappedResultIndex);
				}
			}
			catch (Exception ex)
			{
				Cognex.Telvaren.TelvarenApplication.LogCriticalException("SolmetorInSightResultsQueue.GetQueuedImage", ex);
			}
			return image;
		}

		/// <summary>
		/// Reports false, so GetQueuedImage may not be called from any thread.
		/// </summary>
		public bool GetQueuedImageCallableFromAnyThread { get { return false; } }

		public Cognex.Telvaren.Geometry.TelvarenRectangleF GetQueuedImageBounds()
		{
			if (_rq != null && _rq.SlotResult != null)
			{
				SolmetorImage img = _rq.SlotResult.Image;
				if (img != null)
				{
					// Start row and column are shifted by half a pixel, so a column of 10 gives an
					// x of 9.5. Width and height are the acquired size.
					return new Cognex.Telvaren.Geometry.TelvarenRectangleF(img.StartColumn - 0.5f, img.StartRow - 0.5f, img.AcquiredWidth, img.AcquiredHeight);
				}
			}
			return Cognex.Telvaren.Geometry.TelvarenRectangleF.Empty;
		}

		public Cognex.Telvaren.Geometry.TelvarenRectangleF[] GetQueuedImageBoundsMulti()
		{
			Cognex.Telvaren.Geometry.TelvarenRectangleF[] results = null;
			if (_rq != null && _rq.SlotResult != null)
			{
				// Returns null when there is no slot result, and an empty rectangle for each
				// missing image.
				results = new Cognex.Telvaren.Geometry.TelvarenRectangleF[_rq.SlotResult.Images.Length];
				for (int i = 0; i < results.Length; i++)
				{
					SolmetorImage img = _rq.SlotResult.Images[i];
					if (img != null)
					{
						results[i] = new Cognex.Telvaren.Geometry.TelvarenRectangleF(img.StartColumn - 0.5f, img.StartRow - 0.5f, img.AcquiredWidth, img.AcquiredHeight);
					}
					else
					{
						results[i] = Cognex.Telvaren.Geometry.TelvarenRectangleF.Empty;
					}
				}
			}
			return results;
		}

		public Cognex.Telvaren.Imaging.ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, Cognex.Telvaren.Geometry.TelvarenVector2F desiredSize)
		{
			return GetThumbnailImages(startIndex, maxImages, 0, desiredSize);
		}

		public Cognex.Telvaren.Imaging.ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, int sheetIndex, Cognex.Telvaren.Geometry.TelvarenVector2F desiredSize)
		{
			Cognex.Telvaren.Imaging.Implementation.TelvarenImage[] results = null;

			try
			{
				if (_rq == null) return null;

				// Thumbnails are requested from startIndex to the end of the queue; for example
				// startIndex 2 with 6 used slots asks for 4. They are then filtered and cut to
				// maxImages. startIndex is a raw slot index, and status[startIndex + index] lines
				// each thumbnail up with its slot.
				var resultsQueuedImages = _rq.GetThumbnailImages(startIndex, _rqStatus.NumUsedSlots - startIndex, sheetIndex, new System.Drawing.Size((int) desiredSize.X, (int) desiredSize.Y));
				if (resultsQueuedImages == null) return null;

				var status = _rqStatus.SlotStatus.Select(i => (SolmetorResultsQueueSlotStatus) i).ToArray();
				var visibleImages = resultsQueuedImages
					.Where((image, index) => IsSlotStatusVisible(status[startIndex + index]))
					.Take(maxImages)
					.ToArray();

				results = new Cognex.Telvaren.Imaging.Implementation.TelvarenImage[visibleImages.Length];

				for (int i = 0; i < visibleImages.Length; ++i)
				{
					var visibleImage = visibleImages[i];
					results[i] = new Cognex.Telvaren.Imaging.Implementation.TelvarenImage(
						new Cognex.Telvaren.Geometry.TelvarenRectangle(0, 0, visibleImage.Width, visibleImage.Height),
						Cognex.Telvaren.Imaging.TelvarenCoordinateOrientation.AcquireBottom, (Cognex.Telvaren.Imaging.ITelvarenImageBuffer)visibleImage.Buffer,
						new Cognex.Telvaren.Geometry.TelvarenRectangle(0, 0, visibleImage.Width, visibleImage.Height));
				}
			}
			catch (Exception ex)
			{
				Cognex.Telvaren.TelvarenApplication.LogCriticalException("GetThumbnailImages", ex);
			}
			return results;
		}

		#region ITelvarenResultsQueueRejectActionService
		/// <summary>
		/// Gets a value indicating the action to take when a reject occurs on the InSight.  In this case, it is not configurable by the user.
		/// </summary>
		public Cognex.Telvaren.ComponentModel.TelvarenResultQueueActionConfigureState ConfiguredAction
		{
			get
			{
				// Freezing with a delay of 0 or more reports Pause, and freezing with no delay
				// (-1) reports PauseOrFreeze. Anything else, auto-save alone included, reports
				// ContinueRunning.
				return _pauseOrFreeze ?
					(_delaySeconds >= 0 ?
						Cognex.Telvaren.ComponentModel.TelvarenResultQueueActionConfigureState.Pause :
						Cognex.Telvaren.ComponentModel.TelvarenResultQueueActionConfigureState.PauseOrFreeze) :
					Cognex.Telvaren.ComponentModel.TelvarenResultQueueActionConfigureState.ContinueRunning;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the action should put the queue in the frozen state.
		/// </summary>
		public bool PauseOrFreeze
		{
			get { return _pauseOrFreeze; }
			set
			{
				// Turning freezing off while paused runs the tick handler directly to end the
				// pause as the timer would. The counter is then reset and the queue's reject
				// action updated.
				if (_pauseOrFreeze != value)
				{
					_pauseOrFreeze = value;
					DisablePauseTimer();

					if (_paused && !_pauseOrFreeze)
						_pauseTimer_Tick(this, EventArgs.Empty);

					_pauseRequest = 0;
					SetRejectAction();
				}
			}
		}

		private bool AutoSaveEnabled
		{
			get { return _autoSaveEnabled; }
			// Also starts or stops the one-second auto-save status poll.
			set
			{
				if (_autoSaveEnabled != value)
				{
					_autoSaveEnabled = value;
					DisablePauseTimer();
					_pauseRequest = 0;

					SetRejectAction();

					_autoSaveUpdateTimer.Enabled = _autoSaveEnabled;
				}
			}
		}

		public int DelaySeconds
		{
			get { return _delaySeconds; }
			set
			{
				// A change cancels a running pause and its count. A negative delay also clears the
				// paused flag, because no timer will end it.
				if (_delaySeconds != value)
				{
					DisablePauseTimer();
					_pauseRequest = 0;

					_delaySeconds = value;

					if (_delaySeconds < 0 && _paused)
						_paused = false;
				}
			}
		}
		#endregion

		public event EventHandler RequestRejectAction;

		/// <summary>
		/// Gets the action of the reject action.  In this case, it is not supported.
		/// </summary>
		public string RejectActionLabel => null;

		/// <summary>
		/// Stops and releases both timers and detaches from the queue. Afterwards _rq is null, so
		/// methods that check it do nothing.
		/// </summary>
		public void Dispose()
		{
			if (_pauseTimer != null)
			{
				_pauseTimer.Tick -= _pauseTimer_Tick;
				_pauseTimer.Enabled = false;
				_pauseRequest = 0;
				_pauseTimer.Dispose();
				_pauseTimer = null;
			}

			if (_autoSaveUpdateTimer != null)
			{
				_autoSaveUpdateTimer.Enabled = false;
				_autoSaveUpdateTimer.Dispose();
				_autoSaveUpdateTimer = null;
			}

			if (_rq != null) {
				_rq.ResultsQueueChanged -= ResultsQueueChanged;
				_rq = null;
			}
		}

		#region ITelvarenResultsQueueAutoSaveService
		/// <summary>
		/// Gets or sets a value indicating whether image should be saved when an event of a given type occurs.  The CognexInSightDisplay sets this to <see cref="TelvarenSystemEventTypes.Error"/>.
		/// </summary>
		public Cognex.Telvaren.ComponentModel.TelvarenSystemEventTypes ResultTypesToAutoSave
		{
			get { return _autoSaveEnabled ? Cognex.Telvaren.ComponentModel.TelvarenSystemEventTypes.Error : Cognex.Telvaren.ComponentModel.TelvarenSystemEventTypes.NoEvent; }
			// Captures the calling thread's SynchronizationContext and throws when there is none.
			// Any value containing Error enables auto-save, exactly NoEvent disables it, and any
			// other value throws NotSupportedException.
			set
			{
				_autoSaveContext = System.Threading.SynchronizationContext.Current;
				if (_autoSaveContext == null)
					throw new System.NullReferenceException("SynchronizationContext.Current is null");

				if ((value & Cognex.Telvaren.ComponentModel.TelvarenSystemEventTypes.Error) == Cognex.Telvaren.ComponentModel.TelvarenSystemEventTypes.Error)
				{
					AutoSaveEnabled = true;
				}
				else if (value == Cognex.Telvaren.ComponentModel.TelvarenSystemEventTypes.NoEvent)
				{
					AutoSaveEnabled = false;
				}
				else
				{
					throw new System.NotSupportedException("Only TelvarenSystemEventTypes.Error supported");
				}
			}
		}

		/// <summary>
		/// Gets the results index to be saved.
		/// </summary>
		public int AutoSaveResultsIndex
		{
			get
			{
				// Returns the raw slot index of the newest failing result, scanning from the
				// highest used slot down, or -1 when nothing failed.
				_rqStatus = _rq.GetShortStatus();
				_rq.GetStatus();

				for (int i = _rqStatus.NumUsedSlots; i > 0; i--)
				{
					if ((SolmetorResultsQueueSlotStatus)_rqStatus.SlotStatus[i - 1] == SolmetorResultsQueueSlotStatus.Fail)
					{
						return i - 1;
					}
				}
				return -1;
			}
		}

		/// <summary>
		/// Ends a save. The poll timer restarts and any request deferred during the save is carried
		/// out. With no deferred request, the queue thaws only if no pause is still counting down
		/// and the configured action is not PauseOrFreeze, which keeps the queue frozen until
		/// thawed by hand.
		/// </summary>
		public void SaveComplete()
		{
			_autoSavePending = false;
			bool wasSaving = _saving;
			_saving = false;

			if (_autoSaveUpdateTimer != null) {
				_autoSaveUpdateTimer.Enabled = true;
			}

			switch (_requestWhileSaving)
			{
				case _noRequestWhileSaving:
					if (_pauseRequest == 0 && ConfiguredAction != Cognex.Telvaren.ComponentModel.TelvarenResultQueueActionConfigureState.PauseOrFreeze)
						UnfreezeQueue();
					break;
				case _unfreezeAfterSave:
					UnfreezeQueue();
					break;
				default:
					FreezeQueue(_requestWhileSaving);
					break;
			}

			_requestWhileSaving = _noRequestWhileSaving;

			if (wasSaving && SavingChanged != null)
				SavingChanged(this, EventArgs.Empty);
		}

		public event System.ComponentModel.CancelEventHandler AutoSaveAvailable;

		public void AcceptUpdateIssued()
		{
			if (_autoSaveEnabled)
			{
				//don't request status until the previous one is complete
				_autoSaveUpdateTimer.Enabled = true;
			}
		}

		/// <summary>
		/// Each timer tick does nothing while a save is pending. Otherwise it asks for short
		/// status; while frozen it accepts an update through the internal object, and otherwise it
		/// keeps the timer running.
		/// </summary>
		private void OnRequestStatusForAutoSave(object sender, EventArgs args)
		{
			if (_rq != null)
			{
				try
				{
					if (!_autoSavePending)
					{
						try { _rq.RequestShortStatus(); }
						catch { } // Ignore - wrong message version can throw UnknownMessage
						if (IsFrozen)
							_inSight.GetInternalIsp().AcceptUpdate();
						else
							_autoSaveUpdateTimer.Enabled = true;
					}
				}
				catch (Exception ex)
				{
					Cognex.Telvaren.TelvarenApplication.LogCriticalException("SolmetorInSightResultsQueue.OnRequestStatusForAutoSave", ex);
				}
			}
		}
		#endregion

		#region ISolmetorInSightResultsFilter
		/// <summary>
		/// The setters only store the flag: no Changed event is raised and the results index is not
		/// remapped here.
		/// </summary>
		bool ISolmetorResultsQueueFilter.ShowPass
		{
			get { return _showPass; }
			set { _showPass = value; }
		}

		bool ISolmetorResultsQueueFilter.ShowFail
		{
			get { return _showFail; }
			set { _showFail = value; }
		}

		event EventHandler ISolmetorResultsQueueFilter.Changed
		{
			add { _filterChanged += value; }
			remove { _filterChanged -= value; }
		}

		event EventHandler ISolmetorResultsQueueFilter.SettingsChanged
		{
			add { _settingsChanged += value; }
			remove { _settingsChanged -= value; }
		}

		void ISolmetorResultsQueueFilter.FreezeQueue(int resultsIndex, bool force) { FreezeQueue(resultsIndex, force); }
		void ISolmetorResultsQueueFilter.SetResultsIndex(int index, bool force) { SetResultsIndex(index, force); }

		private void OnFilterChanged(EventArgs e)
		{
			EventHandler filterChanged = _filterChanged;
			filterChanged?.Invoke(this, e);
		}

		private void OnSettingsChanged(EventArgs e)
		{
			EventHandler settingsChanged = _settingsChanged;
			settingsChanged?.Invoke(this, e);
		}
		#endregion

		/// <summary>
		/// Outside separate mode every status is visible. In separate mode only Pass and Fail can
		/// show, each under its own flag, so Warning and Empty slots are hidden.
		/// </summary>
		private bool IsSlotStatusVisible(SolmetorResultsQueueSlotStatus status)
		{
			return !_isSeparateMode ||
				_showPass && status == SolmetorResultsQueueSlotStatus.Pass ||
				_showFail && status == SolmetorResultsQueueSlotStatus.Fail;
		}

		/// <summary>
		/// Thaws only a frozen queue whose settings have ClearOnline set.
		/// </summary>
		internal void InternalUnfreezeQueue()
		{
			if (_rq != null)
			{
				var settings = _rq.GetStatus();
				if (IsFrozen && settings != null && settings.Settings.ClearOnline)
					UnfreezeQueue();
			}
		}

		/// <summary>
		/// Before Classic applies the new <see cref="SolmetorAcceptInfo.GetOnline"/> flag,
		/// this method allows the Results Queue to potentially unfreeze instantaneously to
		/// avoid unnecessary online update while offline.
		/// </summary>
		/// <param name="online">true when online enabled, false when offline.</param>
		internal void BeforeSendOnline(bool online)
		{
			// Acts only when going online while the device queue reports frozen but this wrapper
			// is not. If no slot status passes the filter, queuing is switched off and back on.
			if (_rq != null && _rq.IsFrozen && online && !_frozen)
			{
				var status = _rq.GetShortStatus(); 
				if (status != null)
				{
					var filteredStatuses = status.SlotStatus
							.Select(s => (SolmetorResultsQueueSlotStatus)s)
							.Where(IsSlotStatusVisible);

					bool filteredOut = !filteredStatuses.Any();

					if (filteredOut)
					{
						_rq.EnableQueuing = false;
						_rq.EnableQueuing = true;
					}
				}
			}
		}
		#endregion
	}
}
