namespace Cognex.InSight {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using Cognex.Telvaren;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.InSight.Internal;




	/// <summary>
	/// Manages the marshaling of events from asynchronous threads to the main 
	/// application thread automagically.
	/// The event parameter objects passed between the two must be intended for such use.
	/// Use with caution!
	/// </summary>
	internal sealed class EventManager : MarshalByRefObject {

		/// <summary>
		/// Holds state data about an event type.
		/// </summary>
		[GuidAttribute("14756D16-44D6-44B5-993A-CD62E707EEEB")]
		public abstract class ManagedEvent {

			/// <summary>
			/// The event manager the event belongs to.
			/// </summary>
			protected EventManager mEventManager;

			/// <summary>
			/// Indicates whether or not the event is critical.
			/// </summary>
			protected bool mCritical;

			/// <summary>
			/// The most recent event, handed to us from the ProcessHelper, wrapped in a UiEventArgs.
			/// </summary>
			protected EventArgs mCurrentEventArgs;

			/// <summary>
			/// The name of the event.
			/// </summary>
			protected abstract string Name {
				get;
			}

			/// <summary>
			/// Removes and returns event data from the ManagedEvent queue.
			/// To be called by the event manager thread.
			/// </summary>
			public abstract EventArgs RemoveEvent();

			/// <summary>
			/// Removes all event data from the queue
			/// To be called by the event manager thread.
			/// </summary>
			public abstract void RemoveAllEvents();

			/// <summary>
			/// Returns true if the event is to be handled by the user.
			/// </summary>
			protected abstract bool IsEventSubscribed {
				get;
			}

			/// <summary>
			/// Handles a call from the event manager thread to be run on the main thread.
			/// </summary>
			/// <param name="e">Event parameter object.</param>
			protected abstract void DirectCall(EventArgs e);

			/// <summary>
			/// Handles a call from the event manager thread to be run on the main thread.
			/// </summary>
			/// <param name="invoker">Control to marshal call to.</param>
			/// <param name="e">Event parameter object.</param>
			protected abstract void InvokeCall(Control invoker, EventArgs e);
            static readonly object __onlyOneInvoke = new object();

            /// <summary>
            /// True if the event is critical (must arrive first).
            /// </summary>
			public bool IsCritical {
				get {
					return mCritical;
				}
			}

			protected ManagedEvent(EventManager eventManager, bool critical) {
				this.mEventManager = eventManager;
				this.mCritical = critical;
			}

			protected virtual void NotSubscribedAction() {
			}

			public void InvokeEvent(EventArgs e) {
				// This is stored before IsEventSubscribed is read, because some subclasses
				// (LoadCompleted) decide subscription from the current args.
				mCurrentEventArgs = e;
				if (IsEventSubscribed) {
					Control invoker = mEventManager.Invoker;

					if (invoker != null && invoker.InvokeRequired) {
						try {
                            // The static lock allows at most one marshaled invoke at a time across
                            // every managed event of every manager. The 1 ms sleep inside it gives
                            // other threads a turn between events.
                            lock (__onlyOneInvoke)
                            {
                                using (TelvarenTrace.Comm.Isp.Events.TraceBlock(Name))
                                {
                                    InvokeCall(invoker, e);
                                }
                                // Give the processor a chance to run
                                System.Threading.Thread.Sleep(1);
                            }
						}
						catch (ObjectDisposedException) { }
					} else {
						// There is no invoker, or the caller is already on the UI thread, so the
						// handler runs on the current thread.
						DirectCall(e);
					}
				}
				else {
					NotSubscribedAction();
				}
			}
		}

		/// <summary>
		/// Holds state data about an event type.
		/// </summary>
		[GuidAttribute("E5AC822A-1B13-47B1-9010-F4678592736B")]
		public abstract class CachedManagedEvent : ManagedEvent {

			EventArgs mEvent;

			protected abstract override string Name { get; }

			public CachedManagedEvent(EventManager eventManager) : base(eventManager, false) {}

			public CachedManagedEvent(EventManager eventManager, bool critical) : base(eventManager, critical) { }
		
			public void AddEvent() {
				lock (mEventManager) {
					if (TelvarenTrace.Comm.Isp.Events.Enabled) {
						TelvarenTrace.Comm.Isp.Events.TraceMessage(Name);
					}

					// A cached event keeps only the latest value. Repeated adds before delivery
					// collapse into one delivery, while the trigger counters still go up once per
					// add.
					mEvent = EventArgs.Empty;

					if (mCritical) {
						mEventManager.TriggerCriticalEvent();
					} else {
						mEventManager.TriggerAnyEvent();
					}
				}
			}

