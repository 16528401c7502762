/*
 * Connects one DataMan reader to the Telvaren vision-system services. It subscribes to the
 * reader's result, image, graphic, statistics, DMCC-response and heartbeat events and turns each
 * trigger's pieces into TelvarenDataManResult objects. These are published as the current result,
 * a filmstrip queue that can be frozen, paused or auto-saved, and a bounded history list. A
 * trigger is published only after its read string and changed statistics have arrived, plus its
 * image and graphic when images are shown: TryToProcessReceivedTriggerData gates this and
 * ProcessReceivedTriggerData publishes. Two threads run for the object's life, one reconnecting
 * and polling trigger settings, the other requesting live images. A static instance list shares
 * one filmstrip budget, and static settings are kept per reader address.
 */
using System;
using System.Text;

using System.Collections.Generic;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Xml;
using System.IO;

using Cognex.Telvaren.Diagnostics;

using Cognex.DataMan.SDK;
using Cognex.DataMan.SDK.Discovery;
using Cognex.DataMan.SDK.Imaging;
using Cognex.DataMan.SDK.Events;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.DataMan
{
    /// <summary>
    /// The class adapts one DataManSystem to many service interfaces at once. The _filmstrip list
    /// is both the queue of suspended results and the lock object guarding _filmstripState and
    /// _filmstripIndex, so any code that changes those should hold lock ( _filmstrip ).
    /// </summary>
    internal class TelvarenDataManSystem : TelvarenVisionSystemBase, ITelvarenResultsQueueEditService, ITelvarenResultsQueueRejectActionServiceEx, ITelvarenResultsQueueAutoSaveService, ITelvarenResultsQueueService, IDisposable,
                                      ITelvarenManualTriggerService, ITelvarenSoftwareTriggerService, ITelvarenImageConfigureService,
                                      ITelvarenLiveAcquisitionService, ITelvarenToolResultService, ITelvarenComponentConfigurationWithNotifyService, ITelvarenUpdateControl,
                                      ITelvarenChangeJobServiceWithLocation, ITelvarenSaveJobService, ITelvarenDeleteJobService
    {
        /// <summary>
        /// The reader's events are wired first, then the notifiers, then both background threads,
        /// which keep running until Dispose. When already connected, the reader's current image is
        /// shown. Settings load before AddDataManSystem, so this instance's _filmstripEnabled is
        /// known when the shared filmstrip budget is recomputed.
        /// </summary>
        public TelvarenDataManSystem(
                                string address, string password, DataManSystem the_system,
                                ITelvarenSystemInformation info
                               )
            : base( info )
        {
            _address = address;
            _password = password;

            _theSystem = the_system;
            // The screen data gets the same reader instance, so settings-screen code and this
            // class talk to one connection.
            _screenData._theSystem = the_system;

            _theSystem.ResultArrived += new DataManSystem.ResultArrivedEventHandler( OnResultArrived );
            _theSystem.ImageArrived += new DataManSystem.ImageArrivedEventHandler( OnImageArrived );
            // Images the class asks for through RequestImage arrive here and go to
            // OnLiveImageArrived, which ignores them unless _liveImage is set, keeping them apart
            // from triggered images.
            _theSystem.RequestededImageArrived += new DataManSystem.ImageArrivedEventHandler( OnLiveImageArrived );
            _theSystem.GraphicArrived += new DataManSystem.GraphicArrivedEventHandler( OnGraphicArrived );
            _theSystem.DmccResponseArrived += new DataManSystem.DmccResponseArrivedEventHandler( OnDmccResponseArrived );
            _theSystem.StatsArrived += new DataManSystem.StatsArrivedEventHandler( OnStatsArrived );
            // One skipped heartbeat is enough to drop the connection and start reconnecting; see
            // OnHeartBeatSkipped.
            _theSystem.HeartBeatSkipped += new EventHandler( OnHeartBeatSkipped );

            // The 8 set here is restored after each successful reconnect and after SaveJob, which
            // raises it temporarily.
            _theSystem.HeartBeatInterval = _heartBeatInterval;
            // Throttling pairs with the AcceptImage calls made once each trigger has been
            // processed or dropped. Dispose turns it back off.
            _theSystem.AcceptImageThrottlingEnabled = true;

            // Every RaiseEvent call is posted through this notifier, and Invoker_Notify unwraps
            // the handler and invokes it, so subscribers are not called directly from the reader's
            // event threads.
            _invoker = new TelvarenEventNotifier();
            _invoker.Notify += new EventHandler( Invoker_Notify );

			// The pixel format, quality and orientation are fixed here. Size and valid bounds are
			// filled in later by SetNativeImageSizeByImage from the first image that arrives.
			_nativeImageConfiguration = new TelvarenImageConfiguration();
            _nativeImageConfiguration.PixelFormat = TelvarenPixelFormat.Rgb888;
            _nativeImageConfiguration.ImageQuality = TelvarenImageQuality.MaxImageQuality;
            _nativeImageConfiguration.Orientation = TelvarenCoordinateOrientation.BottomUpRHS;

            _screenData._address = _address;
            // The settings screen can ask for a reconnect through this delegate; it ends up in
            // StartInitSystem like a heartbeat loss.
            _screenData._startInitSystem += new TelvarenDataManScreenData.StartInitSystemHandler( StartInitSystem );

            // The reconnect thread posts through this notifier on success, so
            // OnInitTheSystemNotify, which touches UI labels, is not run from inside that loop.
            _theSystemInitNotifier = new TelvarenEventNotifier();
            _theSystemInitNotifier.Notify += new EventHandler( OnInitTheSystemNotify );

            // This thread is started unconditionally. When _initSystem is set it reconnects, and
            // otherwise it polls trigger mode, burst length and burst-transfer settings.
            Thread reconnectThread = new Thread( new ThreadStart( ReconnectThreadHandler ) );
            reconnectThread.Start();

            // These defaults are overwritten by InternalLoadSystemSettings below, and are only
            // used if that were skipped.
            _screenData._showImage = _screenData._showText = true;
            _screenData._pageSize = 10;

            Connected = _theSystem.IsConnected();

            // The qualify service may be null. Qualified then accepts every result, and
            // NeedToQualify is false.
            _qualifyService = (ITelvarenImageQualifyService)GetService( typeof( ITelvarenImageQualifyService ) );

            // The live thread blocks on _liveStart until live acquisition is first enabled, so it
            // costs nothing when live mode is never used.
            _liveThread = new Thread( new ThreadStart( LiveImageThreadHandler ) );
            _liveThread.Start();

            // The pause timer stays off until SetPaused sets its interval. Each tick unfreezes the
            // queue.
            _pauseTimer.Enabled = false;
            _pauseTimer.Tick += new EventHandler( _pauseTimer_Tick );

            // This first call uses the default show-image flag. InternalLoadSystemSettings calls
            // it again with the stored value.
            SetupTransmittedTypes();

            if ( Connected )
            {
                // Only a connected reader can supply its current image. A disconnected reader's
                // display stays empty until the first trigger or live image.
                RequestPreviousResult();
            }

            InternalLoadSystemSettings();

            // This registers the instance in the static list and recomputes the shared filmstrip
            // size for all instances.
            AddDataManSystem();
        }

        /// <summary>
        /// The counter is pre-incremented and compared with ==, so with a limit of 1 the first skip
        /// (0 to 1) disconnects. Later skips (2, 3, …) do nothing until StartInitSystem resets the
        /// counter to 0.
        /// </summary>
        private void OnHeartBeatSkipped( object sender, EventArgs args )
        {
            if ( ++_heartBeatSkippedCounter == _maxHeartBeatCounter )
            {
                // Live mode is turned off before disconnecting, so the live thread stops calling
                // RequestImage on a reader that is going away.
                LiveAcquisition = TelvarenCondition.Disabled;
                _theSystem.Disconnect();

                StartInitSystem();
            }
        }

        #region Fields

        private static TelvarenColor _disabledForeColor = TelvarenColors.LightGray;
        private static TelvarenColor _disabledBackColor = TelvarenColors.Graphite;

        /// <summary>
        /// SaveJob refuses to create a new local job once this many job files already exist in
        /// local storage. Overwriting an existing one is still allowed.
        /// </summary>
        const   int             _MaxNumLocalFiles = 10;
        // # of images that can be stored if kept separate for each system
        const   int             _MaxIndividualFilmstripItems
                                            = 10;
        // total number of images that can be stored, if spread across 2 or more systems
        const   int             _MaxTotalFilmstripItems
                                            = 18;
        // longest pause of the filmstrip, in seconds
        const   int             _MaximumPauseInterval = 120;

        string                  _address;
        string                  _password;
        DataManSystem           _theSystem;

        TelvarenDataManScreenData    _screenData = new TelvarenDataManScreenData();

        /// <summary>
        /// This handle holds the result shown while the filmstrip is not suspended. It may be a
        /// live image, the previous image read at connect time, or the newest qualified trigger
        /// result.
        /// </summary>
        TelvarenReferenceHandle<TelvarenDataManResult>
                                            _lastResult = new TelvarenReferenceHandle<TelvarenDataManResult>();

        TelvarenEventNotifier        _invoker;
        TelvarenEventNotifier        _theSystemInitNotifier;

        /// <summary>
        /// Set by OnResultArrived from the raw XML and reset to false after each trigger is
        /// processed.
        /// </summary>
        bool                    _goodRead;
        bool                    _validRead;
        /// <summary>
        /// Holds the trigger's read string with control characters written as &lt;0xNN&gt;. It is
        /// emptied after each trigger is processed.
        /// </summary>
        string                  _lastReadString = string.Empty;
        string                  _lastResultDisplayed = string.Empty;
        /// <summary>
        /// These are sentinel values for _requestWhileSaving. Any other value is a filmstrip index
        /// that FreezeQueue asked for while a save was in progress, and SaveComplete replays it.
        /// </summary>
        const   int             _noRequestWhileSaving   = -3;
        const   int             _unfreezeAfterSave      = -2;

        /// <summary>
        /// The last trigger image. It is taken into the current ResultItem and disposed at the end
        /// of ProcessReceivedTriggerData.
        /// </summary>
        Bitmap                  _lastBitmap;
        List<ITelvarenGraphic>       _lastGraphics = new List<ITelvarenGraphic>();

        /// <summary>
        /// One entry per expected result of the current trigger: a single entry, or one per burst
        /// child when all burst images are transferred. _graphicsCounter and _imageCounter are the
        /// indexes of the next entry to receive a graphic and an image.
        /// </summary>
        List<ResultItem>        _resultItemList;
        int                     _graphicsCounter = 0;
        int                     _imageCounter = 0;
        /// <summary>
        /// This burst timeout is armed for 1500 ms per burst result and restarted after each
        /// completed burst item. When it fires, unfilled items are dropped.
        /// </summary>
        System.Windows.Forms.Timer
                                _burstTimeoutTimer = new System.Windows.Forms.Timer();

        int                     _historyItemCounter;
        /// <summary>
        /// One counter numbers live, previous and trigger results alike. DeleteItem and the
        /// supplemental-string logic match results by this number.
        /// </summary>
        int                     _sequenceNumber;

        List<DataManHistoryItem>
                                _historyItems = new List<DataManHistoryItem>();
        /// <summary>
        /// The history keeps this many entries; adding one more drops the oldest.
        /// </summary>
        int                     _historyItemMaxCount = 100;

        int                     _heartBeatInterval = 8;

        /// <summary>
        /// These supplemental strings are filled by the DMCC chain that RequestSupplementalStrings
        /// starts: trained code, then validation type and match string for DataMatrix, QR and 1D.
        /// Empty strings and -1 mean not known.
        /// </summary>
        string                  _triggerTrainCode = String.Empty;
        string                  _triggerMatchStringDM = String.Empty;
        string                  _triggerMatchStringQR = String.Empty;
        string                  _triggerMatchString1D = String.Empty;
        int                     _triggerValidationTypeDM = -1;
        int                     _triggerValidationTypeQR = -1;
        int                     _triggerValidationType1D = -1;
        /// <summary>
        /// The sequence number of the result the current supplemental-string request belongs to.
        /// </summary>
        long                    _supplementalStringsSequenceNumber = -1;

        /// <summary>
        /// A value of -1 means not yet received, or the tag was missing from the statistics XML.
        /// ClearAllStatistics sets these to 0.
        /// </summary>
        int                     _statsReads = -1;
        int                     _statsNoreads = -1;
        int                     _statsMissedTriggers = -1;
        int                     _statsTriggerOverruns = -1;
        int                     _statsBufferOverflows = -1;
        /// <summary>
        /// This pseudo-result holds the latest counters and supplemental strings for the statistics
        /// view. It is updated even for results that never enter the filmstrip.
        /// </summary>
        TelvarenDataManResult        _currentStatistics = new TelvarenDataManResult("Stats", "Stats", "Stats", -1, DateTime.MinValue, TelvarenStatusLevel.None, string.Empty, null, null, string.Empty);
        bool                    _transferAllBurstImages = false;
        /// <summary>
        /// True while a supplemental-string DMCC chain is outstanding. Whichever comes first, the
        /// end of the chain or the next result, completes it.
        /// </summary>
        bool                    _acquiringSupplementalStrings;
        ITelvarenImageQualifyService _qualifyService;

        /// <summary>
        /// Polled from the reader by the reconnect thread. Burst mode together with transfer-all
        /// changes how results are split.
        /// </summary>
        ReaderTriggerMode       _triggerMode = ReaderTriggerMode.Manual;
        int                     _burstLength = 2;

        /// <summary>
        /// _liveImage drives the live thread's request loop. _liveImageReceived is its handshake
        /// with OnLiveImageArrived. _liveImageQuit and _liveStart end the thread during Dispose.
        /// </summary>
        bool                    _liveImage;
        bool                    _liveImageReceived;
        bool                    _liveImageQuit;
        AutoResetEvent          _liveStart = new AutoResetEvent( false );
        Thread                  _liveThread;

        /// <summary>
        /// _triggerOn tracks a soft trigger begun by BeginTrigger. _triggerPending can only be true
        /// while _triggerOn is true; UpdateIsTriggering keeps that rule.
        /// </summary>
        bool                    _triggerOn;
        bool                    _triggerPending;

        StringBuilder           _readStringBuilder = new StringBuilder( 256 );

        bool                    _areSupplementalStringsRetrieved;
        /// <summary>
        /// This is a flag set of FilmstripFrozen, FilmstripPaused and FilmstripSaving. Frozen and
        /// paused are cleared together by UnfreezeQueue, while saving is cleared only by the
        /// IsSaving setter or SaveComplete.
        /// </summary>
        TelvarenSystemState          _filmstripState = TelvarenSystemState.Normal;
        List<TelvarenDataManResult>  _filmstrip = new List<TelvarenDataManResult>();
        /// <summary>
        /// The value is -1 while showing live results. Otherwise it is the filmstrip index shown by
        /// Result while frozen, paused or saving.
        /// </summary>
        int                     _filmstripIndex = -1;
        System.Windows.Forms.Timer
                                _pauseTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Given in seconds. A value of 0 or less means freeze instead of pause on reject, and
        /// values above _MaximumPauseInterval are capped when the pause starts.
        /// </summary>
        int                     _filmstripPauseInterval = 5;
        bool                    _suspendFilmstripOnReject;

        int                     _requestWhileSaving = _noRequestWhileSaving;
        bool                    _autoSaveEnabled;
        bool                    _autoSavePending;
        bool                    _manualFreezeEvent;	// used to keep track of manually frozen state entering SavingChanged event
                                                    // but executing it after the system is actually frozen

        MySynchronizationContext
                                _autoSaveContext;

        TelvarenSystemEventNotificationService
                                _alertEvents;

        int                     _heartBeatSkippedCounter        = 0;
        const int               _maxHeartBeatCounter            = 1;

        /// <summary>
        /// Shared by every instance and recomputed by UpdateAllFilmstrips whenever an instance is
        /// added or removed, or its settings are loaded.
        /// </summary>
        private static int      __maxFilmstripItems
                                            = _MaxIndividualFilmstripItems;
        private static List<TelvarenDataManSystem>
                                            __systems = new List<TelvarenDataManSystem>();

        TelvarenImageConfiguration   _nativeImageConfiguration;
        /// <summary>
        /// Null until a caller sets ImageConfiguration or the internal NativeImageConfiguration
        /// setter runs.
        /// </summary>
        TelvarenImageConfiguration   _imageConfiguration;

        string                  _reconnectText          = Strings.TryingToReconnect;

        bool                    _sendImagesEnabled      = true;

        TelvarenCondition            _liveAcquisition        = TelvarenCondition.Disabled;
        string                  _reconnectErrorMessage;

        /// <summary>
        /// Index 0 means local storage and index 1 means USB. CurrentJobStorageLocation maps these
        /// strings to _saveConfigurationToUSB by reference to this array.
        /// </summary>
        string[]                _saveLocationStrings    = new string[] { Strings.LocalStorage, Strings.USBDrive };

        /// <summary>
        /// Arrival flags for the current trigger. OnImageArrived and OnGraphicArrived clear
        /// _statisticsArrived, so the trigger completes only when changed statistics arrive after
        /// the image and graphic.
        /// </summary>
        bool                    _graphicArrived;
        bool                    _imageArrived;
        bool                    _statisticsArrived;
        /// <summary>
        /// The coordinate space of the reader's graphic, taken from the width and height of its
        /// image tag. It defaults to 1 by 1, and CreateResult divides the native image size by it.
        /// </summary>
        TelvarenVector2              _graphicSize;

        /// <summary>
        /// Each field holds the id that SendDmcc returned for an outstanding request.
        /// OnDmccResponseArrived matches replies by comparing args.Id against these, and the
        /// settings ids are reset to empty once answered.
        /// </summary>
        private string _idTriggerTrainCode;
        private string _idTriggerMatchStringDM;
        private string _idTriggerMatchStringQR;
        private string _idTriggerMatchString1D;
        private string _idTriggerValidationTypeDM;
        private string _idTriggerValidationTypeQR;
        private string _idTriggerValidationType1D;
        private string _idGetTriggerModeCode;
        private string _idBurstLength;
        private string _idTransferAllBurstImages;
        private string _idStatisticsReset;

        public string Address { get { return _address; } }
        /// <summary>
        /// This returns the live list itself. ProcessReceivedTriggerData locks on it while adding,
        /// so readers enumerating it should take the same lock.
        /// </summary>
        public List<DataManHistoryItem> History { get { return _historyItems; } }

        internal ReaderTriggerMode TriggerMode { get { return _triggerMode; } }

        public static string _jobExt = ".cfg";
        public static string _jobDir = "\\DataManConfigurations";
        /// <summary>
        /// One trailing backslash is removed so that later "\\" joins do not double it. For
        /// example, "E:\" becomes "E:" and JobRoot becomes "E:\DataManConfigurations". It returns
        /// null when the platform reports no USB drive.
        /// </summary>
        public static string USBRootPath
        {
            get
            {
                string usbRootPath = TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath();
                if ( usbRootPath == null )
                {
                    return null;
                }

                if ( usbRootPath.EndsWith( "\\" ) )
                {
                    return usbRootPath.Substring( 0, usbRootPath.Length - 1 );
                }

                return usbRootPath;
            }
        }

        /// <summary>
        /// Trimmed the same way as USBRootPath. Local jobs go straight into this folder, without
        /// the _jobDir subfolder used on USB.
        /// </summary>
        public static string InternalRootPath
        {
            get
            {
                string internalRootPath = TelvarenPlatformServices.GetService<IEnvironmentService>().GetApplicationSettingsPath();
                if ( internalRootPath == null )
                {
                    return null;
                }

                if ( internalRootPath.EndsWith( "\\" ) )
                {
                    return internalRootPath.Substring( 0, internalRootPath.Length - 1 );
                }

                return internalRootPath;
            }
        }

        /// <summary>
        /// Returns null when USB storage is selected but no drive is present. SaveJob turns that
        /// into TelvarenUSBDriveNotFoundException, while GetJobNames returns an empty list.
        /// </summary>
        public string JobRoot
        {
            get
            {
                if ( _screenData._saveConfigurationToUSB )
                {
                    string usbRootPath = USBRootPath;
                    return usbRootPath == null ? null : ( usbRootPath + _jobDir );
                }
                return InternalRootPath;
            }
        }

        /// <summary>
        /// Settings are stored per reader address, so two instances for the same address share one
        /// settings entry.
        /// </summary>
        private string SaveKey
        {
            get { return _address; }
        }

        #endregion Fields

        #region ITelvarenServiceProvider

        /// <summary>
        /// IsAssignableFrom matches when the requested type is the named interface or one of its
        /// base types. Asking for the results-queue service records the request but returns null
        /// while the filmstrip is disabled. The notification service is created lazily and returned
        /// only while auto-save of errors is on; the auto-save lookup re-enters this method.
        /// </summary>
        public override object GetService( Type serviceType )
        {
            base.ThrowIfDisposed();

            if ( serviceType.IsAssignableFrom( typeof( ITelvarenResultsQueueService ) ) )
            {
                _screenData._filmstripServiceRequested = true;

                if ( !_screenData._filmstripEnabled )
                {
                    return null;
                }
            }
            else if ( serviceType.IsAssignableFrom( typeof( ITelvarenSystemEventNotificationService ) ) )
            {
                ITelvarenResultsQueueAutoSaveService autoSaveService = GetService( typeof( ITelvarenResultsQueueAutoSaveService ) ) as ITelvarenResultsQueueAutoSaveService;

                if ( autoSaveService != null && autoSaveService.ResultTypesToAutoSave != 0 )
                {
                    if ( _alertEvents == null )
                    {
                        _alertEvents = new TelvarenSystemEventNotificationService( MySynchronizationContext.Current );
                    }

                    return _alertEvents;
                }
            }

            return base.GetService( serviceType );
        }

        #endregion ITelvarenServiceProvider

        #region IDisposable

        /// <summary>
        /// Unsubscribes every reader event and sets the heartbeat to 0 before disposing the reader.
        /// It then stops the live thread: clearing _liveImage ends its request loop, _liveImageQuit
        /// ends its outer loop, and _liveStart.Set wakes it if it is waiting. Removing this
        /// instance from the static list enlarges the filmstrip budget of the others.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                _theSystem.ResultArrived -= new DataManSystem.ResultArrivedEventHandler( OnResultArrived );
                _theSystem.ImageArrived -= new DataManSystem.ImageArrivedEventHandler( OnImageArrived );
                _theSystem.RequestededImageArrived -= new DataManSystem.ImageArrivedEventHandler( OnLiveImageArrived );
                _theSystem.GraphicArrived -= new DataManSystem.GraphicArrivedEventHandler( OnGraphicArrived );
                _theSystem.DmccResponseArrived -= new DataManSystem.DmccResponseArrivedEventHandler( OnDmccResponseArrived );
                _theSystem.StatsArrived -= new DataManSystem.StatsArrivedEventHandler( OnStatsArrived );
                _theSystem.HeartBeatSkipped -= new EventHandler( OnHeartBeatSkipped );
                _theSystem.HeartBeatInterval = 0;
                _theSystem.AcceptImageThrottlingEnabled = false;
                // The queue is cleared here without disposing its items. TrimFilmstrip and
                // DeleteItem are the paths that dispose items.
                _filmstrip.Clear();
                _lastResult.Set( null );
                _currentStatistics = null;
                _areSupplementalStringsRetrieved = false;

                if ( _theSystem != null )
                {
                    _theSystem.Dispose();
                }

                if ( _invoker != null )
                {
                    _invoker.Notify -= new EventHandler( Invoker_Notify );
                    _invoker = null;
                }

                if ( _theSystemInitNotifier != null )
                {
                    _theSystemInitNotifier.Notify -= new EventHandler( OnInitTheSystemNotify );
                }

                _theSystemInitNotifier = null;

                _liveImage = false;
                _liveImageReceived = true;
                _liveImageQuit = true;

                _liveStart.Set();

                RemoveDataManSystem();
            }

            base.Dispose( disposing );
        }

        #endregion IDisposable

        #region IResultsQueueService (Freeze/Pause/Saving)

        #region Common ITelvarenFreezeableService, ITelvarenPausableService, ITelvarenSaveableService

        public bool IsFrozen
        {
            get { return ( _filmstripState & TelvarenSystemState.FilmstripFrozen ) != 0; }
        }

        public bool IsPaused
        {
            get { return ( _filmstripState & TelvarenSystemState.FilmstripPaused ) != 0; }
        }

        public bool IsSaving
        {
            get { return ( _filmstripState & TelvarenSystemState.FilmstripSaving ) != 0; }
            // Changes happen under the filmstrip lock. SavingChanged and the state-change event
            // are raised only when the flag actually flips.
            set
            {
                lock ( _filmstrip )
                {
                    if ( value != IsSaving )
                    {
                        if ( value )
                        {
                            _filmstripState |= TelvarenSystemState.FilmstripSaving;
                        }
                        else
                        {
                            _filmstripState &= ~TelvarenSystemState.FilmstripSaving;
                        }
                        RaiseEvent( SavingChanged );
                        OnSystemStateChanged();
                    }
                }
            }
        }

        public event EventHandler SavingChanged;

        #endregion

        #region ITelvarenFreezeableService

        /// <summary>
        /// Freezes on the newest item. With an empty strip the index is -1, but FreezeQueue returns
        /// before using it.
        /// </summary>
        public void FreezeQueue()
        {
            FreezeQueue( _filmstrip.Count - 1 );
        }

        /// <summary>
        /// Freezing is ignored on an empty strip and deferred while saving: the index is kept in
        /// _requestWhileSaving for SaveComplete to replay. _manualFreezeEvent tells a pending
        /// auto-save delegate that this freeze came from the user, so it does not also mark the
        /// queue as saving.
        /// </summary>
        public void FreezeQueue( int resultsIndex )
        {
            lock ( _filmstrip )
            {
                // only allow the operation when queue has something in it
                if ( _filmstrip.Count <= 0 )
                {
                    return;
                }

                if ( IsSaving )
                {
                    _requestWhileSaving = resultsIndex;
                    return;
                }

                _manualFreezeEvent = true;

                SetFrozen( true, resultsIndex );
            }
        }

        /// <summary>
        /// Returns to live display: the index goes to -1, the pause timer stops, and frozen and
        /// paused are cleared together. FrozenChanging and FrozenChanged are raised only if it was
        /// frozen, and PausedChanged only if it was paused. The saving flag is left as it is.
        /// </summary>
        public void UnfreezeQueue()
        {
            lock ( _filmstrip )
            {
                _filmstripIndex = -1;

                _pauseTimer.Enabled = false;

                bool wasFrozen = IsFrozen;
                bool wasPaused = IsPaused;

                if ( wasFrozen )
                {
                    RaiseEvent( FrozenChanging );
                }

                _filmstripState &= ~( TelvarenSystemState.FilmstripFrozen | TelvarenSystemState.FilmstripPaused );
                OnSystemStateChanged();
                SignalResultChanged();

                if ( wasFrozen )
                {
                    RaiseEvent( FrozenChanged );
                }

                if ( wasPaused )
                {
                    RaiseEvent( PausedChanged );
                }

                RaiseEvent( StatusChanged );
            }
        }

        /// <summary>
        /// True because every queue accessor takes the filmstrip lock before touching the list.
        /// </summary>
        public bool GetQueuedImageCallableFromAnyThread
        {
            get { return true; }
        }

        public event EventHandler FrozenChanged;
        public event EventHandler FrozenChanging;
        public event EventHandler PausedChanged;

        #endregion ITelvarenFreezeableService

        #region ITelvarenResultsQueueService

        /// <summary>
        /// Returns a copy made under the lock, so callers can enumerate it while new results are
        /// being added or trimmed.
        /// </summary>
        public ITelvarenTaskResult[] GetStatus()
        {
            ITelvarenTaskResult[] filmstrip;

            lock ( _filmstrip )
            {
                filmstrip = _filmstrip.ToArray();
            }

            return filmstrip;
        }

        public event EventHandler StatusChanged;

        public int MaxQueueSize
        {
            get { return __maxFilmstripItems; }
        }

        public int ResultsIndex
        {
            get { return _filmstripIndex; }

            // When the index changes, ResultsIndexChanged and the result events are raised.
            // FreezeQueue then runs for every assignment, so picking an item also freezes the
            // strip, or defers during a save. For example, with 5 unfrozen items, setting 3
            // freezes the strip showing item 3; setting -1 freezes on the newest item.
            set
            {
                lock ( _filmstrip )
                {
                    if ( _filmstripIndex != value )
                    {
                        _filmstripIndex = value;

                        RaiseEvent( ResultsIndexChanged );
                        SignalResultChanged();
                    }

                    FreezeQueue( value );
                }
            }
        }

        public event EventHandler ResultsIndexChanged;

        public void RequestQueuedImage()
        {
            FreezeQueue( _filmstripIndex );
        }

        /// <summary>
        /// Uses the current ResultsIndex, so it returns null while live (index -1).
        /// </summary>
        public ITelvarenImage GetQueuedImage()
        {
            return GetQueuedImage( ResultsIndex, ImageConfiguration );
        }

        /// <summary>
        /// Out-of-range indexes, including -1, return null. The image is converted with the native
        /// pixel format.
        /// </summary>
        public ITelvarenImage GetQueuedImage( int index, TelvarenImageConfiguration configuration )
        {
            lock ( _filmstrip )
            {
                if ( index >= 0 && index < _filmstrip.Count )
                {
                    return TelvarenImage.GetDeviceImage( _filmstrip[index].Image, false, _nativeImageConfiguration.PixelFormat );
                }
            }

            return null;
        }

        public TelvarenRectangleF GetQueuedImageBounds()
        {
            lock ( _filmstrip )
            {
                if ( _filmstripIndex >= 0 && _filmstripIndex < _filmstrip.Count )
                {
                    return _filmstrip[_filmstripIndex].Image.ValidBounds;
                }
            }

            return TelvarenRectangleF.Empty;
        }

        /// <summary>
        /// Returns null unless the strip is frozen. The count is min(Count - startIndex,
        /// maxImages): with 7 items, startIndex 5 and maxImages 4 it returns 2 thumbnails. Callers
        /// must keep startIndex within 0..Count.
        /// </summary>
        public ITelvarenImage[] GetThumbnailImages( int startIndex, int maxImages, TelvarenVector2F desiredSize )
        {
            lock ( _filmstrip )
            {
                if ( !IsFrozen )
                {
                    return null;
                }

                int instances = Math.Min( _filmstrip.Count - startIndex, maxImages );
                ITelvarenImage[] thumbnails = new ITelvarenImage[instances];
                for ( int i = 0; i < instances; i++ )
                {
                    thumbnails[i] = _filmstrip[startIndex + i].ThumbnailImage( desiredSize );
                }

                return thumbnails;
            }
        }

        /// <summary>
        /// Removes and disposes only the first item with the given sequence number. _filmstripIndex
        /// is not adjusted, so a frozen view may then point at a different item or past the end.
        /// </summary>
        public void DeleteItem( long sequenceNumber )
        {
            lock ( _filmstrip )
            {
                for ( int i = 0; i < _filmstrip.Count; ++i )
                {
                    if ( _filmstrip[i].SequenceNumber == sequenceNumber )
                    {
                        TelvarenDataManResult result = _filmstrip[i];
                        _filmstrip.RemoveAt( i );
                        result.Dispose();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when empty. Otherwise every item is disposed, and UnfreezeQueue resets the
        /// index to -1 and raises the frozen, paused and status events.
        /// </summary>
        public void ClearQueue()
        {
            lock ( _filmstrip )
            {
                if ( _filmstrip.Count > 0 )
                {
                    TrimFilmstrip( 0 );
                    _filmstripIndex = 0;
                    UnfreezeQueue();
                }
            }
        }

        #endregion

        #region ITelvarenResultsQueueRejectActionService

        /// <summary>
        /// A positive DelaySeconds is reported as pause-on-reject, and any other value as
        /// freeze-on-reject, matching ApplyRejectAction.
        /// </summary>
        public TelvarenResultQueueActionConfigureState ConfiguredAction
        {
            // When suspend-on-reject is off the delay is not consulted, so a stored delay survives
            // turning the action off and on again.
            get
            {
                if ( !PauseOrFreeze )
                {
                    return TelvarenResultQueueActionConfigureState.None;
                }
                else if ( DelaySeconds > 0 )
                {
                    return TelvarenResultQueueActionConfigureState.PauseOnReject;
                }
                else
                {
                    return TelvarenResultQueueActionConfigureState.FreezeOnReject;
                }
            }
        }

        public bool PauseOrFreeze
        {
            get { return _suspendFilmstripOnReject; }
            // Stores only. ApplyRejectAction reads the flag when the next rejected result arrives,
            // and no change event is raised.
            set
            {
                if ( value != _suspendFilmstripOnReject )
                {
                    _suspendFilmstripOnReject = value;
                }
            }
        }

        public int DelaySeconds
        {
            get { return _filmstripPauseInterval; }
            // The new value takes effect at the next pause. A pause that is already running keeps
            // the interval it started with.
            set
            {
                if ( value != _filmstripPauseInterval )
                {
                    _filmstripPauseInterval = value;
                }
            }
        }

        public string RejectActionLabel
        {
            get { return Strings.OnNoRead; }
        }

        public event EventHandler RequestRejectAction;

        #endregion

        #region ITelvarenResultsQueueAutoSaveService

        public TelvarenSystemEventTypes ResultTypesToAutoSave
        {
            get { return _autoSaveEnabled ? TelvarenSystemEventTypes.Error : 0; }

            // Must be set on a thread whose MySynchronizationContext.Current is non-null, because
            // that context receives the posted auto-save work. A value with the Error bit enables
            // auto-save, exactly 0 disables it, and anything else throws NotSupportedException.
            set
            {
                _autoSaveContext = MySynchronizationContext.Current;
                if ( _autoSaveContext == null )
                {
                    throw new NullReferenceException( "SynchronizationContext.Current is null" );
                }

                if ( ( value & TelvarenSystemEventTypes.Error ) == TelvarenSystemEventTypes.Error )
                {
                    AutoSaveEnabled = true;
                }
                else if ( value == 0 )
                {
                    AutoSaveEnabled = false;
                }
                else
                {
                    throw new NotSupportedException( "Only TelvarenSystemEventTypes.Error supported" );
                }
            }
        }

        /// <summary>
        /// Scans from the newest item backwards and returns the index of the first Warning result,
        /// or -1 if there is none. For statuses [Normal, Warning, Normal, Warning, Normal] it
        /// returns 3.
        /// </summary>
        public int AutoSaveResultsIndex
        {
            get
            {
                int errorIndex;

                lock ( _filmstrip )
                {
                    for ( errorIndex = _filmstrip.Count; errorIndex > 0; errorIndex-- )
                    {
                        // if can't service result (no read or no image), no cause to save it
                        if ( _filmstrip[errorIndex - 1].StatusLevel == TelvarenStatusLevel.Warning )
                        {
                            return ( errorIndex - 1 );
                        }
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// Called by client of ITelvarenResultsQueueAutoSaveService upon saving of current result from the filmstrip.
        /// </summary>
        public void SaveComplete()
        {
            // The saving flag is cleared directly rather than through IsSaving, so SavingChanged
            // is not raised here; only the state-change event at the end is.
            _filmstripState &= ~TelvarenSystemState.FilmstripSaving;
            _autoSavePending = false;

            switch ( _requestWhileSaving )
            {
                // With no deferred request, the strip unfreezes unless a pause timer is still
                // counting down, which will unfreeze it itself, or freeze-on-reject is configured,
                // in which case it stays frozen until the user releases it.
                case _noRequestWhileSaving:
                    if ( !_pauseTimer.Enabled && ConfiguredAction != TelvarenResultQueueActionConfigureState.FreezeOnReject )
                    {
                        UnfreezeQueue();
                    }
                    break;

                case _unfreezeAfterSave:
                    UnfreezeQueue();
                    break;

                default:
                    // Replays the index that FreezeQueue received during the save. A stored -1
                    // freezes on the newest item.
                    FreezeQueue( _requestWhileSaving );
                    break;
            }

            // The sentinel is restored after the switch, so each deferred request is replayed at
            // most once.
            _requestWhileSaving = _noRequestWhileSaving;

            OnSystemStateChanged();
        }

        public event CancelEventHandler AutoSaveAvailable;

        private bool AutoSaveEnabled
        {
            get { return _autoSaveEnabled; }
            // Any change stops a running pause timer, so a pause started under the old mode does
            // not end on its own.
            set
            {
                if ( _autoSaveEnabled != value )
                {
                    _autoSaveEnabled = value;
                    _pauseTimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs only for Warning results that were placed in the filmstrip. It does nothing while
        /// live or already frozen, paused or saving. With auto-save, the suspend and
        /// AutoSaveAvailable run later on the captured context; without it, the strip is paused or
        /// frozen right away. RequestRejectAction is raised immediately in every case that gets
        /// past the first check, before the posted work runs.
        /// </summary>
        private void ApplyRejectAction()
        {
            if ( _liveImage || IsPaused || IsFrozen || IsSaving )
            {
                return;
            }

            if ( _autoSaveEnabled )
            {
                MySynchronizationContext mainMySynchronizationContext = _autoSaveContext;

                mainMySynchronizationContext.Post(
                                              delegate
                                              {
                                                  // A user freeze that happened in between has already
                                                  // set _manualFreezeEvent, so IsSaving is not forced
                                                  // on top of it. The flag is consumed either way.
                                                  if ( !_manualFreezeEvent )
                                                  {
                                                      IsSaving = true;
                                                  }

                                                  _manualFreezeEvent = false;

                                                  // _autoSavePending allows only one outstanding save.
                                                  // Further rejects are ignored until SaveComplete
                                                  // clears it.
                                                  if ( !_autoSavePending && AutoSaveAvailable != null )
                                                  {
                                                      _autoSavePending = true;

                                                      // A positive delay pauses the strip so it resumes by
                                                      // itself. Otherwise it freezes on the newest item.
                                                      if ( _suspendFilmstripOnReject && _filmstripPauseInterval > 0 )
                                                      {
                                                          SetPaused( true );
                                                      }
                                                      else
                                                      {
                                                          SetFrozen( true, -1 );
                                                      }

                                                      CancelEventArgs args = new CancelEventArgs();
                                                      AutoSaveAvailable( this, args );
                                                      // A cancelled save completes at once, which clears
                                                      // saving and lets SaveComplete decide whether to
                                                      // unfreeze.
                                                      if ( args.Cancel )
                                                      {
                                                          SaveComplete();
                                                      }
                                                  }
                                              },
                                              null
                                              );
            }
            else if ( _suspendFilmstripOnReject )
            {
                if ( _filmstripPauseInterval > 0 )
                {
                    SetPaused( true );
                }
                else
                {
                    SetFrozen( true, -1 );
                }
            }

            RaiseEvent( RequestRejectAction );
        }

        #endregion

        #region Helpers

        /// <summary>
        /// All freezes go through this method. It stops the pause timer, and a negative index means
        /// the newest item. Freezing sets Frozen and clears Paused only when the index is in range,
        /// yet FrozenChanged is still raised when it was not frozen before. If it is already
        /// frozen, only a different non-negative index is applied. StatusChanged is raised after
        /// the lock is released.
        /// </summary>
        private void SetFrozen( bool value, int resultsIndex )
        {
            lock ( _filmstrip )
            {
                _pauseTimer.Enabled = false;

                bool wasFrozen = IsFrozen;
                bool wasPaused = IsPaused;

                if ( IsFrozen != value )
                {
                    RaiseEvent( FrozenChanging );

                    if ( value )
                    {
                        if ( resultsIndex < 0 )
                        {
                            resultsIndex = _filmstrip.Count - 1;
                        }

                        if ( resultsIndex >= 0 && resultsIndex < _filmstrip.Count )
                        {
                            _filmstripState =
                                    ( _filmstripState & ~TelvarenSystemState.FilmstripPaused ) | TelvarenSystemState.FilmstripFrozen;
                            OnSystemStateChanged();

                            _filmstripIndex = resultsIndex;
                            SignalResultChanged();
                        }

                        if ( !wasFrozen )
                        {
                            RaiseEvent( FrozenChanged );
                        }
                    }
                    else
                    {
                        _filmstripState &= ~TelvarenSystemState.FilmstripFrozen;

                        RaiseEvent( FrozenChanged );
                    }
                }
                else if ( IsFrozen && resultsIndex >= 0 && resultsIndex != _filmstripIndex )
                {
                    _filmstripIndex = resultsIndex;
                    RaiseEvent( ResultsIndexChanged );
                    SignalResultChanged();
                }

                // A pause that was running is always ended here, whether the call froze, unfroze
                // or only moved the index.
                if ( wasPaused )
                {
                    _filmstripState &= ~TelvarenSystemState.FilmstripPaused;

                    RaiseEvent( PausedChanged );
                }
            }

            RaiseEvent( StatusChanged );
        }

        /// <summary>
        /// Ignored while frozen or when the strip is empty. Pausing shows the newest item and
        /// starts a one-shot timer of min(120, delay) seconds: a delay of 5 gives 5000 ms, and a
        /// delay of 300 is capped at 120000 ms. _pauseTimer_Tick then unfreezes.
        /// </summary>
        private void SetPaused( bool value )
        {
            lock ( _filmstrip )
            {
                if ( IsFrozen || _filmstrip.Count < 1 )
                {
                    return;
                }

                _pauseTimer.Enabled = false;

                if ( IsPaused != value )
                {
                    if ( value )
                    {
                        _filmstripState |= TelvarenSystemState.FilmstripPaused;

                        _filmstripIndex = _filmstrip.Count - 1;
                        _pauseTimer.Interval = Math.Min( _MaximumPauseInterval, _filmstripPauseInterval ) * 1000;
                        _pauseTimer.Enabled = true;

                        SignalResultChanged();
                    }
                    else
                    {
                        _filmstripState &= ~TelvarenSystemState.FilmstripPaused;
                    }

                    RaiseEvent( PausedChanged );
                    RaiseEvent( StatusChanged );
                    OnSystemStateChanged();
                }
            }
        }

        private void _pauseTimer_Tick( object sender, EventArgs e )
        {
            // The timer is stopped first so it fires only once per pause.
            _pauseTimer.Enabled = false;

            UnfreezeQueue();
        }

        /// <summary>
        /// Raises four events in a fixed order, each posted separately through the notifier. Views
        /// that react to Updating and Updated bracket the ResultChanged and UpdateReceived
        /// notifications.
        /// </summary>
        private void SignalResultChanged()
        {
            RaiseEvent( Updating );
            RaiseEvent( ResultChanged );
            RaiseEvent( UpdateReceived );
            RaiseEvent( Updated );
        }

        #endregion
        #endregion

        /// <summary>
        /// Any exception from the constructor, such as a failed first connection call, becomes a
        /// TelvarenInvalidAddressException that carries the address and the inner message.
        /// </summary>
        internal static ITelvarenSystem CreateNew( string addressStr, string password, DataManSystem system, ITelvarenSystemInformation info )
        {
            try
            {
                return new TelvarenDataManSystem( addressStr, password, system, info );
            }
            catch ( Exception ex )
            {
                throw new TelvarenInvalidAddressException( "Invalid address " + addressStr + "\n" + ex.Message, addressStr );
            }
        }

        #region ITelvarenScreenService

        internal TelvarenDataManResult CurrentStatistics
        {
            get { return _currentStatistics; }
        }

        #endregion

        #region Result

        internal bool AreSupplementalStringsRetrieved
        {
            get { return _areSupplementalStringsRetrieved; }
            set { _areSupplementalStringsRetrieved = value; }
        }

        #endregion

        #region ITelvarenUpdateService

        public event EventHandler UpdateReceived;

        public event EventHandler Updating;

        public event EventHandler Updated;

        /// <summary>
        /// Updates are pushed by reader events, so there is no polling interval and nothing is ever
        /// pending. RequestUpdate only raises the result events again.
        /// </summary>
        public int UpdateInterval
        {
            get { return 0; }
            set { }
        }

        public bool UpdatePending
        {
            get { return false; }
        }

        public bool AcceptUpdate()
        {
            return false;
        }

        public void RequestUpdate()
        {
            SignalResultChanged();
        }

        #endregion ITelvarenUpdateService

        #region ITelvarenLiveAcquisitionService

        public TelvarenCondition LiveAcquisition
        {
            get { return _liveAcquisition; }
            // LiveAcquisitionChanged is raised before the reader is switched. Enabling sets the
            // reader to live, sets _liveImage and wakes the live thread. Disabling touches the
            // reader only if live mode was actually on.
            set
            {
                _liveAcquisition = value;

                if ( LiveAcquisitionChanged != null )
                {
                    LiveAcquisitionChanged( this, new EventArgs() );
                }

                if ( value == TelvarenCondition.Enabled )
                {
                    _theSystem.Imaging.Live.Enabled = true;
                    _liveImage = true;
                    _liveStart.Set();

                }
                else
                {
                    if ( _liveImage )
                    {
                        _liveImage = false;

                        _theSystem.Imaging.Live.Enabled = false;
                    }
                }
            }
        }

        public event EventHandler LiveAcquisitionChanged;

        /// <summary>
        /// Both availability properties depend only on a reader reference being held, not on
        /// whether it is connected.
        /// </summary>
        public bool LiveAcquisitionEnabled
        {
            get { return _theSystem != null; }
        }

        public event EventHandler LiveAcquisitionEnabledChanged;

        public bool LiveAcquisitionPossible
        {
            get { return _theSystem != null; }
        }

        public event EventHandler LiveAcquisitionPossibleChanged;

        /// <summary>
        /// Live images are ignored unless _liveImage is set. A non-Bitmap image is copied into a
        /// new Bitmap. Each frame replaces _lastResult with a "Live" result carrying a new sequence
        /// number. _liveImageReceived is set even when no bitmap came, so the live thread does not
        /// stall.
        /// </summary>
        private void OnLiveImageArrived( object sender, ImageArrivedEventArgs args )
        {
            if ( base.IsDisposed )
            {
                return;
            }
            TelvarenTrace.TraceWithTimestamp( "TelvarenDataManSystem.OnLiveImageArrived" );

            if ( _liveImage )
            {
                Bitmap bmp = args.Image == null ? null : args.Image is Bitmap ? args.Image as Bitmap : new Bitmap( args.Image );

                if ( bmp != null )
                {
                    // The native size follows the live frame, so a change in image size raises
                    // NativeImageConfigurationChanged before the result is published.
                    SetNativeImageSizeByImage( bmp );
                    _lastResult.Set( new TelvarenDataManResult( "Live", "Live", "Live Image", _sequenceNumber++, GetTimestamp(),
                                    TelvarenStatusLevel.None, null, new TelvarenImage( bmp, _nativeImageConfiguration.Size,
                                        _nativeImageConfiguration.PixelFormat,
                                        true ), null, string.Empty ) );
                    SignalResultChanged();
                    bmp.Dispose();
                }

                _liveImageReceived = true;
            }
        }

        /// <summary>
        /// Runs for the whole object lifetime. While _liveImage is set it wakes every 100 ms and
        /// keeps only one RequestImage outstanding. After an image arrives, one more tick passes
        /// before the next request, so requests are at least 200 ms apart. When live mode ends it
        /// goes back to waiting on _liveStart.
        /// </summary>
        private void LiveImageThreadHandler()
        {
            while ( !base.IsDisposed && !_liveImageQuit )
            {
                _liveStart.WaitOne();

                bool timeToRequest = true;

                while ( _liveImage )
                {
                    Thread.Sleep( 100 );

                    if ( timeToRequest )
                    {
                        timeToRequest = false;

                        _liveImageReceived = false;

                        _theSystem.RequestImage();
                    }
                    else if ( _liveImageReceived )
                    {
                        timeToRequest = true;

                        _liveImageReceived = false;
                    }
                }
            }
        }
        #endregion

        #region ITelvarenSoftwareTriggerService

        /// <summary>
        /// Has no effect while a trigger is already on or pending. Otherwise it marks the trigger
        /// on and pending, then sends TRIGGER ON.
        /// </summary>
        public void BeginTrigger()
        {
            if ( IsTriggering != TelvarenCondition.Enabled )
            {
                UpdateIsTriggering( true, true );
                _screenData.SendDmcc( "||>TRIGGER ON" );
            }
        }

        /// <summary>
        /// Reports Enabled while either flag is set, so the trigger counts as active from
        /// BeginTrigger until the result or Trigger ends it.
        /// </summary>
        public TelvarenCondition IsTriggering
        {
            get
            {
                return
                        ( !_triggerOn && !_triggerPending ) ? TelvarenCondition.Disabled : TelvarenCondition.Enabled;
            }
        }

        public event EventHandler IsTriggeringChanged;

        /// <summary>
        /// newTriggerPending can only keep pending true when newTriggerOn is also true. For
        /// example, (false, true) leaves both false. IsTriggeringChanged is raised only when the
        /// combined state changes.
        /// </summary>
        private void UpdateIsTriggering( bool newTriggerOn, bool newTriggerPending )
        {
            TelvarenCondition oldIsTriggering = IsTriggering;

            _triggerOn = newTriggerOn;
            _triggerPending = ( newTriggerPending == false ) ? false : newTriggerOn;

            if ( IsTriggering != oldIsTriggering )
            {
                RaiseEvent( IsTriggeringChanged );
            }
        }

        /// <summary>
        /// Ends a soft trigger. TRIGGER OFF is sent only when the trigger mode's numeric value is
        /// not zero. Because the new on-state is false, UpdateIsTriggering clears both flags.
        /// </summary>
        public void Trigger()
        {
            if ( _triggerOn )
            {
                if ( _triggerMode != 0 )
                {
                    _screenData.SendDmcc( "||>TRIGGER OFF" );
                }

                UpdateIsTriggering( false, _triggerPending );
            }
        }

        /// <summary>
        /// Self and Presentation modes report triggering as unavailable; every other mode allows
        /// it.
        /// </summary>
        public bool TriggerEnabled
        {
            get
            {
                switch ( _triggerMode )
                {
                    case ReaderTriggerMode.Self:
                    case ReaderTriggerMode.Presentation:
                        return false;

                    default:
                        return true;
                }
            }
        }

        public event EventHandler TriggerEnabledChanged;

        public event EventHandler BurstLengthChanged;

        public event EventHandler TransferAllBurstImagesChanged;

        #endregion ITelvarenSoftwareTriggerService

        #region ITelvarenImageConfigureService

        public TelvarenImageConfiguration NativeImageConfiguration
        {
            get { return _nativeImageConfiguration; }
            // Setting a different object also resets ImageConfiguration to the same object and
            // raises NativeImageConfigurationChanged. The comparison is by reference.
            internal set
            {
                if ( _nativeImageConfiguration != value )
                {
                    _nativeImageConfiguration = value;
                    _imageConfiguration = _nativeImageConfiguration;
                    TriggerNativeImageConfigurationChanged();
                }
            }
        }

        private void TriggerNativeImageConfigurationChanged()
        {
            if ( NativeImageConfigurationChanged != null )
            {
                NativeImageConfigurationChanged( this, EventArgs.Empty );
            }
        }

        public event EventHandler NativeImageConfigurationChanged;

        public TelvarenImageConfiguration ImageConfiguration
        {
            get { return _imageConfiguration; }
            set
            {
                if ( _imageConfiguration == value )
                {
                    return;
                }

                _imageConfiguration = value;
            }
        }

        public bool SendImagesEnabled
        {
            get { return _sendImagesEnabled; }
            set { _sendImagesEnabled = value; }
        }

        /// <summary>
        /// Live mode is added as CameraInLiveMode on top of the filmstrip flags, so the state shows
        /// both live mode and suspension.
        /// </summary>
        public override TelvarenSystemState SystemState
        {
            get
            {
                TelvarenSystemState result = _filmstripState;

                if ( LiveAcquisition == TelvarenCondition.Enabled )
                {
                    result |= TelvarenSystemState.CameraInLiveMode;
                }

                return result;
            }
        }

        /// <summary>
        /// A private backing event lets the overridden SystemStateChanged be raised through
        /// RaiseEvent and so through the notifier.
        /// </summary>
        private event EventHandler DataManSystemStateChanged;

        /// <summary>
        /// Raised when the system state of the receiver changes, indicating that the
        /// frozen, or paused status has changed.
        /// </summary>
        public override event EventHandler SystemStateChanged
        {
            add { this.DataManSystemStateChanged += value; }
            remove { this.DataManSystemStateChanged -= value; }
        }

        protected override void OnSystemStateChanged()
        {
            this.RaiseEvent( DataManSystemStateChanged );
        }

        #endregion ITelvarenImageConfigureService

        #region ITelvarenEditConfigureService

        public event EventHandler EditConfigurationComplete;

        /// <summary>
        /// Works only with an ITelvarenScreenContainer and does nothing for other containers. On
        /// OK, disabling the filmstrip releases any suspension. The view list is refreshed,
        /// settings are saved through the settings service, and the transmitted result types are
        /// set again to match _showImage. EditConfigurationComplete is raised for OK and for
        /// cancel.
        /// </summary>
        public void EditConfiguration( object container )
        {
            base.ThrowIfDisposed();

            ITelvarenScreenContainer mainContainer = container as ITelvarenScreenContainer;

            if ( mainContainer != null )
            {
                _screenData._mainScreen = mainContainer;
                _screenData._mainSystem = this;
                _screenData._theSystem = _theSystem;

                mainContainer.ShowScreen( new TelvarenDataManSystemSettingsScreen( _screenData ),
                              delegate( TelvarenDialogResult result )
                              {
                                  if ( result == TelvarenDialogResult.OK )
                                  {
                                      if ( !_screenData._filmstripEnabled )
                                      {
                                          if ( IsFrozen || IsPaused || IsSaving )
                                          {
                                              UnfreezeQueue();
                                          }
                                      }
                                      OnAvailableViewsChanged();

                                      ITelvarenSystemSettingsService settingsService = GetService( typeof( ITelvarenSystemSettingsService ) ) as ITelvarenSystemSettingsService;
                                      if ( settingsService != null )
                                      {
                                          settingsService.SaveSystemSettings();
                                      }

                                      SetupTransmittedTypes();
                                  }


                                  if ( EditConfigurationComplete != null )
                                  {
                                      EditConfigurationComplete( this, EventArgs.Empty );
                                  }
                              }
                          );
            }
        }

        public string EditConfigurationCaption
        {
            get { return Strings.DataManSetup; }
        }

        #endregion ITelvarenEditConfigureService

        #region ITelvarenResultService

        public ITelvarenToolResult Result
        {
            // While suspended, a valid filmstrip index selects the queued item. Otherwise,
            // including an index left out of range, the last result is returned. This read does
            // not take the filmstrip lock.
            get
            {
                if ( IsFrozen || IsPaused || IsSaving )
                {
                    if ( _filmstripIndex >= 0 && _filmstripIndex < _filmstrip.Count )
                    {
                        return _filmstrip[_filmstripIndex];
                    }
                }

                return _lastResult.Get();
            }
        }

        public event EventHandler ResultChanged;

        #endregion

        #region ITelvarenViewService

        public override ITelvarenNamedItem[] AvailableViews
        {
            // Readers whose model starts with "DM8" get no statistics view. If reading the model
            // throws, the statistics view is offered.
            get
            {
                bool enableStatisticsView = true;

                try
                {
                    string model = SystemInformation.Model;
                    if ( model.StartsWith( "DM8" ) )
                    {
                        enableStatisticsView = false;
                    }
                }
                catch
                {
                    // settings file doesn't have the entry yet
                }

                if ( enableStatisticsView )
                {
                    return new ITelvarenNamedItem[]
                    {
                            new TelvarenNamedItem( "ImageWithGraphics", "ImageWithGraphics", "ImageWithGraphics" ),
                            new TelvarenNamedItem( "StatisticsView", "Statistics", "Statistics" ),
                            new TelvarenNamedItem( "HistoryView", "History", "History" )
                    };
                }
                else
                {
                    return new ITelvarenNamedItem[]
                    {
                            new TelvarenNamedItem( "ImageWithGraphics", "ImageWithGraphics", "ImageWithGraphics" ),
                            new TelvarenNamedItem( "HistoryView", "History", "History" )
                    };
                }
            }
        }

        /// <summary>
        /// The default layout names all map to ImageWithGraphics, and ImageOnly hides graphics and
        /// text. Unknown names throw ArgumentException. Creating any view while disconnected starts
        /// reconnection; otherwise ResultChanged is raised so the new view gets content.
        /// </summary>
        public override ITelvarenView CreateView( string browseName )
        {
            ITelvarenView view = null;

            if ( browseName == "DefaultSingleSystem" ||
                 browseName == "DefaultMultiSystem" ||
                 browseName == "AllSystems" )
            {
                browseName = "ImageWithGraphics";
            }

            if ( browseName == "ImageOnly" )
            {
                view = new DataManDisplayView( new TelvarenNamedItem( browseName, string.Empty, string.Empty ), this, _nativeImageConfiguration, true, false, false );
            }
            else if ( browseName == "ImageWithGraphics" )
            {
                view = new DataManDisplayView( new TelvarenNamedItem( browseName, string.Empty, string.Empty ), this, _nativeImageConfiguration, _screenData._showImage, _screenData._showText, _screenData._showText );
            }
            else if ( browseName == "StatisticsView" )
            {
                view = new DataManStatisticsView( new TelvarenNamedItem( browseName, string.Empty, string.Empty ), this, OnClearStatistics );
            }
            else if ( browseName == "HistoryView" )
            {
                view = new DataManHistoryView( new TelvarenNamedItem( browseName, string.Empty, string.Empty ), this, _historyItemMaxCount );
            }

            if ( view != null )
            {
                if ( !_theSystem.IsConnected() )
                {
                    StartInitSystem();
                }
                else
                {
                    RaiseEvent( ResultChanged );
                }

                return view;
            }

            throw new ArgumentException( "Unable to create view " + browseName );
        }

        private void OnClearStatistics( object sender, EventArgs e )
        {
            ClearAllStatistics();
        }

        /// <summary>
        /// Zeroes the local and displayed counters and asks the reader to reset. The reply, matched
        /// by _idStatisticsReset, raises ResultChanged again. The zeros mean the next statistics
        /// message counts as changed as soon as it holds any non-zero counter.
        /// </summary>
        private void ClearAllStatistics()
        {
            _statsReads = 0;
            _statsNoreads = 0;
            _statsMissedTriggers = 0;
            _statsTriggerOverruns = 0;
            _statsBufferOverflows = 0;
            _currentStatistics.StatsReads = 0;
            _currentStatistics.StatsNoreads = 0;
            _currentStatistics.StatsMissedTriggers = 0;
            _currentStatistics.StatsTriggerOverruns = 0;
            _currentStatistics.StatsBufferOverflows = 0;
            _idStatisticsReset = _screenData.SendDmcc( "||>STATISTICS.RESET" );
            RaiseEvent( ResultChanged );
        }

        #endregion ITelvarenViewService

        #region Helpers

        /// <summary>
        /// With the filmstrip disabled the queue is emptied instead. Otherwise it is trimmed to one
        /// below the budget before the add, so it never goes over: with a budget of 9 and 9 items,
        /// the oldest is disposed and the count returns to 9. AddReference gives the filmstrip its
        /// own reference. StatusChanged is invoked directly here, not through the notifier.
        /// </summary>
        private void PlaceInFilmstrip( TelvarenDataManResult newResult )
        {
            if ( !_screenData._filmstripEnabled )
            {
                ClearQueue();
                return;
            }

            lock ( _filmstrip )
            {
                TrimFilmstrip( __maxFilmstripItems - 1 );

                if ( newResult != null )
                {
                    newResult.AddReference();
                }

                _filmstrip.Add( newResult );
            }

            if ( StatusChanged != null )
            {
                StatusChanged( this, new EventArgs() );
            }
        }

        /// <summary>
        /// Records which result the strings belong to and clears the old values. It then starts the
        /// DMCC chain with GET TRAINED-CODE.INFO, which OnDmccResponseArrived continues.
        /// </summary>
        internal void RequestSupplementalStrings( long forSequenceNumber )
        {
            _supplementalStringsSequenceNumber = forSequenceNumber;

            _acquiringSupplementalStrings = true;

            ResetSupplementalStrings();

            _idTriggerTrainCode = _screenData.SendDmcc( "||>GET TRAINED-CODE.INFO" );
        }

        /// <summary>
        /// All seven values must match. This comparison keeps repeated completions from raising
        /// result events when nothing changed.
        /// </summary>
        private bool HasTheSameSupplementalStrings( TelvarenDataManResult Result )
        {
            return Result.TrainCode == _triggerTrainCode &&
                   Result.MatchStringDataMatrix == _triggerMatchStringDM &&
                   Result.MatchStringQR == _triggerMatchStringQR &&
                   Result.MatchString1D == _triggerMatchString1D &&
                   Result.ValidationTypeDataMatrix == _triggerValidationTypeDM &&
                   Result.ValidationTypeQR == _triggerValidationTypeQR &&
                   Result.ValidationType1D == _triggerValidationType1D;
        }

        private void StoreSupplementalStrings( ref TelvarenDataManResult Result )
        {
            Result.TrainCode = _triggerTrainCode;
            Result.MatchStringDataMatrix = _triggerMatchStringDM;
            Result.MatchStringQR = _triggerMatchStringQR;
            Result.MatchString1D = _triggerMatchString1D;
            Result.ValidationTypeDataMatrix = _triggerValidationTypeDM;
            Result.ValidationTypeQR = _triggerValidationTypeQR;
            Result.ValidationType1D = _triggerValidationType1D;
        }

        private void ResetSupplementalStrings()
        {
            _triggerTrainCode = String.Empty;
            _triggerMatchStringDM = String.Empty;
            _triggerMatchStringQR = String.Empty;
            _triggerMatchString1D = String.Empty;
            _triggerValidationTypeDM = -1;
            _triggerValidationTypeQR = -1;
            _triggerValidationType1D = -1;
        }

        /// <summary>
        /// Runs once per request: at the end of the DMCC chain, or early when the next result
        /// arrives first, in which case it uses whatever strings came so far. The target is
        /// _lastResult if its sequence number matches the request, otherwise the newest filmstrip
        /// item. It is updated only if that item carries the requested number. The statistics
        /// pseudo-result takes the strings whenever they differ.
        /// </summary>
        private void OnSupplementalStringsReceived()
        {
            if ( base.IsDisposed )
            {
                return;
            }
            TelvarenTrace.TraceWithTimestamp( "TelvarenDataManSystem.OnSupplementalStringsReceived" );

            if ( _acquiringSupplementalStrings )
            {
                _acquiringSupplementalStrings = false;

                var result = _lastResult.Get();
                if ( _filmstrip.Count > 0 )
                {
                    // _lastResult can lag behind when qualification kept an older result. For
                    // example, if it still holds number 12 while 13 went into the filmstrip, the
                    // filmstrip item receives the strings.
                    if ( result == null || result.SequenceNumber != _supplementalStringsSequenceNumber )
                    {
                        result = _filmstrip[_filmstrip.Count - 1];
                    }
                }

                bool changed = false;

                if ( result != null &&
                     result.SequenceNumber == _supplementalStringsSequenceNumber &&
                     HasTheSameSupplementalStrings( result ) == false )
                {
                    StoreSupplementalStrings( ref result );
                    changed = true;
                }

                if ( HasTheSameSupplementalStrings( _currentStatistics ) == false )
                {
                    StoreSupplementalStrings( ref _currentStatistics );

                    AreSupplementalStringsRetrieved = true;

                    changed = true;
                }

                if ( changed )
                {
                    SignalResultChanged();
                }
            }
        }
        #endregion Helpers

        #region Notify

        /// <summary>
        /// Carries the handler to invoke across the notifier, so Invoker_Notify knows which event
        /// to raise.
        /// </summary>
        class NotifyEventArgs : EventArgs
        {
            public EventHandler Handler;

            public NotifyEventArgs( EventHandler handler )
            {
                Handler = handler;
            }
        }

        /// <summary>
        /// The handler delegate was captured when RaiseEvent ran, so subscribers added after that
        /// are not called for this notification. Plain EventArgs from other posts are treated as a
        /// ResultChanged request.
        /// </summary>
        private void Invoker_Notify( object sender, EventArgs e )
        {
            if ( e is NotifyEventArgs )
            {
                EventHandler handler = ( e as NotifyEventArgs ).Handler;
                if ( handler != null )
                {
                    handler( this, EventArgs.Empty );
                }
            }
            else
            {
                if ( ResultChanged != null )
                {
                    ResultChanged( this, EventArgs.Empty );
                }
            }
        }

        protected override void RaiseEvent( EventHandler handler )
        {
            SignalEvent( handler, false );
        }

        /// <summary>
        /// A null handler, meaning no subscribers, posts nothing. After Dispose sets _invoker to
        /// null, events are dropped. An ObjectDisposedException from the notifier is traced instead
        /// of being thrown.
        /// </summary>
        private void SignalEvent( EventHandler handler, bool wait )
        {
            if ( handler != null )
            {
                try
                {
                    if ( _invoker != null )
                    {
                        _invoker.OnNotify( new TelvarenDataManSystem.NotifyEventArgs( handler ), wait );
                    }
                }
                catch ( ObjectDisposedException )
                {
                    TelvarenTrace.TraceError( "ObjectDisposedException during DataMan SignalEvent call" );
                }
            }
        }
        #endregion Notify

        #region TelvarenDataManResult Event Handling

        /// <summary>
        /// Begins a trigger cycle: it finishes any outstanding supplemental-string request, judges
        /// the read, escapes the read string and builds _resultItemList for the image, graphic and
        /// statistics handlers to fill.
        /// </summary>
        private void OnResultArrived( object sender, ResultArrivedEventArgs args )
        {
            if ( base.IsDisposed )
            {
                return;
            }

            TelvarenTrace.TraceWithTimestamp( "TelvarenDataManSystem.OnResultArrived" );

            if ( _acquiringSupplementalStrings )
            {
                OnSupplementalStringsReceived();
            }

            // A read is good when the last "GOOD READ" comes after the last "<general>". For
            // example, "<general>…<status>GOOD READ</status>" gives true, and a "GOOD READ" only
            // before the last general section gives false.
            int sIndexGoodRead = args.Data.LastIndexOf( "GOOD READ" );
            int sIndexGeneralSection = args.Data.LastIndexOf( "<general>" );
            _goodRead = ( sIndexGoodRead != -1 ) && ( sIndexGeneralSection != -1 ) && ( sIndexGeneralSection < sIndexGoodRead );

            // Validation fails only if "<status>error</status>" appears after the first
            // "<validation>". With no validation section the read counts as valid.
            int sIndexBeginValidationSection = args.Data.IndexOf( "<validation>" );
            int sIndexErrorStatus = sIndexBeginValidationSection < 0 ? -1 : args.Data.IndexOf( "<status>error</status>", sIndexBeginValidationSection );
            _validRead = (sIndexErrorStatus < 0);

            string result = args.Result;

            // A ResultItem is created for each result; for burst results a 1500 msec timer is started. Images and graphics
            // come back async. When they are all back, or the timer expires, extra result items are discarded and the
            // results are created so that the filmstrip does not get confused.

            int resultXmlLength = result == null ? 0 : result.Length;

            // Control characters are written as lowercase two-digit hex in angle brackets: CR
            // becomes "<0x0d>" and TAB becomes "<0x09>". All other characters are copied as they
            // are.
            _readStringBuilder.Length = 0;

            for ( int i = 0; i < resultXmlLength; i++ )
            {
                char ch = result[i];
                if ( Char.IsControl( ch ) )
                {
                    _readStringBuilder.Append( String.Format( "<0x{0:x2}>", (int)ch ) );
                }
                else
                {
                    _readStringBuilder.Append( ch );
                }
            }

            _lastReadString = _readStringBuilder.ToString();

            // A new list for each result drops any unfinished items from the previous trigger.
            _resultItemList = new List<ResultItem>();

            if ( _triggerMode == ReaderTriggerMode.Burst && _transferAllBurstImages )
            {
                //the result is: <result id=".."><general>...</general>....</result><result id=".."><general>... </></>....
                XmlDocument xmlDoc = new XmlDocument();
                // A null XmlResolver stops the parser from fetching external entities or DTDs
                // named in the reader's XML.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml( args.Data );
                XmlNode root = xmlDoc.DocumentElement.SelectSingleNode( "/result" );
                bool firstGoodReadParsed = false;
                // When the burst length differs from the number of general sections, only the
                // first GOOD READ child is kept, plus every child that is not a good read. For a
                // burst of 3 with children [NO READ, GOOD READ] both are kept; with [GOOD READ,
                // GOOD READ] only the first is kept. When the counts match, every child is kept.
                int numberOfGeneralSections = root.SelectNodes( "/result/result/general" ).Count;

                foreach ( XmlNode theChild in root.ChildNodes )
                {
                    XmlNode generalDecode = theChild.SelectSingleNode( "./general/status" );
                    if ( generalDecode != null )
                    {
                        ResultItem currentResult = new ResultItem();

                        currentResult.readString = _lastReadString;
                        currentResult.statusLevel = ( ( generalDecode.InnerText == "GOOD READ" ) && _validRead ) ? TelvarenStatusLevel.Normal : TelvarenStatusLevel.Warning;
                        // The id attribute must be present and numeric; otherwise a
                        // NullReferenceException or FormatException leaves this handler.
                        currentResult.id = Int32.Parse( theChild.Attributes.GetNamedItem( "id" ).Value );

                        if ( ( generalDecode.InnerText == "GOOD READ" ) && ( _burstLength != numberOfGeneralSections ) )
                        {
                            if ( firstGoodReadParsed == false )
                            {
                                firstGoodReadParsed = true;
                                _resultItemList.Add( currentResult );
                            }
                        }
                        else
                        {
                            _resultItemList.Add( currentResult );
                        }
                    }
                }

                _burstTimeoutTimer.Interval = 1500;
                // The Tick handler is attached for each burst result and detached either by the
                // tick itself or when every burst item has been completed.
                _burstTimeoutTimer.Tick += new EventHandler( _burstTimeoutTimer_Tick );
                _burstTimeoutTimer.Enabled = true;
            }
            else //single result, image and graph handling in single transaction
            {
                // A single result starts with only a read string and status. Bitmap and graphics
                // are filled in by the later arrival handlers.
                _resultItemList.Add( new ResultItem()
                {
                    readString = _lastReadString,
                    statusLevel = ( _goodRead && _validRead ) ? TelvarenStatusLevel.Normal : TelvarenStatusLevel.Warning
                } );
            }
            // List.Sort needs ResultItem to define an ordering; without one it throws
            // InvalidOperationException.
            _resultItemList.Sort();

            _lastGraphics.Clear();

            // Any result ends a latched train request on the settings screen and releases its
            // Train button.
            if ( _screenData._trainLatched )
            {
                _screenData._trainCodeOffHandler();
            }

            if ( _screenData._configurationScreen != null )
            {
                _screenData._configurationScreen.BtnTrain.Latched = false;
            }

            // A good read ends the trigger. A no-read keeps it on if it was on. The pending flag
            // is cleared in both cases.
            UpdateIsTriggering( ( !_goodRead && _triggerOn ), false );
        }

        /// <summary>
        /// Keeps the completed items plus the first unfilled one. With 4 items and 2 images, it
        /// keeps 3. A 4x4 placeholder image is then passed through OnImageArrived. Afterwards the
        /// list and both counters are cleared, so late image or graphic messages find no item.
        /// </summary>
        private void _burstTimeoutTimer_Tick( object sender, EventArgs e )
        {
            _burstTimeoutTimer.Enabled = false;
            _burstTimeoutTimer.Tick -= new EventHandler( _burstTimeoutTimer_Tick );

            while ( _resultItemList.Count > _imageCounter + 1 )
            {
                _resultItemList.RemoveAt( _resultItemList.Count - 1 );
            }

            OnImageArrived( null, new ImageArrivedEventArgs( "", new Bitmap( 4, 4 ), false ) );

            _resultItemList.Clear();
            _imageCounter = 0;
            _graphicsCounter = 0;
        }

        /// <summary>
        /// A statistics message counts as arrival only if at least one counter differs from the
        /// stored values. Missing tags parse as -1. A changed message stores the new values and
        /// tries to complete the trigger.
        /// </summary>
        private void OnStatsArrived( object sender, StatsArrivedEventArgs args )
        {
            if ( base.IsDisposed )
            {
                return;
            }
            TelvarenTrace.TraceWithTimestamp( "TelvarenDataManSystem.OnStatsArrived" );

            string data = args.Data;

            int statsReads = ParseIntFromString( data, "good_reads", -1 );
            int statsNoreads = ParseIntFromString( data, "bad_reads", -1 );
            int statsMissedTriggers = ParseIntFromString( data, "triggers_missed", -1 );
            int statsTriggerOverruns = ParseIntFromString( data, "trigger_overruns", -1 );
            int statsBufferOverflows = ParseIntFromString( data, "buffer_overflows", -1 );

            if ( statsReads != _statsReads ||
                 statsNoreads != _statsNoreads ||
                 statsMissedTriggers != _statsMissedTriggers ||
                 statsTriggerOverruns != _statsTriggerOverruns ||
                 statsBufferOverflows != _statsBufferOverflows )
            {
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
        /// Reads the text between "&lt;key&gt;" and "&lt;/key&gt;" as an integer. For example,
        /// "&lt;good_reads&gt;42&lt;/good_reads&gt;" gives 42. Any exception, such as a missing end
        /// tag or non-numeric text, returns defaultVal.
        /// </summary>
        private int ParseIntFromString( string s, string key, int defaultVal )
        {
            try
            {
                string startTag = "<" + key + ">";
                string endTag = "</" + key + ">";
                string t = s.Substring( s.IndexOf( startTag ) + startTag.Length );
                t = t.Substring( 0, t.IndexOf( endTag ) );
                return Int32.Parse( t );
            }
            catch ( Exception )
            {
                return defaultVal;
            }
        }

        /// <summary>
        /// Parses the reader's SVG-like graphic by string search. The image tag gives the
        /// coordinate size. Each later &lt;g …&gt;…&lt;/g&gt; group may give a stroke colour, a
        /// four-point polygon and a label. The polygons go to the ResultItem at _graphicsCounter
        /// and to _lastGraphics.
        /// </summary>
        private void OnGraphicArrived( object sender, GraphicArrivedEventArgs args )
        {
            if ( base.IsDisposed )
            {
                return;
            }
            TelvarenTrace.TraceWithTimestamp( "TelvarenDataManSystem.OnGraphicArrived" );

            _statisticsArrived = false;
            _graphicArrived = true;

            _lastGraphics.Clear();

            //extract the XML

            string imageTag = "<image x=\"0\" y=\"0\" width=\"";
            string imageHeightTag = "height=\"";

            int imageIndex, imageHeightIndex;

            string data = args.Data;

            string polygonTag = "polygon ";
            string polygonPointsTag = "fill=\"none\" points=\"";
            string startGroupTag = "<g ";
            string endGroupTag = "</g>";
            string startStrokeTag = "stroke=\"#";

            // The default stroke is green. A colour read from one group carries over to later
            // groups that have no stroke attribute.
            byte strokeRedColor = 0;
            byte strokeGreenColor = 255;
            byte strokeBlueColor = 0;

            int indexDwellFrom = 0;

            int numberOfGraphObjectFound = 0;

            // A graphic with no matching ResultItem is dropped, and the counter does not advance.
            if ( _resultItemList == null || _resultItemList.Count < _graphicsCounter + 1 )
            {
                //data for not existing result,
                return;
            }

            ResultItem currentResultItem = _resultItemList[_graphicsCounter];
            currentResultItem.graphics = new List<ITelvarenGraphic>();

            // The size is reset to 1 by 1 so that a missing image tag gives a defined divisor in
            // CreateResult's scaling.
            _graphicSize.X = 1;
            _graphicSize.Y = 1;

            imageIndex = data.IndexOf( imageTag, indexDwellFrom );
            // indexDwellFrom is 0 here, so the tag counts only if it does not start at position 0.
            // The width and height must each be followed by a closing quote.
            if ( imageIndex > indexDwellFrom )
            {
                int numberleftIndex = imageIndex + imageTag.Length;
                int numberrightIndex = data.IndexOf( '\"', numberleftIndex );
                int numberlength = numberrightIndex - numberleftIndex;

                if ( numberrightIndex > 0 && numberlength > 0 )
                {
                    string numberStr = data.Substring( numberleftIndex, numberlength );
                    // Convert.ToInt16 throws for non-numeric text or values above 32767, and the
                    // exception leaves the handler.
                    _graphicSize.X = Convert.ToInt16( numberStr );

                    imageHeightIndex = data.IndexOf( imageHeightTag, imageIndex );
                    if ( imageHeightIndex > imageIndex )
                    {
                        numberleftIndex = imageHeightIndex + imageHeightTag.Length;
                        numberrightIndex = data.IndexOf( '\"', numberleftIndex );
                        numberlength = numberrightIndex - numberleftIndex;
                        if ( numberrightIndex > 0 && numberlength > 0 )
                        {
                            numberStr = data.Substring( numberleftIndex, numberlength );
                            _graphicSize.Y = Convert.ToInt16( numberStr );
                        }
                    }
                }
            }

            int startGroupIndex = data.IndexOf( startGroupTag, indexDwellFrom );
            while ( startGroupIndex >= 0 )
            {
                int endGroupIndex = data.IndexOf( endGroupTag, startGroupIndex );
                // The search stops at the first group without a closing tag; groups already parsed
                // are kept.
                if ( endGroupIndex <= 0 )
                {
                    //error: no group header <g ...> <text...> <polygon..>..</g>
                    break;
                }

                // The next search starts after this group's closing tag.
                indexDwellFrom = endGroupIndex;

                // rectangle color, ignore first get image
                if ( numberOfGraphObjectFound != 0 )
                {
                    int strokeIndex = data.IndexOf( startStrokeTag, startGroupIndex );
                    if ( strokeIndex > startGroupIndex && strokeIndex < endGroupIndex )
                    {
                        // Reads six hex digits after "stroke=\"#" as red, green and blue. For
                        // example, "ff0000" gives 255, 0, 0.
                        string strokeRGBStr = data.Substring( strokeIndex + startStrokeTag.Length, 6 );

                        strokeRedColor = Convert.ToByte( strokeRGBStr.Substring( 0, 2 ), 16 );
                        strokeGreenColor = Convert.ToByte( strokeRGBStr.Substring( 2, 2 ), 16 );
                        strokeBlueColor = Convert.ToByte( strokeRGBStr.Substring( 4, 2 ), 16 );
                    }

                    //rectangle shape: data.IndexOf() return -1 when match fails
                    int polygonIndex = data.IndexOf( polygonTag, startGroupIndex );
                    // A missing polygon anywhere after this group ends parsing of all remaining
                    // groups.
                    if ( polygonIndex <= 0 )
                    {
                        //error: no polygon, stop it now
                        break;
                    }

                    // A polygon found beyond this group's end belongs to another group; this group
                    // is skipped and the loop goes on.
                    if ( polygonIndex <= endGroupIndex )
                    {
                        polygonIndex = data.IndexOf( polygonPointsTag, polygonIndex );
                        int polygonPointsFrom = polygonIndex + polygonPointsTag.Length;
                        int polygonEndIndex = data.IndexOf( '\"', polygonPointsFrom );
                        if ( polygonEndIndex > 0 )
                        {
                            //remove empty chars before the end tag '\"'
                            for ( ; data[polygonEndIndex - 1] == ' '; polygonEndIndex-- )
                            {
                                ;
                            }

                            string polygonPoints = data.Substring( polygonPointsFrom, polygonEndIndex - polygonPointsFrom );

                            char[] drSeperator = { ',', ' ' };
                            string[] seperatedPoints = polygonPoints.Split( drSeperator );

                            // Only point lists with exactly 8 numbers become quadrilaterals.
                            // CreateResult relies on each polygon having four points.
                            if ( seperatedPoints.Length == 8 )
                            {
                                TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[4];

                                for ( int i = 0; i < 8; i += 2 )
                                {
                                    telvarenPoints[i / 2] = new TelvarenVector2F( Convert.ToInt16( seperatedPoints[i] ), Convert.ToInt16( seperatedPoints[i + 1] ) );
                                }

                                //find barcode string <text x="...">(string)</text> <text x="...">
                                string startTextTag = "<text x=\"";
                                string endTextTag = "</text>";

                                string barcodeResult = "";

                                int startTextIndex = data.IndexOf( startTextTag, startGroupIndex );
                                int textBeginIndex, textEndIndex, textLength;

                                // The first <text> element inside the group becomes the label. A
                                // second one is read into a local variable.
                                if ( startTextIndex > startGroupIndex && startTextIndex < endGroupIndex )
                                {
                                    textBeginIndex = data.IndexOf( '>', startTextIndex ) + 1;
                                    textEndIndex = data.IndexOf( endTextTag, startTextIndex );
                                    textLength = textEndIndex - textBeginIndex;

                                    if ( textBeginIndex > 1 && textEndIndex > 0 && textLength > 0 )
                                    {
                                        barcodeResult = data.Substring( textBeginIndex, textLength );

                                        // keep dwell angle, not length
                                        startTextIndex = data.IndexOf( startTextTag, startTextIndex + startTextTag.Length );
                                        if ( startTextIndex > textEndIndex && startTextIndex < endGroupIndex )
                                        {
                                            textBeginIndex = data.IndexOf( '>', startTextIndex ) + 1;
                                            textEndIndex = data.IndexOf( endTextTag, startTextIndex );
                                            textLength = textEndIndex - textBeginIndex;

                                            if ( textBeginIndex > 1 && textEndIndex > 0 && textLength > 0 )
                                            {
                                                string dwell = data.Substring( textBeginIndex, textLength );
                                            }
                                        }
                                    }
                                }

                                // The label uses the same colour as the outline, on a transparent
                                // background, scaled to fit the shape.
                                TelvarenGraphicPolygon theRectange = new TelvarenGraphicPolygon( null, TelvarenPen.Get( new TelvarenColor( strokeRedColor, strokeGreenColor, strokeBlueColor ), true ), telvarenPoints );

                                theRectange.LabelText = barcodeResult;
                                theRectange.LabelFont = TelvarenFonts.SansSerifBold1;
                                theRectange.LabelBackColor = Color.Transparent;
                                theRectange.LabelForeColor = new TelvarenColor( strokeRedColor, strokeGreenColor, strokeBlueColor );
                                theRectange.LabelScaleMode = TelvarenTextScaleMode.NormalizeToFit;

                                _lastGraphics.Add( theRectange );
                                currentResultItem.graphics.Add( theRectange );
                            }
                        }
                    }
                }

                startGroupIndex = data.IndexOf( startGroupTag, indexDwellFrom );
                numberOfGraphObjectFound++;
            }

            _resultItemList[_graphicsCounter] = currentResultItem;

            // Advances one slot per graphic message, so in a burst the Nth graphic fills the Nth
            // result item.
            _graphicsCounter++;

            TryToProcessReceivedTriggerData();

        }

        /// <summary>
        /// Completes one result item once its data is in: the image and graphic, or only the
        /// statistics when images are off, plus changed statistics. It attaches _lastBitmap and the
        /// read string to the item at _imageCounter. If more burst items remain, the burst timer
        /// restarts and the method waits; otherwise the timer stops, the counters reset and the
        /// whole trigger is published.
        /// </summary>
        private void TryToProcessReceivedTriggerData()
        {
            if ( ( _graphicArrived && _imageArrived ) || ( !_screenData._showImage ) )
            {
                if ( _statisticsArrived )
                {
                    // An empty read string drops any graphics, so a no-read shows no stale
                    // overlays.
                    if ( _lastReadString == null || _lastReadString.Length == 0 )
                    {
                        _lastReadString = string.Empty;
                        _lastGraphics.Clear();
                    }

                    _graphicArrived = false;
                    _imageArrived = false;
                    _statisticsArrived = false;

                    if ( _resultItemList == null || _resultItemList.Count < _imageCounter + 1 )
                    {
                        return;
                    }

                    ResultItem currentResultItem = _resultItemList[_imageCounter];
                    currentResultItem.bitmap = _lastBitmap;
                    currentResultItem.readString = _lastReadString;
                    _resultItemList[_imageCounter] = currentResultItem;

                    _imageCounter++;

                    // Restarting the timer gives each following burst item a fresh 1500 ms. For
                    // example, after the first of 3 items completes, _imageCounter is 1 and the
                    // method returns.
                    if ( _resultItemList.Count > _imageCounter )
                    {
                        _burstTimeoutTimer.Enabled = false;
                        _burstTimeoutTimer.Enabled = true;
                        return;
                    }

                    _burstTimeoutTimer.Enabled = false;
                    _burstTimeoutTimer.Tick -= new EventHandler( _burstTimeoutTimer_Tick );

                    _graphicsCounter = 0;
                    _imageCounter = 0;

                    ProcessReceivedTriggerData();
                }
            }
        }

        /// <summary>
        /// With images disabled only the flag is set, and nothing is kept or processed here. A
        /// non-Bitmap image is copied into a new Bitmap.
        /// </summary>
        private void OnImageArrived( object sender, ImageArrivedEventArgs args )
        {
            if ( base.IsDisposed )
            {
                return;
            }
            TelvarenTrace.TraceWithTimestamp( "TelvarenDataManSystem.OnImageArrived" );

            _statisticsArrived = false;
            _imageArrived = true;

            if ( _screenData._showImage )
            {
                _lastBitmap = args.Image == null ? null : args.Image is Bitmap ? args.Image as Bitmap : new Bitmap( args.Image );
                if ( _lastBitmap != null )
                {
                    SetNativeImageSizeByImage( _lastBitmap );
                }
                TryToProcessReceivedTriggerData();
            }
        }

        /// <summary>
        /// A validation type of 3 asks for the pattern and 4 asks for the match string, each
        /// returning the request id. Any other value, including text that does not parse, gives
        /// type -1 and an empty id. Callers check the empty id to skip to the next symbology.
        /// </summary>
        private bool EmitGetPatternOrMatchString( string ValidTypeStr,
                                                  out int ValidType, out string IdMatchStringCmd )
        {
            try
            {
                ValidType = Int16.Parse( ValidTypeStr );
            }
            catch ( Exception )
            {
                ValidType = -1;
            }

            switch ( ValidType )
            {
                case 3:
                    ValidType = 3;
                    IdMatchStringCmd = _screenData.SendDmcc( "||>GET DVALID.PATTERN" );
                    break;
                case 4:
                    ValidType = 4;
                    IdMatchStringCmd = _screenData.SendDmcc( "||>GET DVALID.MATCH-STRING" );
                    break;
                default:
                    ValidType = -1;
                    IdMatchStringCmd = "";
                    return false;
            }

            return true;
        }

        private string _lastErrorMessage = string.Empty;

        /// <summary>
        /// Replies that CheckDmcc rejects are dropped, with the error text kept in
        /// _lastErrorMessage. Accepted replies are matched by id to the polled settings or to the
        /// supplemental chain. Every accepted reply is then forwarded to the screen's _addHandler.
        /// </summary>
        private void OnDmccResponseArrived( object sender, DmccResponseArrivedEventArgs args )
        {
            if ( base.IsDisposed )
            {
                return;
            }
            bool isTriggerTrainCodeResponse = false;
            bool isTriggerMatchStringDMResponse = false;
            bool isTriggerMatchStringQRResponse = false;
            bool isTriggerMatchString1DResponse = false;

            if( !_screenData.CheckDmcc( args, delegate( string error_message ) { _lastErrorMessage = error_message; } ) )
                return;

            if ( args.Id == _idGetTriggerModeCode )
            {
                try
                {
                    // The id is cleared before parsing, so the reconnect thread can poll again
                    // even if the reply cannot be parsed.
                    _idGetTriggerModeCode = string.Empty;
                    // The number is cast straight to the enum. A change updates the burst image
                    // request and raises TriggerEnabledChanged.
                    ReaderTriggerMode triggerMode = (ReaderTriggerMode)Int32.Parse( args.Data );
                    if ( triggerMode != _triggerMode )
                    {
                        _triggerMode = triggerMode;

                        UpdateBurstImageRequest();

                        RaiseEvent( TriggerEnabledChanged );
                    }
                }
                catch ( Exception )
                {
                }
            }
            else if ( args.Id == _idBurstLength )
            {
                try
                {
                    _idBurstLength = string.Empty;
                    int burstLength = Int32.Parse( args.Data );
                    if ( burstLength != _burstLength )
                    {
                        _burstLength = burstLength;
                        RaiseEvent( BurstLengthChanged );
                    }
                }
                catch ( Exception )
                {
                }
            }
            else if ( args.Id == _idTransferAllBurstImages )
            {
                try
                {
                    _idTransferAllBurstImages = string.Empty;
                    // Only the reply "1" enables transferring all burst images; any other number
                    // disables it.
                    bool transferAllBurstImages = Int32.Parse( args.Data ) == 1;
                    if ( transferAllBurstImages != _transferAllBurstImages )
                    {
                        _transferAllBurstImages = transferAllBurstImages;

                        UpdateBurstImageRequest();

                        RaiseEvent( TransferAllBurstImagesChanged );
                    }
                }
                catch ( Exception )
                {
                }
            }
            else if ( args.Id == _idStatisticsReset )
            {
                RaiseEvent( ResultChanged );
            }

            // The chain runs: train code, then DataMatrix type, optional DataMatrix string, QR
            // type, optional QR string, 1D type, optional 1D string. Each type reply of 3 or 4
            // asks for its string first. Otherwise that symbology counts as done and the next
            // one's type is requested.
            if ( args.Id == _idTriggerTrainCode )
            {
                _triggerTrainCode = args.Data;
                isTriggerTrainCodeResponse = true;
            }
            else if ( args.Id == _idTriggerValidationTypeDM )
            {
                EmitGetPatternOrMatchString( args.Data, out _triggerValidationTypeDM, out _idTriggerMatchStringDM );
                if ( string.IsNullOrEmpty( _idTriggerMatchStringDM ) )
                {
                    isTriggerMatchStringDMResponse = true;
                }
            }
            else if ( args.Id == _idTriggerMatchStringDM )
            {
                _triggerMatchStringDM = args.Data;
                isTriggerMatchStringDMResponse = true;
            }
            else if ( args.Id == _idTriggerValidationTypeQR )
            {
                EmitGetPatternOrMatchString( args.Data, out _triggerValidationTypeQR, out _idTriggerMatchStringQR );
                if ( string.IsNullOrEmpty( _idTriggerMatchStringQR ) )
                {
                    isTriggerMatchStringQRResponse = true;
                }
            }
            else if ( args.Id == _idTriggerMatchStringQR )
            {
                _triggerMatchStringQR = args.Data;
                isTriggerMatchStringQRResponse = true;
            }
            else if ( args.Id == _idTriggerValidationType1D )
            {
                EmitGetPatternOrMatchString( args.Data, out _triggerValidationType1D, out _idTriggerMatchString1D );
                if ( string.IsNullOrEmpty( _idTriggerMatchString1D ) )
                {
                    isTriggerMatchString1DResponse = true;
                }
            }
            else if ( args.Id == _idTriggerMatchString1D )
            {
                _triggerMatchString1D = args.Data;
                isTriggerMatchString1DResponse = true;
            }

            // Before each type request, PROG-TARG is set to 1, 2 or 3 to pick DataMatrix, QR or
            // 1D. The 1D step completes the chain through OnSupplementalStringsReceived.
            string commandStr = "||>GET DVALID.TYPE";
            if ( isTriggerTrainCodeResponse )
            {
                _screenData.SendDmcc( "||>SET DVALID.PROG-TARG 1" );
                _idTriggerValidationTypeDM = _screenData.SendDmcc( commandStr );
            }
            else if ( isTriggerMatchStringDMResponse )
            {
                _screenData.SendDmcc( "||>SET DVALID.PROG-TARG 2" );
                _idTriggerValidationTypeQR = _screenData.SendDmcc( commandStr );
            }
            else if ( isTriggerMatchStringQRResponse )
            {
                _screenData.SendDmcc( "||>SET DVALID.PROG-TARG 3" );
                _idTriggerValidationType1D = _screenData.SendDmcc( commandStr );
            }
            else if ( isTriggerMatchString1DResponse )
            {
                OnSupplementalStringsReceived();
            }

            if ( this._screenData._addHandler != null )
            {
                this._screenData._addHandler( sender, args );
            }
        }

        /// <summary>
        /// Requested images are used only in Burst mode with transfer-all on, the case where
        /// OnResultArrived splits the result into several items.
        /// </summary>
        private void UpdateBurstImageRequest()
        {
            _theSystem.ImageWasRequested = ( _triggerMode == ReaderTriggerMode.Burst ) && _transferAllBurstImages;
        }
        #endregion TelvarenDataManResult Event Handling

        #region TelvarenDataMan Helpers

        private void ProcessReceivedImage( Bitmap bmp )
        {
        }

        /// <summary>
        /// Publishes every item of the finished trigger. With no bitmap while images are shown, the
        /// reader is released and the trigger is dropped, with no result, filmstrip or history
        /// entry. Each item becomes a result that gets the counters, may replace _lastResult, and,
        /// unless the strip is suspended, goes into the filmstrip and history. The reader is
        /// released at the end for the next image.
        /// </summary>
        private void ProcessReceivedTriggerData()
        {
            if ( base.IsDisposed )
            {
                return;
            }

            if ( _lastBitmap == null )
            {
                if ( _lastGraphics.Count > 0 )
                {
                    _lastGraphics.Clear();
                }

                if ( _screenData._showImage )
                {
                    // Display image, but no graphics, release image grab
                    _theSystem.AcceptImage();
                    return;
                }
            }

            for ( int i = 0; i < _resultItemList.Count; i++ )
            {
                TelvarenTrace.TraceWithTimestamp( "TelvarenDataManSystem.ProcessReceivedTriggerData" );

                ResultItem resultItem = _resultItemList[i];
                // Every non-null read string is replaced by the trigger's own _lastReadString with
                // CR and LF written as <0x0d> and <0x0a>, so all burst items carry the same text.
                if ( resultItem.readString == null )
                {
                    resultItem.readString = string.Empty;
                }
                else
                {
                    resultItem.readString = _lastReadString.Replace( "\r", "<0x0d>" ).Replace( "\n", "<0x0a>" );
                }

                var result = CreateResult( resultItem.bitmap, resultItem.readString, resultItem.graphics, resultItem.statusLevel );
                if ( result != null )
                {
                    // The counters go both onto the result and onto the statistics pseudo-result
                    // used by the statistics view.
                    result.StatsReads = _currentStatistics.StatsReads = _statsReads;
                    result.StatsNoreads = _currentStatistics.StatsNoreads = _statsNoreads;
                    result.StatsMissedTriggers = _currentStatistics.StatsMissedTriggers = _statsMissedTriggers;
                    result.StatsTriggerOverruns = _currentStatistics.StatsTriggerOverruns = _statsTriggerOverruns;
                    result.StatsBufferOverflows = _currentStatistics.StatsBufferOverflows = _statsBufferOverflows;

                    // _lastResult is replaced when no qualification is needed, when the new result
                    // qualifies, or when the current one does not. With a service that accepts
                    // only Normal, a Warning after a Normal keeps the Normal one shown, but a
                    // Warning after a Warning replaces it.
                    if( !NeedToQualify || Qualified( result ) || !Qualified( _lastResult.Get() ) )
                    {
                        _lastResult.Set( result );
                    }

                    // The strings copied here are those gathered for the earlier request.
                    // RequestSupplementalStrings then clears them and starts a new chain for this
                    // result's sequence number.
                    StoreSupplementalStrings( ref result );

                    RequestSupplementalStrings( result.SequenceNumber );

                    // While frozen or paused, new results update only the current result and
                    // statistics; the filmstrip and history stay as they are.
                    if ( !IsFrozen && !IsPaused )
                    {
                        bool saveResult = resultItem.statusLevel == TelvarenStatusLevel.Normal ? _screenData._captureReadsToFilmstrip : _screenData._captureNoReadsToFilmstrip;

                        if ( saveResult )
                        {
                            PlaceInFilmstrip( result );

                            // The reject action runs only for Warning results that were actually
                            // placed in the filmstrip.
                            if ( result.StatusLevel == TelvarenStatusLevel.Warning )
                            {
                                ApplyRejectAction();
                            }
                        }

                        _historyItemCounter++;

                        DataManHistoryItem historyItem;

                        historyItem = new DataManHistoryItem();

                        DateTime timeStamp = GetTimestamp();

                        // An empty no-read string is shown as the default no-read text in the
                        // history.
                        string rdstr = resultItem.statusLevel == TelvarenStatusLevel.Warning && string.IsNullOrEmpty( result.ReadString ) ? Strings.NoReadDefaultString : result.ReadString;

                        // GetTimestamp returns DateTime.MinValue, so history lines have no time
                        // prefix unless that method changes.
                        if ( (timeStamp != DateTime.MinValue) )
                        {
                            string dateString = timeStamp.ToString( "T", CultureInfo.CurrentCulture );
                            historyItem._text = dateString + " : " + rdstr;
                        }
                        else
                        {
                            historyItem._text = rdstr;
                        }
                        historyItem._color = resultItem.statusLevel == TelvarenStatusLevel.Warning ? 
                                                   TelvarenColors.Red : TelvarenColors.Green;

                        historyItem._sequenceNumber = result.SequenceNumber;

                        // History is bounded: at the limit the oldest entry is removed before the
                        // new one is added.
                        lock ( _historyItems )
                        {
                            if ( _historyItems.Count >= _historyItemMaxCount )
                            {
                                _historyItems.RemoveAt( 0 );
                            }

                            _historyItems.Add( historyItem );
                        }
                    }

                    SignalResultChanged();
                }
            }

            // reset dataman ready for next result
            _goodRead = false;
            _lastReadString = string.Empty;
            if ( _lastBitmap != null )
            {
                _lastBitmap.Dispose();
                _lastBitmap = null;
            }

            // Releases the reader's image hold, which goes with the image throttling switched on
            // in the constructor.
            _theSystem.AcceptImage();
        }

        /// <summary>
        /// Scales each polygon in place from the graphic's coordinate space to the native image
        /// size. With a native image of 1280x960 and a graphic of 640x480 the factor is 2, so the
        /// point (100, 50) becomes (200, 100). The shape objects are shared with _lastGraphics, so
        /// the scaling is seen there too. The bitmap is disposed once the image has been built.
        /// </summary>
        private TelvarenDataManResult CreateResult( Bitmap bmp, string readString, List<ITelvarenGraphic> graphics, TelvarenStatusLevel _statusLevel )
        {
            ITelvarenImage image =
                    bmp == null ? null :
                                new TelvarenImage( bmp, _nativeImageConfiguration.Size, _nativeImageConfiguration.PixelFormat,
                                              false );

            if ( graphics != null )
            {
                float scaleH = (float)_nativeImageConfiguration.Size.X / (float)_graphicSize.X;
                float scaleV = (float)_nativeImageConfiguration.Size.Y / (float)_graphicSize.Y;

                foreach ( ITelvarenGraphic graph in graphics )
                {
                    // The index i/2 runs over 0 to 3, so each graphic must be a
                    // TelvarenGraphicPolygon with at least four points, which OnGraphicArrived
                    // guarantees.
                    for ( int i = 0; i < 8; i += 2 )
                    {
                        ( graph as TelvarenGraphicPolygon ).Shape[i / 2].X *= scaleH;
                        ( graph as TelvarenGraphicPolygon ).Shape[i / 2].Y *= scaleV;
                    }
                }
            }

            var item = new TelvarenDataManResult( "Result", "Result", "DM", _sequenceNumber++, GetTimestamp(),
                                             _statusLevel, String.Empty, image, graphics, readString );
            if ( bmp != null )
            {
                bmp.Dispose();
            }

            return item;
        }

        private DateTime GetTimestamp()
        {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Maps a scale divisor to the reader's image-size enum: 1, 2, 4 and 8 give OneToOne
        /// through OneToEight, and every other value throws ArgumentException.
        /// </summary>
        private DataManImageSize DmccImageSize( int scale )
        {
            int _scale = scale;
            switch ( _scale )
            {
                case 1:
                    return DataManImageSize.OneToOne;
                case 2:
                    return DataManImageSize.OneToTwo;
                case 4:
                    return DataManImageSize.OneToFour;
                case 8:
                    return DataManImageSize.OneToEight;
                default:
                    throw new ArgumentException( "Only scales of 1, 2, 4, or 8 are valid." );
            }
        }

        /// <summary>
        /// XML results and statistics are always requested because trigger completion waits for
        /// statistics. Image and graphic data are requested only while images are shown. The whole
        /// set is read, changed and assigned back so the reader's setter receives it.
        /// </summary>
        private void SetupTransmittedTypes()
        {
            TransmittedResultTypes transmittedTypes = _theSystem.TransmittedResults;

            transmittedTypes.XmlResult = true;
            transmittedTypes.XmlStatistic = true;
            transmittedTypes.ImageGraphic = _screenData._showImage;
            transmittedTypes.ImageData = _screenData._showImage;

            _theSystem.TransmittedResults = transmittedTypes;
        }

        /// <summary>
        /// Qualification applies only to normal triggered display: not while live or suspended, and
        /// only when a service exists.
        /// </summary>
        private bool NeedToQualify
        {
            get
            {
                return
                    !_liveImage &&
                    !IsFrozen && !IsPaused &&
                    _qualifyService != null;
            }
        }

        /// <summary>
        /// With no service every result qualifies. With a service, a null result never qualifies,
        /// which lets the first real result replace an empty _lastResult.
        /// </summary>
        private bool Qualified( TelvarenDataManResult result )
        {
            return _qualifyService == null ||
                ( ( result != null ) && _qualifyService.QualifyImage( result.StatusLevel ) );
        }

        /// <summary>
        /// Shows the reader's current image as a "Previous" result. Images that are not Bitmaps are
        /// not shown, and the reader's image is disposed either way.
        /// </summary>
        private void RequestPreviousResult()
        {
            Image image = _theSystem.GetImage();
            if ( image is Bitmap )
            {
                SetNativeImageSizeByImage( image as Bitmap );

                _lastResult.Set( new TelvarenDataManResult( "Previous", "Previous", "Previous Result", _sequenceNumber++, GetTimestamp(),
                                TelvarenStatusLevel.None, null, new TelvarenImage( image as Bitmap, _nativeImageConfiguration.Size,
                                                    _nativeImageConfiguration.PixelFormat,
                                                    true ), null, string.Empty ) );

                SignalResultChanged();
            }

            if ( image != null )
            {
                image.Dispose();
            }
        }

		/// <summary>
		/// Only a change in valid bounds updates the shared configuration object and raises
		/// NativeImageConfigurationChanged; frames of the same size do nothing.
		/// </summary>
		private void SetNativeImageSizeByImage(Bitmap img)
		{
			TelvarenVector2 sizeV = new TelvarenVector2( img.Width, img.Height );
			TelvarenRectangleF validBound = new TelvarenRectangleF( TelvarenVector2F.Empty, sizeV );

			if ( _nativeImageConfiguration.ValidBounds != validBound )
			{
				_nativeImageConfiguration.Size = sizeV;
				_nativeImageConfiguration.ValidBounds = validBound;
				TriggerNativeImageConfigurationChanged();
			}
		}      
       
        private void AddDataManSystem()
        {
            lock ( __systems )
            {
                __systems.Add( this );
                UpdateAllFilmstrips();
            }
        }

        private void RemoveDataManSystem()
        {
            lock ( __systems )
            {
                __systems.Remove( this );
                UpdateAllFilmstrips();
            }
        }

        /// <summary>
        /// The budget is min(10, 18 / n) per instance, where n counts instances with the filmstrip
        /// enabled: 1 gives 10, 2 gives 9, 3 gives 6, 4 gives 4. With none enabled it is 10. Every
        /// instance is then trimmed, oldest items first. The nested locks on __systems are
        /// re-entrant, so callers may already hold it.
        /// </summary>
        private void UpdateAllFilmstrips()
        {
            lock ( __systems )
            {
                int instances = 0;
                foreach ( TelvarenDataManSystem system in __systems )
                {
                    if ( system._screenData._filmstripEnabled )
                    {
                        instances++;
                    }
                }

                if ( instances != 0 )
                {
                    __maxFilmstripItems = Math.Min( _MaxIndividualFilmstripItems, _MaxTotalFilmstripItems / instances );
                }
                else
                {
                    __maxFilmstripItems = _MaxIndividualFilmstripItems;
                }

                foreach ( TelvarenDataManSystem system in __systems )
                {
                    system.TrimFilmstrip( __maxFilmstripItems );
                }
            }
        }

        /// <summary>
        /// Removes and disposes the oldest items until no more than maxInstances remain. A value of
        /// 0 empties the queue.
        /// </summary>
        private void TrimFilmstrip( int maxInstances )
        {
            lock ( _filmstrip )
            {
                while ( _filmstrip.Count > maxInstances )
                {
                    TelvarenDataManResult result = _filmstrip[0];
					_filmstrip.RemoveAt(0);
					result.Dispose();
                }
            }
        }

        /// <summary>
        /// Encodes a job name for use as a local file name. ASCII letters, digits and '.' are kept,
        /// '$' becomes "$$", and any other character becomes '$' followed by four uppercase hex
        /// digits. For example, "my job" gives "my$0020job" and "a_b" gives "a$005Fb". If an
        /// exception occurs, such as with null input, the text is returned unchanged.
        /// </summary>
        private string TextToSafeText( string text )
        {
            StringBuilder builder;
            char ch;
            string safeText;

            try
            {
                builder = new StringBuilder( 5 * text.Length );
                foreach ( char t in text )
                {
                    ch = t;
                    if ( IsSafeChar( ch ) )
                    {
                        builder.Append( ch );
                    }
                    else if ( ch == '$' )
                    {
                        builder.Append( "$$" );
                    }
                    else
                    {
                        builder.Append( "$" );
                        builder.Append( ( (int)ch ).ToString( "X4" ) );
                    }
                }

                safeText = builder.ToString();
            }
            catch
            {
                safeText = text;
            }

            return safeText;
        }

        /// <summary>
        /// Reverses TextToSafeText. "$$" gives '$', and '$' with up to four following characters
        /// builds a character code from the hex digits among them. For example, "my$0020job" gives
        /// "my job". A '$' in the last position is kept as it is. Text without '$' is returned at
        /// once.
        /// </summary>
        private string SafeTextToText( string safeText )
        {
            try
            {
                if ( safeText.IndexOf( '$' ) < 0 )
                {
                    return safeText;
                }

                int safeLength = safeText.Length;
                StringBuilder builder = new StringBuilder( safeLength );

                for ( int i = 0; i < safeLength; i++ )
                {
                    if ( safeText[i] != '$' || i == ( safeLength - 1 ) )
                    {
                        builder.Append( safeText[i] );
                    }
                    else if ( safeText[i + 1] == '$' )
                    {
                        i++;
                        builder.Append( '$' );
                    }
                    else
                    {
                        int code = 0;
                        int end = Math.Min( safeLength - 1, i + 4 );
                        for ( int j = i + 1; j <= end; j++ )
                        {
                            if ( IsHex( safeText[j] ) )
                            {
                                code = code * 16 + Int32.Parse( safeText.Substring( j, 1 ), NumberStyles.HexNumber );
                            }

                            i = j;
                        }

                        builder.Append( (char)code );
                    }
                }

                return builder.ToString();
            }
            catch
            {
                return safeText;
            }
        }

        private bool IsHex( char ch )
        {
            char upCh = Char.ToUpper( ch );
            return ( upCh >= '0' && upCh <= '9' ) || ( upCh >= 'A' && upCh <= 'F' );
        }

        private bool IsSafeChar( char ch )
        {
            char upCh = Char.ToUpper( ch );
            // Char.ToUpper is culture-aware, but only ASCII digits, ASCII A to Z and '.' pass the
            // range test. Accented letters such as 'é' are therefore escaped.
            if ( ( upCh < '0' || upCh > '9' ) &&
                 ( upCh < 'A' || upCh > 'Z' ) &&
                 ( upCh != '.' ) )
            {
                return false;
            }
            return true;
        }

        #endregion TelvarenDataMan Helpers

        #region ITelvarenChangeJobService

        public event EventHandler ActiveJobNameChanged;
        public event EventHandler ChangeJobEnabledChanged;
        #endregion

        /// <summary>
        /// The name of the active job is not tracked, so it is always empty.
        /// </summary>
        public string ActiveJobName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// These setters only raise their changed events; the enabled values stay fixed at true.
        /// </summary>
        public bool ChangeJobEnabled
        {
            get { return true; }
            set { RaiseEvent( ChangeJobEnabledChanged ); }
        }
        /// <summary>
        /// Tries the name in the encoding used for the current location first, then the raw name,
        /// and sends that file to the reader. On USB both names are the raw one. Any exception is
        /// caught, so a failed change raises no event and saves no settings.
        /// </summary>
        public void ChangeJob( string jobname, bool startupjob )
        {
            try
            {
                string jobfile = this.JobRoot + "\\" + JobFileName( jobname );

                if ( !System.IO.File.Exists( jobfile ) )
                {
                    jobfile = this.JobRoot + "\\" + JobFileName( jobname, false );
                }

                _theSystem.SendConfig( jobfile );

                InternalSaveSystemSettings();

                RaiseEvent( this.ActiveJobNameChanged );
            }
            catch ( Exception )
            {
            }
        }

        public string[] GetJobNames()
        {
            List<string> jobs = new List<string>();
            jobs.AddRange( this.GetJobNames( JobRoot ) );

            return jobs.ToArray();
        }

        /// <summary>
        /// Turns full paths into job names by removing the root, its separator and a .cfg
        /// extension, compared without regard to case. Local names are also decoded:
        /// "C:\S\my$0020job.cfg" under root "C:\S" gives "my job". Any exception, such as a null
        /// root with no USB drive, gives an empty array.
        /// </summary>
        private string[] GetJobNames( string root )
        {
            try
            {
                string[] names = Directory.GetFiles( root, "*" + _jobExt );
                int rootLength = root.Length + 1;
                for ( int i = 0; i < names.Length; i++ )
                {
                    if ( names[i].ToLower().EndsWith( _jobExt ) )
                    {
                        names[i] = names[i].Substring( rootLength, names[i].Length - rootLength - _jobExt.Length );
                    }
                    else
                    {
                        names[i] = names[i].Substring( rootLength, names[i].Length - rootLength );
                    }

                    if ( !_screenData._saveConfigurationToUSB )
                    {
                        names[i] = SafeTextToText( names[i] );
                    }
                }
                return names;
            }
            catch ( Exception )
            {
                return new string[0];
            }
        }


        public string JobText
        {
            get
            {
                return Strings.Configuration;
            }
        }

        public string JobFileExtension
        {
            get
            {
                return _jobExt;
            }
        }

        #region ITelvarenChangeJobServiceWithLocation

        string ITelvarenChangeJobServiceWithLocation.CurrentJobStorageLocation
        {
            get
            {
                return _screenData._saveConfigurationToUSB ? _saveLocationStrings[1] : _saveLocationStrings[0];
            }
            // Only the two exact strings from _saveLocationStrings are accepted; any other value
            // throws ArgumentException.
            set
            {
                if ( value == _saveLocationStrings[0] )
                {
                    _screenData._saveConfigurationToUSB = false;
                }
                else if ( value == _saveLocationStrings[1] )
                {
                    _screenData._saveConfigurationToUSB = true;
                }
                else
                {
                    throw new ArgumentException();
                }
            }
        }

        string[] ITelvarenChangeJobServiceWithLocation.CurrentJobStorageLocations
        {
            get { return _saveLocationStrings; }
        }

        #endregion

        #region ITelvarenSaveJobService, ITelvarenDeleteJobService

        public event EventHandler SaveJobEnabledChanged, DeleteJobEnabledChanged;

        #endregion

        public bool SaveJobEnabled
        {
            get { return true; }
            set { RaiseEvent( SaveJobEnabledChanged ); }
        }

        /// <summary>
        /// Saves the reader's configuration as a job file. Path characters are neutralised:
        /// "a/b..c" gives "a_b._c". An existing file of that name is deleted first. A new local job
        /// is refused once 10 exist. The method then waits up to 60 seconds for the reader's
        /// completion event and throws if it times out or reports an error.
        /// </summary>
        public void SaveJob( string jobname )
        {
            string root = JobRoot;

            // A null root for local storage is not caught here. Directory.CreateDirectory(null)
            // then throws, which becomes TelvarenFileOperationFailedException.
            if ( root == null && _screenData._saveConfigurationToUSB )
            {
                throw new TelvarenUSBDriveNotFoundException();
            }

            try
            {
                if ( !System.IO.Directory.Exists( root ) )
                {
                    System.IO.Directory.CreateDirectory( root );
                }
            }
            catch ( Exception )
            {
                throw new TelvarenFileOperationFailedException();
            }

            string safeJobName = jobname.Replace( "..", "._" ).Replace( '\\', '_' ).Replace( '/', '_' ).Replace( ':', '_' );

            string safeJobFile = root + "\\" + JobFileName( safeJobName );

            if ( System.IO.File.Exists( safeJobFile ) )
            {
                try
                {
                    System.IO.File.Delete( safeJobFile );
                }
                catch ( Exception )
                {
                    throw new TelvarenFileOperationFailedException();
                }
            }
            else if ( !_screenData._saveConfigurationToUSB )
            {
                // if new job and local storage, vailidate that we are under the max
                int count = 0;
                try
                {
                    count = GetJobNames( JobRoot ).Length;
                }
                catch
                {
                    throw new TelvarenFileOperationFailedException();
                }

                if ( count >= _MaxNumLocalFiles )
                {
                    throw new TelvarenLimitExceededException( string.Format( Strings.LocalStorageCapacityExceeded, _MaxNumLocalFiles ) );
                }
            }

            // make sure that heartbeat timeout does not trigger while waiting for file save (which can take a long time in some cases)
            int orgHeartBeat = _screenData._theSystem.HeartBeatInterval;

            // The old completion is cleared before subscribing, so a late event from an earlier
            // save cannot end this wait.
            _saveCompleteArgs = null;
            _theSystem.GetConfigComplete += new DataManSystem.GetConfigCompleteDelegate( OnGetConfigComplete );
            try
            {
                _theSystem.HeartBeatInterval = 20 /* seconds */;
                _theSystem.GetConfig( safeJobFile );

                int waitForJobFileSave = 600;	// 60 seconds
                // The loop runs up to 600 times 100 ms. Application.DoEvents keeps the UI thread's
                // messages flowing while it waits, which lets the reader's completion events come
                // through.
                while ( _saveCompleteArgs == null && waitForJobFileSave-- > 0 )
                {
                    Application.DoEvents();
                    Thread.Sleep( 100 );
                }
                if ( _saveCompleteArgs == null || _saveCompleteArgs.Error )
                    throw new TelvarenFileOperationFailedException();
            }
            finally
            {
                // The finally block unsubscribes and restores the original heartbeat interval on
                // success, timeout and error alike.
                _theSystem.GetConfigComplete -= new DataManSystem.GetConfigCompleteDelegate( OnGetConfigComplete );
                _theSystem.HeartBeatInterval = orgHeartBeat;
                _saveCompleteArgs = null;
            }
        }

        private void OnGetConfigComplete( object sender, GetConfigEventArgs args )
        {
            _saveCompleteArgs = args;
        }

        private GetConfigEventArgs _saveCompleteArgs;

        // mode saveToUsb	safe	result
        // ------------------------------------
        // 1	true    true    allow $->$$ and $XXXX->$$XXXX
        // 2	false   true    allow $->$$ and $XXXX->$$XXXX
        // 3	true    false   file name same as job name - no translaction
        // 4	false   false   file name same as job name - no translaction
        private string JobFileName( string jobname, bool safe )
        {
            // The .cfg extension is appended unless the name already ends with it, compared
            // without regard to case. For example, "Job1" gives "Job1.cfg", "a b" in safe mode
            // gives "a$0020b.cfg", and "X.CFG" is left as it is.
            string name = safe ? TextToSafeText( jobname ) : jobname;
            if ( !name.ToLower().EndsWith( _jobExt ) )
            {
                return name + _jobExt;
            }
            return name;
        }

        /// <summary>
        /// Local storage uses encoded names and USB uses raw names, matching the table above.
        /// </summary>
        private string JobFileName( string jobname )
        {
            return JobFileName( jobname, !_screenData._saveConfigurationToUSB );
        }

        public bool DeleteJobEnabled
        {
            get { return true; }
            set { RaiseEvent( DeleteJobEnabledChanged ); }
        }

        public void DeleteJob( string jobname )
        {
            // The raw file name is tried first, then the encoded one. A missing file throws
            // TelvarenFileNotFoundException.
            string jobfile = this.JobRoot + "\\" + JobFileName( jobname, false );

            if ( !System.IO.File.Exists( jobfile ) )
            {
                jobfile = this.JobRoot + "\\" + JobFileName( jobname );
            }

            if ( System.IO.File.Exists( jobfile ) )
            {
                try
                {
                    System.IO.File.Delete( jobfile );
                }
                catch ( Exception )
                {
                    throw new TelvarenFileOperationFailedException();
                }
            }
            else
            {
                throw new TelvarenFileNotFoundException();
            }
        }

        #region Settings

        /// <summary>
        /// One settings collection is loaded for all instances and shared by them, holding an entry
        /// per reader address.
        /// </summary>
        private static TelvarenDataManAllSystemsSettings __DataManAllSystemsSettings = null;

        /// <summary>
        /// Applies the stored settings for this address to the screen data. It then sets the
        /// transmitted types to match _showImage and recomputes the filmstrip budget, since
        /// _filmstripEnabled may have changed.
        /// </summary>
        protected override void InternalLoadSystemSettings()
        {
            InitializeDataManSystemsSettings();

            TelvarenDataManSystemSettings settings = __DataManAllSystemsSettings.GetSettings( SaveKey );

            base.ApplyCommonSettings( settings );

            _screenData._showImage = settings.ShowImage;
            _screenData._showText = settings.ShowReadString;
            _screenData._filmstripEnabled = settings.FilmstripEnabled;
            _screenData._captureReadsToFilmstrip = settings.CaptureReadsToFilmstrip;
            _screenData._captureNoReadsToFilmstrip = settings.CaptureNoReadsToFilmstrip;
            _screenData._saveConfigurationToUSB = settings.SaveConfigurationToUSB;

            SetupTransmittedTypes();
            UpdateAllFilmstrips();
        }

        /// <summary>
        /// Builds fresh settings from the screen data and stores them in the shared collection. The
        /// whole collection is saved when a storage service is available.
        /// </summary>
        protected override void InternalSaveSystemSettings()
        {
            InitializeDataManSystemsSettings();

            TelvarenDataManSystemSettings settings = new TelvarenDataManSystemSettings();

            base.CollectCommonSettings( settings );

            settings.ShowImage = _screenData._showImage;
            settings.ShowReadString = _screenData._showText;
            settings.FilmstripEnabled = _screenData._filmstripEnabled;
            settings.CaptureReadsToFilmstrip = _screenData._captureReadsToFilmstrip;
            settings.CaptureNoReadsToFilmstrip = _screenData._captureNoReadsToFilmstrip;
            settings.SaveConfigurationToUSB = _screenData._saveConfigurationToUSB;

            __DataManAllSystemsSettings.SetSettings( settings );

            ITelvarenSettingsStorageService storageService = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();

            if ( storageService != null )
            {
                storageService.SaveSettings( __DataManAllSystemsSettings );
            }
        }

        /// <summary>
        /// Loads the shared collection once. If there is no storage service or loading fails, empty
        /// defaults are used and the stored settings are not retried.
        /// </summary>
        private void InitializeDataManSystemsSettings()
        {
            if ( __DataManAllSystemsSettings != null )
            {
                return;
            }

            ITelvarenSettingsStorageService storageService =
                            TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();

            if ( storageService != null )
            {
                try
                {
                    __DataManAllSystemsSettings = (TelvarenDataManAllSystemsSettings)storageService.GetSettings(
                                                                     typeof( TelvarenDataManAllSystemsSettings ) );
                }
                catch
                {
                    // Unable to retrieve (or generate) settings, so just use defaults.
                    __DataManAllSystemsSettings = null;
                }
            }

            if ( __DataManAllSystemsSettings == null )
            {
                __DataManAllSystemsSettings = new TelvarenDataManAllSystemsSettings();
            }
        }
        #endregion Settings

        #region Heartbeat and Restart behaviors

        /// <summary>
        /// Runs through the init notifier after a successful reconnect. It clears the reconnect
        /// message, tells the screen it is connected and requests the transmitted types again from
        /// the new connection.
        /// </summary>
        private void OnInitTheSystemNotify( object sender, EventArgs args )
        {
            _reconnectText = Strings.TryingToReconnect;
            SystemMessage = null;

            if ( _screenData._infoLabel != null )
            {
                _screenData._infoLabel.Text = SystemMessage;
            }

            _screenData.ConnectChanged( true );

            SetupTransmittedTypes();
        }

        /// <summary>
        /// Puts the instance into reconnect mode: the soft trigger and heartbeat counter are reset,
        /// and _initSystem is set for the reconnect thread to act on. The reconnect message is
        /// shown, and live availability events are raised so views can update their controls.
        /// </summary>
        private void StartInitSystem()
        {
            UpdateIsTriggering( false, false );
            _heartBeatSkippedCounter = 0;
            _screenData._initSystem = true;

            RaiseEvent( LiveAcquisitionEnabledChanged );
            RaiseEvent( LiveAcquisitionPossibleChanged );

            SystemMessage = _reconnectText;

            if ( _screenData._infoLabel != null )
            {
                _screenData._infoLabel.Text = SystemMessage;
            }

            _screenData.ConnectChanged( false );
        }

        /// <summary>
        /// Runs until Dispose. In reconnect mode it tries to connect in a tight loop with no sleep,
        /// and on success it restores the heartbeat and posts OnInitTheSystemNotify. When connected
        /// it sleeps 100 ms per pass. It polls trigger type, burst length and burst-transfer
        /// settings every 50 passes, or clears the outstanding ids after 600 passes without a
        /// trigger-type reply.
        /// </summary>
        private void ReconnectThreadHandler()
        {
            // Starting at 45 makes the first poll happen after 5 passes, about 500 ms, and then
            // every 50 passes, about 5 seconds.
            int pendingRequestsCounter = 45; //started checking on the first 5*100ms; go once every 50*100ms.

            while ( !base.IsDisposed )
            {
                if ( _screenData._initSystem )
                {
                    Connected = false;

                    try
                    {
                        DataManConnectionParams sampleParams = new DataManConnectionParams( _address );
                        sampleParams.PassWord = _password;
                        _theSystem.Connect( sampleParams );

                    }
                    catch ( Exception e )
                    {
                        // Only the message is kept. Connected is then read from the reader, so a
                        // failed attempt leaves _initSystem set and the loop tries again.
                        _reconnectErrorMessage = e.Message;
                    }

                    Connected = _theSystem.IsConnected();

                    if ( _theSystem.IsConnected() )
                    {
                        _theSystem.HeartBeatInterval = _heartBeatInterval;
                        _screenData._initSystem = false;
                        try
                        {
                            if ( _theSystemInitNotifier != null )  
                            {
                                _theSystemInitNotifier.OnNotify( new EventArgs(), false );
                            }
                        }
                        catch ( ObjectDisposedException )
                        {
                            TelvarenTrace.TraceError( "ObjectDisposedException during DataMan Reconnection" );
                        }
                    }
                }
                else //asking for burst and transfer all images when connected.
                {
                    if ( ( ++pendingRequestsCounter ) % 50 == 0 )
                    {
                        // A new poll is sent only after the previous trigger-type reply has
                        // cleared _idGetTriggerModeCode, so requests do not pile up.
                        if ( string.IsNullOrEmpty( _idGetTriggerModeCode ) )
                        {
                            pendingRequestsCounter = 0;
                            _idGetTriggerModeCode = _screenData.SendDmcc( "||>GET TRIGGER.TYPE" );
                            _idBurstLength = _screenData.SendDmcc( "||>GET CAMERA.BURST-LENGTH" );
                            _idTransferAllBurstImages = _screenData.SendDmcc( "||>DMPOP /Communication/Interfaces/Input/Transfer all burst images" );
                        }
                        else if ( pendingRequestsCounter >= 600 ) //clean-up if more than 1 min.
                        {
                            pendingRequestsCounter = 0;
                            _idGetTriggerModeCode = string.Empty;
                            _idBurstLength = string.Empty;
                            _idTransferAllBurstImages = string.Empty;
                        }
                    }
                    Thread.Sleep( 100 );
                }
            }
        }
        #endregion Heartbeat and Restart behaviors

    }
}
