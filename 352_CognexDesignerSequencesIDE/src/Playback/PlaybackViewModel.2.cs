/*
 * Runs the record-and-playback panel for the sequence editor. It follows the document manager's
 * current document. When that document is a playback target, it takes the target's task, builds a
 * replayer for that task, loads the task's filmstrip from the playback directory and listens to
 * the task for changes. Device collection events and connect/disconnect events keep a port-ordered
 * list of connected cameras, and that list sizes loaded filmstrips and new frames. Nearly every
 * change ends in RefreshCommands, which recomputes the record, play, step and configure states
 * from the task, the mode, the directory, the devices and the filmstrip. Continuous playback
 * switches the environment into Algo mode, and the PlaybackStopped handler switches it back to
 * Sequence mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Microsoft.WindowsAPICodePack.Dialogs;
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    internal class PlaybackViewModel : INotifyPropertyChanged, IDisposable
    {
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly DeviceService _deviceService;
        /// <summary>
        /// Holds the parent cast to DispatcherObject. OnRecordCompleted dereferences it without a
        /// check, so the parent passed to the constructor is expected to be a DispatcherObject.
        /// </summary>
        private readonly DispatcherObject _dispatcher;
        private readonly IDocumentManager _documentManager;
        private readonly RecordService _recordService;
        private readonly ISequenceReplayerFactory _sequenceReplayerFactory;

        /// <summary>
        /// Built once per task in SetTask and cleared when the task goes away. Its error and frame
        /// events are wired in SetSequenceReplayer, and its stop event is wired in
        /// StartPlayingAction.
        /// </summary>
        private ISequenceReplayer _sequenceReplayer;

        /// <summary>
        /// Backing delegate for PropertyChanged. The custom accessors update it lock-free, and
        /// NotifyPropertyChanged reads a snapshot of it.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        private Filmstrip _filmstrip;
        /// <summary>
        /// Holds the playback position inside the current filmstrip. SetFilmstrip disposes it and
        /// creates a new one whenever the strip is replaced, so the position restarts with each new
        /// strip.
        /// </summary>
        private FilmstripIterator _filmstripIterator;
        private FilmstripViewModel _filmstripViewModel;
        /// <summary>
        /// Connected acquisition devices ordered by port, rebuilt by UpdateCameras. Its count sizes
        /// loaded filmstrips, and its ports are handed to every frame-creating call.
        /// </summary>
        private List<IAcquisitionDevice> _cameras;
        private IPlaybackTarget _playbackTarget;
        private bool _hasAcquisitionBlocks;
        private Task _task;
        private readonly ICommand _startRecordingCommand;
        private bool _canRecord;
        private bool _isRecording;
        private readonly ICommand _stopRecordingCommand;
        private readonly ICommand _startPlayingCommand;
        private readonly ICommand _stopPlayingCommand;
        /// <summary>
        /// Set by StopPlayback while the replayer is winding down and cleared in OnPlaybackStopped.
        /// While it is set, CanPlay stays false, so playback cannot be restarted before the stop
        /// completes.
        /// </summary>
        private bool _waitingToStopPlayback;
        private bool _isPlaying;
        private bool _canPlay;
        private readonly SimpleAction _createNewFrameAction;
        /// <summary>
        /// Most recent frame added either by a finished recording or by the create-new-frame
        /// action, published through NewFrame.
        /// </summary>
        private Frame _newFrame;
        private readonly SimpleAction _playFirstAction;
        private readonly SimpleAction _playPreviousAction;
        private readonly SimpleAction _playNextAction;
        private readonly SimpleAction _playLastAction;
        private readonly SimpleAction _configureAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PlaybackViewModel(INotifyPropertyChanged parent,
            IDocumentManager documentManager,
            IDevEnvModeProvider modeProvider, 
            ISequenceReplayerFactory sequenceReplayerFactory, 
            DeviceService deviceService, 
            RecordService recordService)
        {
            // Starts with an empty strip so frame helpers have a strip before any task is set. The
            // iterator stays null until SetFilmstrip receives a different strip, which happens
            // only when a task arrives.
            _filmstrip = new Filmstrip();
            _cameras = new List<IAcquisitionDevice>();
            _modeProvider = modeProvider;
            _modeProvider.ModeChanged += OnModeChanged;
            _deviceService = deviceService;
            _documentManager = documentManager;
            _dispatcher = parent as DispatcherObject;
            _recordService = recordService;
            _recordService.RecordCompleted += OnRecordCompleted;
            _startRecordingCommand = new RelayCommand(StartRecordingAction);
            _stopRecordingCommand = new RelayCommand(StopRecordingAction);
            _startPlayingCommand = new RelayCommand(StartPlayingAction);
            _stopPlayingCommand = new RelayCommand(StopPlayingAction);
            _createNewFrameAction = new SimpleAction(CreateNewFrameAction);
            _playFirstAction = new SimpleAction(PlayFirstAction);
            _playPreviousAction = new SimpleAction(PlayPreviousAction);
            _playNextAction = new SimpleAction(PlayNextAction);
            _playLastAction = new SimpleAction(PlayLastAction);
            _configureAction = new SimpleAction(ConfigureAction);
            _sequenceReplayerFactory = sequenceReplayerFactory;
            parent.PropertyChanged += OnParentPropertyChanged;
            // Has to run before SetPlaybackTarget, because SetTask loads the filmstrip using
            // _cameras.Count.
            UpdateCameras();
            // Subscribes to devices that already exist. Devices added or removed later are handled
            // in OnCameraCollectionChanged.
            EnumerableHelpers.ForEach(DevicesCollection, RegisterCameraEvents);
            ((ProjectComponentContainer) _deviceService).CollectionChanged += OnCameraCollectionChanged;
            // Adopts the document that is already current, which can set the task, the replayer
            // and the filmstrip right away.
            SetPlaybackTarget(documentManager.CurrentDocument as IPlaybackTarget);
            _documentManager.CurrentDocumentChanged += OnCurrentDocumentChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            _documentManager.CurrentDocumentChanged -= OnCurrentDocumentChanged;
            ((ProjectComponentContainer) _deviceService).CollectionChanged -= OnCameraCollectionChanged;
            EnumerableHelpers.ForEach(DevicesCollection, UnregisterCameraEvents);
            // Clearing the target runs SetTask(null) when a task is set. That detaches the task
            // handlers, stops playback and recording, drops the replayer and swaps in an empty
            // filmstrip.
            SetPlaybackTarget(null);
            _recordService.RecordCompleted -= OnRecordCompleted;
            _modeProvider.ModeChanged -= OnModeChanged;
            if (_task != null)
            {
                _task.PropertyChanged -= OnTaskPropertyChanged;
                ((ProjectComponentContainer) _task).CollectionChanged -= OnTaskCollectionChanged;
            }
            if (_sequenceReplayer != null)
            {
                // The PlaybackStopped handler is attached only when playback starts and is
                // normally removed when playback stops. This removes it if playback was still
                // running.
                _sequenceReplayer.PlaybackStopped -= OnPlaybackStopped;
            }
            SetSequenceReplayer(null);
            // Disposes the iterator and strip view model that belong to the current filmstrip.
            _filmstripIterator?.Dispose();
            FilmstripViewModel?.Dispose();
        }

        /// <summary>
        /// Add and remove use compare-and-swap loops instead of a lock, so subscriptions from
        /// several threads cannot lose each other.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler oldHandler;
                do
                {
                    // Reads a snapshot, builds the combined delegate and swaps it in only if the
                    // field still holds that snapshot. For example, if thread A reads h1 and
                    // thread B installs h2 first, A's exchange returns h2 instead of h1, and A
                    // retries by combining onto h2.
                    handler = _propertyChanged;
                    var newHandler = (PropertyChangedEventHandler) Delegate.Combine(handler, value);
                    oldHandler = Interlocked.CompareExchange(ref _propertyChanged, newHandler, handler);
                } while (oldHandler != handler);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler oldHandler;
                do
                {
                    handler = _propertyChanged;
                    var newHandler = (PropertyChangedEventHandler) Delegate.Remove(handler, value);
                    oldHandler = Interlocked.CompareExchange(ref _propertyChanged, newHandler, handler);
                } while (oldHandler != handler);
            }
        }

        /// <summary>
        /// Every acquisition device in the device service, connected or not. The query is
        /// re-evaluated on each use, so it always reflects the live collection.
        /// </summary>
        private IEnumerable<IAcquisitionDevice> DevicesCollection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((ProjectComponentContainer) _deviceService).ChildComponents.OfType<IAcquisitionDevice>();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OnFrameSelected(Frame frame)
        {
            // PlayNext is enabled exactly when the stepping buttons are enabled: frames exist, no
            // recording is active, the mode is neither Run nor Algo, and the target allows
            // playback. Selections made outside that state are ignored.
            if (!PlayNext.IsEnabled)
            {
                return;
            }
            if (frame == null)
            {
                return;
            }
            // Moves the iterator to the chosen frame, then replays only that frame and refreshes
            // the First and Last buttons.
            _filmstripIterator.Current = frame;
            RefreshFilmstrip();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnParentPropertyChanged(object a, PropertyChangedEventArgs b)
        {
            // Reacts only when the parent tool view model's IsLayoutVisible turns false. Hiding
            // the panel stops playback and recording.
            var toolViewModel = a as ToolViewModelBase;
            if (toolViewModel == null) return;
            if (b.PropertyName != "IsLayoutVisible") return;
            if (toolViewModel.IsLayoutVisible) return;
            StopPlayback();
            StopRecordingAction(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnModeChanged(object a, DevEnvModeChangedEventArgs b)
        {
            RefreshCommands();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecordCompleted(object a, RecordCompletedEventArgs b)
        {
            // Recordings finished for any task other than the current one are ignored.
            if (Task != b.Task)
            {
                return;
            }
            // Dispatcher.Invoke is synchronous, so the filmstrip is appended and NewFrame is
            // raised on the UI thread while the calling thread waits.
            _dispatcher.Dispatcher.Invoke(() => AddNewFrame(b.Frame));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddNewFrame(Frame frame)
        {
            // Appends the frame first, then publishes it so that listeners see it already in the
            // strip.
            _filmstrip.Add(frame);
            NewFrame = frame;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshFilmstrip()
        {
            // A freshly created iterator has no current frame, so it starts at the first frame
            // before anything is played.
            if (_filmstripIterator.Current == null)
            {
                _filmstripIterator.MoveFirst();
            }
            // Plays a single frame, unlike StartPlayingAction, which hands over the whole
            // iterator. The refresh afterwards updates the First and Last buttons for the new
            // position.
            _sequenceReplayer.Play(_filmstripIterator.Current);
            RefreshCommands();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copies the delegate to a local first, so a concurrent unsubscribe cannot null it
            // between the check and the call.
            var handler = _propertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFilmstrip(Filmstrip value)
        {
            // Reassigning the same strip does not rebuild the iterator or view model.
            if (value == _filmstrip)
            {
                return;
            }
            // The old iterator and view model belong to the previous strip, so they are disposed
            // before the field changes.
            _filmstripIterator?.Dispose();
            FilmstripViewModel?.Dispose();
            _filmstrip = value;
            if (_filmstrip != null)
            {
                // The new iterator starts without a current frame. RefreshFilmstrip and
                // StartPlayingAction move it to the first frame when they need one.
                _filmstripIterator = new FilmstripIterator(_filmstrip);
                FilmstripViewModel = new FilmstripViewModel(_filmstrip, _deviceService, _modeProvider);
            }
            // The FilmstripViewModel setter raises nothing itself, so the notification for it is
            // sent here.
            NotifyPropertyChanged(nameof(FilmstripViewModel));
            RefreshCommands();
        }

        public FilmstripViewModel FilmstripViewModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _filmstripViewModel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _filmstripViewModel = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCameras()
        {
            // Keeps only connected devices, ordered by port. For example, with ports 3, 1 and 2
            // connected and port 4 disconnected, the list is 1, 2, 3 and its count is 3.
            _cameras = DevicesCollection.Where(dev => dev.IsConnected).OrderBy(d => d.Port).ToList();
            RefreshCommands();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCameraCollectionChanged(object a, NotifyCollectionChangedEventArgs b)
        {
            // Rebuilds the camera list first, then keeps per-device subscriptions in step with
            // additions and removals. Other actions, such as Reset or Replace, only rebuild the
            // list.
            UpdateCameras();
            if (b.Action == NotifyCollectionChangedAction.Add)
            {
                EnumerableHelpers.ForEach(b.NewItems.OfType<IAcquisitionDevice>(), RegisterCameraEvents);
                return;
            }
            if (b.Action == NotifyCollectionChangedAction.Remove)
            {
                EnumerableHelpers.ForEach(b.OldItems.OfType<IAcquisitionDevice>(), UnregisterCameraEvents);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterCameraEvents(IDevice d)
        {
            // Connect and disconnect share one handler, because UpdateCameras re-reads IsConnected
            // on every device anyway.
            d.Connected += OnCameraConnected;
            d.Disconnected += OnCameraConnected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterCameraEvents(IDevice d)
        {
            d.Connected -= OnCameraConnected;
            d.Disconnected -= OnCameraConnected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCameraConnected(object a, EventArgs b)
        {
            UpdateCameras();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCurrentDocumentChanged(object a, EventArgs b)
        {
            // Re-reads the current document. SetPlaybackTarget ignores the call when the target is
            // unchanged.
            SetPlaybackTarget(_documentManager.CurrentDocument as IPlaybackTarget);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OnEditorChanged()
        {
            // Same re-evaluation as a document change, for editor switches inside the current
            // document.
            SetPlaybackTarget(_documentManager.CurrentDocument as IPlaybackTarget);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPlaybackTarget(IPlaybackTarget value)
        {
            // The same target keeps its subscription and its task untouched.
            if (value == _playbackTarget)
            {
                return;
            }
            if (_playbackTarget != null)
            {
                // Detaches from the old target before switching, so its CanPlaybackChanged no
                // longer refreshes this panel.
                _playbackTarget.CanPlaybackChanged -= _playbackTarget_CanPlaybackChanged;
            }
            _playbackTarget = value;
            if (_playbackTarget != null)
            {
                _playbackTarget.CanPlaybackChanged += _playbackTarget_CanPlaybackChanged;
            }
            // The new target's task, or null when there is no target, drives the replayer,
            // filmstrip and commands from here on.
            SetTask(_playbackTarget?.Task);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _playbackTarget_CanPlaybackChanged(object a, EventArgs b)
        {
            RefreshCommands();
        }

        private Task Task
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _task;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetTask(Task value)
        {
            if (_task == value)
            {
                return;
            }
            if (_task != null)
            {
                // Handlers are detached before StopRecordingAction writes IsRecording = false on
                // this task. As a result, any notification from that write does not come back
                // through OnTaskPropertyChanged.
                _task.PropertyChanged -= OnTaskPropertyChanged;
                ((ProjectComponentContainer) _task).CollectionChanged -= OnTaskCollectionChanged;
                // StopPlayback acts only in Algo mode. It stops the old replayer before that
                // replayer is dropped.
                StopPlayback();
                StopRecordingAction(null);
                SetSequenceReplayer(null);
                // Replaces the old task's strip with an empty one, so no frames from that task
                // stay visible when the new task is null.
                SetFilmstrip(new Filmstrip());
            }
            _task = value;
            if (_task != null)
            {
                // Each task gets its own replayer. Its filmstrip is loaded from the task's
                // playback directory and sized by the number of currently connected cameras.
                SetSequenceReplayer(_sequenceReplayerFactory.CreateSequenceReplayerFor(_task));
                SetFilmstrip(Filmstrip.Load(_task.PlaybackDirectory, _cameras.Count));
                // Recomputed for the new task because HasAcquisitionBlocks gates CanRecord.
                UpdateHasAcquisitionBlocks();
                _task.PropertyChanged += OnTaskPropertyChanged;
                ((ProjectComponentContainer) _task).CollectionChanged += OnTaskCollectionChanged;
            }
            // Runs for a null task as well, where RefreshCommands switches everything off.
            RefreshCommands();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTaskCollectionChanged(object a, NotifyCollectionChangedEventArgs b)
        {
            UpdateHasAcquisitionBlocks();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHasAcquisitionBlocks()
        {
            var task = Task;
            // True only when the task contains at least one acquisition block among its child
            // components. It is false for a null task.
            HasAcquisitionBlocks = task != null && ((ProjectComponentContainer) task).ChildComponents.OfType<IAcquisitionBlock>().Any();
        }

        private bool HasAcquisitionBlocks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _hasAcquisitionBlocks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a real change triggers a command refresh.
                if (_hasAcquisitionBlocks == value)
                {
                    return;
                }
                _hasAcquisitionBlocks = value;
                RefreshCommands();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTaskPropertyChanged(object a, PropertyChangedEventArgs b)
        {
            // The reload is keyed to a name built from this view model's own full type name
            // followed by ".Filmstrip". Any other name apart from IsRecording is ignored.
            if (b.PropertyName == GetType().FullName + "." + "Filmstrip")
            {
                SetFilmstrip(Filmstrip.Load(Task.PlaybackDirectory, _cameras.Count));
                RefreshCommands();
                return;
            }
            if (b.PropertyName == "IsRecording")
            {
                // The refresh copies the task's IsRecording into this view model's IsRecording and
                // re-gates the other commands.
                RefreshCommands();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSequenceReplayer(ISequenceReplayer value)
        {
            // Moves the error and frame handlers from the old replayer to the new one.
            // PlaybackStopped is not handled here, because it is attached only while playing.
            if (_sequenceReplayer != null)
            {
                _sequenceReplayer.PlaybackError -= OnSequenceReplayerError;
                _sequenceReplayer.FramePlayed -= OnFramePlayed;
            }
            _sequenceReplayer = value;
            if (_sequenceReplayer != null)
            {
                _sequenceReplayer.PlaybackError += OnSequenceReplayerError;
                _sequenceReplayer.FramePlayed += OnFramePlayed;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFramePlayed(object a, Frame b)
        {
            // Keeps the strip's current frame in sync with whatever the replayer has just played.
            FilmstripViewModel.CurrentFrame = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSequenceReplayerError(object a, EventArgs b)
        {
            // A playback error ends playback through the same path as the stop command.
            StopPlayback();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshCommands()
        {
            // Without a task, every flag and action is turned off and nothing else is evaluated.
            if (Task == null)
            {
                IsRecording = false;
                CanRecord = false;
                _createNewFrameAction.IsEnabled = false;
                _playFirstAction.IsEnabled = false;
                _playPreviousAction.IsEnabled = false;
                IsPlaying = false;
                CanPlay = false;
                _playNextAction.IsEnabled = false;
                _playLastAction.IsEnabled = false;
                _configureAction.IsEnabled = false;
                return;
            }

            // `any` means at least one acquisition device exists, connected or not. hasFrames also
            // requires a non-empty strip.
            var any = DevicesCollection.Any();
            var isInRunMode = _modeProvider.Mode == DevEnvMode.Run;
            var playbackDirectoryExists = Directory.Exists(Task.PlaybackDirectory);
            var isInAlgoMode = _modeProvider.Mode == DevEnvMode.Algo;
            var hasFrames = any && _filmstrip.Any();
            var isTaskRecording = Task.IsRecording;
            // `h` is whether the current target allows playback right now. It is false when there
            // is no target.
            var h = _playbackTarget != null ? _playbackTarget.CanPlayback : false;

            // Stepping needs frames, no active recording, neither Run nor Algo mode, and a target
            // that allows playback. Because Algo mode is excluded, stepping is disabled during
            // continuous playback.
            var enableFilmstripControlButtons = hasFrames && !isTaskRecording && !isInRunMode && h && !isInAlgoMode;

            IsRecording = isTaskRecording;

            // Assigned after IsRecording so that the CanRecord setter, which ORs in IsRecording,
            // sees the task's current recording state. For example, a device, an existing
            // directory, Sequence mode and one acquisition block give true, while Run mode gives
            // false.
            CanRecord = any && playbackDirectoryExists && !isInRunMode && !isInAlgoMode && HasAcquisitionBlocks;

            // Creating a frame needs only an existing playback directory and a mode other than Run
            // or Algo. No device is required.
            _createNewFrameAction.IsEnabled = playbackDirectoryExists && !isInRunMode && !isInAlgoMode;

            // Calling First() is safe because hasFrames is checked first. The button is disabled
            // when the iterator already sits on the first frame.
            _playFirstAction.IsEnabled = enableFilmstripControlButtons &&
                                         _filmstripIterator.Current != _filmstrip.First();
            // Previous is not position-dependent and follows only the shared stepping condition.
            _playPreviousAction.IsEnabled = enableFilmstripControlButtons;

            // Playing is derived from the mode: Algo mode counts as playing.
            IsPlaying = isInAlgoMode;

            // Unlike stepping, CanPlay does not exclude Algo mode. It does exclude the time while
            // a stop is pending.
            CanPlay = hasFrames && !isTaskRecording && !isInRunMode && h && !_waitingToStopPlayback;

            _playNextAction.IsEnabled = enableFilmstripControlButtons;
            // Last is disabled when the iterator already sits on the last frame. For example, with
            // three frames and the position on the third, only First, Previous and Next stay
            // enabled.
            _playLastAction.IsEnabled = enableFilmstripControlButtons &&
                                        _filmstripIterator.Current != _filmstrip.Last();
            // Configuring the directory needs no frames or devices. It only has to happen outside
            // Run mode, outside Algo mode and outside a recording.
            _configureAction.IsEnabled = !isInRunMode && !isTaskRecording && !isInAlgoMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartRecordingAction(object a)
        {
            // Task is dereferenced without a check. RefreshCommands keeps CanRecord false while
            // there is no task. The local flag is set immediately instead of waiting for a
            // refresh.
            Task.IsRecording = true;
            IsRecording = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopRecordingAction(object a)
        {
            // Cleared before the null check so the flag drops even when there is no task, for
            // example when the panel is hidden with no document selected.
            IsRecording = false;
            if (Task == null)
            {
                return;
            }
            Task.IsRecording = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartPlayingAction(object a)
        {
            // Starts from the first frame when the iterator has no position yet.
            if (_filmstripIterator.Current == null)
            {
                _filmstripIterator.MoveFirst();
            }
            IsPlaying = true;
            // Entering Algo mode is what RefreshCommands later reads as playing.
            _modeProvider.ChangeMode(DevEnvMode.Algo);
            // This handler is removed in OnPlaybackStopped, so each start pairs with one stop
            // event. It is passed the iterator, so the replayer advances through the strip by
            // itself.
            _sequenceReplayer.PlaybackStopped += OnPlaybackStopped;
            _sequenceReplayer.Play(_filmstripIterator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopPlayingAction(object a)
        {
            StopPlayback();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopPlayback()
        {
            // Outside Algo mode nothing is playing, so this is a no-op. That lets SetTask and the
            // panel-hiding handler call it unconditionally.
            if (_modeProvider.Mode != DevEnvMode.Algo)
            {
                return;
            }
            // Set before Stop is requested so CanPlay stays false until OnPlaybackStopped reports
            // completion.
            _waitingToStopPlayback = true;
            var replayer = _sequenceReplayer;
            if (replayer == null)
            {
                return;
            }
            replayer.Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPlaybackStopped(object a, EventArgs b)
        {
            // Clears the pending-stop flag, detaches from the replayer that raised the event,
            // returns to Sequence mode and then recomputes every command.
            _waitingToStopPlayback = false;
            var sequenceReplayer = a as ISequenceReplayer;
            if (sequenceReplayer != null)
            {
                sequenceReplayer.PlaybackStopped -= OnPlaybackStopped;
            }
            IsPlaying = false;
            _modeProvider.ChangeMode(DevEnvMode.Sequence);
            RefreshCommands();
        }

        public ICommand StartRecording
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _startRecordingCommand;
            }
        }

        public bool CanRecord
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _canRecord;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _canRecord)
                {
                    return;
                }
                // The early return compares the incoming value, but what gets stored is value OR
                // IsRecording. With IsRecording true and _canRecord false, assigning false stores
                // true and raises the notification.
                _canRecord = value || IsRecording;
                NotifyPropertyChanged();
            }
        }

        public bool IsRecording
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isRecording;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _isRecording)
                {
                    return;
                }
                _isRecording = value;
                NotifyPropertyChanged();
            }
        }

        public ICommand StopRecording
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _stopRecordingCommand;
            }
        }

        public ICommand StartPlaying
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _startPlayingCommand;
            }
        }

        public ICommand StopPlaying
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _stopPlayingCommand;
            }
        }

        public bool IsPlaying
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isPlaying;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _isPlaying)
                {
                    return;
                }
                _isPlaying = value;
                NotifyPropertyChanged();
            }
        }

        public bool CanPlay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _canPlay;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _canPlay)
                {
                    return;
                }
                _canPlay = value;
                NotifyPropertyChanged();
            }
        }

        public SimpleAction CreateNewFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _createNewFrameAction;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateNewFrameAction()
        {
            Frame frame = CreateEmptyFrame();
            if (frame == null)
            {
                // A failed frame creation is reported through the question helper with only an OK
                // button.
                MessageBoxHelper.ShowQuestion(Resources.UnableToCreateNewImageSet, "Error", MessageBoxButton.OK);
                return;
            }
            NewFrame = frame;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Frame CreateEmptyFrame()
        {
            // Passes the ports of the connected cameras in port order. A null result is handled by
            // CreateNewFrameAction as an error.
            return _filmstrip.AddEmptyFrame(_cameras.Select(d => d.Port));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CreateFrameWithBurst(int devicePort, IEnumerable<string> images)
        {
            // Each image becomes a separate frame appended for the given port, with the full port
            // list supplied for every frame.
            foreach (var image in images)
            {
                _filmstrip.AddFrameAndBurst(devicePort, image, _cameras.Select(d => d.Port));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OverwriteFromBegining(int devicePort, IEnumerable<string> images)
        {
            // Overwrites from index 0 onward: the k-th image goes into frame k.
            int i = 0;
            foreach (var image in images)
            {
                _filmstrip.OverwriteFrame(devicePort, image, _cameras.Select(d => d.Port), i++);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OverwriteFromLastEmpty(int devicePort, IEnumerable<string> images)
        {
            // Starts right after the index LastEmpty returns. For example, if the port has images
            // in frames 0 to 2 of five, writing starts at frame 3.
            int i = LastEmpty(devicePort) + 1;
            foreach (var image in images)
            {
                _filmstrip.OverwriteFrame(devicePort, image, _cameras.Select(d => d.Port), i++);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int LastEmpty(int devicePort)
        {
            // For an empty strip this returns -1, so the caller starts at frame 0.
            if (!_filmstrip.Any())
            {
                return _filmstrip.Count - 1;
            }
            // Single throws unless exactly one burst in the frame has this CameraIndex. If the
            // last frame already holds images for the port, the result is Count - 1 and writing
            // starts past the end.
            if (_filmstrip.Last().Bursts.Single(p => p.CameraIndex == devicePort).HasImages)
            {
                return _filmstrip.Count - 1;
            }
            int firstEmpty = 0;
            // Walks back over the trailing frames that have no images for the port. firstEmpty
            // ends at the start of that run; for frames 3 and 4 empty and frame 2 filled, it ends
            // at 3 and the method returns 2. If every frame is empty, it returns -1.
            for (int i = _filmstrip.Count - 1; i >= 0; --i)
            {
                if (_filmstrip[i].Bursts.Single(p => p.CameraIndex == devicePort).HasImages)
                {
                    break;
                }
                firstEmpty = i;
            }
            return firstEmpty - 1;
        }

        public Frame NewFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _newFrame;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                // Comparison is by reference, so assigning the same frame again raises nothing.
                if (_newFrame == value)
                {
                    return;
                }
                _newFrame = value;
                NotifyPropertyChanged();
            }
        }


        public SimpleAction PlayFirst
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _playFirstAction;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlayFirstAction()
        {
            // Each step command moves the iterator and then replays the single frame at the new
            // position.
            _filmstripIterator.MoveFirst();
            RefreshFilmstrip();
        }

        public SimpleAction PlayPrevious
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _playPreviousAction;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlayPreviousAction()
        {
            _filmstripIterator.MovePrevious();
            RefreshFilmstrip();
        }

        public SimpleAction PlayNext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _playNextAction;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlayNextAction()
        {
            _filmstripIterator.MoveNext();
            RefreshFilmstrip();
        }

        public SimpleAction PlayLast
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _playLastAction;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlayLastAction()
        {
            _filmstripIterator.MoveLast();
            RefreshFilmstrip();
        }

        public SimpleAction Configure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _configureAction;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureAction()
        {
            Task task = Task;
            if (task == null)
            {
                return;
            }
            // The folder picker opens at the task's current playback directory.
            var commonOpenFileDialog = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                Title = Resources.SelectTheRecordAndPlaybackDirectory,
                InitialDirectory = task.PlaybackDirectory
            };
            if (commonOpenFileDialog.ShowDialog() != CommonFileDialogResult.Ok)
            {
                return;
            }
            // Cancelling or choosing a folder that does not exist leaves the task's directory
            // unchanged.
            if (!Directory.Exists(commonOpenFileDialog.FileName))
            {
                return;
            }
            task.PlaybackDirectory = commonOpenFileDialog.FileName;
        }

        public bool IsPlaybackDirectoryValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Task task = Task;
                // With no task, an empty path is passed to Directory.Exists instead of null.
                return Directory.Exists(task?.PlaybackDirectory ?? "");
            }
        }
    }
}