			public void AddEvent(EventArgs args) {
				lock (mEventManager) {
					if (TelvarenTrace.Comm.Isp.Events.Enabled) {
						TelvarenTrace.Comm.Isp.Events.TraceMessage(Name);
					}

					mEvent = args;

					if (mCritical) {
						mEventManager.TriggerCriticalEvent();
					} else {
						mEventManager.TriggerAnyEvent();
					}
				}
			}

			/// <summary>
			/// Called under the manager lock from HandleEvents. It returns the value once and then
			/// null, which ends the drain loop.
			/// </summary>
			public override EventArgs RemoveEvent() {
				EventArgs e = mEvent;
				mEvent = null;
				return e;
			}

			public override void RemoveAllEvents() {
				mEvent = null;
			}
		}
	
		/// <summary>
		/// Holds state data about an event type.
		/// </summary>
		[GuidAttribute("BAB8128B-9979-4CA4-902D-1423FB5C6CB5")]
		public abstract class QueuedManagedEvent : ManagedEvent {

			protected abstract override string Name { get; }

			readonly Queue mEvents = new Queue();

			public QueuedManagedEvent(EventManager eventManager) : base(eventManager, false) { }

			public QueuedManagedEvent(EventManager eventManager, bool critical) : base(eventManager, critical) { }

			public virtual void AddEvent(EventArgs args) {
				lock (mEventManager) {
					if (TelvarenTrace.Comm.Isp.Events.Enabled) {
						TelvarenTrace.Comm.Isp.Events.TraceMessage(Name + " " + mEvents.Count.ToString());
					}

					mEvents.Enqueue(args);
					if (mCritical) {
						mEventManager.TriggerCriticalEvent();
					} else {
						mEventManager.TriggerAnyEvent();
					}
				}
			}

			public void AddEvent() {
				lock (mEventManager) {
					if (TelvarenTrace.Comm.Isp.Events.Enabled) {
						TelvarenTrace.Comm.Isp.Events.TraceMessage(Name);
					}

					mEvents.Enqueue(EventArgs.Empty);
					if (mCritical) {
						mEventManager.TriggerCriticalEvent();
					} else {
						mEventManager.TriggerAnyEvent();
					}
				}
			}

			/// <summary>
			/// This returns null when the queue is empty, and the caller treats null as the end of
			/// the queue. A null enqueued through AddEvent(args) would therefore cut a drain short.
			/// </summary>
			public override EventArgs RemoveEvent() {
				if (mEvents.Count > 0) {
					return (EventArgs)mEvents.Dequeue();
				}

				return null;
			}

			public override void RemoveAllEvents() {
				mEvents.Clear();
			}
		}

		[GuidAttribute("38861573-445E-41B6-A0F4-F37765110AE5")]
		public class ResultsChangedManagedEvent : CachedManagedEvent {

			protected override string Name {
				get {
					return "ResultsChanged";
				}
			}

			public ResultsChangedManagedEvent(EventManager eventManager) : base(eventManager) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.IsResultsChangedSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new SolmetorInternalEventHandler(mEventManager.InSight.HandleResultsChanged),
					new object[] { mEventManager.InSight, (SolmetorInternalEventArgs)e });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.HandleResultsChanged(mEventManager.InSight, (SolmetorInternalEventArgs)e);
			}

