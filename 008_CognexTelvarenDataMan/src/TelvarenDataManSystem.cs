/*
 * Wraps one networked code reader, reached through DataManSystem, as a Telvaren vision system. It
 * turns the reader's result, image, graphic, statistics and DMCC-response events into
 * TelvarenDataManResult objects, which become the current result, filmstrip entries and history
 * lines. A trigger completes only after its XML result has built a ResultItem list and then image,
 * graphic and changed statistics have all arrived; when images are not shown, statistics alone are
 * enough, and burst mode fills several items in turn. A reconnect thread watches
 * _screenData._initSystem and polls trigger settings, while a live thread requests one live image
 * at a time. Filmstrip flags (Frozen, Paused, Saving) change under a lock on _filmstrip, and
 * outgoing events pass through a TelvarenEventNotifier instead of being invoked directly.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.DataMan.SDK;
using Cognex.DataMan.SDK.Events;
using Cognex.DataMan.SDK.Imaging;

namespace Cognex.Telvaren.DataMan
{
	/// <summary>
	/// Every instance adds itself to the static __systems list in its constructor and leaves it in
	/// Dispose. The number of filmstrip-enabled instances in that list decides how many filmstrip
	/// items each one may keep.
	/// </summary>
	internal class TelvarenDataManSystem : TelvarenVisionSystemBase, ITelvarenSystem, IDisposable, ITelvarenComponent, ITelvarenNamedItem, ITelvarenServiceProvider, ITelvarenConnectable,
		ITelvarenLiveAcquisitionService, ITelvarenManualTriggerService, ITelvarenSoftwareTriggerService, ITelvarenViewService, ITelvarenToolResultService,
		ITelvarenComponentConfigurationWithNotifyService, ITelvarenComponentConfigurationService, ITelvarenUpdateControl, ITelvarenImageConfigureService,
		ITelvarenResultsQueueEditService, ITelvarenResultsQueueService, ITelvarenResultsQueueRejectActionServiceEx, ITelvarenResultsQueueRejectActionService,
		ITelvarenResultsQueueAutoSaveService, ITelvarenChangeJobServiceWithLocation, ITelvarenChangeJobService, ITelvarenSaveJobService, ITelvarenDeleteJobService
	{
		/// <summary>
		/// SaveJob refuses to create a new local job once GetJobNames reports this many files.
		/// Overwriting an existing name does not count, and neither does saving to USB.
		/// </summary>
		const int _MaxNumLocalFiles = 10;
		/// <summary>
		/// Together with _MaxTotalFilmstripItems this sets the shared cap: UpdateAllFilmstrips
		/// gives each system min(10, 90 / enabledCount) items. So 12 filmstrip-enabled systems get
		/// 7 each (90 / 12 = 7 in integer division), and 9 or fewer get 10.
		/// </summary>
		const int _MaxIndividualFilmstripItems = 10;
		const int _MaxTotalFilmstripItems = 90;
		
		/// <summary>
		/// Sentinels for _requestWhileSaving, read by SaveComplete. _noRequestWhileSaving means
		/// nothing was asked during a save, _unfreezeAfterSave means unfreeze once the save ends,
		/// and any other value is a results index to freeze on.
		/// </summary>
		private const int _noRequestWhileSaving = (-3);
		private const int _unfreezeAfterSave = (-2);

		private string _address;
		private string _password;

		private DataManSystem _theSystem;
		/// <summary>
		/// Holds the newest live, previous or trigger result. Result falls back to it unless the
		/// filmstrip is frozen, paused or saving with a valid _filmstripIndex.
		/// </summary>
		private TelvarenReferenceHandle<TelvarenDataManResult> _lastResult;
		/// <summary>
		/// Every RaiseEvent goes through this notifier; Dispose sets it to null, after which
		/// SignalEvent drops events.
		/// </summary>
		private TelvarenEventNotifier _invoker;
        /// <summary>
        /// Settings and state shared with the settings screen. The constructor points its
        /// _theSystem at the same DataManSystem and its _startInitSystem callback at
        /// StartInitSystem.
        /// </summary>
        private TelvarenDataManScreenData _screenData = new TelvarenDataManScreenData();
		
		private bool _goodRead = false;
		private bool _validRead = false;
        private Bitmap _lastBitmap = null;
		private string _lastReadString = string.Empty;
        private string _lastResultDisplayed = string.Empty;
        private List<ITelvarenGraphic> _lastGraphics = new List<ITelvarenGraphic>();
        /// <summary>
        /// One entry per image the current trigger expects, built in OnResultArrived.
        /// OnGraphicArrived fills entries by _graphicsCounter and TryToProcessReceivedTriggerData
        /// fills them by _imageCounter, so the two counters advance independently until the list is
        /// complete.
        /// </summary>
        private List<ResultItem> _resultItemList = null;
        private int _graphicsCounter = 0;
        private int _imageCounter = 0;

		/// <summary>
		/// The cached counts start at -1, the same default ParseIntFromString returns for a missing
		/// tag. OnStatsArrived treats a message as new only when one of these five values differs.
		/// </summary>
		private int _statsReads = -1;
		private int _statsNoreads = -1;
		private int _statsMissedTriggers = -1;
		private int _statsTriggerOverruns = -1;
		private int _statsBufferOverflows = -1;
		
		private int _historyItemCounter = 0;
		private List<DataManHistoryItem> _historyItems = new List<DataManHistoryItem>();
		/// <summary>
		/// Cap for _historyItems: ProcessReceivedTriggerData drops the oldest entry once it is
		/// reached, and the history view is given the same number.
		/// </summary>
		private int _historyItemMaxCount = 100;
        private int _sequenceNumber = 0;

		/// <summary>
		/// Applied to DataManSystem.HeartBeatInterval in the constructor and again after each
		/// successful reconnect; SaveJob raises it to 20 for the length of a transfer.
		/// </summary>
		private int _heartBeatInterval = 5;
		private ReaderTriggerMode _triggerMode = ReaderTriggerMode.Manual;

        /// <summary>
        /// Together with _triggerMode, this decides whether OnResultArrived builds one item per
        /// burst image and whether ImageWasRequested is set on the SDK.
        /// </summary>
        private bool _transferAllBurstImages = false;
        /// <summary>
        /// Set by RequestSupplementalStrings and cleared by OnSupplementalStringsReceived, which
        /// stores strings only while it is set.
        /// </summary>
        private bool _acquiringSupplementalStrings = false;
        private ITelvarenImageQualifyService _qualifyService;
        private Thread _liveThread;
        /// <summary>
        /// Wakes LiveImageThreadHandler from its wait. LiveAcquisition sets it when live starts,
        /// and Dispose sets it so the thread can see _liveImageQuit and leave.
        /// </summary>
        private AutoResetEvent _liveStart = new AutoResetEvent(false);

        /// <summary>
        /// Placeholder result with sequence number -1 that carries the latest statistics counts and
        /// supplemental strings; each processed trigger copies its counts here.
        /// </summary>
        private TelvarenDataManResult _currentStatistics = new TelvarenDataManResult("Stats", "Stats", "Stats", -1L, DateTime.MinValue, TelvarenStatusLevel.Unknown, String.Empty, null, null, String.Empty);
		internal TelvarenDataManResult CurrentStatistics { get { return _currentStatistics; } }

        private bool _areSupplementalStringsRetrieved = false; 

        /// <summary>
        /// Reused for each read string, so OnResultArrived can escape control characters without
        /// allocating a new builder per result.
        /// </summary>
        private StringBuilder _readStringBuilder = new StringBuilder(256);
		
		private List<TelvarenDataManResult> _filmstrip = new List<TelvarenDataManResult>();
		/// <summary>
		/// Bit flags Frozen, Paused and Saving; SystemState adds LiveAcquisition on top.
		/// _filmstripIndex is -1 while the display follows the newest result.
		/// </summary>
		private TelvarenSystemState _filmstripState = TelvarenSystemState.None;
		private int _filmstripIndex = -1;
		/// <summary>
		/// A Windows Forms timer, so Tick runs on the thread that pumps messages. SetPaused starts
		/// it, and its tick ends the pause by unfreezing the queue.
		/// </summary>
		private System.Windows.Forms.Timer _pauseTimer = new System.Windows.Forms.Timer();
        private int _filmstripPauseInterval = 5; //In seconds
		private bool _suspendFilmstripOnReject = false;

        /// <summary>
        /// Starts with no request pending; FreezeQueue writes an index here instead of freezing
        /// while IsSaving is true.
        /// </summary>
        private int _requestWhileSaving = _noRequestWhileSaving;
		private bool _autoSaveEnabled = false;
		/// <summary>
		/// Set when an auto-save is offered through AutoSaveAvailable and cleared by SaveComplete,
		/// so a second reject during a pending save does not offer another one.
		/// </summary>
		private bool _autoSavePending = false;
		/// <summary>
		/// Set by a user FreezeQueue; the next posted auto-save then skips setting IsSaving and
		/// clears this flag.
		/// </summary>
		private bool _manualFreezeEvent = false;
		/// <summary>
		/// Captured in the ResultTypesToAutoSave setter. ApplyRejectAction posts the auto-save work
		/// to it, so it must be set before any reject arrives with auto-save on.
		/// </summary>
		private System.Threading.SynchronizationContext _autoSaveContext;
		private TelvarenSystemEventNotificationService _alertEvents;

		private TelvarenImageConfiguration _nativeImageConfiguration;
		private TelvarenImageConfiguration _imageConfiguration;
		
		/// <summary>
		/// Index 0 means local storage and index 1 the USB drive; CurrentJobStorageLocation maps
		/// them to _screenData._saveConfigurationToUSB.
		/// </summary>
		private string[] _saveLocationStrings = {Strings.LocalStorage, Strings.USBDrive};
		
		private bool _liveImage = false;
		private bool _liveImageReceived = false;
		private bool _liveImageQuit = false;
		private TelvarenCondition _liveAcquisition = TelvarenCondition.False;
        private bool _sendImagesEnabled = true;
		/// <summary>
		/// Ids of DMCC queries still waiting for a reply. Each is cleared when its response
		/// arrives, and the reconnect loop sends a new round only when the trigger-mode id is
		/// empty.
		/// </summary>
		private string _idGetTriggerModeCode = String.Empty;
		private string _idBurstLength = String.Empty;
        private string _idTransferAllBurstImages = String.Empty;
        private string _idStatisticsReset;
        /// <summary>
        /// StartInitSystem resets the count to 0. With _maxHeartBeatCounter at 1, the first skipped
        /// heartbeat already disconnects and restarts the connection.
        /// </summary>
        private int _heartBeatSkippedCounter;
        private int _maxHeartBeatCounter = 1;
        /// <summary>
        /// The configured burst length as last read from the reader; OnResultArrived compares it
        /// with the number of general nodes in a burst result.
        /// </summary>
        private int _burstLength = 2;
		/// <summary>
		/// IsTriggering reports True while either flag is set; UpdateIsTriggering lets
		/// _triggerPending stay true only while _triggerOn is.
		/// </summary>
		private bool _triggerOn = false;
		private bool _triggerPending = false;
        private string _lastErrorMessage = String.Empty;

        private TelvarenEventNotifier _theSystemInitNotifier;
        private string _reconnectErrorMessage;
        private string _reconnectText = Strings.TryingToReconnect;
        private TelvarenVector2 _graphicSize;
        /// <summary>
        /// Limits how long a burst waits for its remaining images. OnResultArrived starts it at
        /// 1500 ms, and TryToProcessReceivedTriggerData restarts it after each filled item.
        /// </summary>
        private System.Windows.Forms.Timer _burstTimeoutTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Ids and replies of the supplemental-string chain that OnDmccResponseArrived walks
        /// through; each id field holds the query it is waiting for.
        /// </summary>
        private string _idTriggerTrainCode;
        private string _idTriggerMatchStringDM;
        private string _idTriggerMatchStringQR;
        private string _idTriggerMatchString1D;
        private string _idTriggerValidationTypeDM;
        private string _idTriggerValidationTypeQR;
        private string _idTriggerValidationType1D;
        private string _triggerTrainCode = String.Empty;
        private string _triggerMatchStringDM = String.Empty;
        private string _triggerMatchStringQR = String.Empty;
        private string _triggerMatchString1D = String.Empty;
        /// <summary>
        /// A validation type of -1 means none was read or the reply was neither 3 nor 4, as
        /// EmitGetPatternOrMatchString sets it.
        /// </summary>
        private int _triggerValidationTypeDM = -1;
        private int _triggerValidationTypeQR = -1;
        private int _triggerValidationType1D = -1;
		
		/// <summary>
		/// Wires the SDK events first, then starts the reconnect and live threads, reads settings
		/// and finally registers in __systems. The two threads run from here on and end when
		/// IsDisposed or the flags set by Dispose tell them to.
		/// </summary>
		public TelvarenDataManSystem(string address, string password, DataManSystem the_system, ITelvarenSystemInformation info) : base(info)
		{
			_address = address;
			_password = password;

			_theSystem = the_system;
			_screenData._theSystem = the_system; //same object instance

			// The handlers are attached before the threads start, so the replies to the reconnect
			// thread's DMCC queries reach OnDmccResponseArrived.
			_theSystem.ResultArrived += new DataManSystem.ResultArrivedEventHandler(OnResultArrived);
			_theSystem.ImageArrived += new DataManSystem.ImageArrivedEventHandler(OnImageArrived);
			_theSystem.RequestededImageArrived += new DataManSystem.ImageArrivedEventHandler(OnLiveImageArrived);
            _theSystem.GraphicArrived += new DataManSystem.GraphicArrivedEventHandler(OnGraphicArrived);
			_theSystem.DmccResponseArrived += new DataManSystem.DmccResponseArrivedEventHandler(OnDmccResponseArrived);
			_theSystem.StatsArrived += new DataManSystem.StatsArrivedEventHandler(OnStatsArrived);
            _theSystem.HeartBeatSkipped += OnHeartBeatSkipped;

			_theSystem.HeartBeatInterval = _heartBeatInterval;
            // ProcessReceivedTriggerData calls AcceptImage after each trigger, which pairs with
            // this throttling setting; Dispose turns the setting off again.
            _theSystem.AcceptImageThrottlingEnabled = true;
					
			_invoker = new TelvarenEventNotifier();
			// Invoker_Notify receives every event raised through RaiseEvent.
			_invoker.Notify += new EventHandler(Invoker_Notify);
			
			// Assign initial nativeImageConfiguration
			_nativeImageConfiguration.PixelFormat = TelvarenPixelFormat.Format24bppRgb;
			// Defaults that hold until the first image arrives; SetNativeImageSizeByImage later
			// fills in Size and ValidBounds.
			_nativeImageConfiguration.ImageQuality = TelvarenImageQuality.Normal;
			_nativeImageConfiguration.Orientation = TelvarenCoordinateOrientation.XRightYDown;
			
			_screenData._address = _address; //setup DataMan screendata settings assign here, prior threads startup


            // Lets the settings screen start a reconnect through the same StartInitSystem used on
            // heartbeat loss and in CreateView.
            _screenData._startInitSystem += new TelvarenDataManScreenData.StartInitSystemHandler(StartInitSystem);

            _theSystemInitNotifier = new TelvarenEventNotifier();
            // ReconnectThreadHandler calls OnNotify on this notifier after each successful
            // connect, which leads to OnInitTheSystemNotify.
            _theSystemInitNotifier.Notify += new EventHandler(OnInitTheSystemNotify);

            Thread reconnectThread = new Thread(new ThreadStart(ReconnectThreadHandler));
            // The thread loops until IsDisposed, so it keeps reconnecting or polling settings for
            // the object's whole lifetime.
            reconnectThread.Start();

			_screenData._showImage = _screenData._showText = true;
            _screenData._pageSize = 10; //Default page size on filmstrip

            // Connected reflects the state at this moment; the reconnect thread updates it on each
            // attempt.
            this.Connected = _theSystem.IsConnected();
            // May be null. NeedToQualify is then false, and every new result replaces _lastResult.
            _qualifyService = GetService(typeof(ITelvarenImageQualifyService)) as ITelvarenImageQualifyService;

            _liveThread = new Thread(new ThreadStart(LiveImageThreadHandler));
            // The thread blocks on _liveStart until LiveAcquisition is switched on.
            _liveThread.Start();

            _pauseTimer.Enabled = false;
            _pauseTimer.Tick += new EventHandler(_pauseTimer_Tick);

            // Tells the reader which result types to send, based on the default _showImage set
            // above; InternalLoadSystemSettings repeats this with the stored settings.
            SetupTransmittedTypes();

            if (this.Connected) 
            {
                // Shows the image the reader already holds, if any, before any trigger arrives.
                RequestPreviousResult();
            }

            InternalLoadSystemSettings();

			// Registration recomputes the per-system filmstrip cap and trims every registered
			// system to it.
			AddDataManSystem();
		}

        /// <summary>
        /// The pre-increment compares the new count with _maxHeartBeatCounter. Reaching it stops
        /// live acquisition, drops the connection and calls StartInitSystem, which resets the
        /// counter to 0 and flags the reconnect thread.
        /// </summary>
        void OnHeartBeatSkipped(object sender, EventArgs args) {
            if ((++_heartBeatSkippedCounter) == _maxHeartBeatCounter)
            {
                LiveAcquisition = TelvarenCondition.False;
                _theSystem.Disconnect();
                StartInitSystem();
            }
        }

        public string Address { get { return _address; } }

		public List<DataManHistoryItem> History { get { return _historyItems; } }
        internal ReaderTriggerMode TriggerMode { get { return _triggerMode; } }
        internal bool AreSupplementalStringsRetrieved {
            get { return _areSupplementalStringsRetrieved; }
            set { _areSupplementalStringsRetrieved = value; }
        }

        /// <summary>
        /// IsAssignableFrom here is true when the requested type is the named interface or one it
        /// derives from. A filmstrip request is recorded in _filmstripServiceRequested and answered
        /// with null while the filmstrip is disabled. The notification service is created once and
        /// then reused.
        /// </summary>
        public override object GetService(Type serviceType) {
			ThrowIfDisposed();
			
			if (serviceType.IsAssignableFrom(typeof(ITelvarenResultsQueueService))) 
			{
				_screenData._filmstripServiceRequested = true;
				if (!_screenData._filmstripEnabled)
                    return null;
			}
			else if (serviceType.IsAssignableFrom(typeof(ITelvarenSystemEventNotificationService)))
			{
                //Alert service is provided only while auto save is enabled.
				ITelvarenResultsQueueAutoSaveService autoSaver = GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
				if (autoSaver != null && autoSaver.ResultTypesToAutoSave != TelvarenSystemEventTypes.None)
				{
					if (_alertEvents == null)
						_alertEvents = new TelvarenSystemEventNotificationService(System.Threading.MySynchronizationContext.Current);
					
					return _alertEvents;
				}
			}
			
			return base.GetService(serviceType);
		}
		
		public bool IsFrozen { get { return (_filmstripState & TelvarenSystemState.Frozen) != 0; } }
		
		/// <summary>
		/// Freezes on the newest filmstrip item; on an empty filmstrip the overload returns at
		/// once.
		/// </summary>
		public void FreezeQueue() {
			FreezeQueue(_filmstrip.Count - 1);
		}

		/// <summary>
		/// Runs under the filmstrip lock. While a save is running, the index is only stored and
		/// SaveComplete applies it later. Otherwise _manualFreezeEvent marks this freeze as
		/// user-made before SetFrozen freezes on the given index.
		/// </summary>
		public void FreezeQueue(int resultsIndex) {
			lock (_filmstrip) {
				if (_filmstrip.Count <= 0)
                    return;

				if (IsSaving) {
					_requestWhileSaving = resultsIndex;
				} else {
                    _manualFreezeEvent = true; 
					SetFrozen(true, resultsIndex);			
				}
			}
		} 
		
        /// <summary>
        /// One-shot: the timer disables itself before unfreezing, which clears both Paused and
        /// Frozen.
        /// </summary>
        void _pauseTimer_Tick(object sender, EventArgs e) {
			_pauseTimer.Enabled = false;
			UnfreezeQueue();
		}

		public bool IsPaused { get {  return (_filmstripState & TelvarenSystemState.Paused) != 0; } }
		
		public bool IsSaving {
			get { return (_filmstripState & TelvarenSystemState.Saving) != 0; }
			// Changes the Saving bit under the lock, and raises SavingChanged and
			// SystemStateChanged only when the value really changes.
			set {
				lock (_filmstrip) {
					if (value != IsSaving) {
						if (value) {
							_filmstripState |= TelvarenSystemState.Saving;
						} else {
							_filmstripState &= ~TelvarenSystemState.Saving;
						}
						RaiseEvent(SavingChanged);
						OnSystemStateChanged();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the display to the newest result (_filmstripIndex -1), stops any pause timer and
		/// clears Frozen and Paused together. FrozenChanging is raised before the bits change and
		/// FrozenChanged after, each only if the queue was frozen; StatusChanged is raised in every
		/// case.
		/// </summary>
		public void UnfreezeQueue() {
			lock (_filmstrip) {
				_filmstripIndex = -1;
				_pauseTimer.Enabled = false;
				bool wasFrozen = IsFrozen;
				bool wasPaused = IsPaused;
                if (wasFrozen)
                    RaiseEvent(FrozenChanging);
				_filmstripState &= ~(TelvarenSystemState.Frozen | TelvarenSystemState.Paused);
				OnSystemStateChanged();
				SignalResultChanged();
                if (wasFrozen)
				    RaiseEvent(FrozenChanged);
                if (wasPaused)
				    RaiseEvent(PausedChanged);
				RaiseEvent(StatusChanged);
            }
		}

		public bool GetQueuedImageCallableFromAnyThread
		{
			get { return true; }
		}
		
		public event EventHandler FrozenChanged;
		public event EventHandler FrozenChanging;
		public event EventHandler PausedChanged;
		public event EventHandler SavingChanged;
		
		/// <summary>
		/// Returns an array copied under the lock, so callers can walk it while new results are
		/// added.
		/// </summary>
		public ITelvarenTaskResult[] GetStatus() {
			lock (_filmstrip)
				return _filmstrip.ToArray();
		}
		
		public event EventHandler StatusChanged;
		
		/// <summary>
		/// Shared by all instances and recomputed by UpdateAllFilmstrips; it starts at the
		/// individual maximum of 10.
		/// </summary>
		static int __maxFilmstripItems = _MaxIndividualFilmstripItems;
	    static List<TelvarenDataManSystem> __systems = new List<TelvarenDataManSystem>();
		
		public int MaxQueueSize { get { return __maxFilmstripItems; } }
		
		public int ResultsIndex {
			get { return _filmstripIndex; }
			// The setter raises ResultsIndexChanged only on a real change, but calls FreezeQueue
			// every time. So assigning an index freezes the queue on it, or records the index
			// while saving.
			set {
				lock (_filmstrip) {
					if (_filmstripIndex != value) {
						_filmstripIndex = value;
						RaiseEvent(ResultsIndexChanged);
						SignalResultChanged();
					}
					FreezeQueue(value);
				}
			}
		}
		public event EventHandler ResultsIndexChanged;
		
		/// <summary>
		/// Re-applies a freeze at the current index; with _filmstripIndex at -1, SetFrozen picks
		/// the newest item.
		/// </summary>
		public void RequestQueuedImage() {
			FreezeQueue(_filmstripIndex);
		}
		
		public ITelvarenImage GetQueuedImage() {
			return GetQueuedImage(ResultsIndex, ImageConfiguration);
		}
		
		/// <summary>
		/// Returns null for an index outside the filmstrip, including -1 while following live
		/// results. The image comes from TelvarenImage.GetDeviceImage in the native pixel format.
		/// </summary>
		public ITelvarenImage GetQueuedImage(int index, TelvarenImageConfiguration configuration) {
			lock (_filmstrip) {
				if (index >= 0 && index < _filmstrip.Count)
					return TelvarenImage.GetDeviceImage(_filmstrip[index].Image, false, _nativeImageConfiguration.PixelFormat);
			}
			return null;
		}
		
		/// <summary>
		/// Empty bounds mean no filmstrip item is selected.
		/// </summary>
		public TelvarenRectangleF GetQueuedImageBounds() {
			lock (_filmstrip) {
				if (_filmstripIndex >= 0 && _filmstripIndex < _filmstrip.Count)
					return _filmstrip[_filmstripIndex].Image.ValidBounds;
			}
			return TelvarenRectangleF.Empty;
		}
		
		/// <summary>
		/// Thumbnails are given only while frozen. The count is capped by the items left after
		/// startIndex.
		/// </summary>
		public ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, TelvarenVector2F desiredSize) {
			lock (_filmstrip) {
				if (!IsFrozen)
                    return null;

				// Example: 8 items with startIndex 5 and maxImages 10 give min(3, 10) = 3
				// thumbnails. A startIndex of 9 gives -1, clamped to 0, so an empty array is
				// returned rather than null.
				int analyzedMaxImages = Math.Max(0, Math.Min(_filmstrip.Count - startIndex, maxImages));

                ITelvarenImage[] returningVal = new ITelvarenImage[analyzedMaxImages];

                for (int analyzedImage = 0; analyzedImage < analyzedMaxImages; analyzedImage++) {
                    returningVal[analyzedImage] = _filmstrip[startIndex + analyzedImage].ThumbnailImage(desiredSize);
                }
                return returningVal;
			}
		}
		
		/// <summary>
		/// Removes only the first item with that sequence number and disposes it; an unknown number
		/// changes nothing.
		/// </summary>
		public void DeleteItem(long sequenceNumber) {
			lock (_filmstrip) {
				for (int index = 0; index < _filmstrip.Count; index++) {
					if (_filmstrip[index].SequenceNumber == sequenceNumber) {
                        TelvarenDataManResult itemToDelete = _filmstrip[index];
                        _filmstrip.RemoveAt(index);
                        // Dispose of the deleted image and graphics.
                        itemToDelete.Dispose();
						return;
					}
				}
			}
		}
		
		public void ClearQueue() {
			lock (_filmstrip) {
				if (_filmstrip.Count > 0) {
					// TrimFilmstrip(0) disposes every item. UnfreezeQueue then sets
					// _filmstripIndex back to -1 and raises the state events.
					TrimFilmstrip(0);
					_filmstripIndex = 0;
					UnfreezeQueue();
				}
			}
		}
		
		public TelvarenResultQueueActionConfigureState ConfiguredAction
		{
			get
			{
                if (!PauseOrFreeze) 
					return TelvarenResultQueueActionConfigureState.None;

                // A positive delay counts as pause; otherwise freeze is reported, matching
                // ApplyRejectAction, which freezes whenever the delay is not positive.
                if (DelaySeconds > 0) 
                    return TelvarenResultQueueActionConfigureState.Pause;
                else
				    return TelvarenResultQueueActionConfigureState.Freeze;
			}
		}
		
		public bool PauseOrFreeze
		{
			get
			{
				return _suspendFilmstripOnReject;
			}
			set
			{
				if (value != _suspendFilmstripOnReject)
				{
					_suspendFilmstripOnReject = value;
				}
			}
		}
		
		public int DelaySeconds 
		{
            get { return _filmstripPauseInterval; }
			
			set
			{
		    	if (value != _filmstripPauseInterval) 
		    	{
		    		_filmstripPauseInterval = value;
		    	}
		    }
		}
		
		public string RejectActionLabel { get { return Strings.OnNoRead; } }
		public event EventHandler RequestRejectAction;
		
		/// <summary>
		/// The getter reports Error while auto-save is on and None otherwise. The setter first
		/// captures the caller's SynchronizationContext and throws if there is none. It then
		/// enables auto-save for any value with the Error bit, disables it for None, and throws
		/// NotSupportedException for anything else.
		/// </summary>
		public TelvarenSystemEventTypes ResultTypesToAutoSave
		{
			get
			{
                return _autoSaveEnabled ? TelvarenSystemEventTypes.Error : TelvarenSystemEventTypes.None;
			}
	
			set
			{
				_autoSaveContext = System.Threading.SynchronizationContext.Current;
				if (_autoSaveContext == null)
				{
					throw new NullReferenceException("SynchronizationContext.Current is null");
				}
				if((value & TelvarenSystemEventTypes.Error) == TelvarenSystemEventTypes.Error)
				{
					AutoSaveEnabled = true;
				}
				else if(value == TelvarenSystemEventTypes.None)
				{
					AutoSaveEnabled = false;
				}
				else
				{
					throw new NotSupportedException("Only TelvarenSystemEventTypes.Error supported");
				}
			}
		}
		
        /// <summary>
        /// Scans from the newest item backwards and returns the index of the newest error. For five
        /// items with errors at 1 and 3 it returns 3; it returns -1 when no item is an error.
        /// </summary>
        public int AutoSaveResultsIndex {
            get {
                lock (_filmstrip) {
                    for (int filmIndex = _filmstrip.Count; filmIndex > 0; filmIndex--) {
                        if (_filmstrip[filmIndex - 1].StatusLevel == TelvarenStatusLevel.Error) {
                            return filmIndex - 1;
                        }
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Clears Saving directly, without raising SavingChanged, and then acts on what was asked
        /// during the save. With no request, the queue is unfrozen unless a pause timer is still
        /// running or the configured action is Freeze. So a pause runs out on its timer, and a
        /// freeze stays in place.
        /// </summary>
        public void SaveComplete() {
            _filmstripState &= ~TelvarenSystemState.Saving;                                                                                      
            _autoSavePending = false;
            switch (_requestWhileSaving) {
                case _noRequestWhileSaving : //No special request is pending 
                    if (!_pauseTimer.Enabled && ConfiguredAction != TelvarenResultQueueActionConfigureState.Freeze)
                        UnfreezeQueue();
                    break;
                case _unfreezeAfterSave : //Unfreeze request is pending
                    UnfreezeQueue();
                    break;
                default : //Freeze on the index requested while saving
                    FreezeQueue(_requestWhileSaving);                                                                                                
                    break;
            }
            _requestWhileSaving = _noRequestWhileSaving;
            OnSystemStateChanged();
        }

		public event System.ComponentModel.CancelEventHandler AutoSaveAvailable;

		/// <summary>
		/// Any change stops the pause timer, so a pause already running is no longer ended by its
		/// tick.
		/// </summary>
		private bool AutoSaveEnabled
		{
			get { return _autoSaveEnabled; }
			set
			{
				if (_autoSaveEnabled != value)
				{
					_autoSaveEnabled = value;
					_pauseTimer.Enabled = false;
				}
			}
		}
		
		public TelvarenImageConfiguration NativeImageConfiguration
		{
			get
			{
				return _nativeImageConfiguration;
			}
			
			// Setting a new native configuration also resets ImageConfiguration to it before
			// NativeImageConfigurationChanged is raised.
			internal set
			{
				if (_nativeImageConfiguration != value) {
					_nativeImageConfiguration = value;
					_imageConfiguration = _nativeImageConfiguration;
					TriggerNativeImageConfigurationChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised directly rather than through the notifier, so handlers run on whichever thread
		/// changed the configuration.
		/// </summary>
		private void TriggerNativeImageConfigurationChanged()
		{
			if (NativeImageConfigurationChanged != null)
				NativeImageConfigurationChanged(this, EventArgs.Empty);
		}
		
		public event EventHandler NativeImageConfigurationChanged;
		
		public TelvarenImageConfiguration ImageConfiguration
		{
			get
			{
				return _imageConfiguration;
			}
			
			set
			{
				if(_imageConfiguration.Equals(value)) return;
				_imageConfiguration = value;
			}
		}
		
		public bool SendImagesEnabled
		{
			get { return _sendImagesEnabled; }
			
			set
			{
				_sendImagesEnabled = value;
			}
		}
		
		/// <summary>
		/// Adds the LiveAcquisition flag to a copy of the filmstrip flags; the stored
		/// _filmstripState never holds it.
		/// </summary>
		public override TelvarenSystemState SystemState
		{
			get
			{
				TelvarenSystemState systemTelvarenState = _filmstripState;
				if(LiveAcquisition == TelvarenCondition.True)
					systemTelvarenState |= TelvarenSystemState.LiveAcquisition;
				return systemTelvarenState;
			}
		}
		
		private event EventHandler DataManSystemStateChanged;
		
		/// <summary>
		/// Forwards subscriptions to the private event, so OnSystemStateChanged can raise it
		/// through RaiseEvent.
		/// </summary>
		public override event EventHandler SystemStateChanged
		{
			add { DataManSystemStateChanged += value; }
			remove { DataManSystemStateChanged -= value; }
		}
		
		protected override void OnSystemStateChanged() {
            RaiseEvent(DataManSystemStateChanged);
		}
		
		/// <summary>
		/// Detaches every SDK handler and resets heartbeat and throttling before disposing
		/// DataManSystem, then drops the notifiers so later events are ignored. Next it sets the
		/// live flags: _liveImage false ends the inner live loop, _liveImageQuit ends the outer
		/// one, and _liveStart.Set releases a thread waiting in WaitOne. Leaving __systems last
		/// lets the remaining systems take a larger filmstrip share.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				_theSystem.ResultArrived -= new DataManSystem.ResultArrivedEventHandler(OnResultArrived);
				_theSystem.ImageArrived -= new DataManSystem.ImageArrivedEventHandler(OnImageArrived);
				_theSystem.RequestededImageArrived -= new DataManSystem.ImageArrivedEventHandler(OnLiveImageArrived);
                _theSystem.GraphicArrived -= new DataManSystem.GraphicArrivedEventHandler(OnGraphicArrived);
				_theSystem.DmccResponseArrived -= new DataManSystem.DmccResponseArrivedEventHandler(OnDmccResponseArrived);
				_theSystem.StatsArrived -= new DataManSystem.StatsArrivedEventHandler(OnStatsArrived);
                _theSystem.HeartBeatSkipped -= OnHeartBeatSkipped;
                _theSystem.HeartBeatInterval = 0;
            	_theSystem.AcceptImageThrottlingEnabled = false;
			
				_filmstrip.Clear();
				_lastResult.Set(null);
                _currentStatistics = null;
                _areSupplementalStringsRetrieved = false;
						
        	    if (_theSystem != null)
        	    	_theSystem.Dispose();
				
				if (_invoker != null) {
					_invoker.Notify -= new EventHandler(Invoker_Notify);
					_invoker = null;
				}

				if (_theSystemInitNotifier != null) {
					_theSystemInitNotifier.Notify -= new EventHandler(OnInitTheSystemNotify);
					_theSystemInitNotifier = null;
				}
				
				_liveImage = false;
				_liveImageReceived = true;
                _liveImageQuit = true;
                _liveStart.Set();
				
				RemoveDataManSystem();
			}
			base.Dispose(disposing);
		}
		
		public event EventHandler UpdateReceived;
		public event EventHandler Updating;
		public event EventHandler Updated;
		
		/// <summary>
		/// These update-control members report no interval and no pending update; only
		/// RequestUpdate does work, by raising the result events.
		/// </summary>
		public int UpdateInterval
        { 
            get { return 0; }
            set {
            }
        }
		
		public bool UpdatePending { 
            get {
                return false;
            }
        }
		
		public bool AcceptUpdate() {
            return false;
        }
		
		public void RequestUpdate() {
            SignalResultChanged();
		}

		/// <summary>
		/// Raises LiveAcquisitionChanged directly on every assignment, even an unchanged value,
		/// before acting on it. True turns on the reader's live mode and wakes the live thread.
		/// False turns live mode off only if this wrapper had started it.
		/// </summary>
		public TelvarenCondition LiveAcquisition {
			get {
                return _liveAcquisition;
			}
			set {
				_liveAcquisition = value;
				
				if(LiveAcquisitionChanged != null)
					LiveAcquisitionChanged(this, new EventArgs());
				
				if(value == TelvarenCondition.True) {
					_theSystem.Imaging.Live.Enabled = true;
					_liveImage = true;
                    _liveStart.Set();
				}
                else {
					if (_liveImage) {
						_liveImage = false;
						_theSystem.Imaging.Live.Enabled = false;
					}
				}
			}
		}
		
		public event EventHandler LiveAcquisitionChanged;
		
		/// <summary>
		/// Both availability checks are true whenever a DataManSystem was given, whatever the
		/// connection state.
		/// </summary>
		public bool LiveAcquisitionEnabled
		{
			get
			{
				return (_theSystem != null);
			}
		}
		
		public event EventHandler LiveAcquisitionEnabledChanged;
	
		public bool LiveAcquisitionPossible
		{
			get
			{
				return (_theSystem != null);
			}
		}
				
		public event EventHandler LiveAcquisitionPossibleChanged;
		
		/// <summary>
		/// Ignored unless live acquisition is on. A non-Bitmap image is converted to a new Bitmap,
		/// which is disposed once the result built from it is stored. _liveImageReceived is set
		/// even when no image came, so the live thread can send its next request.
		/// </summary>
		private void OnLiveImageArrived(object sender, ImageArrivedEventArgs args) {

            if (IsDisposed)
                return;
            TelvarenTrace.TraceWithTimestamp("TelvarenDataManSystem.OnLiveImageArrived");
			if (_liveImage) {
                Bitmap sourceImage = null;

                //3 different cases
                if (args.Image == null)
                {
                    sourceImage = null;
                }
                else
                {
                    if (args.Image is Bitmap)
                    {
                        sourceImage = args.Image as Bitmap;
                    }
                    else
                    {
                        sourceImage = new Bitmap(args.Image);                        
                    }                   
                }

				if (sourceImage != null) {
					SetNativeImageSizeByImage(sourceImage);
					_lastResult.Set(
						new TelvarenDataManResult(
							"Live", "Live", "Live Image", _sequenceNumber++, GetTimestamp(),
							TelvarenStatusLevel.Unknown, null,
							new TelvarenImage(sourceImage, _nativeImageConfiguration.Size, _nativeImageConfiguration.PixelFormat, true),
						    null,
							String.Empty));
					SignalResultChanged();
                    sourceImage.Dispose();
				}
				_liveImageReceived = true;
			}
		}

        //Live image loop: requests an image, then waits until OnLiveImageArrived
        //reports it before requesting the next one.
        private void LiveImageThreadHandler()
        {
            while (IsDisposed == false && _liveImageQuit == false)
            {
                // Sleeps here until LiveAcquisition or Dispose sets the event; the auto-reset
                // event lets one wait through per Set.
                _liveStart.WaitOne();  //wait for starting the live image process
                bool startLive = true;               
                while (_liveImage == true)
                {
                    // Polls every 100 ms. One pass sends RequestImage, later passes wait for
                    // _liveImageReceived, and the pass after the image arrives sends the next
                    // request, so at most one request is outstanding.
                    Thread.Sleep(100);
                    // Send and receive loop
                    if (startLive == true)
                    {
                        startLive = false;
                        _liveImageReceived = false;
                        _theSystem.RequestImage();
                    }
                    else
                    { // request the next image once the reply has arrived
                        if (_liveImageReceived == true)
                        {
                            startLive = true;
                            _liveImageReceived = false;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Marks the trigger as on and pending before sending TRIGGER ON, so IsTriggering turns
		/// True at once and a second call does nothing.
		/// </summary>
		public void BeginTrigger() { //immediate trigger must start
			if(IsTriggering != TelvarenCondition.True) {
				UpdateIsTriggering(true, true);
				_screenData.SendDmcc("||>TRIGGER ON");
			}
		}
		
		public TelvarenCondition IsTriggering { 
			get {
                return (_triggerOn || _triggerPending) ? TelvarenCondition.True : TelvarenCondition.False;
			}
		}
		
		public event EventHandler IsTriggeringChanged;
		
		/// <summary>
		/// Records the new flags, forcing pending to false whenever the trigger is off.
		/// IsTriggeringChanged is raised only if the combined True/False condition changed.
		/// </summary>
		private void UpdateIsTriggering(bool newTriggerOn, bool newTriggerPending) {
			TelvarenCondition oldTriggerState = IsTriggering;
			_triggerOn = newTriggerOn;
			_triggerPending = (newTriggerOn) ? newTriggerPending : false;
			if (IsTriggering != oldTriggerState)
				RaiseEvent(IsTriggeringChanged);
		}
		
		/// <summary>
		/// Ends a trigger started by BeginTrigger. TRIGGER OFF is sent only when the trigger mode
		/// is not the enum's default value; calling this without an active trigger does nothing.
		/// </summary>
		public void Trigger() {
			if(_triggerOn) {
				if (_triggerMode != default(ReaderTriggerMode))
    				_screenData.SendDmcc("||>TRIGGER OFF");
				UpdateIsTriggering(false, _triggerPending);
			}
		}
		
		/// <summary>
		/// Presentation and Self modes report triggering as unavailable. Every other mode,
		/// including any value parsed from the reader's reply, reports it as available.
		/// </summary>
		public bool TriggerEnabled
		{
			get {
                if ((_triggerMode == ReaderTriggerMode.Presentation) || (_triggerMode == ReaderTriggerMode.Self))
                    return false;

                return true;
			}
		}
		
		public event EventHandler TriggerEnabledChanged;
		public event EventHandler BurstLengthChanged;
        public event EventHandler TransferAllBurstImagesChanged;	
		
		#region DataManSystemViews
		
		/// <summary>
		/// Models whose name starts with "DM8" get only the image and history views. Any other
		/// model, or an exception while reading the model, also gets the statistics view.
		/// </summary>
		public override ITelvarenNamedItem[] AvailableViews {
			get {
                bool isDmCodeOnly = true;
                try {
                    string model = this.SystemInformation.Model;
                    if (model.StartsWith("DM8")) {
                        isDmCodeOnly = false;
                    }
                }
                catch { }

                if (isDmCodeOnly) {
                    return new ITelvarenNamedItem[] { new TelvarenNamedItem("ImageWithGraphics", "ImageWithGraphics", "ImageWithGraphics"),
					                             new TelvarenNamedItem("StatisticsView", "Statistics", "Statistics"),
					                             new TelvarenNamedItem("HistoryView", "History", "History")
                                               };
                }
                else {
                    return new ITelvarenNamedItem[] { new TelvarenNamedItem("ImageWithGraphics", "ImageWithGraphics", "ImageWithGraphics"),
					                             new TelvarenNamedItem("HistoryView", "History", "History")
                                               };
                }
			}
		}
		
		/// <summary>
		/// The three default names map to ImageWithGraphics. Once a view is created, it either
		/// starts reconnection when the reader is offline or raises ResultChanged so it can show
		/// the current result. An unknown name throws ArgumentException.
		/// </summary>
		public override ITelvarenView CreateView(string browseName)
		{
            ITelvarenView view = null;
			if (browseName == "DefaultSingleSystem" || browseName == "DefaultMultiSystem" || browseName == "AllSystems")
				browseName = "ImageWithGraphics";
			
            if (browseName == "ImageOnly") {
                view = new DataManDisplayView(new TelvarenNamedItem(browseName, String.Empty, String.Empty), this, _nativeImageConfiguration, true, false, false);
            }
			else if(browseName == "ImageWithGraphics") {
                view = new DataManDisplayView(new TelvarenNamedItem(browseName, String.Empty, String.Empty) , this,
				                                     _nativeImageConfiguration, _screenData._showImage, _screenData._showText, _screenData._showText);		
			}
			else if (browseName == "StatisticsView") {
                view = new DataManStatisticsView(new TelvarenNamedItem(browseName, String.Empty, String.Empty), this, OnClearStatistics);
			} 
			else if (browseName == "HistoryView") {
                view = new DataManHistoryView(new TelvarenNamedItem(browseName, String.Empty, String.Empty), this, _historyItemMaxCount);
			}
			
            if (view != null) {
				if (_theSystem.IsConnected() == false) {
					StartInitSystem();
				} 
				else {					
					RaiseEvent(ResultChanged);
				}
            }
            else {
                throw new ArgumentException("Unable to create view " + browseName);
            }
            return view;
		}
			
		#endregion

		#region Edit Configuration
		
		public event EventHandler EditConfigurationComplete;
		
		//lazy create
		public void EditConfiguration(object container)
		{
			ThrowIfDisposed();
			
			// Works only when the container is an ITelvarenScreenContainer; other containers are
			// ignored. On OK the callback unfreezes the queue if the filmstrip was turned off,
			// refreshes the view list, saves settings and re-sends the transmitted result types.
			// EditConfigurationComplete is raised for any dialog result.
			ITelvarenScreenContainer mainScreen = container as ITelvarenScreenContainer;
			if (mainScreen != null) {
				_screenData._mainScreen = mainScreen;
				_screenData._mainSystem = this;
				_screenData._theSystem = _theSystem;
                    mainScreen.ShowScreen(
						new TelvarenDataManSystemSettingsScreen(_screenData), 
						delegate(TelvarenDialogResult result) {
							if (result == TelvarenDialogResult.OK) {
								// Go ahead and save settings when user clicks OK
								if (!_screenData._filmstripEnabled) { 
									if (IsFrozen || IsPaused || IsSaving) 
										UnfreezeQueue();
								}
                                OnAvailableViewsChanged();	
								ITelvarenSystemSettingsService  settingsService = (ITelvarenSystemSettingsService)this.GetService(typeof(ITelvarenSystemSettingsService));
                                if (settingsService != null)
									settingsService.SaveSystemSettings();
                                SetupTransmittedTypes();
							}
                        	if(EditConfigurationComplete != null)
                        		EditConfigurationComplete(this, EventArgs.Empty);
						});
			}
			
		}
		
		public string EditConfigurationCaption 
		{
			get { return Strings.DataManSetup; }
		}
		
		#endregion
		
		/// <summary>
		/// While frozen, paused or saving, the selected filmstrip item is returned. An out-of-range
		/// index, or any other state, falls back to the last result.
		/// </summary>
		public ITelvarenToolResult Result { 
			get {
				if (IsFrozen || IsPaused || IsSaving) {
					if (_filmstripIndex >= 0 && _filmstripIndex < _filmstrip.Count) {
						return _filmstrip[_filmstripIndex];
					}
				}
				return _lastResult.Get();
			}
		}
		
		public event EventHandler ResultChanged;
		
		#region Job Management
		
		public string ActiveJobName { get { return String.Empty; } }
		public event EventHandler ActiveJobNameChanged;
	
		/// <summary>
		/// The getter is fixed at true; setting any value only raises ChangeJobEnabledChanged, and
		/// the save and delete flags below work the same way.
		/// </summary>
		public bool ChangeJobEnabled{ 
			get
			{
				return true;
			}
			set
			{
				RaiseEvent(ChangeJobEnabledChanged);
			}
		}
		
		public event EventHandler ChangeJobEnabledChanged;
		
		public void ChangeJob(string jobname, bool startupjob) {
			try
			{
				string jobName = JobRoot + "\\" + JobFileName(jobname);
				if (!System.IO.File.Exists(jobName))
				{
					jobName = JobRoot + "\\" + JobFileName(jobname, false);
				}				
		    	_theSystem.SendConfig(jobName);
			 	InternalSaveSystemSettings();
		     	RaiseEvent(ActiveJobNameChanged);
		    }
            catch (Exception)
 			{
			}
		}
		
        #region Job Methods

        /// <summary>
        /// Drops one trailing backslash so callers can append "\\" themselves; a root such as "E:\"
        /// becomes "E:". Null means no USB path is available.
        /// </summary>
        public static string USBRootPath {
			get {
				string path = TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath();
				if (path == null)
					return null;
				if (path.EndsWith("\\"))
					return path.Substring(0, path.Length - 1);
				return path;
			}
		}

		/// <summary>
		/// Trimmed the same way as USBRootPath; local job files sit directly in this folder.
		/// </summary>
		public static string InternalRootPath {
			get {
				string path = TelvarenPlatformServices.GetService<IEnvironmentService>().GetApplicationSettingsPath();
				if (path == null)
					return null;
				if (path.EndsWith("\\"))
					return path.Substring(0, path.Length - 1);
				return path;
			}
		}

		/// <summary>
		/// USB jobs live in the DataManConfigurations folder under the drive root, and local jobs
		/// directly in the settings path. Null is returned when USB is selected but no drive is
		/// present.
		/// </summary>
		public string JobRoot {
			get {
				if (_screenData._saveConfigurationToUSB) {
					string usbRootPath = USBRootPath;
					if (usbRootPath != null)
						return usbRootPath + _jobDir;
					else
						return null;
				} else {
					return InternalRootPath;
				}
			}
		}

		public string[] GetJobNames()
		{
			List<string> combinedNames = new List<string> ();
                combinedNames.AddRange (GetJobNames(JobRoot));
			return combinedNames.ToArray();
		}

		string[] GetJobNames(string root)
		{
			try
			{
				string[] fullNames = System.IO.Directory.GetFiles(root, "*" + _jobExt);
				int rootLength = root.Length + 1;
				for (int i = 0; i < fullNames.Length; i++)
				{
					if (fullNames[i].ToLower().EndsWith(_jobExt))
						fullNames[i] = fullNames[i].Substring(rootLength, fullNames[i].Length - rootLength - _jobExt.Length);
					else
						fullNames[i] = fullNames[i].Substring(rootLength, fullNames[i].Length - rootLength);
					if (!_screenData._saveConfigurationToUSB)
						fullNames[i] = SafeTextToText(fullNames[i]);
				}
				return fullNames;
			}
			catch (Exception)
			{
				return new string[0];
			}
		}
		
		public string JobText
		{
			get { return Strings.Configuration; }
		}
		
		public string JobFileExtension
		{
			get  { return _jobExt; }
		}
		
		/// <summary>
		/// JobFileName and GetJobNames compare lower-cased names against this extension, so it has
		/// to stay lower case.
		/// </summary>
		public static string _jobExt = ".cfg";
		public static string _jobDir = "\\DataManConfigurations";

		#region ITelvarenChangeJobServiceWithLocation Members

		string ITelvarenChangeJobServiceWithLocation.CurrentJobStorageLocation
		{
			get {
				if (!_screenData._saveConfigurationToUSB) {
					return _saveLocationStrings[0];
				}
				return _saveLocationStrings[1];
			}
			// Accepts only the two strings in _saveLocationStrings and throws ArgumentException
			// for anything else.
			set {
		    	if (value == _saveLocationStrings[0]) {
                    _screenData._saveConfigurationToUSB = false;
                    return;
		    	}
		    	if (value == _saveLocationStrings[1]) {
                    _screenData._saveConfigurationToUSB = true;
					return;
		    	}
		    	throw new ArgumentException();					
			}
		}
		
		string[] ITelvarenChangeJobServiceWithLocation.CurrentJobStorageLocations
		{
			get {
                return _saveLocationStrings;
			}
		}
		
		#endregion
		
		#region ITelvarenSaveJobService Members
		
		public event EventHandler SaveJobEnabledChanged;
		
		public bool SaveJobEnabled{ 
			get
			{
				return true;
			}
			set
			{
				RaiseEvent(SaveJobEnabledChanged);
			}
		}
		
		/// <summary>
		/// Set by OnGetConfigComplete and polled by SaveJob; null means no reply has arrived yet.
		/// </summary>
		Cognex.DataMan.SDK.Events.GetConfigEventArgs _saveCompleteArgs = null;
		
		/// <summary>
		/// Fails early with TelvarenUSBDriveNotFoundException when USB is chosen without a drive,
		/// then creates the folder. Before use it replaces "..", backslash, slash and colon, so
		/// "a/../b" becomes "a_.__b". A new local file is refused once 10 jobs exist, and an
		/// existing file is deleted first. The reader's configuration is then fetched into the
		/// file.
		/// </summary>
		public void SaveJob(string jobname) {
			string jobRoot = JobRoot;
			if (jobRoot == null && _screenData._saveConfigurationToUSB)
				throw new Cognex.Telvaren.Exceptions.TelvarenUSBDriveNotFoundException();
			
			try {
				if (!System.IO.Directory.Exists(jobRoot))
					System.IO.Directory.CreateDirectory(jobRoot);
			}
            catch (Exception) {
				throw new Cognex.Telvaren.Exceptions.TelvarenFileOperationFailedException();
			}
			
			string tempName = jobname.Replace("..", "._").Replace('\\','_').Replace('/','_').Replace(':','_');
			
			string newFullName = jobRoot + "\\" + JobFileName(tempName);
			if (System.IO.File.Exists(newFullName)) {
				// overwriting... delete the old one
				try {
					System.IO.File.Delete(newFullName);
				}
                catch (Exception) {
					throw new Cognex.Telvaren.Exceptions.TelvarenFileOperationFailedException();
				}
			}
            else {
				if (!_screenData._saveConfigurationToUSB) {
					// only check this if it isn't an overwrite
					int jobCount = 0;
					try {
						jobCount = GetJobNames(JobRoot).Length;
					}
					catch {
						throw new Cognex.Telvaren.Exceptions.TelvarenFileOperationFailedException();
					}
					if (jobCount >= _MaxNumLocalFiles) {
						throw new Cognex.Telvaren.Exceptions.TelvarenLimitExceededException(String.Format(Strings.LocalStorageCapacityExceeded, _MaxNumLocalFiles));
					}
				}
			}

			int oldHeartBeatInterval = _screenData._theSystem.HeartBeatInterval;
			_saveCompleteArgs = null;
			_theSystem.GetConfigComplete += new DataManSystem.GetConfigCompleteDelegate(OnGetConfigComplete);
			try {
                _theSystem.HeartBeatInterval = 20; //longer heartbeat while the configuration is transferred
				_theSystem.GetConfig(newFullName);
				// Application.DoEvents between polls keeps messages flowing while the method waits
				// for OnGetConfigComplete to set _saveCompleteArgs. A timeout and an error reply
				// both throw.
				int iterations = 600; //Max 60 sec
				while (_saveCompleteArgs == null && iterations-- > 0) {
					Application.DoEvents();
					System.Threading.Thread.Sleep(100);
				}
				if (_saveCompleteArgs == null || _saveCompleteArgs.Error) {
					throw new Cognex.Telvaren.Exceptions.TelvarenFileOperationFailedException();
				}
			}
			finally {
				// The handler is removed and the heartbeat restored even when the transfer failed,
				// so the next save starts from the same state.
				_theSystem.GetConfigComplete -= new DataManSystem.GetConfigCompleteDelegate(OnGetConfigComplete);
				_theSystem.HeartBeatInterval = oldHeartBeatInterval;
				_saveCompleteArgs = null;
			}
		}
		
		private void OnGetConfigComplete(object sender, GetConfigEventArgs args) {
			_saveCompleteArgs = args;
		}
		
		#endregion
		
		/// <summary>
		/// Escapes the name when safe is true, and adds .cfg unless the name already ends with it
		/// in any case, so "JOB.CFG" keeps its own extension.
		/// </summary>
		private string JobFileName(string jobname, bool safe)
		{
			string basename = safe ? TextToSafeText(jobname) : jobname;
			if (!basename.ToLower().EndsWith(_jobExt))
				return basename + _jobExt;
			return basename;
		}

		/// <summary>
		/// Local storage uses escaped names and USB uses the raw name.
		/// </summary>
		private string JobFileName(string jobname)
		{
			return JobFileName(jobname, !_screenData._saveConfigurationToUSB);
		}
		
		public event EventHandler DeleteJobEnabledChanged;
	
		public bool DeleteJobEnabled{ 
			get
			{
				return true;
			}
			set
			{
				RaiseEvent(DeleteJobEnabledChanged);
			}
		}
						
		/// <summary>
		/// Looks for the raw name first and then the escaped one, the reverse of ChangeJob's order.
		/// Throws TelvarenFileNotFoundException when neither exists.
		/// </summary>
		public void DeleteJob(string jobname)
		{
			string jobName = JobRoot + "\\" + JobFileName(jobname, false);
			if (!System.IO.File.Exists(jobName))
			{
				jobName = JobRoot + "\\" + JobFileName(jobname);
			}
			if (System.IO.File.Exists(jobName)) {
				try {
					System.IO.File.Delete(jobName);
				}
				catch(Exception) {
					throw new Cognex.Telvaren.Exceptions.TelvarenFileOperationFailedException();
				}
			}
			else {
				throw new Cognex.Telvaren.Exceptions.TelvarenFileNotFoundException();
			}
		}
        #endregion
        #endregion

        #region Settings

        /// <summary>
        /// Reads the stored settings for this system's SaveKey into _screenData. It then re-sends
        /// the transmitted result types and recomputes filmstrip caps, since FilmstripEnabled may
        /// have changed.
        /// </summary>
        protected override void InternalLoadSystemSettings()
        {
            InitializeDataManSystemsSettings();
            TelvarenDataManSystemSettings mySettings = __DataManAllSystemsSettings.GetSettings(SaveKey);
            base.ApplyCommonSettings(mySettings);
            _screenData._showImage = mySettings.ShowImage;
            _screenData._showText = mySettings.ShowReadString;
            _screenData._filmstripEnabled = mySettings.FilmstripEnabled;
            _screenData._captureReadsToFilmstrip = mySettings.CaptureReadsToFilmstrip;
            _screenData._captureNoReadsToFilmstrip = mySettings.CaptureNoReadsToFilmstrip;
            _screenData._saveConfigurationToUSB = mySettings.SaveConfigurationToUSB;
            SetupTransmittedTypes();
            UpdateAllFilmstrips();
        }

		/// <summary>
		/// Builds a fresh settings object from _screenData, stores it in the shared collection and
		/// saves the whole collection, which holds every system's entry.
		/// </summary>
		protected override void InternalSaveSystemSettings() {
            InitializeDataManSystemsSettings();
            TelvarenDataManSystemSettings mySettings = new TelvarenDataManSystemSettings();
            base.CollectCommonSettings(mySettings);
            mySettings.ShowImage = _screenData._showImage;
            mySettings.ShowReadString = _screenData._showText;
            mySettings.FilmstripEnabled = _screenData._filmstripEnabled;
            mySettings.CaptureReadsToFilmstrip = _screenData._captureReadsToFilmstrip;
            mySettings.CaptureNoReadsToFilmstrip = _screenData._captureNoReadsToFilmstrip;
            mySettings.SaveConfigurationToUSB = _screenData._saveConfigurationToUSB;
            __DataManAllSystemsSettings.SetSettings(mySettings);
            // Save collection of settings
            ITelvarenSettingsStorageService service = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (service != null) {
                service.SaveSettings(__DataManAllSystemsSettings);
            }
		}

        /// <summary>
        /// One settings collection shared by all instances, loaded on first use.
        /// </summary>
        static TelvarenDataManAllSystemsSettings __DataManAllSystemsSettings = null;

        /// <summary>
        /// Loads only once. A storage error or a missing service leaves a new empty collection
        /// instead of failing.
        /// </summary>
        private void InitializeDataManSystemsSettings() {
            if (__DataManAllSystemsSettings != null) return;
            ITelvarenSettingsStorageService service = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (service != null) {
                try {
                    __DataManAllSystemsSettings = (TelvarenDataManAllSystemsSettings) service.GetSettings(typeof(TelvarenDataManAllSystemsSettings));
                }
                catch {
                    __DataManAllSystemsSettings = null;
                }
            }
            if (__DataManAllSystemsSettings == null) {
                __DataManAllSystemsSettings = new TelvarenDataManAllSystemsSettings();
            }
        }
		#endregion

        /// <summary>
        /// Any constructor exception is rethrown as TelvarenInvalidAddressException carrying the
        /// address and the original message.
        /// </summary>
        internal static ITelvarenSystem CreateNew(string addressStr, string password, DataManSystem system, ITelvarenSystemInformation info) {			
			try {
				return new TelvarenDataManSystem(addressStr, password, system, info);
			}
			catch (Exception e) {
                throw new TelvarenInvalidAddressException("Invalid address " + addressStr + "\n" + e.Message, addressStr);
            }
		}

        #region Private methods
        private void OnClearStatistics(object sender, EventArgs e)
        {
            ClearAllStatistics();
        }

        /// <summary>
        /// Sets the cached counts to 0 rather than -1, clears the displayed counts and asks the
        /// reader to reset. The reply's id is kept, so OnDmccResponseArrived raises ResultChanged
        /// again when the reply arrives.
        /// </summary>
        private void ClearAllStatistics()
        {
            _statsReads = 0;
            _statsNoreads = 0;
            _statsMissedTriggers = 0;
            _statsTriggerOverruns = 0;
            _statsBufferOverflows = 0;

            // Send empty stats to screen
            _currentStatistics.StatsReads = 0;
            _currentStatistics.StatsNoreads = 0;
            _currentStatistics.StatsMissedTriggers = 0;
            _currentStatistics.StatsTriggerOverruns = 0;
            _currentStatistics.StatsBufferOverflows = 0;

            _idStatisticsReset = _screenData.SendDmcc("||>STATISTICS.RESET");

            RaiseEvent(ResultChanged);
        }
			
		/// <summary>
		/// With the filmstrip disabled, a new result clears the queue instead. Otherwise the oldest
		/// items are trimmed to one below the cap before adding. With a cap of 10 and 10 stored
		/// items, one is disposed and the new one makes 10 again; the new result gets an extra
		/// reference before it is stored.
		/// </summary>
		private void PlaceInFilmstrip(TelvarenDataManResult newResult)
		{
			if (!_screenData._filmstripEnabled) {
				ClearQueue();
				return;
			}
			lock (_filmstrip) {
				TrimFilmstrip(__maxFilmstripItems - 1);
				if (newResult != null)
					((ITelvarenReferenceCount)newResult).AddReference();
				_filmstrip.Add(newResult);
			}
			if (StatusChanged != null)
				StatusChanged(this, new EventArgs());
		}

		/// <summary>
		/// Does nothing while live, paused, frozen or saving. With auto-save on, the work is posted
		/// to the captured context. There it marks the queue as saving unless a user freeze came
		/// first, pauses or freezes on the newest item and offers the save; a cancelled offer ends
		/// at once through SaveComplete. Without auto-save, the filmstrip is suspended only when
		/// configured. RequestRejectAction is raised in both cases.
		/// </summary>
		private void ApplyRejectAction() {
			if (_liveImage || IsPaused || IsFrozen || IsSaving) {
				return; //Live, frozen, paused or saving: ignore the reject action
			}
			if (_autoSaveEnabled) {
				// Needs queueing task.
				_autoSaveContext.Post(delegate (object innerState) {
					if (!_manualFreezeEvent)
						IsSaving = true;
					_manualFreezeEvent = false;
					if (!_autoSavePending && AutoSaveAvailable != null) {
						_autoSavePending = true;			
						if (_suspendFilmstripOnReject && _filmstripPauseInterval > 0) {
							SetPaused(true);
						}
						else {
							SetFrozen(true, -1); 
						}
						System.ComponentModel.CancelEventArgs save = new System.ComponentModel.CancelEventArgs();
						AutoSaveAvailable(this, save);
						if (save.Cancel)
							SaveComplete();
					}
				}, null);
			}
			else if (_suspendFilmstripOnReject) {
				if (_filmstripPauseInterval > 0) {
					SetPaused(true);
				}
				else {
					SetFrozen(true, -1);
				}
			}
			RaiseEvent(RequestRejectAction);
		}
		
		/// <summary>
		/// Stops the pause timer first. Freezing with a negative index picks the newest item, and
		/// the Frozen bit is set (with Paused cleared in the same assignment) only when the index
		/// lies inside the filmstrip. When already frozen, a different non-negative index just
		/// moves the selection. A previous Paused bit is cleared and reported in every call.
		/// </summary>
		private void SetFrozen(bool value, int resultsIndex) {
			lock (_filmstrip) {
				_pauseTimer.Enabled = false;
				bool oldFrozen = IsFrozen;
				bool oldPaused = IsPaused;
				if (IsFrozen != value) {
					RaiseEvent(FrozenChanging);
					if (value) {
						if (resultsIndex < 0)
							resultsIndex = _filmstrip.Count - 1;
						if (resultsIndex >= 0 && resultsIndex < _filmstrip.Count) {
							_filmstripState = (_filmstripState & ~TelvarenSystemState.Paused) | TelvarenSystemState.Frozen;
 							OnSystemStateChanged();
							_filmstripIndex = resultsIndex;
							SignalResultChanged();
						}
						if (!oldFrozen)
							RaiseEvent(FrozenChanged);
					}
					else {
						_filmstripState &= ~TelvarenSystemState.Frozen;
						RaiseEvent(FrozenChanged);
					}
				}
				else if (IsFrozen && resultsIndex >= 0 && resultsIndex != _filmstripIndex) {
					_filmstripIndex = resultsIndex;
					RaiseEvent(ResultsIndexChanged);
					SignalResultChanged();
				}
				if (oldPaused) {
					_filmstripState &= ~TelvarenSystemState.Paused;
					RaiseEvent(PausedChanged);
				}
			}
			RaiseEvent(StatusChanged);
		}
		
		/// <summary>
		/// Ignored while frozen or with an empty filmstrip. Pausing selects the newest item and
		/// starts the timer: a 5 s delay gives 5000 ms, and 300 s is cut to 120000 ms.
		/// </summary>
		private void SetPaused(bool value) {
			lock (_filmstrip) {
				if (IsFrozen || _filmstrip.Count < 1) {
					return;
				}
				_pauseTimer.Enabled = false;
				if (IsPaused != value) {
					if (value) {
						_filmstripState |= TelvarenSystemState.Paused;
                        // Pause on most recent result 
                        _filmstripIndex = _filmstrip.Count - 1;
                        // Pause for the configured interval or 120 seconds, whichever is shorter.
                        _pauseTimer.Interval = Math.Min(120, _filmstripPauseInterval) * 1000;
                        _pauseTimer.Enabled = true;
						SignalResultChanged();
					}
					else {
						_filmstripState &= ~TelvarenSystemState.Paused;
					}
					RaiseEvent(PausedChanged);
					RaiseEvent(StatusChanged);
					OnSystemStateChanged();
				}
			}
		}

		/// <summary>
		/// Wraps ResultChanged in the update cycle, so listeners of either the result or the
		/// update-control interface see each new or reselected result.
		/// </summary>
		private void SignalResultChanged() {
            RaiseEvent(Updating);
            RaiseEvent(ResultChanged);
			RaiseEvent(UpdateReceived);
            RaiseEvent(Updated);
		}

        #region GotNotification
        /// <summary>
        /// Clears triggering, resets the heartbeat counter and sets _initSystem, which the
        /// reconnect thread polls. The availability events and the reconnect message tell the UI
        /// the reader is offline.
        /// </summary>
        private void StartInitSystem() {
            UpdateIsTriggering(false, false);
            _heartBeatSkippedCounter = 0;
            _screenData._initSystem = true;            
            RaiseEvent(LiveAcquisitionEnabledChanged);
            RaiseEvent(LiveAcquisitionPossibleChanged);
            this.SystemMessage = _reconnectText;
            if (_screenData._infoLabel != null)
                _screenData._infoLabel.Text = this.SystemMessage;
            _screenData.ConnectChanged(false);
        }

        /// <summary>
        /// somethingCounter starts at 45, so the first settings poll comes on the fifth 100 ms pass
        /// after connecting. Each poll sends the trigger-type, burst-length and burst-transfer
        /// queries and resets the counter. The next round goes out 50 passes later if the
        /// trigger-type reply has cleared its id. If that id is still set when the counter reaches
        /// 600, all three ids are cleared so a new round can start.
        /// </summary>
        private void ReconnectThreadHandler() {
            
            int somethingCounter = 45;
            while (!IsDisposed) {

                if (_screenData._initSystem) {
                    this.Connected = false;
                    // A failed Connect is kept in _reconnectErrorMessage, and the loop tries again
                    // on its next pass. On success the heartbeat is re-applied and the init
                    // notifier is fired.
                    try
                    {
                        DataManConnectionParams connectionParams = new DataManConnectionParams(_address);
                        connectionParams.PassWord = _password;
                        _theSystem.Connect(
                            connectionParams      
                            );
                    }
                    catch (Exception e) 
                    {
                        _reconnectErrorMessage = e.Message;                     
					}
                    this.Connected = _theSystem.IsConnected();
                    if (_theSystem.IsConnected()) {
                        _theSystem.HeartBeatInterval = _heartBeatInterval;
                        _screenData._initSystem = false;
                        try
                        {
                            if (_theSystemInitNotifier != null)
                                _theSystemInitNotifier.OnNotify(new EventArgs(), false);
                        }
                        catch (ObjectDisposedException)
                        {
                            TelvarenTrace.TraceError("ObjectDisposedException during DataMan Reconnection");
                        }                        
                    }
                }
				else {
                    if ((++somethingCounter % 50) == 0) {
                        if (String.IsNullOrEmpty(_idGetTriggerModeCode)) {
                            somethingCounter = 0;
                            _idGetTriggerModeCode = _screenData.SendDmcc("||>GET TRIGGER.TYPE");
                            _idBurstLength = _screenData.SendDmcc("||>GET CAMERA.BURST-LENGTH");
                            _idTransferAllBurstImages = _screenData.SendDmcc("||>DMPOP /Communication/Interfaces/Input/Transfer all burst images");
                        }
                        else if (somethingCounter >= 600) {
                            somethingCounter = 0;
                            _idGetTriggerModeCode = String.Empty;
                            _idBurstLength = String.Empty;
                            _idTransferAllBurstImages = String.Empty;
                        }
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Runs after a reconnect: it restores the reconnect text, clears the system message, tells
        /// the screen the reader is connected and re-sends the transmitted result types.
        /// </summary>
        private void OnInitTheSystemNotify(object sender, EventArgs args) {
			_reconnectText = Strings.TryingToReconnect;
		   	this.SystemMessage = null;
			if (_screenData._infoLabel != null) {
				_screenData._infoLabel.Text = this.SystemMessage;
			}
			_screenData.ConnectChanged(true);
			SetupTransmittedTypes();
        }

		/// <summary>
		/// Clearing _statisticsArrived here means statistics must come after the image to complete
		/// a trigger. When images are not shown, nothing is kept here, since
		/// TryToProcessReceivedTriggerData then waits only for statistics.
		/// </summary>
		private void OnImageArrived(object sender, ImageArrivedEventArgs args) {
            if (IsDisposed)
                return;
            TelvarenTrace.TraceWithTimestamp("TelvarenDataManSystem.OnImageArrived");
			_statisticsArrived = false; 
			_imageArrived = true;
            if (_screenData._showImage) {
                _lastBitmap = (args.Image == null) ? null : (args.Image is Bitmap) ? args.Image as Bitmap : new Bitmap(args.Image);
				if (_lastBitmap != null)
					SetNativeImageSizeByImage(_lastBitmap);
                TryToProcessReceivedTriggerData();
			}
		}

        bool _graphicArrived = false;
        bool _imageArrived = false;
        bool _statisticsArrived = false;
        /// <summary>
        /// Completes one item once image, graphic and then statistics are in; with images off,
        /// statistics alone are enough. The item at _imageCounter gets the bitmap and read string,
        /// and if more items remain, the burst timer restarts and the method waits. Three items
        /// take three rounds, and only the third resets both counters and calls
        /// ProcessReceivedTriggerData. The flags are cleared before the list checks, so data with
        /// no matching item is dropped.
        /// </summary>
        private void TryToProcessReceivedTriggerData() {
            if ((_graphicArrived && _imageArrived) || (_screenData._showImage == false)) {
                if (_statisticsArrived) {
			        // Empty output occurs when lights aren't turned on
			        // do not ship it upstream.
			        if (_lastReadString == null || _lastReadString.Length == 0) {
				        _lastReadString = string.Empty;
                        _lastGraphics.Clear();
			        }
                    _graphicArrived = false;
                    _imageArrived = false;
                    _statisticsArrived = false;

                    if (_resultItemList == null) return;
                    if (_resultItemList.Count < _imageCounter + 1) return;
                    ResultItem _resultItem = _resultItemList[_imageCounter];
                    _resultItem.bitmap = _lastBitmap;
                    _resultItem.readString = _lastReadString;
                    _resultItemList[_imageCounter] = _resultItem;
                    _imageCounter++;
                    if (_resultItemList.Count > _imageCounter) {
                        _burstTimeoutTimer.Enabled = false;
                        _burstTimeoutTimer.Enabled = true;
                        return;
                    } 
                    _burstTimeoutTimer.Enabled = false;
                    _burstTimeoutTimer.Tick -= new EventHandler(_burstTimeoutTimer_Tick);
                    _graphicsCounter = 0;
                    _imageCounter = 0;
                    ProcessReceivedTriggerData();
                }
            }
        }

        //Multiscanning
        internal void RequestSupplementalStrings(long forSequenceNumber) {
            // Remembers which result the strings belong to, clears the old values and starts the
            // chain with the trained-code query. OnDmccResponseArrived sends the following queries
            // as replies arrive.
            _supplementalStringsSequenceNumber = forSequenceNumber;
            _acquiringSupplementalStrings = true;
            ResetSupplementalStrings();
            _idTriggerTrainCode = _screenData.SendDmcc("||>GET TRAINED-CODE.INFO");
        }

        private long _supplementalStringsSequenceNumber = -1;

        /// <summary>
        /// True only when all seven stored values match the current supplemental strings, which
        /// lets OnSupplementalStringsReceived skip needless updates.
        /// </summary>
        private bool HasTheSameSupplementalStrings(TelvarenDataManResult Result) {
            return
                Result.TrainCode == _triggerTrainCode &&
                Result.MatchStringDataMatrix == _triggerMatchStringDM &&
                Result.MatchStringQR == _triggerMatchStringQR &&
                Result.MatchString1D == _triggerMatchString1D &&
                Result.ValidationTypeDataMatrix == _triggerValidationTypeDM &&
                Result.ValidationTypeQR == _triggerValidationTypeQR &&
                Result.ValidationType1D == _triggerValidationType1D;
        }

        private void StoreSupplementalStrings(ref TelvarenDataManResult Result) {
            Result.TrainCode = _triggerTrainCode;
            Result.MatchStringDataMatrix = _triggerMatchStringDM;
            Result.MatchStringQR = _triggerMatchStringQR;
            Result.MatchString1D = _triggerMatchString1D;
            Result.ValidationTypeDataMatrix = _triggerValidationTypeDM;
            Result.ValidationTypeQR = _triggerValidationTypeQR;
            Result.ValidationType1D = _triggerValidationType1D;
        }

        private void ResetSupplementalStrings() {
            _triggerTrainCode = String.Empty;
            _triggerMatchStringDM = String.Empty;
            _triggerMatchStringQR = String.Empty;
            _triggerMatchString1D = String.Empty;
            _triggerValidationTypeDM = -1;
            _triggerValidationTypeQR = -1;
            _triggerValidationType1D = -1;
        }

        /// <summary>
        /// Acts once per request. It picks the last result when its sequence number matches, or
        /// else the newest filmstrip item, and stores the strings only if that item has the
        /// requested number and differs. _currentStatistics is updated whenever it differs, and
        /// SignalResultChanged runs only if something changed.
        /// </summary>
        private void OnSupplementalStringsReceived() {
            if (IsDisposed)
                return;
            TelvarenTrace.TraceWithTimestamp("TelvarenDataManSystem.OnSupplementalStringsReceived");
            if (_acquiringSupplementalStrings) {
                _acquiringSupplementalStrings = false;
                //fast path: the last result
                var ResultLastOne = _lastResult.Get();
                TelvarenDataManResult Result = ResultLastOne; 
                if (_filmstrip.Count > 0)
                {
                    if (Result == null || Result.SequenceNumber != _supplementalStringsSequenceNumber)
                    { //otherwise use the newest filmstrip item
                        Result = _filmstrip[_filmstrip.Count - 1];
                    }
                }
                bool changed = (false);
                if (Result != null && Result.SequenceNumber == _supplementalStringsSequenceNumber && !HasTheSameSupplementalStrings(Result))
                {
                    StoreSupplementalStrings(ref Result);
                    changed = (true);
                }
                if (!HasTheSameSupplementalStrings(_currentStatistics)) {
                    StoreSupplementalStrings(ref _currentStatistics);
                    AreSupplementalStringsRetrieved = true;// needs to enable the button
                    changed = (true);
                }
                if (changed) SignalResultChanged();                
            }
        }

		private void OnResultArrived(object sender, ResultArrivedEventArgs args) {
            if (IsDisposed)
                return;
            TelvarenTrace.TraceWithTimestamp("TelvarenDataManSystem.OnResultArrived");
            // A new result arriving while the chain is still running completes it with whatever
            // strings have come in so far.
            if (_acquiringSupplementalStrings) {
                OnSupplementalStringsReceived();
            }
            // A good read needs the last "GOOD READ" to come after the last "<general>" tag. A
            // read is invalid when "<status>error</status>" appears anywhere after the first
            // "<validation>" tag.
            int GOOD_READ_IND = args.Data.LastIndexOf("GOOD READ");
            int GENERAL_IND = args.Data.LastIndexOf("<general>");
            _goodRead = (GOOD_READ_IND != -1) && (GENERAL_IND != -1) && (GENERAL_IND < GOOD_READ_IND);
			int VALIDATION_IND = args.Data.IndexOf("<validation>");
			int ERROR_IND = (VALIDATION_IND < 0) ? 
				-1 :
				args.Data.IndexOf("<status>error</status>", VALIDATION_IND);
			_validRead = (ERROR_IND < 0);
            string resultString = args.Result ?? String.Empty;
            int resultLength = resultString.Length;
            _readStringBuilder.Length = 0;
            // Control characters become hex tags, so a carriage return (13) is written as <0x0d>
            // and a tab as <0x09>.
            for (int i = 0; i < resultLength; i++) {
                char resultChar = resultString[i];
                if (Char.IsControl(resultChar)) 
                    _readStringBuilder.Append(String.Format("<0x{0:x2}>", (int)resultChar));
                else
                    _readStringBuilder.Append(resultChar);
            }
            _lastReadString = _readStringBuilder.ToString();
            _resultItemList = new List<ResultItem>();
            // In burst mode with all images transferred, each child result with a general status
            // becomes one item, Ok only for GOOD READ on a valid read. When the reported count
            // differs from _burstLength, only the first GOOD READ child is kept. For example, a
            // configured length of 2 with 3 children, two of them good reads, gives one good item
            // plus the failed ones. The 1500 ms timer then bounds the wait for their images.
            if ((_triggerMode == ReaderTriggerMode.Burst) && (_transferAllBurstImages == true)) {

                 XmlDocument xmlResultDocument = new XmlDocument();
                 // A null XmlResolver stops the parser from fetching external resources named in
                 // the result.
                 xmlResultDocument.XmlResolver = null;
                 xmlResultDocument.LoadXml(args.Data);

                 XmlNode resultNode = xmlResultDocument.DocumentElement.SelectSingleNode("/result");

                 bool readOkHasBeenUsed = false;
                 int burstLengthReal = resultNode.SelectNodes("/result/result/general").Count;

                 foreach (XmlNode resultChildNode in resultNode.ChildNodes) {
                     XmlNode generalNode = resultChildNode.SelectSingleNode("./general/status");
                     if(generalNode!=null) {
                         ResultItem resultItem = new ResultItem() {
                             readString = _lastReadString,
                             statusLevel = (generalNode.InnerText == "GOOD READ" && _validRead) ? TelvarenStatusLevel.Ok : TelvarenStatusLevel.Error,
                             id = int.Parse(resultChildNode.Attributes.GetNamedItem("id").Value)
                         };
                         if (generalNode.InnerText == "GOOD READ" && _burstLength != burstLengthReal) {
                             if (readOkHasBeenUsed == false) {
                                 readOkHasBeenUsed = true;
                                 _resultItemList.Add(resultItem);
                             }
                         }
                         else {
                             _resultItemList.Add(resultItem);
                         }
                     }
                 }
                 _burstTimeoutTimer.Interval = 1500;
                 _burstTimeoutTimer.Tick += new EventHandler(_burstTimeoutTimer_Tick);
                 _burstTimeoutTimer.Enabled = true;
			}
            else {
                _resultItemList.Add(                   
                    new ResultItem() {
                        readString = _lastReadString,
                        statusLevel = (_goodRead && _validRead) ? TelvarenStatusLevel.Ok : TelvarenStatusLevel.Error
                    }
                );
            }
            // Items are put in ResultItem's own order before images and graphics are matched to
            // them by position.
            _resultItemList.Sort();
            _lastGraphics.Clear();
			
            // A latched train button is released once any result arrives.
            if (_screenData._trainLatched) {
	            _screenData._trainCodeOffHandler();
	        }
	
            if (_screenData._configurationScreen != null)
                _screenData._configurationScreen.BtnTrain.Latched = false;

			
			// A good read ends an active trigger. A no-read keeps it on only if it was already on,
			// and pending is cleared either way.
			UpdateIsTriggering(!_goodRead && _triggerOn, false);
		}

       /// <summary>
       /// Runs when burst images stop arriving. Items beyond the one being filled are dropped, and
       /// the 4x4 image goes through OnImageArrived to mark an image as arrived. The item list and
       /// both counters are then reset, so the next result starts fresh.
       /// </summary>
       void _burstTimeoutTimer_Tick(object sender, EventArgs e) {
           _burstTimeoutTimer.Enabled = false;
           _burstTimeoutTimer.Tick -= new EventHandler(_burstTimeoutTimer_Tick);
           while (_resultItemList.Count > _imageCounter + 1) {
               _resultItemList.RemoveAt(_resultItemList.Count - 1);
           }
           this.OnImageArrived(null, new ImageArrivedEventArgs("", new Bitmap(4,4), false)); //dummy to fix the graphics/item mismatching
           _resultItemList.Clear();
           _imageCounter = 0;
           _graphicsCounter = 0;
       }

		/// <summary>
		/// Only a change in at least one count marks statistics as arrived, so a repeat of
		/// identical statistics does not complete a trigger; good_reads going from 12 to 13 counts
		/// as new.
		/// </summary>
		private void OnStatsArrived(object sender, StatsArrivedEventArgs args) {
            if (IsDisposed)
                return;
            TelvarenTrace.TraceWithTimestamp("TelvarenDataManSystem.OnStatsArrived");
			string s = args.Data;
			int statsReads = ParseIntFromString(s, "good_reads", -1);
			int statsNoreads = ParseIntFromString(s, "bad_reads", -1);
			int statsMissedTriggers = ParseIntFromString(s, "triggers_missed", -1);
			int statsTriggerOverruns = ParseIntFromString(s, "trigger_overruns", -1);
			int statsBufferOverflows = ParseIntFromString(s, "buffer_overflows", -1);
			
			if (statsReads != _statsReads || statsNoreads != _statsNoreads || statsMissedTriggers != _statsMissedTriggers 
				|| statsTriggerOverruns != _statsTriggerOverruns 
				|| statsBufferOverflows != _statsBufferOverflows) {
								
				_statisticsArrived = true;
				_statsReads = statsReads;
				_statsNoreads = statsNoreads;
				_statsMissedTriggers = statsMissedTriggers;
				_statsTriggerOverruns = statsTriggerOverruns;
				_statsBufferOverflows = statsBufferOverflows;
				TryToProcessReceivedTriggerData();
			}
		}

		/// <summary>
		/// Reads the text between &lt;key&gt; and &lt;/key&gt; as an integer, so
		/// "&lt;good_reads&gt;12&lt;/good_reads&gt;" gives 12. Any exception, such as a missing
		/// closing tag or non-numeric text, returns defaultVal.
		/// </summary>
		private int ParseIntFromString(string s, string key, int defaultVal)
		{
			try 
			{
				string tag1 = "<" + key + ">";
				string tag2 = "</" + key + ">";
					
				string tempVal = s.Substring(s.IndexOf(tag1) + tag1.Length);
				tempVal = tempVal.Substring(0,tempVal.IndexOf(tag2));
				return int.Parse(tempVal);
			}
			catch (Exception) 
			{
				return defaultVal;
			}
		}
		
        /// <summary>
        /// Parses the reader's SVG by plain string search into polygons for the item at
        /// _graphicsCounter, then advances that counter and tries to complete the trigger. The
        /// image element's width and height set _graphicSize, which stays 1 by 1 when they are
        /// absent.
        /// </summary>
        private void OnGraphicArrived(object sender, GraphicArrivedEventArgs args)
        {
            if (IsDisposed)
                return;
            TelvarenTrace.TraceWithTimestamp("TelvarenDataManSystem.OnGraphicArrived");
			_statisticsArrived = false; 
			_graphicArrived = true;
            _lastGraphics.Clear();
            string tagOfSvgWidth = "<image x=\"0\" y=\"0\" width=\"";
			string tagofSvgHeight = "height=\"";
			int tagOfSvgWidthIndex, tagOfSvgHeightIndex;
            string data = args.Data;
			string tagofSvgPolygon = "polygon ";
			string tagofSvgPoints = "fill=\"none\" points=\"";
			string tagofSvgG = "<g ";
			string tagofSvgG2 = "</g>";
			string tagofSvgStrokeColor = "stroke=\"#";
			byte color_R = 0, color_G = 255, color_B = 0;

			int searchStart = 0;
			int searchStop = 0;

            // Without a matching item the graphic is ignored and the counter does not move, though
            // the arrival flag is already set and _lastGraphics already cleared.
            if (_resultItemList == null) return;
            if (_resultItemList.Count < _graphicsCounter + 1) return;
            ResultItem _resultItem = _resultItemList[_graphicsCounter];            

            _resultItem.graphics = new List<ITelvarenGraphic>();

            _graphicSize.X = 1;
            _graphicSize.Y = 1;
            tagOfSvgWidthIndex = data.IndexOf(tagOfSvgWidth, searchStart);
            if (tagOfSvgWidthIndex > searchStart) {
                int widthStart = tagOfSvgWidthIndex + tagOfSvgWidth.Length;
                int widthEnd = data.IndexOf('"', widthStart);
                int widthLen = widthEnd - widthStart;
                if (widthEnd > 0 && widthLen > 0) {
                    string stringHolder = data.Substring(widthStart, widthLen);
                    _graphicSize.X = Convert.ToInt16(stringHolder);
                    tagOfSvgHeightIndex = data.IndexOf(tagofSvgHeight, tagOfSvgWidthIndex);
                    if (tagOfSvgHeightIndex > tagOfSvgWidthIndex) {
                        int heightStart = tagOfSvgHeightIndex + tagofSvgHeight.Length;
                        int heightEnd = data.IndexOf('"', heightStart);
                        int heightLen = heightEnd - heightStart;
                        if (heightEnd > 0 && heightLen > 0) {
                            stringHolder = data.Substring(heightStart, heightLen);
                            _graphicSize.Y = Convert.ToInt16(stringHolder);
                        }
                    }
                }
            }
			int svgGIndex = data.IndexOf(tagofSvgG, searchStart);
			int colorReadCount = 0;
			// The first <g> group is skipped, because colorReadCount is still 0. Later groups take
			// their stroke colour from six hex digits, so "ff8000" gives 255, 128, 0. A group with
			// no stroke keeps the previous colour, which starts as green. Parsing stops when no
			// further closing tag or polygon is found.
			while (svgGIndex >= 0) {
				int tagClosePos = data.IndexOf(tagofSvgG2, svgGIndex);
				if (tagClosePos <= 0) {
					break; // no more graphics
				}
				searchStop = tagClosePos;

				if (colorReadCount != 0) {
					int tagStrokeColor = data.IndexOf(tagofSvgStrokeColor, svgGIndex);
					if (tagStrokeColor > svgGIndex && tagStrokeColor < tagClosePos) {
						string colorString = data.Substring(tagStrokeColor + tagofSvgStrokeColor.Length, 6);
						color_R = Convert.ToByte(colorString.Substring(0, 2), 16);
						color_G = Convert.ToByte(colorString.Substring(2, 2), 16);
						color_B = Convert.ToByte(colorString.Substring(4, 2), 16);
					}
					int tagPolygon = data.IndexOf(tagofSvgPolygon, svgGIndex);
					if (tagPolygon <= 0) {
						break;
					}
                    
					if (tagPolygon <= tagClosePos) {
						tagPolygon = data.IndexOf(tagofSvgPoints, tagPolygon);
						int pointsStart = tagPolygon + tagofSvgPoints.Length;
						int pointsEnd = data.IndexOf('"', pointsStart);
						if(pointsEnd > 0) {
							// Trailing spaces are trimmed so Split yields only coordinates. "10,20
							// 30,20 30,40 10,40" splits into 8 tokens and becomes four points; any
							// other token count adds no polygon.
							while(data[pointsEnd - 1] == ' ') 
								pointsEnd--;
							
							string pointsString = data.Substring(pointsStart, pointsEnd - pointsStart);
							char[] tokenDelimiter = new char[] { ',', ' ' };
							string[] pointsStringArray = pointsString.Split(tokenDelimiter);
							if (pointsStringArray.Length == 8) {

								TelvarenVector2F[] svgData = new TelvarenVector2F[4];

								for (int i = 0; i < 8; i += 2) {
									svgData[i / 2] = new TelvarenVector2F(Convert.ToInt16(pointsStringArray[i]), Convert.ToInt16(pointsStringArray[i + 1]));
								}
								
								// Get label info...
								string tagStartLabel = "<text x=\"";
								string tagCloseLabel = "</text>";
								string labelText = "";
								// The label is the text between the first '>' after the text tag
								// and its closing tag, taken only when that tag lies inside this
								// group.
								int tagTextLabel = data.IndexOf(tagStartLabel, svgGIndex);
								if (tagTextLabel > svgGIndex && tagTextLabel < tagClosePos) {
									var imageLabelStart = data.IndexOf('>', tagTextLabel) + 1;
									var imageLabelEnd = data.IndexOf(tagCloseLabel, tagTextLabel);
									var imageLabelLen = imageLabelEnd - imageLabelStart;
									if (imageLabelStart > 1 && imageLabelEnd > 0 && imageLabelLen > 0) {
										labelText = data.Substring(imageLabelStart, imageLabelLen);
									}
								}

								var polygon = new TelvarenGraphicPolygon(null, TelvarenPen.Get(new TelvarenColor(color_R, color_G, color_B), true), svgData) {
									LabelText = labelText,
									LabelFont = TelvarenFonts.SansSerifBold1,
                                    LabelBackColor = Color.Transparent,
									LabelForeColor = new TelvarenColor(color_R, color_G, color_B),
									LabelScaleMode = TelvarenTextScaleMode.Fixed,
								};
								_lastGraphics.Add(polygon);
                                _resultItem.graphics.Add(polygon);
							}
						}
					}
				}
				svgGIndex = data.IndexOf(tagofSvgG, searchStop);
				colorReadCount++;
			}
            _resultItemList[_graphicsCounter] = _resultItem;
            _graphicsCounter++;
			
			TryToProcessReceivedTriggerData();
		}

        /// <summary>
        /// Parses the reply as a validation type and asks for the pattern for type 3 or the match
        /// string for type 4. Any other or unparsable reply stores -1, leaves the id empty and
        /// returns false, which the caller reads as that code type being finished.
        /// </summary>
        private bool EmitGetPatternOrMatchString(string ValidTypeStr, out int ValidType, out string IdMatchStringCmd) {
            try {
                ValidType = short.Parse(ValidTypeStr);
            }
            catch (Exception)
            {
                ValidType = -1;
            }
            switch (ValidType) {
                case 3 :
                    IdMatchStringCmd = _screenData.SendDmcc("||>GET DVALID.PATTERN");
                    return true;
                case 4 :
                    IdMatchStringCmd = _screenData.SendDmcc("||>GET DVALID.MATCH-STRING");
                    return true;
                default:
                    ValidType = -1;
                    IdMatchStringCmd = "";
                    return false;
            }
        }

        /// <summary>
        /// A reply that CheckDmcc rejects stops here after its error is recorded. Otherwise the
        /// reply is matched by id first to the settings polls and then to the supplemental-string
        /// chain. Each settings id is cleared on its reply so the reconnect loop can poll again.
        /// </summary>
        private void OnDmccResponseArrived(object sender, DmccResponseArrivedEventArgs args) {
            if (IsDisposed)
                return;
            bool trainCode = false;
            bool targetDm = false;
            bool targetQr = false;
            bool target1d = false;            
           if (_screenData.CheckDmcc(args, delegate(string error_message)
           {
               this._lastErrorMessage = error_message;
           }) == false) return;
                if (args.Id == _idGetTriggerModeCode) {
                    try {
                        _idGetTriggerModeCode = String.Empty;
                        // The reply number is cast to ReaderTriggerMode; a change updates the
                        // burst image request and notifies TriggerEnabled listeners. Parse errors
                        // are ignored.
                        ReaderTriggerMode triggerMode = (ReaderTriggerMode)(int.Parse(args.Data));
                        if (triggerMode != _triggerMode) {
                            _triggerMode = triggerMode;
                            UpdateBurstImageRequest();
                            RaiseEvent(TriggerEnabledChanged);
                        }
                    }
                    catch (Exception) { }
                }
                else if (args.Id == _idBurstLength) {
                    try {
                        _idBurstLength = String.Empty;
                        int burstLength = int.Parse(args.Data);
                        if (burstLength != _burstLength) {
                            _burstLength = burstLength;
                            RaiseEvent(BurstLengthChanged);
                        }
                    }
                    catch (Exception) { }
                }
                else if (args.Id == _idTransferAllBurstImages) {
                    try {
                        _idTransferAllBurstImages = String.Empty;
                        // Only the reply 1 counts as enabled.
                        bool transferAllBurstImages = int.Parse(args.Data) == 1;
                        if (transferAllBurstImages != _transferAllBurstImages) {
                            _transferAllBurstImages = transferAllBurstImages;
                            UpdateBurstImageRequest();
                            RaiseEvent(TransferAllBurstImagesChanged);
                        }
                    }
                    catch (Exception) { }
                }
                else if (args.Id == _idStatisticsReset) {
                    RaiseEvent(ResultChanged);
                }


            //Supplemental Strings waterfall

            if (args.Id == _idTriggerTrainCode) {
                _triggerTrainCode = args.Data;
                trainCode = true;
            }
            else if (args.Id == _idTriggerValidationTypeDM) {
                EmitGetPatternOrMatchString(args.Data, out _triggerValidationTypeDM, out _idTriggerMatchStringDM);
                if (String.IsNullOrEmpty(_idTriggerMatchStringDM)) {
                    targetDm = true;
                }
            }
            else if (args.Id == _idTriggerMatchStringDM) {
                _triggerMatchStringDM = args.Data;
                targetDm = true;
            }
            else if (args.Id == _idTriggerValidationTypeQR) {
                EmitGetPatternOrMatchString(args.Data, out _triggerValidationTypeQR, out _idTriggerMatchStringQR);
                if (String.IsNullOrEmpty(_idTriggerMatchStringQR)) {
                    targetQr = true;
                }
            }
            else if (args.Id == _idTriggerMatchStringQR) {
                _triggerMatchStringQR = args.Data;
                targetQr = true;
            }
            else if (args.Id == _idTriggerValidationType1D) {
                EmitGetPatternOrMatchString(args.Data, out _triggerValidationType1D, out _idTriggerMatchString1D);
                if (String.IsNullOrEmpty(_idTriggerMatchString1D)) {
                    target1d = true;
                }
            }
            else if (args.Id == _idTriggerMatchString1D) {
                _triggerMatchString1D = args.Data;
                target1d = true;
            }


            // Each step selects the next programming target before asking for its type: target 1
            // precedes the query stored as DM, 2 the QR one and 3 the 1D one. Finishing 1D stores
            // the collected strings.
            var getTypeCmd = "||>GET DVALID.TYPE";
            if (trainCode) {
                _screenData.SendDmcc("||>SET DVALID.PROG-TARG 1");
                _idTriggerValidationTypeDM = _screenData.SendDmcc(getTypeCmd);
            }
            else if (targetDm) {
                _screenData.SendDmcc("||>SET DVALID.PROG-TARG 2");
                _idTriggerValidationTypeQR = _screenData.SendDmcc(getTypeCmd);
            }
            else if (targetQr) {
                _screenData.SendDmcc("||>SET DVALID.PROG-TARG 3");
                _idTriggerValidationType1D = _screenData.SendDmcc(getTypeCmd);
            }
            else if (target1d) {
                OnSupplementalStringsReceived();
            }

			//Pass the response on to the screen's handler
			if (_screenData._addHandler != null)
            {
                _screenData._addHandler(sender, args);
            }
		}



		/// <summary>
		/// Asks the SDK for requested images only in burst mode with all burst images transferred,
		/// the same case in which OnResultArrived builds several items.
		/// </summary>
		private void UpdateBurstImageRequest()
        {
            _theSystem.ImageWasRequested = (_triggerMode == ReaderTriggerMode.Burst && _transferAllBurstImages == true); 
        }
		
		/// <summary>
		/// NotifyEventArgs carries the handler given to RaiseEvent; any other event args fall back
		/// to raising ResultChanged.
		/// </summary>
		private void Invoker_Notify(object sender, System.EventArgs e) 
		{
			//This is the UI thread - do stuff from here.
            if (e is NotifyEventArgs) {
                EventHandler handler = ((NotifyEventArgs)e).Handler;
                if (handler != null) {
                    handler(this, System.EventArgs.Empty);
                }
            }
            else if ((ResultChanged != null)) {
				ResultChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises without waiting. A null handler, or a missing or disposed notifier, makes the
		/// call do nothing.
		/// </summary>
		protected override void RaiseEvent(EventHandler handler) 
		{
			SignalEvent(handler, false);
		}
		
		private void SignalEvent(EventHandler handler, bool wait) 
		{
			if (handler != null) {
                try{ 
				if (_invoker != null)
					_invoker.OnNotify(new NotifyEventArgs(handler), wait);
				}
                catch (ObjectDisposedException)
                {
                    TelvarenTrace.TraceError("ObjectDisposedException during DataMan SignalEvent call");
                }
			}
		}


		private void ProcessReceivedImage(Bitmap bmp) {
		}

		/// <summary>
		/// When images are expected but none arrived, the graphics are cleared, the next image is
		/// accepted and no result is made. Otherwise each item becomes a result carrying the latest
		/// statistics and supplemental strings, and starts a supplemental-string request for its
		/// sequence number. Unless frozen or paused, it also gets a filmstrip entry (by capture
		/// setting) and a history line. Both paths after the disposed check end with AcceptImage.
		/// </summary>
		private void ProcessReceivedTriggerData() {
			if (IsDisposed)
				return;
			if (_lastBitmap == null) {
				if (_lastGraphics.Count > 0)
                    _lastGraphics.Clear();
				if (_screenData._showImage) {
					_theSystem.AcceptImage();
					return;
				}
			}
	
            for (int resultItemIdx = 0; resultItemIdx < _resultItemList.Count; resultItemIdx++) {
                TelvarenTrace.TraceWithTimestamp("TelvarenDataManSystem.ProcessReceivedTriggerData");
                ResultItem _resultItem = _resultItemList[resultItemIdx];

                if (_resultItem.readString == null) {
                    _resultItem.readString = String.Empty;
                }
                else {
                    // Each item with a read string gets _lastReadString, with CR and LF written as
                    // hex tags.
                    _resultItem.readString = _lastReadString.Replace("\r", "<0x0d>").Replace("\n", "<0x0a>");
                }
                TelvarenDataManResult newResult = CreateResult(_resultItem.bitmap, _resultItem.readString, _resultItem.graphics, _resultItem.statusLevel);
                    if (newResult != null) {
                        newResult.StatsReads = _currentStatistics.StatsReads = _statsReads;
                        newResult.StatsNoreads = _currentStatistics.StatsNoreads = _statsNoreads;
                        newResult.StatsMissedTriggers = _currentStatistics.StatsMissedTriggers = _statsMissedTriggers;
                        newResult.StatsTriggerOverruns = _currentStatistics.StatsTriggerOverruns = _statsTriggerOverruns;
                        newResult.StatsBufferOverflows = _currentStatistics.StatsBufferOverflows = _statsBufferOverflows;

                        // The last result is replaced unless qualification is active, the new
                        // result fails it and the current one passes. With a service that accepts
                        // only Ok, an Error result leaves an Ok last result on screen.
                        if (!NeedToQualify || Qualified(newResult) || !Qualified(_lastResult.Get())) {
                            _lastResult.Set(newResult);
                        }

                        StoreSupplementalStrings(ref newResult);
                        RequestSupplementalStrings(newResult.SequenceNumber);

                        // Add to filmstrip or history
                        if (!IsFrozen && !IsPaused) {
                            bool captureResult = _resultItem.statusLevel == TelvarenStatusLevel.Ok ? _screenData._captureReadsToFilmstrip : _screenData._captureNoReadsToFilmstrip;
                            if (captureResult) {
                                PlaceInFilmstrip(newResult);
                                if (newResult.StatusLevel == TelvarenStatusLevel.Error) {
                                    ApplyRejectAction();
                                }
                            }

                            _historyItemCounter++;
                            DataManHistoryItem historyItem = new DataManHistoryItem();
                            DateTime timestamp = GetTimestamp();
                            // A no-read without text is logged with the default no-read text; the
                            // time uses the current culture's long time format.
                            string text = _resultItem.statusLevel == TelvarenStatusLevel.Error && String.IsNullOrEmpty(newResult.ReadString) ? Strings.NoReadDefaultString : newResult.ReadString;
                            if (timestamp == DateTime.MinValue) {
                                historyItem._text = text;
                            }
                            else {
                                string localTime = timestamp.ToString("T", System.Globalization.CultureInfo.CurrentCulture);
                                historyItem._text = localTime + " : " + text;
                            }
                            historyItem._color = (_resultItem.statusLevel == TelvarenStatusLevel.Error)
                                ? TelvarenColors.Red
                                : TelvarenColors.Green;
                            historyItem._sequenceNumber = newResult.SequenceNumber;
                            lock (_historyItems) {
                                // At 100 entries the first one is removed before the new one is
                                // added.
                                if (_historyItems.Count >= _historyItemMaxCount)
                                    _historyItems.RemoveAt(0);
                                _historyItems.Add(historyItem);
                            }
                        }
                        SignalResultChanged();
                    }
				}

            _goodRead = false;
            _lastReadString = String.Empty;
			if (_lastBitmap != null) {
				_lastBitmap.Dispose();
				_lastBitmap = null;
			}
			_theSystem.AcceptImage();
		}
			
		/// <summary>
		/// Makes the image from the bitmap, scales each polygon from SVG to image coordinates and
		/// then disposes the bitmap. With a 1280x960 image and a 640x480 SVG both factors are 2, so
		/// a point at (10, 20) becomes (20, 40). Each result takes the next sequence number.
		/// </summary>
		private TelvarenDataManResult CreateResult(Bitmap bmp, string readString, List<ITelvarenGraphic> graphics, TelvarenStatusLevel _statusLevel) 
		{
			ITelvarenImage image = (bmp != null) ?
                new TelvarenImage(bmp, _nativeImageConfiguration.Size, _nativeImageConfiguration.PixelFormat, false) : null;
			if(graphics != null) {
				//Systems SVG max X and Y can different from captured image size
				float scale_X = ((float) _nativeImageConfiguration.Size.X) / ((float) _graphicSize.X);
				float scale_Y = ((float) _nativeImageConfiguration.Size.Y) / ((float) _graphicSize.Y);
				foreach(ITelvarenGraphic graphic in graphics) 
				{
					for (int i = 0; i < 8; i += 2) 
					{
						((TelvarenGraphicPolygon)graphic).Shape[i / 2].X *= scale_X;
						((TelvarenGraphicPolygon)graphic).Shape[i / 2].Y *= scale_Y;
					}
				}
			}
			TelvarenDataManResult result = new TelvarenDataManResult("Result", "Result", "DM", _sequenceNumber++, GetTimestamp(), 
				_statusLevel, String.Empty, image, graphics, readString);
			if (bmp != null)
				bmp.Dispose();
            return result;
		}
		
		private DateTime GetTimestamp() {
			return DateTime.Now;
		}
		
        /// <summary>
        /// Only the four listed scales map to a size; any other value, such as 3, throws
        /// ArgumentException.
        /// </summary>
        private DataManImageSize DmccImageSize(int scale)
        {
            switch (scale)
            {
                case 1:
                    return DataManImageSize.Full;
                case 2:
                    return DataManImageSize.Quarter;
                case 4:
                    return DataManImageSize.Sixteenth;
                case 8:
                    return DataManImageSize.Sixtyforth;
                default:
                    throw new ArgumentException("Only scales of 1, 2, 4, or 8 are valid.");
            }
        }

        /// <summary>
        /// XML results and statistics are always requested, but image data and graphics only while
        /// images are shown. This matches TryToProcessReceivedTriggerData, which waits for images
        /// and graphics only in that case.
        /// </summary>
        private void SetupTransmittedTypes()
        {
            TransmittedResultTypes types = _theSystem.TransmittedResults;
            types.XmlResult = true;
            types.XmlStatistic = true;
            types.ImageGraphic = _screenData._showImage;
            types.ImageData = _screenData._showImage;
            _theSystem.TransmittedResults = types;
        }

        /// <summary>
        /// Qualification applies only with a qualify service, and never while live images run or
        /// while the filmstrip is frozen or paused.
        /// </summary>
        private bool NeedToQualify { 
			get { return !_liveImage && !IsFrozen && !IsPaused && _qualifyService != null; }
		}
		
		/// <summary>
		/// With no service everything qualifies; with a service, a null result never does.
		/// </summary>
		private bool Qualified(TelvarenDataManResult result)
		{
			return (_qualifyService == null || (result != null && _qualifyService.QualifyImage(result.StatusLevel)));
		}
		
		/// <summary>
		/// Only a Bitmap becomes a "Previous" result; any image returned is disposed afterwards.
		/// </summary>
		private void RequestPreviousResult() {
            Image previousResultImage = _theSystem.GetImage();
            if (previousResultImage is Bitmap) {
                SetNativeImageSizeByImage((Bitmap)previousResultImage);
                _lastResult.Set(
			        new TelvarenDataManResult(
				        "Previous", "Previous", "Previous Result", _sequenceNumber++, GetTimestamp(),
				        TelvarenStatusLevel.Unknown, null, 
				        new TelvarenImage(previousResultImage as Bitmap, _nativeImageConfiguration.Size, _nativeImageConfiguration.PixelFormat, true), 
				        null,
				        String.Empty));
			    SignalResultChanged();
		    }
            if (previousResultImage != null)
                previousResultImage.Dispose();
		}

		/// <summary>
		/// Compares the full-image bounds with the stored ones and updates Size and ValidBounds
		/// only when they differ, so NativeImageConfigurationChanged fires once per size change.
		/// </summary>
		private void SetNativeImageSizeByImage(Bitmap img) {
			TelvarenVector2 imgSize = new TelvarenVector2(img.Width, img.Height);
			TelvarenRectangleF validBounds = new TelvarenRectangleF(TelvarenVector2F.Empty, (TelvarenVector2F) imgSize);
			if (_nativeImageConfiguration.ValidBounds != validBounds) {
				_nativeImageConfiguration.Size = imgSize;
				_nativeImageConfiguration.ValidBounds = validBounds;
				TriggerNativeImageConfigurationChanged();
			}
		}
		
        /// <summary>
        /// Adds under the shared lock and recomputes the caps for all registered systems.
        /// </summary>
        private void AddDataManSystem() {
			lock (__systems) {
				__systems.Add(this);
				UpdateAllFilmstrips();
            }
        }
			
        private void RemoveDataManSystem() {
			lock (__systems) {
				__systems.Remove(this);
				UpdateAllFilmstrips();
            }
        }
		
		/// <summary>
		/// Counts filmstrip-enabled systems and gives each min(10, 90 / count) items, or 10 when
		/// none is enabled, then trims every system; with 10 enabled systems the cap is 9.
		/// </summary>
		private void UpdateAllFilmstrips()
		{
			lock (__systems) {
				int systemCount = 0;
				foreach (TelvarenDataManSystem system in __systems) {
					if (system._screenData._filmstripEnabled) {
						++systemCount;
					}
				}
	
				if (systemCount != 0) {
					__maxFilmstripItems = Math.Min(_MaxIndividualFilmstripItems, _MaxTotalFilmstripItems / systemCount);
				} else 
                    __maxFilmstripItems = _MaxIndividualFilmstripItems;
				
				foreach (TelvarenDataManSystem system in __systems) {
					system.TrimFilmstrip(__maxFilmstripItems);
				}
			}
		}
		
		/// <summary>
		/// Removes from the front, where the oldest items are, and disposes each; a cap of 0
		/// empties the filmstrip.
		/// </summary>
		private void TrimFilmstrip(int maxInstances) 
		{
			lock (_filmstrip) {
				while (_filmstrip.Count > maxInstances) {
					TelvarenDataManResult result = _filmstrip[0];
					_filmstrip.RemoveAt(0);
					result.Dispose();
				}
			}
		}
			
		/// <summary>
		/// Keeps letters, digits and dots, doubles '$', and writes any other character as '$' plus
		/// four hex digits, so "a$b c" becomes "a$$b$0020c". The builder is sized for five
		/// characters per input character, the longest form. An exception returns the text
		/// unchanged.
		/// </summary>
		private string TextToSafeText(string text) {
			try {
				StringBuilder safeText = new StringBuilder(5 * text.Length);
				
				foreach (char ch in text) {
					if (IsSafeChar(ch)) {
                        safeText.Append(ch);
					}
					else if (ch == '$') {
                        safeText.Append("$$");
					}
					else {
                        safeText.Append('$');
                        safeText.Append(((int)ch).ToString("X4"));
					}
				}
                return safeText.ToString();
			}
			catch {
				return text;
			}
		}

        private string SafeTextToText(string safeText)
        {
            try
            {
                if (safeText.IndexOf('$') < 0) return safeText;
                int safeTextLength = safeText.Length;
                StringBuilder text = new StringBuilder(safeTextLength);
                for (int i = 0; i < safeTextLength; ++i)
                {
                    if (safeText[i] != '$' || i == safeTextLength - 1)
                    {
                        text.Append(safeText[i]);
                    }
                    else if (safeText[i + 1] == '$')
                    {
                        ++i;
                        text.Append('$');
                    }
                    else
                    {
                        int num = 0, lim = Math.Min(safeTextLength - 1, i + 4);
                        for (int j = i + 1; j <= lim; ++j)
                        {
                            if (IsHex(safeText[j]))
                                num = num * 16 + Int32.Parse(safeText.Substring(j, 1), System.Globalization.NumberStyles.HexNumber);
                            i = j;
                        }
                        text.Append((char)num);
                    }
                }
                return text.ToString();
            }
            catch
            {
                return safeText;
            }
        }


		private bool IsHex(char ch)
		{
			char c = Char.ToUpper(ch);
			return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'F');
		}
		
		/// <summary>
		/// Only A to Z after upper-casing, digits and '.' pass, so the '_' that SaveJob substitutes
		/// is stored locally as $005F.
		/// </summary>
		private bool IsSafeChar(char ch)
		{
			char c = Char.ToUpper(ch);
			return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c == '.');
		}
		
		private static TelvarenColor _disabledForeColor = TelvarenColors.LightGray;
		private static TelvarenColor _disabledBackColor = TelvarenColors.Graphite;

        /// <summary>
        /// Carries the handler through the notifier so Invoker_Notify can call it.
        /// </summary>
        class NotifyEventArgs : EventArgs
        {
            public EventHandler Handler;
            public NotifyEventArgs(EventHandler handler)
            {
                this.Handler = handler;
            }
        }

		#endregion
		#endregion
    }
}
