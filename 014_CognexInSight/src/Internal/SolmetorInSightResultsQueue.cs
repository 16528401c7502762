/*
 * Wraps the camera's results queue and turns its change notifications into freeze, pause and
 * auto-save behaviour for the host's results-queue services. Every queue change refreshes the
 * cached short status, looks for a new reject slot (status 2) and, when a reject action is
 * configured, freezes the queue; a timed delay then unfreezes it, or an auto-save handler is asked
 * to save and later calls SaveComplete. Freezing stops messages and queuing on the device and
 * selects a slot through ResultsIndex; unfreezing restores the live image and re-enables queuing.
 * Freeze or unfreeze requests made while a save is running are held in _requestWhileSaving and
 * replayed once saving ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Services;
using Cognex.InSight.Internal.Resources;
namespace Cognex.InSight.Internal
{
	internal class SolmetorInSightResultsQueue : ITelvarenResultsQueueEditService, ITelvarenResultsQueueService, ITelvarenResultsQueueRejectActionServiceEx, ITelvarenResultsQueueRejectActionService, ITelvarenResultsQueueAutoSaveService, IDisposable
	{
	private readonly SolmetorInSight _inSight;
	/// <summary>
	/// Set to null by Dispose; several members check for null before use, others assume it is still
	/// set.
	/// </summary>
	private ISolmetorResultsQueue _rq;
	/// <summary>
	/// Full status, refreshed only in the constructor and on SettingsChanged events; MaxQueueSize
	/// reads the queue size from it.
	/// </summary>
	private SolmetorResultsQueueStatus _rqSettings;
	/// <summary>
	/// Cached short status whose slot arrays are indexed by most members, so it is refreshed before
	/// any step that depends on current slot counts.
	/// </summary>
	private SolmetorResultsQueueShortStatus _rqStatus;
	private System.Windows.Forms.Timer _pauseTimer = new System.Windows.Forms.Timer();
	/// <summary>
	/// Count of outstanding timed pauses, incremented modulo 3 per automatic freeze and decremented
	/// by each timer tick; the queue unfreezes only on the tick that brings it to zero.
	/// </summary>
	private int _pauseRequest;
	/// <summary>
	/// Together with _autoSaveEnabled this decides whether the device reject action is FreezeQueue
	/// or None.
	/// </summary>
	private bool _pauseOrFreeze;
	private bool _autoSaveEnabled;
	private bool _autoSavePending;
	/// <summary>
	/// Negative means no delay; zero or more marks an automatic freeze as paused, and only a
	/// positive value arms the unfreeze timer.
	/// </summary>
	private int _delaySeconds = -1;
	/// <summary>
	/// Slot id of the newest reject already acted on, so the same reject does not freeze the queue
	/// twice; -1 when none.
	/// </summary>
	private int _lastQueuedReject = -1;
	private SolmetorResultsQueueRejectAction _lastRejectAction;
	private bool _frozen;
	private bool _paused;
	private bool _saving;
	/// <summary>
	/// Set by FreezeQueue so the next automatic freeze does not mark itself as saving; cleared
	/// after one use.
	/// </summary>
	private bool _manualFreezeEvent;
	/// <summary>
	/// Holds a request parked during a save: -3 for none, -2 for unfreeze, and any other value is
	/// the results index to freeze at, where -1 means the newest slot.
	/// </summary>
	private int _requestWhileSaving = -3;
	private const int _noRequestWhileSaving = -3;
	private const int _unfreezeAfterSave = -2;
	/// <summary>
	/// Selected slot position while frozen; -1 means no selection.
	/// </summary>
	private int _resultsIndex = -1;
	private System.Windows.Forms.Timer _autoSaveUpdateTimer;
	private MySynchronizationContext _autoSaveContext;
	/// <summary>
	/// Backing delegates for the public events, updated by the lock-free accessors below.
	/// </summary>
	private EventHandler FrozenChangedEvent;
	private EventHandler FrozenChangingEvent;
	private EventHandler PausedChangedEvent;
	private EventHandler SavingChangedEvent;
	private EventHandler StatusChangedEvent;
	private EventHandler ResultsIndexChangedEvent;
	private EventHandler RequestRejectActionEvent;
	private CancelEventHandler AutoSaveEvent;
	/// <summary>
	/// Caches both statuses before reading the last reject, so rejects already in the queue at
	/// construction do not trigger a freeze; the auto-save poll timer ticks each second but starts
	/// only when auto-save is enabled.
	/// </summary>
	public SolmetorInSightResultsQueue(SolmetorInSight inSight)
	{
		this._inSight = inSight;
		this._rq = inSight.GetInternalIsp().ResultsQueue;
		this._rqSettings = this._rq.GetStatus();
		this._rqStatus = this._rq.GetShortStatus();
		this._lastQueuedReject = this.GetLastQueuedReject();
		this._rq.ResultsQueueChanged += new ResultsQueueChangedEventHandler(this.ResultsQueueChanged);
		this._pauseTimer.Tick += new EventHandler(this._pauseTimer_Tick);
		this._autoSaveUpdateTimer = new System.Windows.Forms.Timer();
		this._autoSaveUpdateTimer.Interval = 1000;
		this._autoSaveUpdateTimer.Tick += new EventHandler(this.OnRequestStatusForAutoSave);
	}
	/// <summary>
	/// Runs for every device queue change and never lets an exception escape; each risky step logs
	/// its own failure so the later steps, including StatusChanged, still run.
	/// </summary>
	private void ResultsQueueChanged(object sender, SolmetorResultsQueueChangedEventArgs e)
	{
		try
		{
			this._rqStatus = this._rq.GetShortStatus();
			if (e.EventType == SolmetorResultsQueueEventType.SettingsChanged)
			{
				this._rqSettings = this._rq.GetStatus();
			}
			// An emptied queue has nothing to show, so any freeze is released.
			if (this._rqStatus.NumUsedSlots == 0)
			{
				try
				{
					this.UnfreezeQueue();
				}
				catch (Exception ex)
				{
					TelvarenApplication.LogCriticalException(Internal.Resources.Strings.NL("ResultsQueueChanged"), ex);
				}
			}
			// Keeps the displayed index inside the shrunken queue. Example: 5 slots with index 4,
			// then 3 slots, so the index becomes 2; an empty queue gets -1.
			if (this._resultsIndex > this._rqStatus.NumUsedSlots - 1)
			{
				try
				{
					this.ResultsIndex = Math.Max(-1, this._rqStatus.NumUsedSlots - 1);
				}
				catch (Exception ex2)
				{
					TelvarenApplication.LogCriticalException(Internal.Resources.Strings.NL("ResultsQueueChanged"), ex2);
				}
			}
			// Finds the highest slot id whose status is 2 (mapped to Error by
			// GetTelvarenStatusLevel); -1 when there is none.
			int num = -1;
			for (int i = 0; i < this._rqStatus.NumUsedSlots; i++)
			{
				if (this._rqStatus.SlotStatus[i] == 2 && this._rqStatus.SlotId[i] > num)
				{
					num = this._rqStatus.SlotId[i];
				}
			}
			// A delete can take away the newest reject; the last one seen then follows the newest
			// one left, so an older reject does not fire again.
			if (e.EventType == SolmetorResultsQueueEventType.DeleteResultComplete)
			{
				this._lastQueuedReject = num;
			}
			// Acts only when online, on a ResultsChanged event, with a reject action configured, a
			// reject present, that reject not yet handled, and the queue not already frozen.
			if (this._inSight.State == SolmetorInSightState.Online && e.EventType == SolmetorResultsQueueEventType.ResultsChanged && (this._pauseOrFreeze || this._autoSaveEnabled) && num != -1 && this._lastQueuedReject != num && !this._frozen)
			{
				this._lastQueuedReject = num;
				// A delay of zero still marks the freeze as paused but arms no timer below, so the
				// queue stays frozen until something else unfreezes it.
				this._paused = (this._delaySeconds >= 0);
				try
				{
					// Only an automatic freeze with auto-save on counts as saving; a freeze that
					// follows a manual FreezeQueue does not.
					if (!this._manualFreezeEvent && this._autoSaveEnabled)
					{
						this._saving = true;
					}
					this._manualFreezeEvent = false;
					// Passing -1 selects the newest slot once frozen.
					this.SetFrozen(true, -1);
				}
				catch (Exception ex3)
				{
					TelvarenApplication.LogCriticalException(Internal.Resources.Strings.NL("ResultsQueueChanged"), ex3);
				}
				if (this.PausedChangedEvent != null)
				{
					this.PausedChangedEvent(this, EventArgs.Empty);
				}
				if (this._delaySeconds >= 0)
				{
					this._pauseRequest = (this._pauseRequest + 1) % 3;
					if (this._pauseTimer != null && this._delaySeconds > 0)
					{
						// Converts seconds to milliseconds with a 50 ms floor; a delay of 2 gives
						// 2000 ms.
						this._pauseTimer.Interval = Math.Max(50, this._delaySeconds * 1000);
						this._pauseTimer.Enabled = true;
					}
				}
				if (this.RequestRejectActionEvent != null)
				{
					this.RequestRejectActionEvent(this, EventArgs.Empty);
				}
				// Auto-save is offered once until SaveComplete clears the pending flag; a handler
				// that cancels ends the save at once.
				if (this._autoSaveEnabled && !this._autoSavePending && this.AutoSaveEvent != null)
				{
					CancelEventArgs cancelEventArgs = new CancelEventArgs();
					this._autoSavePending = true;
					this.AutoSaveEvent(this, cancelEventArgs);
					if (cancelEventArgs.Cancel)
					{
						this.SaveComplete();
					}
				}
			}
			if (this.StatusChangedEvent != null)
			{
				this.StatusChangedEvent(this, EventArgs.Empty);
			}
		}
		catch (Exception ex4)
		{
			TelvarenApplication.LogCriticalException(Internal.Resources.Strings.NL("ResultsQueueChanged"), ex4);
		}
	}
	/// <summary>
	/// Unfreezes only when this tick brings the counter to zero and no auto-save is pending; a
	/// pending save leaves unfreezing to SaveComplete. With a counter of 2 the first tick leaves 1
	/// and the timer keeps running for another interval.
	/// </summary>
	private void _pauseTimer_Tick(object sender, EventArgs e)
	{
		try
		{
			if ((this._pauseRequest = this._pauseRequest - 1) == 0)
			{
				if (!this._autoSavePending)
				{
					this.UnfreezeQueue();
				}
				this.DisablePauseTimer();
			}
		}
		catch (Exception ex)
		{
			TelvarenApplication.LogCriticalException(Internal.Resources.Strings.NL("_pauseTimer_Tick"), ex);
		}
	}
	private void DisablePauseTimer()
	{
		if (this._pauseTimer != null)
		{
			this._pauseTimer.Enabled = false;
		}
	}
	/// <summary>
	/// Returns the slot id of the last status-2 slot in array order, or -1 when there is none or no
	/// queue; also refreshes _rqStatus as a side effect.
	/// </summary>
	private int GetLastQueuedReject()
	{
		int result = -1;
		if (this._rq != null)
		{
			this._rqStatus = this._rq.GetShortStatus();
			for (int i = 0; i < this._rqStatus.NumUsedSlots; i++)
			{
				if (this._rqStatus.SlotStatus[i] == 2)
				{
					result = this._rqStatus.SlotId[i];
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Pushes the reject action to the device; when switching into FreezeQueue it first records the
	/// current newest reject so rejects already queued do not freeze at once.
	/// </summary>
	private void SetRejectAction()
	{
		if (this._rq != null)
		{
			SolmetorResultsQueueRejectAction solmetorResultsQueueRejectAction = (!this._pauseOrFreeze && !this._autoSaveEnabled) ? SolmetorResultsQueueRejectAction.None : SolmetorResultsQueueRejectAction.FreezeQueue;
			if (solmetorResultsQueueRejectAction == SolmetorResultsQueueRejectAction.FreezeQueue && solmetorResultsQueueRejectAction != this._lastRejectAction)
			{
				this._lastQueuedReject = this.GetLastQueuedReject();
			}
			this._lastRejectAction = solmetorResultsQueueRejectAction;
			this._rq.SetRejectAction((!this._pauseOrFreeze && !this._autoSaveEnabled) ? SolmetorResultsQueueRejectAction.None : SolmetorResultsQueueRejectAction.FreezeQueue);
		}
	}
	/// <summary>
	/// Matches the sequence number against slot ids in the cached status and deletes by array
	/// position; no match deletes nothing.
	/// </summary>
	public void DeleteItem(long sequenceNumber)
	{
		int[] slotId = this._rqStatus.SlotId;
		for (int i = 0; i < slotId.Length; i++)
		{
			if ((long)slotId[i] == sequenceNumber)
			{
				this._rq.DeleteResult(i);
				break;
			}
		}
	}
	/// <summary>
	/// Clears the device queue and, if frozen, resets the local reject and auto-save state; the
	/// freeze itself is released when ResultsQueueChanged reports zero used slots.
	/// </summary>
	public void ClearQueue()
	{
		this.DisablePauseTimer();
		this._pauseRequest = 0;
		this._rq.ClearQueue();
		if (this._frozen)
		{
			try
			{
				this._lastQueuedReject = -1;
				this._autoSavePending = false;
				this._manualFreezeEvent = false;
				this.IsSaving = false;
				this.ResultsIndex = -1;
			}
			catch (InvalidOperationException)
			{
			}
		}
	}
	public bool IsFrozen
	{
		get
		{
			return this._frozen;
		}
	}
	public bool IsPaused
	{
		get
		{
			return this._paused;
		}
	}
	/// <summary>
	/// Clearing the flag with no auto-save pending replays a parked freeze or unfreeze request and
	/// then forgets it; SavingChanged is raised on every change.
	/// </summary>
	public bool IsSaving
	{
		get
		{
			return this._saving;
		}
		set
		{
			if (this._saving != value)
			{
				this._saving = value;
				if (!this._saving && !this._autoSavePending && this._requestWhileSaving != -3)
				{
					if (this._requestWhileSaving == -2)
					{
						this.UnfreezeQueue();
					}
					else
					{
						this.FreezeQueue(this._requestWhileSaving);
					}
					this._requestWhileSaving = -3;
				}
				if (this.SavingChangedEvent != null)
				{
					this.SavingChangedEvent(this, EventArgs.Empty);
				}
			}
		}
	}
	public void FreezeQueue()
	{
		this.FreezeQueue(-1);
	}
	/// <summary>
	/// While saving, only the latest request is parked, replacing any earlier one. Otherwise any
	/// timed unfreeze is cancelled, the next automatic freeze is marked manual, and a paused state
	/// is cleared before freezing.
	/// </summary>
	public void FreezeQueue(int resultsIndex)
	{
		if (this._saving)
		{
			this._requestWhileSaving = resultsIndex;
			return;
		}
		this.DisablePauseTimer();
		this._pauseRequest = 0;
		this._manualFreezeEvent = true;
		if (this._paused)
		{
			this._paused = false;
			if (this.PausedChangedEvent != null)
			{
				this.PausedChangedEvent(this, EventArgs.Empty);
			}
		}
		this.SetFrozen(true, resultsIndex);
	}
	/// <summary>
	/// While saving, an unfreeze is parked as -2 and replayed when saving ends.
	/// </summary>
	public void UnfreezeQueue()
	{
		if (this._saving)
		{
			this._requestWhileSaving = -2;
			return;
		}
		this.SetFrozen(false, -1);
	}
	/// <summary>
	/// FrozenChanging is raised before the empty check, so freezing an empty queue raises it and
	/// then returns without changing state or raising FrozenChanged. When the state already
	/// matches, a frozen queue only moves its selection to a non-negative index.
	/// </summary>
	private void SetFrozen(bool value, int resultsIndex)
	{
		if (this._rq == null)
		{
			return;
		}
		if (this._frozen != value)
		{
			if (this.FrozenChangingEvent != null)
			{
				this.FrozenChangingEvent(this, EventArgs.Empty);
			}
			if (value)
			{
				this._rqStatus = this._rq.GetShortStatus();
				if (this._rqStatus.NumUsedSlots == 0)
				{
					return;
				}
			}
			// The flag is set before ResultsIndex is assigned, because that setter rejects any
			// index other than -1 while not frozen.
			this._frozen = value;
			if (this._frozen)
			{
				this._rq.EnableMessages = false;
				this._rq.EnableQueuing = false;
				this._rq.RequestStatus();
				this._rqStatus = this._rq.GetShortStatus();
				// With -1 the newest slot is chosen; 4 used slots select position 3.
				this.ResultsIndex = ((resultsIndex == -1) ? Math.Max(-1, this._rqStatus.NumUsedSlots - 1) : resultsIndex);
			}
			else
			{
				if (this._paused)
				{
					this._paused = false;
					if (this.PausedChangedEvent != null)
					{
						this.PausedChangedEvent(this, EventArgs.Empty);
					}
				}
				((SolmetorResultsQueue)this._rq).DisposeSlotResult();
				// Unfreezing returns the display to live images and re-registers the results event
				// before queuing resumes.
				this._inSight.GetInternalIsp().RestoreUnqueuedImage();
				this._inSight.GetInternalIsp().AddResultsChangedEvent();
				this._rq.EnableMessages = true;
				this._rq.EnableQueuing = true;
				this._rqStatus = this._rq.GetShortStatus();
				this.ResultsIndex = -1;
			}
			if (this.FrozenChangedEvent != null)
			{
				this.FrozenChangedEvent(this, EventArgs.Empty);
			}
			if (this._autoSaveEnabled && this._saving && this.SavingChangedEvent != null)
			{
				this.SavingChangedEvent(this, EventArgs.Empty);
			}
			return;
		}
		if (this._frozen && resultsIndex >= 0)
		{
			this.ResultsIndex = resultsIndex;
		}
	}
	/// <summary>
	/// Each accessor retries Delegate.Combine or Remove with Interlocked.CompareExchange until no
	/// other thread changed the delegate in between; the other events below use the same pattern.
	/// </summary>
	public event EventHandler FrozenChanged
	{
		add
		{
			EventHandler eventHandler = this.FrozenChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.FrozenChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = this.FrozenChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.FrozenChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}
	public event EventHandler FrozenChanging
	{
		add
		{
			EventHandler eventHandler = this.FrozenChangingEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.FrozenChangingEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = this.FrozenChangingEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.FrozenChangingEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}
	public event EventHandler PausedChanged
	{
		add
		{
			EventHandler eventHandler = this.PausedChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.PausedChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = this.PausedChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.PausedChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}
	public event EventHandler SavingChanged
	{
		add
		{
			EventHandler eventHandler = this.SavingChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.SavingChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = this.SavingChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.SavingChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}
	/// <summary>
	/// Builds one entry per used slot from the cached status, skipping slot id 0 and stopping when
	/// the array is full; any entries left unfilled stay null. Timestamps are the current UTC time,
	/// not the capture time.
	/// </summary>
	public ITelvarenTaskResult[] GetStatus()
	{
		TelvarenTaskResult[] array = new TelvarenTaskResult[this._rqStatus.NumUsedSlots];
		if (this._rqStatus.NumUsedSlots == 0)
		{
			return array;
		}
		int num = 0;
		int[] slotId = this._rqStatus.SlotId;
		byte[] slotStatus = this._rqStatus.SlotStatus;
		for (int i = 0; i < slotId.Length; i++)
		{
			if (slotId[i] != 0)
			{
				string text = slotId[i].ToString();
				array[num] = new TelvarenTaskResult(text, text, Internal.Resources.Strings.NL("Slot Status"), (long)slotId[i], DateTime.UtcNow, SolmetorInSightResultsQueue.GetTelvarenStatusLevel(slotStatus[i]), "", null);
				num++;
			}
			if (num == array.Length)
			{
				break;
			}
		}
		return array;
	}
	/// <summary>
	/// Any status byte outside 0 to 3 maps to Empty.
	/// </summary>
	private static TelvarenStatusLevel GetTelvarenStatusLevel(byte status)
	{
		switch (status)
		{
		case 0:
			return TelvarenStatusLevel.Empty;
		case 1:
			return TelvarenStatusLevel.Fail;
		case 2:
			return TelvarenStatusLevel.Error;
		case 3:
			return TelvarenStatusLevel.Pass;
		default:
			return TelvarenStatusLevel.Empty;
		}
	}
	public event EventHandler StatusChanged
	{
		add
		{
			EventHandler eventHandler = this.StatusChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.StatusChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = this.StatusChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.StatusChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}
	public int MaxQueueSize
	{
		get
		{
			return this._rqSettings.Settings.QueueSize;
		}
	}
	/// <summary>
	/// Any value from -1 to NumUsedSlots - 1 is accepted, but values other than -1 only while
	/// frozen; with 3 slots, 3 throws. A change cancels the pause timer and asks the device for
	/// that slot's result.
	/// </summary>
	public int ResultsIndex
	{
		get
		{
			return this._resultsIndex;
		}
		set
		{
			if (!this._frozen && value != -1)
			{
				throw new InvalidOperationException(Internal.Resources.Strings.NL("Cannot set the ResultsIndex when Frozen = false"));
			}
			if (value < -1 || value >= this._rqStatus.NumUsedSlots)
			{
				throw new IndexOutOfRangeException(Internal.Resources.Strings.NL("Value must be greater than or equal to zero and less than the size of the queue."));
			}
			if (this._resultsIndex != value)
			{
				this.DisablePauseTimer();
				this._resultsIndex = value;
				if (this._resultsIndex != -1)
				{
					this._rq.RequestSlot(this._resultsIndex);
				}
				if (this.ResultsIndexChangedEvent != null)
				{
					this.ResultsIndexChangedEvent(this, EventArgs.Empty);
				}
			}
		}
	}
	public SolmetorResultSet SlotResult
	{
		get
		{
			return this._rq.SlotResult;
		}
	}
	public event EventHandler ResultsIndexChanged
	{
		add
		{
			EventHandler eventHandler = this.ResultsIndexChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.ResultsIndexChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = this.ResultsIndexChangedEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.ResultsIndexChangedEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}
	/// <summary>
	/// Does nothing without a selection; otherwise asks again for the selected slot through the
	/// owner's ResultsQueue.
	/// </summary>
	public void RequestQueuedImage()
	{
		if (this._resultsIndex == -1)
		{
			return;
		}
		this._inSight.ResultsQueue.RequestSlot(this._resultsIndex);
	}
	/// <summary>
	/// Wraps the whole current slot image's native buffer; null when no slot result has arrived.
	/// </summary>
	public ITelvarenImage GetQueuedImage()
	{
		if (this._rq.SlotResult == null)
		{
			return null;
		}
		SolmetorImage image = this._rq.SlotResult.Image;
		TelvarenRectangle telvarenRectangle = new TelvarenRectangle(0, 0, image.Width, image.Height);
		return new TelvarenImage(telvarenRectangle, TelvarenCoordinateOrientation.UpLeft, (ITelvarenImageBuffer)image.Buffer.GetNativeStorage(), telvarenRectangle);
	}
	/// <summary>
	/// Temporarily switches the image configuration, fetches the slot, restores the previous
	/// configuration, then requests the selected slot again so SlotResult points back at it. An
	/// index outside the used slots returns null without touching the device, and errors are logged
	/// and yield null.
	/// </summary>
	public ITelvarenImage GetQueuedImage(int index, TelvarenImageConfiguration configuration)
	{
		ITelvarenImage result = null;
		try
		{
			int numUsedSlots = this._rqStatus.NumUsedSlots;
			TelvarenImageConfiguration telvarenImageConfiguration = default(TelvarenImageConfiguration);
			ITelvarenImageConfigureService telvarenImageConfigureService = null;
			if (index >= 0 && index < numUsedSlots)
			{
				try
				{
					telvarenImageConfigureService = (ITelvarenImageConfigureService)this._inSight.GetInternalIsp().GetService(typeof(ITelvarenImageConfigureService));
					if (telvarenImageConfigureService != null && telvarenImageConfigureService.ImageConfiguration != configuration)
					{
						telvarenImageConfiguration = telvarenImageConfigureService.ImageConfiguration;
						telvarenImageConfigureService.ImageConfiguration = configuration;
					}
					this._rq.RequestSlot(index);
					if (this._rq.SlotResult != null)
					{
						SolmetorImage image = this._rq.SlotResult.Image;
						TelvarenRectangle telvarenRectangle = new TelvarenRectangle(0, 0, image.Width, image.Height);
						result = new TelvarenImage(telvarenRectangle, TelvarenCoordinateOrientation.UpLeft, (ITelvarenImageBuffer)image.Buffer.GetNativeStorage(), telvarenRectangle);
					}
				}
				catch (Exception ex)
				{
					TelvarenApplication.LogCriticalException("SolmetorInSightResultsQueue.GetQueuedImage", ex);
				}
				finally
				{
					// A configuration is restored only if one was captured; the default value left
					// when none was captured has zero size.
					if (configuration != telvarenImageConfiguration && telvarenImageConfiguration.Size.X != 0 && telvarenImageConfiguration.Size.Y != 0)
					{
						telvarenImageConfigureService.ImageConfiguration = telvarenImageConfiguration;
					}
				}
				this._rq.RequestSlot(this._resultsIndex);
			}
		}
		catch (Exception ex2)
		{
			TelvarenApplication.LogCriticalException("SolmetorInSightResultsQueue.GetQueuedImage", ex2);
		}
		return result;
	}
	/// <summary>
	/// Callers must use the thread that owns this object for queued-image calls.
	/// </summary>
	public bool GetQueuedImageCallableFromAnyThread
	{
		get
		{
			return false;
		}
	}
	/// <summary>
	/// Offsets the acquired region by half a pixel so pixel centres fall on whole coordinates;
	/// empty when no slot image exists.
	/// </summary>
	public TelvarenRectangleF GetQueuedImageBounds()
	{
		if (this._rq != null && this._rq.SlotResult != null)
		{
			SolmetorImage image = this._rq.SlotResult.Image;
			if (image != null)
			{
				return new TelvarenRectangleF((float)image.StartColumn - 0.5f, (float)image.StartRow - 0.5f, (float)image.AcquiredWidth, (float)image.AcquiredHeight);
			}
		}
		return TelvarenRectangleF.Empty;
	}
	/// <summary>
	/// Returns null when the queue is gone or returns no thumbnails; if wrapping fails, the partly
	/// filled array is returned after logging.
	/// </summary>
	public ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, TelvarenVector2F desiredSize)
	{
		TelvarenImage[] array = null;
		try
		{
			if (this._rq == null)
			{
				return null;
			}
			SolmetorImage[] thumbnailImages = this._rq.GetThumbnailImages(startIndex, maxImages, new Size((int)desiredSize.X, (int)desiredSize.Y));
			if (thumbnailImages == null)
			{
				return null;
			}
			array = new TelvarenImage[thumbnailImages.Length];
			for (int i = 0; i < thumbnailImages.Length; i++)
			{
				SolmetorImage solmetorImage = thumbnailImages[i];
				array[i] = new TelvarenImage(new TelvarenRectangle(0, 0, solmetorImage.Width, solmetorImage.Height), TelvarenCoordinateOrientation.UpLeft, (ITelvarenImageBuffer)solmetorImage.Buffer, new TelvarenRectangle(0, 0, solmetorImage.Width, solmetorImage.Height));
			}
		}
		catch (Exception ex)
		{
			TelvarenApplication.LogCriticalException("GetThumbnailImages", ex);
		}
		return array;
	}
	/// <summary>
	/// Auto-save is not considered: a delay of zero or more reports Delay, a negative one reports
	/// Pause, and None when pausing is off.
	/// </summary>
	public TelvarenResultQueueActionConfigureState ConfiguredAction
	{
		get
		{
			if (this._pauseOrFreeze)
			{
				if (this._delaySeconds >= 0)
				{
					return TelvarenResultQueueActionConfigureState.Delay;
				}
				return TelvarenResultQueueActionConfigureState.Pause;
			}
			return TelvarenResultQueueActionConfigureState.None;
		}
	}
	public bool PauseOrFreeze
	{
		get
		{
			return this._pauseOrFreeze;
		}
		// Turning pausing off while paused runs the tick handler once, which unfreezes only if
		// exactly one timed pause is outstanding; the counter is then reset.
		set
		{
			if (this._pauseOrFreeze != value)
			{
				this._pauseOrFreeze = value;
				this.DisablePauseTimer();
				if (this._paused && !this._pauseOrFreeze)
				{
					this._pauseTimer_Tick(this, EventArgs.Empty);
				}
				this._pauseRequest = 0;
				this.SetRejectAction();
			}
		}
	}
	private bool AutoSaveEnabled
	{
		get
		{
			return this._autoSaveEnabled;
		}
		// Besides resetting the pause state and reject action, this starts or stops the one-second
		// status poll.
		set
		{
			if (this._autoSaveEnabled != value)
			{
				this._autoSaveEnabled = value;
				this.DisablePauseTimer();
				this._pauseRequest = 0;
				this.SetRejectAction();
				this._autoSaveUpdateTimer.Enabled = this._autoSaveEnabled;
			}
		}
	}
	public int DelaySeconds
	{
		get
		{
			return this._delaySeconds;
		}
		// Any change cancels a running countdown; a negative delay clears the paused flag without
		// raising PausedChanged.
		set
		{
			if (this._delaySeconds != value)
			{
				this.DisablePauseTimer();
				this._pauseRequest = 0;
				this._delaySeconds = value;
				if (this._delaySeconds < 0 && this._paused)
				{
					this._paused = false;
				}
			}
		}
	}
	public event EventHandler RequestRejectAction
	{
		add
		{
			EventHandler eventHandler = this.RequestRejectActionEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.RequestRejectActionEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler eventHandler = this.RequestRejectActionEvent;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.RequestRejectActionEvent, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}
	}
	public string RejectActionLabel
	{
		get
		{
			return null;
		}
	}
	/// <summary>
	/// Stops and releases both timers and detaches from the device queue; afterwards members that
	/// use the queue without a null check cannot be used.
	/// </summary>
	public void Dispose()
	{
		if (this._pauseTimer != null)
		{
			this._pauseTimer.Tick -= new EventHandler(this._pauseTimer_Tick);
			this._pauseTimer.Enabled = false;
			this._pauseRequest = 0;
			this._pauseTimer.Dispose();
			this._pauseTimer = null;
		}
		if (this._autoSaveUpdateTimer != null)
		{
			this._autoSaveUpdateTimer.Enabled = false;
			this._autoSaveUpdateTimer.Dispose();
			this._autoSaveUpdateTimer = null;
		}
		if (this._rq != null)
		{
			this._rq.ResultsQueueChanged -= new ResultsQueueChangedEventHandler(this.ResultsQueueChanged);
			this._rq = null;
		}
	}
	public TelvarenSystemEventTypes ResultTypesToAutoSave
	{
		get
		{
			if (!this._autoSaveEnabled)
			{
				return TelvarenSystemEventTypes.None;
			}
			return TelvarenSystemEventTypes.Error;
		}
		// Captures the caller's synchronization context and throws without one. Any value
		// containing Error enables auto-save, None disables it, and anything else is rejected.
		set
		{
			this._autoSaveContext = MySynchronizationContext.Current;
			if (this._autoSaveContext == null)
			{
				throw new NullReferenceException("SynchronizationContext.Current is null");
			}
			if ((value & TelvarenSystemEventTypes.Error) == TelvarenSystemEventTypes.Error)
			{
				this.AutoSaveEnabled = true;
				return;
			}
			if (value == TelvarenSystemEventTypes.None)
			{
				this.AutoSaveEnabled = false;
				return;
			}
			throw new NotSupportedException("Only TelvarenSystemEventTypes.Error supported");
		}
	}
	/// <summary>
	/// Scans from the newest slot backwards and returns the array position, not the slot id, of the
	/// newest status-2 slot, or -1.
	/// </summary>
	public int AutoSaveResultsIndex
	{
		get
		{
			this._rqStatus = this._rq.GetShortStatus();
			this._rq.GetStatus();
			for (int i = this._rqStatus.NumUsedSlots; i > 0; i--)
			{
				if (this._rqStatus.SlotStatus[i - 1] == 2)
				{
					return i - 1;
				}
			}
			return -1;
		}
	}
	/// <summary>
	/// Ends a save and restarts the status poll, then replays a parked request. With none parked,
	/// the queue unfreezes only when no timed pause is outstanding and the action is not Pause;
	/// with a Delay countdown still running the tick unfreezes later.
	/// </summary>
	public void SaveComplete()
	{
		this._autoSavePending = false;
		bool wasSaving = this._saving;
		this._saving = false;
		if (this._autoSaveUpdateTimer != null)
		{
			this._autoSaveUpdateTimer.Enabled = true;
		}
		switch (this._requestWhileSaving)
		{
		case -3:
			if (this._pauseRequest == 0 && this.ConfiguredAction != TelvarenResultQueueActionConfigureState.Pause)
			{
				this.UnfreezeQueue();
			}
			break;
		case -2:
			this.UnfreezeQueue();
			break;
		default:
			this.FreezeQueue(this._requestWhileSaving);
			break;
		}
		this._requestWhileSaving = -3;
		if (wasSaving && this.SavingChangedEvent != null)
		{
			this.SavingChangedEvent(this, EventArgs.Empty);
		}
	}
	public event CancelEventHandler AutoSaveAvailable
	{
		add
		{
			CancelEventHandler cancelEventHandler = this.AutoSaveEvent;
			CancelEventHandler cancelEventHandler2;
			do
			{
				cancelEventHandler2 = cancelEventHandler;
				CancelEventHandler value2 = (CancelEventHandler)Delegate.Combine(cancelEventHandler2, value);
				cancelEventHandler = Interlocked.CompareExchange<CancelEventHandler>(ref this.AutoSaveEvent, value2, cancelEventHandler2);
			}
			while (cancelEventHandler != cancelEventHandler2);
		}
		remove
		{
			CancelEventHandler cancelEventHandler = this.AutoSaveEvent;
			CancelEventHandler cancelEventHandler2;
			do
			{
				cancelEventHandler2 = cancelEventHandler;
				CancelEventHandler value2 = (CancelEventHandler)Delegate.Remove(cancelEventHandler2, value);
				cancelEventHandler = Interlocked.CompareExchange<CancelEventHandler>(ref this.AutoSaveEvent, value2, cancelEventHandler2);
			}
			while (cancelEventHandler != cancelEventHandler2);
		}
	}
	/// <summary>
	/// Restarts the status poll after an update was accepted, only when auto-save is on.
	/// </summary>
	public void AcceptUpdateIssued()
	{
		if (this._autoSaveEnabled)
		{
			this._autoSaveUpdateTimer.Enabled = true;
		}
	}
	/// <summary>
	/// Polls the device status while no save is pending, ignoring polling errors; when frozen it
	/// accepts the update on the camera, otherwise the poll timer is kept enabled.
	/// </summary>
	private void OnRequestStatusForAutoSave(object sender, EventArgs args)
	{
		if (this._rq != null)
		{
			try
			{
				if (!this._autoSavePending)
				{
					try
					{
						this._rq.RequestShortStatus();
					}
					catch
					{
					}
					if (this.IsFrozen)
					{
						this._inSight.GetInternalIsp().AcceptUpdate();
					}
					else
					{
						this._autoSaveUpdateTimer.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("SolmetorInSightResultsQueue.OnRequestStatusForAutoSave", ex);
			}
		}
	}
	}
}