			/// <summary>
			/// Even with no subscriber, the exposed results must be updated. The queue-empty signal
			/// is reset and the thread sleeps 100 ms, which slows the producer when nobody consumes
			/// results, unless events are blocked or an external caller controls throttling.
			/// </summary>
			protected override void NotSubscribedAction() {
								// we still need to update the exposed results even if we're not handling the event.
				mEventManager.InSight.GetInternalIsp().UpdateExposedResults();
                
				if (!mEventManager.EventsBlocked && !mEventManager.ExternalThrottling) {
					mEventManager.ResetMsgQueueEmpty();
					Thread.Sleep(100);
				}
			}
		}

		[GuidAttribute("123EBEE8-56A4-4827-8532-AC51F3563181")]
		public class ResultsQueueStatusChangedManagedEvent : CachedManagedEvent {

			protected override string Name {
				get {
					return "ResultsQueueStatusChanged";
				}
			}

			public ResultsQueueStatusChangedManagedEvent(EventManager eventManager) : base(eventManager) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.GetInternalIsp().IsResultsQueueStatusChangedSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new IspMessageEventHandler(mEventManager.InSight.GetInternalIsp().HandleResultsQueueStatusChanged),
					new object[] { mEventManager.InSight.GetInternalIsp(), (IspMessageEventArgs)e });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.GetInternalIsp().HandleResultsQueueStatusChanged(mEventManager.InSight.GetInternalIsp(), (IspMessageEventArgs)e);
			}
		}

		[GuidAttribute("7C292E1F-6123-4758-9834-01D51D6EF156")]
		public class StateChangedManagedEvent : CachedManagedEvent {

			protected override string Name {
				get {
					return "StateChanged";
				}
			}

			public StateChangedManagedEvent(EventManager eventManager) : base(eventManager) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.IsStateChangedSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new SolmetorStateChangedEventHandler(mEventManager.InSight.HandleStateChanged),
					new object[] { mEventManager.InSight, (SolmetorStateChangedEventArgs)e });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.HandleStateChanged(mEventManager.InSight, (SolmetorStateChangedEventArgs)e);
			}
			
		}

		[GuidAttribute("D3280A15-DB68-4ADE-B263-6669042AEC58")]
		public class LiveAcquisitionChangedManagedEvent : CachedManagedEvent {

			protected override string Name {
				get {
					return "LiveAcquisitionChanged";
				}
			}

			public LiveAcquisitionChangedManagedEvent(EventManager eventManager) : base(eventManager) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.IsLiveAcquisitionChangedSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new EventHandler(mEventManager.InSight.HandleLiveAcquisitionChanged),
					new object[] { mEventManager.InSight, EventArgs.Empty });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.HandleLiveAcquisitionChanged(mEventManager.InSight, EventArgs.Empty);
			}
		}

		[GuidAttribute("3E7C4F3F-AF0D-40BC-9DB1-E2320902C7A9")]
		public class SensorChangedManagedEvent : CachedManagedEvent {

			protected override string Name {
				get {
					return "SensorChanged";
				}
			}

			public SensorChangedManagedEvent(EventManager eventManager) : base(eventManager) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.IsSensorChangedSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new EventHandler(mEventManager.InSight.HandleSensorChanged),
					new object[] { mEventManager.InSight, EventArgs.Empty });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.HandleSensorChanged(mEventManager.InSight, EventArgs.Empty);
			}
		}

		public class TestRunChangedManagedEvent : CachedManagedEvent {

			protected override string Name {
				get {
					return "TestRunChanged";
				}
			}

			public TestRunChangedManagedEvent(EventManager eventManager) : base(eventManager) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.GetInternalIsp().IsTestRunChangedSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new EventHandler(mEventManager.InSight.GetInternalIsp().HandleTestRunChanged),
					new object[] { mEventManager.InSight, EventArgs.Empty });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.GetInternalIsp().HandleTestRunChanged(mEventManager.InSight, EventArgs.Empty);
			}
		}

		public class EditGraphicRequestedManagedEvent : QueuedManagedEvent {

			protected override string Name {
				get {
					return "EditGraphicRequested";
				}
			}

			public EditGraphicRequestedManagedEvent(EventManager eventManager) : base(eventManager) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.GetInternalIsp().IsEditGraphicRequestedSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new EditGraphicRequestedHandler(mEventManager.InSight.GetInternalIsp().HandleEditGraphicRequested),
					new object[] { mEventManager.InSight, (EditGraphicRequestedEventArg)e });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.GetInternalIsp().HandleEditGraphicRequested(mEventManager.InSight, (EditGraphicRequestedEventArg)e);
			}
		}

		[GuidAttribute("C0CDA59A-46F1-4B27-92A8-6359FFCC93C3")]
		public class LoadCompletedManagedEvent : QueuedManagedEvent {

			protected override string Name {
				get {
					return "LoadCompleted";
				}
			}

			public LoadCompletedManagedEvent(EventManager eventManager) : base(eventManager, true) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.IsLoadCompletedSubscribed((SolmetorLoadCompletedEventArgs)mCurrentEventArgs);
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new SolmetorLoadCompletedEventHandler(mEventManager.InSight.HandleLoadCompleted),
					new object[] { mEventManager.InSight, (SolmetorLoadCompletedEventArgs)e });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.HandleLoadCompleted(mEventManager.InSight, (SolmetorLoadCompletedEventArgs)e);
			}
			
		}

		[GuidAttribute("CD960F4A-88E2-4793-A4A6-0ACD65A568FF")]
		public class SaveCompletedManagedEvent : QueuedManagedEvent {

			protected override string Name {
				get {
					return "SaveCompleted";
				}
			}

			public SaveCompletedManagedEvent(EventManager eventManager) : base(eventManager) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.IsSaveCompletedSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new SolmetorSaveCompletedEventHandler(mEventManager.InSight.HandleSaveCompleted),
					new object[] { mEventManager.InSight, (SolmetorSaveCompletedEventArgs)e });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.HandleSaveCompleted(mEventManager.InSight, (SolmetorSaveCompletedEventArgs)e);
			}
		}

		[GuidAttribute("49832C4B-7B0D-492D-9B4A-79795B5E0D7C")]
		public class InSightMessageManagedEvent : QueuedManagedEvent {

			protected override string Name {
				get {
					return "InSightMessage";
				}
			}

			public InSightMessageManagedEvent(EventManager eventManager) : base(eventManager, true) { }

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.IsInSightMessageSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new SolmetorInSightMessageEventHandler(mEventManager.InSight.HandleInSightMessage),
					new object[] { mEventManager.InSight, (SolmetorInSightMessageEventArgs)e });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.HandleInSightMessage(mEventManager.InSight, (SolmetorInSightMessageEventArgs)e);
			}
			
		}

		[GuidAttribute("532109A2-E832-4FCA-A624-EDF2881151B7")]
		public class IspMessageManagedEvent : QueuedManagedEvent {

			protected override string Name {
				get {
					return "IspMessage";
				}
			}

			public IspMessageManagedEvent(EventManager eventManager) : base(eventManager, true) { }

			public override void AddEvent(EventArgs args) {
				// Messages whose type is listed in IspMessagesToStore go to the stored list
				// instead of the event queue. They are then picked up by GetAndClearStoredMessages
				// and never fired as events.
				if (mEventManager.StoreIspMessage(args)) {
					// skip inherited functionality and do not add event to queue
					return;
				}
				base.AddEvent(args);
			}

			protected override bool IsEventSubscribed {
				get {
					return mEventManager.InSight.GetInternalIsp().IsIspMessageSubscribed;
				}
			}

			protected override void InvokeCall(Control invoker, EventArgs e) {
				invoker.Invoke(new IspMessageEventHandler(mEventManager.InSight.GetInternalIsp().HandleIspMessage),
					new object[] { mEventManager.InSight.GetInternalIsp(), (IspMessageEventArgs)e });
			}

			protected override void DirectCall(EventArgs e) {
				mEventManager.InSight.GetInternalIsp().HandleIspMessage(mEventManager.InSight.GetInternalIsp(), (IspMessageEventArgs)e);
			}
		}
			
		readonly SolmetorInSight mInSight;
		Thread mEventThread;
		readonly AutoResetEvent mEventThreadAction;
		readonly ManualResetEvent mMsgQueueEmpty;
		int mCriticalAction;
		int mAnyAction;
		volatile bool mTimeToStop;
		int mBlockEvents;
		readonly ManagedEvent[] mManagedEvents;
		readonly ResultsChangedManagedEvent mResultsChanged;
		readonly StateChangedManagedEvent mStateChanged;
		readonly LiveAcquisitionChangedManagedEvent mLiveAcquisitionChanged;
		readonly SensorChangedManagedEvent mSensorChanged;
		readonly LoadCompletedManagedEvent mLoadCompleted;
		readonly SaveCompletedManagedEvent mSaveCompleted;
		readonly InSightMessageManagedEvent mInSightMessage;
		readonly IspMessageManagedEvent mIspMessage;
		readonly ResultsQueueStatusChangedManagedEvent mResultsQueueStatusChanged;
		readonly TestRunChangedManagedEvent mTestRunChanged;
		readonly EditGraphicRequestedManagedEvent mEditGraphicRequested;
		readonly SolmetorIspResourceHandler mResourceHandler;
		bool mForceThrottling;						// when set the event manager will throttle itself
		bool mExternalThrottling;					// when set a client will control the throttling
		bool mRemoveAllEvents;
		private List<IspMessageEventArgs> _storedIspMessages;
		private IspMsgType[] _ispMessagesToStore;

		/// <summary>
		/// Returns a refernce to the owning SolmetorInSight
		/// </summary>
		public SolmetorInSight InSight {
			get { return mInSight; }
		}

		/// <summary>
		/// Indicates whether the event managing thread should stop.
		/// </summary>
		public bool TimeToStop {
			get { return mTimeToStop; }
		}

		/// <summary>
		/// Manages ResultsChanged events
		/// </summary>
		public ResultsChangedManagedEvent ResultsChanged {
			get { return mResultsChanged; }
		}


		/// <summary>
		/// Manages StateChanged events
		/// </summary>
		public StateChangedManagedEvent StateChanged {
			get { return mStateChanged; }
		}

		/// <summary>
		/// Manages LiveAcquisitionChanged events
		/// </summary>
		public LiveAcquisitionChangedManagedEvent LiveAcquisitionChanged {
			get { return mLiveAcquisitionChanged; }
		}

		/// <summary>
		/// Manages SensorChanged events
		/// </summary>
		public SensorChangedManagedEvent SensorChanged {
			get { return mSensorChanged; }
		}

		/// <summary>
		/// Manages LoadCompleted events
		/// </summary>
		public LoadCompletedManagedEvent LoadCompleted {
			get { return mLoadCompleted; }
		}

		/// <summary>
		/// Manages SaveCompleted events
		/// </summary>
		public SaveCompletedManagedEvent SaveCompleted {
			get { return mSaveCompleted; }
		}

		/// <summary>
		/// Manages InSightMessage events
		/// </summary>
		public InSightMessageManagedEvent InSightMessage {
			get { return mInSightMessage; }
		}

		/// <summary>
		/// Manages IspMessage events
		/// </summary>
		public IspMessageManagedEvent IspMessage {
			get { return mIspMessage; }
		}

		/// <summary>
		/// Manage ResultsQueueStatusChanged events
		/// </summary>
		public ResultsQueueStatusChangedManagedEvent ResultsQueueStatusChanged {
			get { return mResultsQueueStatusChanged; }
		}

		/// <summary>
		/// Manages TestRunChanged events
		/// </summary>
		public TestRunChangedManagedEvent TestRunChanged {
			get { return mTestRunChanged; }
		}

		/// <summary>
		/// Manages EditGraphicRequested events
		/// </summary>
		public EditGraphicRequestedManagedEvent EditGraphicRequested {
			get { return mEditGraphicRequested; }
		}

		/// <summary>
		/// Manage Resource events
		/// </summary>
		internal SolmetorIspResourceHandler ResourceHandler {
			get { return mResourceHandler; }
		}

		/// <summary>
		/// Cleared when the event thread has finished.
		/// </summary>
		private bool mStillAlive = true;

		/// <summary>
		/// Constructs an EventManager.
		/// </summary>
		public EventManager(SolmetorInSight insight) {
			mInSight = insight;

			mResultsChanged = new ResultsChangedManagedEvent(this);
			mStateChanged = new StateChangedManagedEvent(this);
			mLiveAcquisitionChanged = new LiveAcquisitionChangedManagedEvent(this);
			mSensorChanged = new SensorChangedManagedEvent(this);
			mLoadCompleted = new LoadCompletedManagedEvent(this);
			mSaveCompleted = new SaveCompletedManagedEvent(this);
			mInSightMessage = new InSightMessageManagedEvent(this);
			mIspMessage = new IspMessageManagedEvent(this);
			mResultsQueueStatusChanged = new ResultsQueueStatusChangedManagedEvent(this);
			mTestRunChanged = new TestRunChangedManagedEvent(this);
			mEditGraphicRequested = new EditGraphicRequestedManagedEvent(this);

			mResourceHandler = new SolmetorIspResourceHandler(this, insight.GetInternalIsp());


			// This order sets the delivery order within each pass: results first, saves and
			// resources last.
			mManagedEvents = new ManagedEvent[] {
				mResultsChanged,
				mResultsQueueStatusChanged,
				mStateChanged,
				mLiveAcquisitionChanged,
				mSensorChanged,
				mTestRunChanged,
				mInSightMessage,
				mIspMessage,
				mEditGraphicRequested,
				mLoadCompleted,
				mSaveCompleted,
				mResourceHandler
			};

			mEventThread = new Thread(new ThreadStart(EventThread));
			mEventThread.IsBackground = true;
			mEventThread.Name = "EventManager";
			// It starts signalled, so waiters on EventThreadNotBusy do not block before any event
			// arrives.
			mMsgQueueEmpty = new ManualResetEvent(true);
			mEventThreadAction = new AutoResetEvent(false);
			mEventThread.Priority = ThreadPriority.Highest;
			mEventThread.Start();
		}

		/// <summary>
		/// The (main thread) control used for marshaling events to the main thread.
		/// </summary>
		public Control Invoker {
			get { return OrphanControl.MainControl; }
		}

		SynchronizationContext MainThreadContext
		{
			get { return mInSight.MainThreadContext; }
		}

		/// <summary>
		/// Stops the event manager thread.
		/// Call this on the main thread during shutdown to avoid orphaning the ManagedEvents.
		/// </summary>
		public void StopThread() {
			if (!mTimeToStop) {
				mTimeToStop = true;
				mEventThreadAction.Set();
			}
		}

		/// <summary>
		/// Returns a synchronization object which is set when the event manager queue is empty.
		/// Try to avoid using this if you can.
		/// </summary>
		public ManualResetEvent EventThreadNotBusy { get { return mMsgQueueEmpty; } }
		
		/// <summary>
		/// Returns true if the event thread is still running.
		/// </summary>
		public bool StillAlive {
			get {
				return mStillAlive;
			}
		}

		/// <summary>
		/// Blocks the events from being marshaled to the main thread.
		/// One unblock call must be made for every call to BlockEvents.
		/// </summary>
		public void BlockEvents() {
			// While any block is held, the empty signal is forced to set, so waiters do not hang
			// on events that will not be delivered.
			lock (this) {
				mBlockEvents++;
				// if we're blocking events we don't want to block the IDE.
				mMsgQueueEmpty.Set();
			}
		}

		/// <summary>
		/// Unblock a blocked queue.
		/// </summary>
		public void UnblockEvents() {
			UnblockEvents(true);
		}

		/// <summary>
		/// Returns true if there are blocks on the events being marshaled.
		/// </summary>
		public bool EventsBlocked {
			get { return mBlockEvents > 0; }
		}

		/// <summary>
		/// Forces the event thread to throttle its brain a bit.
		/// </summary>
		public bool ForceThrottling {
			get {
				return mForceThrottling;
			}
			set
			{
				if (mForceThrottling != value) {
					mForceThrottling = value;
					// Turning off self-throttling releases waiters, unless an external client is
					// throttling.
					if (!mForceThrottling && !mExternalThrottling) {
						mMsgQueueEmpty.Set();
					}
				}
			}
		}

		/// <summary>
		/// Lets a client control the throttling of the event thread.
		/// </summary>
		public bool ExternalThrottling {
			get {
				return mExternalThrottling;
			}
			set {
				mExternalThrottling = value;
			}
		}

		/// <summary>
		/// Gets whether the GUI paces the results by telling when it is ready (a client controls the throttling).
		/// </summary>
		public bool UsingGuiReadyThrottling {
			get {
				return mExternalThrottling;
			}
		}

		/// <summary>
		/// Used for SolmetorDiscoveredDevice which may be used without being connected.
		/// </summary>
		public void ExternalResetMsgQueueEmpty() {
			lock (this) {
				if (mBlockEvents > 0) {
					mMsgQueueEmpty.Set();
				} else {
					mMsgQueueEmpty.Reset();
				}
			}
		}

		/// <summary>
		/// Used for SolmetorDiscoveredDevice which may be used without being connected.
		/// </summary>
		public void ExternalSetMsgQueueEmpty() {
			mMsgQueueEmpty.Set();
		}

		/// <summary>
		/// Unblock the marshaling of events
		/// </summary>
		/// <param name="fireEvents">Whether or not we want the events fired that are pending.</param>
		public void UnblockEvents(bool fireEvents) {
			lock (this) {
				// Only the last unblock (1 to 0) matters. With fireEvents it wakes the thread to
				// deliver what is pending; without it, it discards every pending event first.
				// Extra unblocks at zero are ignored.
				if (mBlockEvents == 1) {
					if (fireEvents) {
						mBlockEvents--;
						mEventThreadAction.Set();
					} else {
						foreach (ManagedEvent mgdEvt in mManagedEvents) {
							mgdEvt.RemoveAllEvents();
						}
						mBlockEvents--;
					}
				} else if (mBlockEvents > 0) {
					mBlockEvents--;
				}
			}
		}

		/// <summary>
		/// Signal the event manager that critical events have been fired.
		/// </summary>
		public void TriggerCriticalEvent() {
			lock (this) {
				mCriticalAction++;
			}
			ResetMsgQueueEmpty();
			mEventThreadAction.Set();
			// cede a teensy bit of CPU time here to allow the queue to build up
			Thread.Sleep(1);
		}

		/// <summary>
		/// Signal the event manager that events have been fired.
		/// </summary>
		public void TriggerAnyEvent() {
			int blockEvents;
			lock (this) {
				mAnyAction++;
				blockEvents = mBlockEvents;
			}
			// While events are blocked, non-critical triggers only count up; they do not wake the
			// thread or reset the empty signal.
			if (blockEvents <= 0) {
				ResetMsgQueueEmpty();
				mEventThreadAction.Set();
			}
		}

		/// <summary>
		/// Fires the OnStateChanged event immediately and synchronously (i.e. not deferring
		/// the event to the event manager queue to marshal to the main thread) and removes
		/// all pending events from mManagedEvents.
		/// </summary>
		/// <remarks>
		/// Ideally this should only be a one time operation, but under some conditions it may
		/// be useful to call this repeatedly if we reconnect a sensor that has outstanding 
		/// state changes that really would be mask changes. 
		/// i.e. We set a master mask (S2 doesn't support pause,
		/// so the only state changes that are trigger based are the mask levels set on the sensor
		/// before we stopped listening.
		/// </remarks>
		/// <param name="e"></param>
		public void FireImmediateStateChanged(SolmetorStateChangedEventArgs e) {
			// Pending events are discarded first, so stale state changes cannot arrive after this
			// immediate one. Send blocks until the handler has run on the main thread.
			RemoveAllEvents();
			try {
                MainThreadContext.Send(o => {
                    try {
                        mInSight.HandleStateChanged(mInSight, e);
                    } catch (Exception ex) {
                        TelvarenTrace.Comm.Isp.Error.TraceMessage("InSight.HandleStateChanged: " + ex.Message);
                    }
                }, null);
			} catch (Exception e1) {
				TelvarenTrace.Comm.Isp.Error.TraceMessage("FireImmediateStateChanged: " + e1.Message);
			}
		}

		/// <summary>
		/// Removes all pending events from mManagedEvents.
		/// NOTE: RemoveAllEvents is problematic, because we can't just clear the
		/// queues independently as this could be interrupted by the event
		/// thread handling events.  Therefore we set a flag here
		/// to have InternalRemoveAllEvents done in our own
		/// thread.
		/// </summary>
		public  void RemoveAllEvents() {
			// This only sets a flag; the clear happens later on the event thread. Events added
			// before it acts may still be delivered.
			mRemoveAllEvents = true;
		}

		private void InternalRemoveAllEvents() {
			foreach (ManagedEvent mgdEvt in mManagedEvents) {
				mgdEvt.RemoveAllEvents();
			}
		}

		/// <summary>
		/// Fires/immediately runs the OnSaveCompleted event handler
		/// if it has been set - very lame because it is not event driven.
		/// Just to get it out of the queue.
		/// </summary>
		public void FireImmediateSaveCompleted(bool success) {
			try {
                MainThreadContext.Send(o => {
                    try {
                        mInSight.HandleSaveCompleted(mInSight, new SolmetorSaveCompletedEventArgs(success));
                    } catch (Exception ex) {
                        TelvarenTrace.Comm.Isp.Error.TraceMessage("InSight.HandleSaveCompleted: " + ex.Message);
                    }
                }, null);
			} catch (Exception e) {
				TelvarenTrace.Comm.Isp.Error.TraceMessage("FireImmediateSaveCompleted: " + e.Message);
			}
		}

		/// <summary>
		/// Get list of recently received ISP Messages such as ResultsQueueStatus and MemoryUsage.
		/// List is cleared after the call.
		/// </summary>
		/// <returns></returns>
		public List<IspMessageEventArgs> GetAndClearStoredMessages() {
			if (_storedIspMessages != null) {
				List<IspMessageEventArgs> temp;

				// The list is swapped rather than copied, so the caller owns the returned list and
				// new messages go to a fresh one.
				lock (_storedIspMessages) {
					temp = _storedIspMessages;
					_storedIspMessages = new List<IspMessageEventArgs>();
				}
				return temp;
				
			} else {
				return new List<IspMessageEventArgs>();
			}
		}

		internal bool StoreIspMessage(System.EventArgs args) {
			if ((_ispMessagesToStore != null) 
				&& (_ispMessagesToStore.Length > 0)
				&& (args is IspMessageEventArgs)) {

				IspMessageEventArgs ispArgs = (IspMessageEventArgs)args;

				for (int i = 0; i < _ispMessagesToStore.Length; i++) {
					if (ispArgs.Type == _ispMessagesToStore[i]) {
						// The list is created lazily on the first stored message. Until then,
						// getters return a new empty list.
						if (_storedIspMessages == null) {
							_storedIspMessages = new List<IspMessageEventArgs>();
						}

						lock (_storedIspMessages) {
							// store Isp msg
							_storedIspMessages.Add(ispArgs);
							return true;
						}
					}
				}
			}
			// do not store a message.  
			return false;
		}

		public IspMsgType[] IspMessagesToStore {
			get {
				return _ispMessagesToStore;
			}
			set {
				_ispMessagesToStore = value;
			}
		}

		/// <summary>
		/// The event manager thread.
		/// </summary>
		void EventThread() {
			using (TelvarenTrace.TraceThread()) {
				// cache this because we're going to need it a bunch
				Control invoker = Invoker;

				try {
					Queue eventQueue = new Queue();

					while (true) {
						// Auto-reset event: one Set wakes one pass of the loop, even if several
						// triggers arrived before it. The inner do-loop then drains the counters,
						// so no trigger is lost while the thread was busy.
						mEventThreadAction.WaitOne();
						if (mTimeToStop) {
							break;
						}

						// performance counter: this counted timer will fire as long
						// as the timer is alive.  We must make sure it is restarted (re-created)
						// after counting occurs. (see LogPeriodicPerformanceCounts())
						// in TelvarenApplication
						using (SolmetorCommunicationCounters.EventManager.Timing()) {
							try {
								// The block count is read once per wake. If events are blocked,
								// only critical actions are taken this pass; pending non-critical
								// counts stay in mAnyAction until an unblock sets
								// mEventThreadAction again.
								int blockEvents = mBlockEvents;
								bool doCritical;
								bool doAny;
								// Each pass takes at most one critical and one non-critical count
								// and then sweeps every managed event. For example, three
								// TriggerAnyEvent calls give three passes, and the later passes
								// usually find the queues already empty.
								do {
									doCritical = false;
									doAny = false;
									bool blocked = false;

									lock (this) {
										if (mTimeToStop) {
											break;
										}
										if (mCriticalAction > 0) {
											mCriticalAction--;
											doCritical = true;
										}
										if ((mAnyAction > 0) && (blockEvents == 0)) {
											mAnyAction--;
											doAny = true;
										}
									}

									if (doCritical || doAny) {
										HandleEvents(eventQueue, doCritical, doAny);
									}

									// A requested clear is honoured only here, on this thread, so
									// it never races with HandleEvents pulling from the same
									// queues. After clearing, the loop stops even if counters
									// remain; they are consumed on the next wake.
									if (mRemoveAllEvents) {
										InternalRemoveAllEvents();
										mRemoveAllEvents = false;
										break;
									}

								} while (doCritical || doAny);
							} finally {

								// mMsgQueueEmpty is signalled after every drain unless throttling
								// is on. Under throttling it stays reset until ForceThrottling is
								// turned off or an external caller sets it.
								if (!mForceThrottling && !mExternalThrottling) {
									mMsgQueueEmpty.Set();
								}
							}
						}
					}
				} catch (Exception e) {
					// An exception raised while stopping is expected and is not logged. Any other
					// exception ends the thread for good, and StillAlive then becomes false.
					if (!mTimeToStop) {
						TelvarenApplication.LogCriticalException("InSight.EventManager.EventThread", e);
					}
				}

				// For some reason, the control isn't cleaned up on shutdown unless
				// I add a finalizer to the InSight class, Dispose it here or use threadpool threads.
				mStillAlive = false;
				// The invoker control is disposed on the main thread through the context. A
				// control whose Tag is set is left alone; there is none while no application
				// has set its main control.
				if (invoker != null && !invoker.IsDisposed) {
					MainThreadContext.Post(o => {
                            Control c = (o as Control);
                            if (c != null && c.Tag == null)
                                c.Dispose();
                        }, invoker);
				}
			}
		}

		internal void ResetMsgQueueEmpty() {
			lock (this) {
				// While blocked, the signal is kept set. Under external throttling it is left
				// untouched, so the client alone decides it.
				if (mBlockEvents > 0) {
					mMsgQueueEmpty.Set();
				} else {
					if (mExternalThrottling) {
						// if externally throttled, don't mess with the hands.
						return;
					}
					mMsgQueueEmpty.Reset();
				}
			}
		}

		/// <summary>
		/// Handles events in the event manager thread.
		/// </summary>
		/// <param name="eventQueue"></param>
		/// <param name="doCritical"></param>
		/// <param name="doAny"></param>
		private void HandleEvents(Queue eventQueue, bool doCritical, bool doAny) {
			foreach (ManagedEvent me in mManagedEvents) {
				if (mRemoveAllEvents) {
					break;
				}
				// Critical events are handled whenever doCritical is set, even while events are
				// blocked. Non-critical ones are handled only when doAny is set. The array order
				// set in the constructor is the delivery order within one pass.
				if ((me.IsCritical && doCritical != false) || doAny) {
					eventQueue.Clear();
					// The queue is emptied under the manager lock, the same lock AddEvent takes,
					// so a producer cannot enqueue halfway through. The handlers are then called
					// outside the lock, so producers are not stalled by UI work.
					lock (this) { // Pull out all the gathered events.
						while (true) {
							EventArgs e = me.RemoveEvent();
							if (e == null) {
								break;
							}
							eventQueue.Enqueue(e);
						}
					}
					// Handle each event that was fired.
					foreach (EventArgs evt in eventQueue) {
						// A clear requested during delivery drops the rest of this batch at once.
						// The outer loop then carries out the actual clear.
						if (mRemoveAllEvents) {
							return;
						}
						if (!mTimeToStop) {
							me.InvokeEvent(evt);
						}
					}
				}
			}
		}
	}
}
