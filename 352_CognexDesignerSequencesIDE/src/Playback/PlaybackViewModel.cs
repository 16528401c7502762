/*
 * Drives recording and playback of a filmstrip of image frames for the task in the current
 * document. Document changes set PlaybackTarget, which sets Task; setting Task creates a sequence
 * replayer and loads a Filmstrip from the task's playback directory, which in turn builds a fresh
 * iterator and FilmstripViewModel. Device, mode, task, filmstrip and selection events all lead to
 * UpdateChangingValues, which recomputes every command's enabled state and the status text from
 * the shared fields. Recorded frames come from the record service, are marshalled onto the
 * dispatcher, written and appended. Playback switches the environment into Playback mode, and
 * stopping is synchronised through a reset event that the replayer's stop notification sets.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Sequences.IDE.Internal.Debugging;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using Res = Properties.Resources;

    internal class PlaybackViewModel : IPlaybackPreviewSourceProvider, INotifyPropertyChanged, IPlaybackViewModel, IDisposable
    {
        private readonly IDevEnvModeProvider devEnvModeProvider;
        private readonly IDeviceService deviceService;
        private readonly System.Windows.Threading.Dispatcher dispatcher;
        private readonly IDocumentManager documentManager;
        private readonly IRecordService recordManager;
        private readonly ISequenceReplayerFactory replayerFactory;
        private readonly IFilmstripExporter filmstripExporter;
        private readonly IFilmstripConfiguration filmstripConfiguration;
        private readonly Core.Project.IApplicationFolders applicationFolders;
        /// <summary>
        /// Parent folder for timestamped recording folders and the preferred starting folder of the
        /// directory picker.
        /// </summary>
        private readonly string defaultPlaybackLocation;

        private Internal.Debugging.ISequenceReplayer replayer;
        /// <summary>
        /// Set to true by every Filmstrip change and set to false only when StartRecordingProc
        /// cannot get a recording folder; while false, the status reports the missing-folder
        /// message.
        /// </summary>
        private bool filmstripStarted;
        private Filmstrip filmstrip;
        private FilmstripIterator filmstripIter;
        /// <summary>
        /// Snapshot of connected acquisition devices ordered by port, rebuilt by
        /// UpdateDevicesInFilmstrip; it feeds Filmstrip.Load, the DeviceInfo lists for new frames,
        /// and the devicesExist checks.
        /// </summary>
        private List<IAcquisitionDevice> devices;
        private IPlaybackTarget playbackTarget;
        private bool isAcquisitionInTask;
        private Sequences.Internal.Task playbackSequenceTask;
        private readonly ICommand startRecording;
        private bool recordingEnabled;
        private bool isRecording;
        private readonly ICommand stopRecording;
        private readonly ICommand startPlaying;
        private readonly ICommand stopPlaying;
        /// <summary>
        /// Reset when playback starts and set when the replayer reports that playback stopped;
        /// WaitForWorker blocks on it.
        /// </summary>
        private readonly System.Threading.ManualResetEvent playbackEvent;
        /// <summary>
        /// True from a stop request until the replayer reports the stop, which keeps CanPlay false
        /// so a new run cannot begin in between.
        /// </summary>
        private bool stopped;
        private bool isPlaying;
        private bool canPlay;
        private readonly SimpleAction createNewFrame;
        private Frame newFrame;
        private readonly IProjectSource projectSource;
        private readonly IAcquisitionCustomDataFactory acquisitionDataFactory;
        private readonly SimpleAction playFirst;
        private bool canLoop;
        private readonly SimpleAction playFromFirst;
        private readonly SimpleAction playPrevious;
        private readonly SimpleAction playNext;
        private readonly SimpleAction replayFrame;
        private readonly SimpleAction playLast;
        private readonly SimpleAction configure;
        private readonly ICommand showPlaybackPreview;
        private readonly SimpleAction exportSelected;
        private readonly SimpleAction exportAll;
        private string filmstripStatus;
        private bool statusHasError;
        private FilmstripViewModel filmstripViewModel;

        /// <summary>
        /// A component event whose handle matches the current task's handle detaches the task;
        /// going through the Task setter also drops the replayer and leaves an empty filmstrip.
        /// </summary>
        private void Component_Changed(object sender, Core.ObjectModel.Internal.ComponentEventArgs args)
        {
            if (args.Handle == this.Task?.Handle)
            {
                this.Task = null;
                this.UpdateChangingValues();
            }
        }

        public void Dispose()
        {
            this.devEnvModeProvider.ModeChanged -= this.DevEnvModeChanged;
            ((INotifyCollectionChanged)this.deviceService).CollectionChanged -= this.deviceService_CollectionChanged;
            this.Devices.ForEach(this.Unhook);
            this.documentManager.CurrentDocumentChanged -= this.DocumentManager_CurrentDocumentChanged;
            this.recordManager.RecordCompleted -= this.RecordManager_RecordCompleted;
            // Setting the target to null only removes the CanPlaybackChanged handler and leaves
            // Task untouched, so the task's handlers are removed by hand below.
            this.PlaybackTarget = null;

            if (this.playbackSequenceTask != null)
            {
                this.playbackSequenceTask.PropertyChanged -= this.Task_PropertyChanged;
                this.playbackSequenceTask.CollectionChanged -= this.Task_CollectionChanged;
            }

            if (this.replayer != null)
            {
                this.replayer.PlaybackStopped -= this.Replayer_PlaybackStopped;
            }

            // Going through the setter also removes the FramePlayed and PlaybackError handlers.
            this.SequenceReplayer = null;

            // Free memory:
            this.filmstripIter?.Dispose();
            this.filmstripViewModel?.Dispose();

            // Free the OS handle
            this.playbackEvent.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Includes disconnected devices; UpdateDevicesInFilmstrip filters by IsConnected where
        /// only live devices matter.
        /// </summary>
        private IEnumerable<IAcquisitionDevice> Devices => ((IProjectComponentContainer)this.deviceService).ChildComponents.OfType<IAcquisitionDevice>();

        /// <summary>
        /// Gated on playNext being enabled, which UpdateChangingValues ties to canNavigate, so
        /// clicking a frame plays it only when navigation is allowed; a null frame is ignored.
        /// </summary>
        internal void OnFrameSelected(Frame frame)
        {
            if (this.playNext.IsEnabled && null != frame)
            {
                this.filmstripIter.Current = frame;
                this.PlayCurrentFrame();
            }
        }

        private void DevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e) => this.UpdateChangingValues();

        private void RecordManager_RecordCompleted(object sender, RecordCompletedEventArgs e)
        {
            // Completions for other tasks are dropped, so only frames recorded for the task in the
            // current target reach this filmstrip.
            if (e.Task == this.Task)
            {
                // Dispatcher.Invoke runs the overload synchronously on the UI thread, so the
                // filmstrip collection and NewFrame change there.
                this.dispatcher.Invoke(() => this.RecordManager_RecordCompleted(e.Frame));
            }
        }

        private void RecordManager_RecordCompleted(Frame frame)
        {
            // The frame is written before it is added, so the filmstrip never lists a recorded
            // frame that has not been saved.
            frame.Write();
            this.filmstrip.Add(frame);
            this.NewFrame = frame;
        }

        /// <summary>
        /// Plays one frame instead of running through the filmstrip; if nothing is selected yet it
        /// starts from the first frame. The refresh afterwards matters because the PlayFirst and
        /// PlayLast states compare against the iterator's current frame.
        /// </summary>
        private void PlayCurrentFrame()
        {
            if (this.filmstripIter.Current == null)
            {
                this.filmstripIter.MoveFirst();
            }

            this.SequenceReplayer.Play(this.filmstripIter.Current);
            this.UpdateChangingValues();
        }

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Make a copy to avoid race conditions.
            var h = this.PropertyChanged;
            h?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal Filmstrip Filmstrip
        {
            get => this.filmstrip;
            private set
            {
                // The iterator and view model are tied to one filmstrip, so they are disposed and
                // rebuilt together whenever the filmstrip instance changes.
                if (value != this.filmstrip)
                {
                    if (this.filmstrip != null)
                    {
                        ((INotifyCollectionChanged)this.filmstrip.Frames).CollectionChanged -= this.FilmstripFrames_CollectionChanged;

                        this.filmstripIter?.Dispose();

                        if (this.filmstripViewModel != null)
                        {
                            this.filmstripViewModel.PropertyChanged -= this.filmstripViewModel_PropertyChanged;
                            this.filmstripViewModel.Dispose();
                        }
                    }

                    this.filmstrip = value;

                    if (this.filmstrip != null)
                    {
                        // A new iterator starts with its own defaults, so the EnableLoop setting
                        // and the current position do not carry over to a newly loaded filmstrip.
                        this.filmstripIter = new FilmstripIterator(this.filmstrip);

                        this.filmstripViewModel = new FilmstripViewModel(this.filmstrip, this.deviceService, this.devEnvModeProvider, this.acquisitionDataFactory, this.filmstripConfiguration);

                        this.filmstripViewModel.PropertyChanged += this.filmstripViewModel_PropertyChanged;

                        ((INotifyCollectionChanged)this.filmstrip.Frames).CollectionChanged += this.FilmstripFrames_CollectionChanged;
                    }

                    // Any filmstrip change counts as started, including the empty one left when a
                    // task is detached.
                    this.filmstripStarted = true;

                    this.OnPropertyChanged(nameof(this.FilmstripViewModel));
                    this.OnPropertyChanged(nameof(this.Filmstrip));
                    this.UpdateChangingValues();
                }
            }
        }

        /// <summary>
        /// Only selection changes matter here, because ExportSelected depends on whether any frame
        /// is selected.
        /// </summary>
        private void filmstripViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FilmstripViewModel.SelectedFrames))
            {
                this.UpdateChangingValues();
            }
        }

        private void FilmstripFrames_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => this.UpdateChangingValues();

        public IFilmstripViewModel FilmstripViewModel => this.filmstripViewModel;

        private void UpdateDevicesInFilmstrip()
        {
            // Only connected devices are kept, ordered by port, so the DeviceInfo lists built from
            // this list follow port order.
            this.devices = this.Devices
                .Where(dev => dev.IsConnected)
                .OrderBy(d => d.Port)
                .ToList();

            this.UpdateChangingValues();
        }

        private void deviceService_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs eventArgs)
        {
            // The list is refreshed before handlers are attached or detached, so the command
            // states already reflect the new device set.
            this.UpdateDevicesInFilmstrip();

            switch (eventArgs.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    eventArgs.NewItems.OfType<IAcquisitionDevice>().ForEach(this.Hook);

                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    eventArgs.OldItems.OfType<IAcquisitionDevice>().ForEach(this.Unhook);

                    break;
                default:
                    // Only Add and Remove are handled; any other collection action, such as Reset,
                    // throws.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Connect and disconnect share one handler, because either one only needs the
        /// connected-device list rebuilt.
        /// </summary>
        private void Hook(IDevice dev)
        {
            dev.Connected += this.Dev_ConnectedChanged;
            dev.Disconnected += this.Dev_ConnectedChanged;
        }

        private void Unhook(IDevice dev)
        {
            dev.Disconnected -= this.Dev_ConnectedChanged;
            dev.Connected -= this.Dev_ConnectedChanged;
        }

        private void Dev_ConnectedChanged(object sender, EventArgs e)
        {
            this.UpdateDevicesInFilmstrip();
        }

        private void DocumentManager_CurrentDocumentChanged(object sender, EventArgs e)
        {
            this.UpdateTarget();
        }

        /// <summary>
        /// A document that does not implement IPlaybackTarget gives null here, which detaches the
        /// target but keeps the current Task.
        /// </summary>
        internal void UpdateTarget()
        {
            this.PlaybackTarget = this.documentManager.CurrentDocument as IPlaybackTarget;
        }

        private IPlaybackTarget PlaybackTarget
        {
            get => this.playbackTarget;
            set
            {
                if (value != this.playbackTarget)
                {
                    if (this.playbackTarget != null)
                    {
                        this.playbackTarget.CanPlaybackChanged -= this.PlaybackTarget_CanPlaybackChanged;
                    }

                    this.playbackTarget = value;

                    if (this.playbackTarget != null)
                    {
                        this.playbackTarget.CanPlaybackChanged += this.PlaybackTarget_CanPlaybackChanged;

                        // Switching to a different task stops playback, blocks until the replayer
                        // reports the stop, and ends recording, so nothing keeps running against
                        // the old task's replayer or folder.
                        if (this.Task != this.playbackTarget.Task)
                        {
                            this.StopPlaybackOperation();
                            this.WaitForWorker();
                            this.StopRecordingProc();
                        }

                        this.Task = this.playbackTarget.Task;
                    }

                    this.UpdateChangingValues();
                }
            }
        }

        private void PlaybackTarget_CanPlaybackChanged(object sender, EventArgs e)
        {
            this.UpdateChangingValues();
        }

        /// <summary>
        /// Setting a new task swaps the replayer and the filmstrip together and moves the task
        /// event handlers from the old task to the new one.
        /// </summary>
        private Sequences.Internal.Task Task
        {
            get => this.playbackSequenceTask;
            set
            {
                if (this.playbackSequenceTask != value)
                {
                    if (this.playbackSequenceTask != null)
                    {
                        this.playbackSequenceTask.PropertyChanged -= this.Task_PropertyChanged;
                        this.playbackSequenceTask.CollectionChanged -= this.Task_CollectionChanged;
                        // Clears the old replayer and puts an empty filmstrip named after the
                        // project in place of the old one, so a null task leaves an empty
                        // filmstrip instead of the old task's frames.
                        this.SequenceReplayer = null;

                        this.Filmstrip = new Filmstrip(this.ProjectName);
                    }

                    this.playbackSequenceTask = value;

                    if (this.playbackSequenceTask != null)
                    {
                        this.SequenceReplayer = this.replayerFactory.CreateSequenceReplayerFor(this.playbackSequenceTask);
                        // The frames are loaded from the task's playback directory for the devices
                        // connected right now.
                        this.Filmstrip = Filmstrip.Load(this.playbackSequenceTask.PlaybackDirectory, this.devices, this.ProjectName, this.acquisitionDataFactory);
                        this.playbackSequenceTask.PropertyChanged += this.Task_PropertyChanged;
                        this.playbackSequenceTask.CollectionChanged += this.Task_CollectionChanged;
                    }

                    this.UpdateAcquisitionInTask();
                }
            }
        }

        private void Task_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            this.UpdateAcquisitionInTask();
        }

        private void UpdateAcquisitionInTask()
        {
            // Only the task's direct child components are searched for an acquisition block; a
            // null task counts as having none.
            this.IsAcquisitionInTask = this.Task?.ChildComponents.OfType<IAcquisitionBlock>().Any() ?? false;

            // Recording needs an acquisition block, so removing the last one from the task ends
            // any recording in progress.
            if (!this.IsAcquisitionInTask && this.IsRecording)
            {
                this.StopRecordingProc();
            }
        }

        private bool IsAcquisitionInTask
        {
            get => this.isAcquisitionInTask;
            set
            {
                if (this.isAcquisitionInTask != value)
                {
                    this.isAcquisitionInTask = value;
                    this.UpdateChangingValues();
                }
            }
        }

        private void Task_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            string propertyName = args.PropertyName;

            if (propertyName == nameof(Task.PlaybackDirectory))
            {
                // A new playback directory replaces the whole filmstrip, which also resets the
                // iterator and the view model through the Filmstrip setter.
                this.Filmstrip = Filmstrip.Load(this.Task.PlaybackDirectory, this.devices, this.ProjectName, this.acquisitionDataFactory);
                this.UpdateChangingValues();
            }
            else if (propertyName == nameof(Task.IsRecording))
            {
                // UpdateChangingValues copies Task.IsRecording into IsRecording, so this keeps the
                // UI flag in step with the task.
                this.UpdateChangingValues();
            }
        }

        private Internal.Debugging.ISequenceReplayer SequenceReplayer
        {
            get => this.replayer;

            // Unlike the other setters this one has no equality check, so assigning the same
            // replayer removes its handlers and adds them again, which leaves exactly one
            // subscription each.
            set
            {
                if (this.replayer != null)
                {
                    this.replayer.FramePlayed -= this.Replayer_FramePlayed;
                }

                if (this.replayer != null)
                {
                    this.replayer.PlaybackError -= this.Replayer_ErrorOccured;
                }

                this.replayer = value;
                if (this.replayer != null)
                {
                    this.replayer.PlaybackError += this.Replayer_ErrorOccured;
                }

                if (this.replayer != null)
                {
                    this.replayer.FramePlayed += this.Replayer_FramePlayed;
                }
            }
        }

        /// <summary>
        /// Keeps the view model's current frame on the frame just played; the stop handler later
        /// copies it back into the iterator.
        /// </summary>
        private void Replayer_FramePlayed(object sender, Frame e)
        {
            this.filmstripViewModel.CurrentFrame = e;
        }

        /// <summary>
        /// A replayer error takes the same path as the Stop command.
        /// </summary>
        private void Replayer_ErrorOccured(object sender, EventArgs e)
        {
            this.StopPlaybackOperation();
        }

        private void Replayer_PlaybackStopped(object sender, EventArgs e)
        {
            // The stop is complete, so the flag that held CanPlay false is cleared.
            this.stopped = false;

            if (sender is Internal.Debugging.ISequenceReplayer pb)
            {
                // StartPlayingProc subscribes this handler once per run, and removing it here
                // keeps later runs from stacking subscriptions.
                pb.PlaybackStopped -= this.Replayer_PlaybackStopped;
            }

            // Releases any thread blocked in WaitForWorker, for example the PlaybackTarget setter
            // while it switches tasks.
            this.playbackEvent.Set();
            this.IsPlaying = false;

            this.devEnvModeProvider.ChangeMode(DevEnvMode.Edit);
            this.UpdateChangingValues();
            // Moves the iterator to the last frame played, so Replay, Next and Previous continue
            // from where playback stopped.
            this.filmstripIter.Current = (Frame)this.filmstripViewModel.CurrentFrame;
        }

        public ICommand StartRecording => this.startRecording;

        private void StartRecordingProc()
        {
            if (this.Task == null)
            {
                return;
            }

            // A missing folder is replaced with a new timestamped one; when that cannot be created
            // the path becomes null and the else branch below runs.
            if (!Directory.Exists(this.Task.PlaybackDirectory))
            {
                this.Task.PlaybackDirectory = this.CreateRecordingPath();
            }

            if (!string.IsNullOrEmpty(this.Task.PlaybackDirectory))
            {
                this.Task.IsRecording = true;
                this.IsRecording = true;
            }
            else
            {
                this.Task.IsRecording = false;
                this.IsRecording = false;
                // Clearing filmstripStarted makes the status show the no-folder message instead of
                // the normal assigned text.
                this.filmstripStarted = false;
                this.UpdateFilmstripStatus();
            }
        }

        private string CreateRecordingPath()
        {
            string path = null;

            // The date string is the name of the image set folder.
            var date = DateTime.Now;
            // The folder is named from the local time as year-month-day_hour-minute-second in
            // 24-hour form, so a second recording started in the same second reuses the existing
            // folder returned just below.
            string dateTime = date.ToString(@"yyyy-MM-dd_HH-mm-ss");
            path = Path.Combine(this.defaultPlaybackLocation, dateTime);

            if (Directory.Exists(path))
            {
                return path;
            }

            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception)
            {
                // Any failure to create the folder turns into a null path, which
                // StartRecordingProc treats as "no folder".
                path = null;
            }

            return path;
        }

        public bool ToggleRecordingEnabled
        {
            get => this.recordingEnabled;
            set
            {
                if (value != this.recordingEnabled)
                {
                    // While recording, the toggle stays enabled even when false is asked for, so
                    // recording can always be stopped; the change event still fires.
                    this.recordingEnabled = value || this.IsRecording;
                    this.OnPropertyChanged(nameof(this.ToggleRecordingEnabled));
                }
            }
        }

        public bool IsRecording
        {
            get => this.isRecording;
            set
            {
                if (value != this.isRecording)
                {
                    this.isRecording = value;
                    this.OnPropertyChanged(nameof(this.IsRecording));
                }
            }
        }

        public ICommand StopRecording => this.stopRecording;

        /// <summary>
        /// Clears both the view model's flag and the task's flag; the task's flag is the one
        /// UpdateChangingValues reads back.
        /// </summary>
        private void StopRecordingProc()
        {
            this.IsRecording = false;

            if (this.Task != null)
            {
                this.Task.IsRecording = false;
            }
        }

        public ICommand StartPlaying => this.startPlaying;

        private void StartPlayingProc()
        {
            if (this.filmstripIter.Current == null)
            {
                this.filmstripIter.MoveFirst();
            }

            this.IsPlaying = true;

            // Entering Playback mode is what makes isStopMode true in UpdateChangingValues, so
            // editing, recording and navigation commands turn off during a run.
            this.devEnvModeProvider.ChangeMode(DevEnvMode.Playback);

            // Reset before Play, so a WaitForWorker call made after this point blocks until this
            // run's stop notification arrives.
            this.playbackEvent.Reset();

            this.SequenceReplayer.PlaybackStopped += this.Replayer_PlaybackStopped;
            // The iterator itself is handed to the replayer, positioned at the current frame, or
            // at the first frame when none was selected.
            this.SequenceReplayer.Play((IEnumerator<Frame>)this.filmstripIter);
        }

        public ICommand StopPlaying => this.stopPlaying;

        private void StopPlaybackOperation()
        {
            // Outside Playback mode there is no run to stop, and the stopped flag is left alone.
            if (this.devEnvModeProvider.Mode != DevEnvMode.Playback)
            {
                return;
            }

            // Set before Stop is called, so CanPlay is held false until Replayer_PlaybackStopped
            // clears the flag.
            this.stopped = true;

            var replayer = this.SequenceReplayer;
            if (replayer == null)
            {
                return;
            }

            replayer.Stop();
        }

        /// <summary>
        /// Blocks the calling thread until playbackEvent is set by Replayer_PlaybackStopped.
        /// </summary>
        private void WaitForWorker()
        {
            this.playbackEvent.WaitOne();
        }

        public bool IsPlaying
        {
            get => this.isPlaying;
            set
            {
                if (value != this.isPlaying)
                {
                    this.isPlaying = value;
                    this.OnPropertyChanged(nameof(this.IsPlaying));
                }
            }
        }

        public bool ShowLastButton => this.filmstripConfiguration.ShowPlayLastButton;

        public bool ShowFirstButton => this.filmstripConfiguration.ShowPlayFirstButton;

        public bool ShowPlayFromFirstButton => this.filmstripConfiguration.ShowPlayFromFirstButton;

        public bool ShowCreateNewFrameButton => this.filmstripConfiguration.ShowNewEmptyFrameButton;

        public bool AllowFrameRename => this.filmstripConfiguration.AllowFrameRename;

        public bool CanPlay
        {
            get => this.canPlay;
            set
            {
                if (value != this.canPlay)
                {
                    this.canPlay = value;
                    this.OnPropertyChanged(nameof(this.CanPlay));
                }
            }
        }

        public ICommand CreateNewFrame => this.createNewFrame;

        /// <summary>
        /// Creates a frame with an entry for each connected device's port; a null result from the
        /// filmstrip is reported to the user and nothing else changes.
        /// </summary>
        private void CreateEmptyFrame()
        {
            var frame = this.filmstrip.AddEmptyFrame(this.devices.Select(d => new DeviceInfo(d.Port)));
            if (frame == null)
            {
                MessageBoxHelper.ShowQuestion(Res.UnableToCreateNewImageSet, "Playback", MessageBoxButton.OK);
                return;
            }

            this.NewFrame = frame;
        }

        /// <summary>
        /// Each image becomes a new frame of its own, with the image in the burst for devicePort
        /// and the bursts for other devices left empty.
        /// </summary>
        internal void CreateFrameWithBurst(int devicePort, IEnumerable<string> images)
        {
            foreach (var image in images)
            {
                this.CreateFrameWithBurst(devicePort, this.devices.Select(p => new DeviceInfo(p.Port)), new Acquisition(image, this.acquisitionDataFactory));
            }
        }

        /// <summary>
        /// Overwrites this device's images from frame 0 onward and appends frames once the existing
        /// ones run out.
        /// </summary>
        internal void OverwriteFromBeginning(int devicePort, IEnumerable<string> images)
        {
            this.OverwriteFramesWith(devicePort, images, 0);
        }

        internal void OverwriteFromLastEmpty(int devicePort, IEnumerable<string> images)
        {
            // Starts just after the last frame where this device already has images; with no
            // frames at all, LastEmptyFrameIndex returns -1 and overwriting starts at 0.
            int indexFrame = this.LastEmptyFrameIndex(devicePort) + 1;
            this.OverwriteFramesWith(devicePort, images, indexFrame);
        }

        private void OverwriteFramesWith(int device, IEnumerable<string> images, int startIndexFrame)
        {
            foreach (var image in images)
            {
                // Example: with 3 frames, starting at 1 with 4 images, images one and two replace
                // this device's burst in frames 1 and 2, and images three and four each create a
                // new frame. Appending raises Frames.Count, so the index check keeps choosing the
                // create branch.
                var acq = new Acquisition(image, this.acquisitionDataFactory);

                // Create new if needed
                if (startIndexFrame >= this.filmstrip.Frames.Count)
                {
                    this.CreateFrameWithBurst(device, this.devices.Select(d => new DeviceInfo(d.Port)), acq);
                }
                else
                {
                    AddAcquisitionToFrame(this.Filmstrip.Frames[startIndexFrame], device, acq);
                }

                startIndexFrame++;
            }
        }

        /// <summary>
        /// currentDevice is compared with each burst's CameraIndex, the same value the callers pass
        /// as a device port.
        /// </summary>
        private int LastEmptyFrameIndex(int currentDevice)
        {
            int index;
            int last;

            // Walks backward from the last frame while this device's burst has no images. It stops
            // at the first frame that does. index ends at the lowest index of the trailing run of
            // empty frames, or stays at the frame count when the last frame has images. Single throws unless every
            // frame has exactly one burst for the port.
            for (index = this.filmstrip.Frames.Count, last = this.filmstrip.Frames.Count - 1; last >= 0; last--)
            {
                Burst burst = this.filmstrip.Frames[last].Bursts.Single(b => b.CameraIndex == currentDevice);
                if (burst.HasImages)
                {
                    break;
                }

                index = last;
            }

            // Returns one less than the start of the trailing empty run. With 5 frames where
            // frames 3 and 4 are empty, index is 3, this returns 2, and OverwriteFromLastEmpty
            // starts at 3. When the last frame has images, this returns the last index, so new
            // frames are appended. When there are no frames, this returns -1, so overwriting starts at 0.
            return index - 1;
        }

        private void CreateFrameWithBurst(int devicePort, IEnumerable<IAcquisitionDeviceInfo> devices, Acquisition acq)
        {
            // The frame is created in the filmstrip's own playback directory and gets its image
            // before it is added.
            var frame = Frame.CreateEmptyFrame(this.Filmstrip.PlaybackDirectory, devices, this.ProjectName);
            AddAcquisitionToFrame(frame, devicePort, acq);
            this.Filmstrip.Add(frame);
        }

        private static void AddAcquisitionToFrame(Frame frame, int port, Acquisition acut)
        {
            // SingleOrDefault throws if a frame holds two bursts for the same port; a frame
            // without one for this port is skipped without writing.
            var burst = frame.Bursts.SingleOrDefault(b => b.CameraIndex == port);

            if (null == burst)
            {
                return;
            }

            // Clear before Add makes this a replacement: the burst ends up holding exactly this
            // one acquisition.
            burst.Clear();

            burst.Add(acut);

            // Writes the frame right away, so an overwritten existing frame is saved even though
            // the filmstrip collection does not change.
            frame.Write();
        }

        public Frame NewFrame
        {
            get => this.newFrame;
            private set
            {
                if (this.newFrame != value)
                {
                    this.newFrame = value;
                    this.OnPropertyChanged(nameof(this.NewFrame));
                }
            }
        }

        public ICommand PlayFirst => this.playFirst;

        /// <summary>
        /// Move to the first frame and play it alone, without starting a continuous run.
        /// </summary>
        private void PlayFilmstripFirst()
        {
            this.filmstripIter.MoveFirst();
            this.PlayCurrentFrame();
        }

        /// <summary>
        /// Stored on the iterator, not in this class, so a new filmstrip, which brings a new
        /// iterator, starts with the iterator's default.
        /// </summary>
        public bool EnableLoop
        {
            get => this.filmstripIter.LoopingEnabled;
            set
            {
                this.filmstripIter.LoopingEnabled = value;
                this.OnPropertyChanged(nameof(this.EnableLoop));
                this.UpdateChangingValues();
            }
        }

        /// <summary>
        /// Set on every call, with no equality check, so each refresh raises a change notification.
        /// </summary>
        public bool CanLoop
        {
            get => this.canLoop;
            set
            {
                this.canLoop = value;
                this.OnPropertyChanged(nameof(this.CanLoop));
            }
        }

        public ICommand PlayFromFirst => this.playFromFirst;

        /// <summary>
        /// Only moves to the first frame and raises IsPlaying; it does not call the replayer.
        /// </summary>
        private void PlayFilmStripFromFirst()
        {
            this.filmstripIter.MoveFirst();
            this.IsPlaying = true;
        }

        public ICommand PlayPrevious => this.playPrevious;

        private void PlayFilmstripPrevious()
        {
            this.filmstripIter.MovePrevious();
            this.PlayCurrentFrame();
        }

        public ICommand PlayNext => this.playNext;

        private void PlayFilmstripNext()
        {
            this.filmstripIter.MoveNext();
            this.PlayCurrentFrame();
        }

        public ICommand ReplayFrame => this.replayFrame;

        /// <summary>
        /// Does nothing until a frame has been selected or played, because there is no current
        /// frame to replay.
        /// </summary>
        private void ReplayCurrent()
        {
            if (this.filmstripIter.Current != null)
            {
                this.PlayCurrentFrame();
            }
        }

        public ICommand PlayLast => this.playLast;

        private void PlayFilmstripLast()
        {
            this.filmstripIter.MoveLast();
            this.PlayCurrentFrame();
        }

        public ICommand Configure => this.configure;

        /// <summary>
        /// Picks the folder the picker opens in: the task's existing playback directory first,
        /// otherwise the default location (created here if missing), otherwise the public user data
        /// folder when creating it failed.
        /// </summary>
        private void ConfigurePlayback()
        {
            if (this.Task == null)
            {
                return;
            }

            string initialDir;
            bool makeDirFailed = false;

            // Create and use the default one if any
            if (!Directory.Exists(this.defaultPlaybackLocation))
            {
                // Creates the playback location if doesn't exist.
                try
                {
                    Directory.CreateDirectory(this.defaultPlaybackLocation);
                }
                catch
                {
                    makeDirFailed = true;
                }
            }

            if (!makeDirFailed)
            {
                initialDir = this.defaultPlaybackLocation;
            }
            else
            {
                initialDir = this.applicationFolders.GetPublicUserDataFolder();
            }

            initialDir = Directory.Exists(this.Task.PlaybackDirectory) ? this.Task.PlaybackDirectory : initialDir;

            var parameters = new CommonOpenFileDialog
            {
                IsFolderPicker = true
            };
            parameters.Title = Properties.Resources.SelectTheRecordAndPlaybackDirectory;

            parameters.InitialDirectory = initialDir;

            if (parameters.ShowDialog() != CommonFileDialogResult.Ok)
            {
                return;
            }

            // Only an existing folder is accepted; assigning it to the task leads, through
            // Task_PropertyChanged, to a reload of the filmstrip from that folder.
            if (Directory.Exists(parameters.FileName))
            {
                this.Task.PlaybackDirectory = parameters.FileName;
            }
        }

        /// <summary>
        /// A null task or directory makes the check false.
        /// </summary>
        public bool IsPlaybackDirectoryValid => Directory.Exists(this.Task?.PlaybackDirectory ?? "");

        public ICommand ShowPlaybackPreview => this.showPlaybackPreview;

        public ICommand ExportSelected => this.exportSelected;
        public ICommand ExportAll => this.exportAll;

        private void ExportFrames(bool selectedOnly = false)
        {
            var d = this.Task;
            // Export needs the task to have a playback directory; frames are written to the
            // filmstrip's own PlaybackDirectory.
            if (d?.PlaybackDirectory == null)
            {
                return;
            }

            IEnumerable<Frame> frames;
            if (selectedOnly)
            {
                // Selected entries are view models, so each one's Model is cast back to the
                // underlying Frame.
                frames = this.FilmstripViewModel.SelectedFrames.Select(fvm => (Frame)fvm.Model);
            }
            else
            {
                frames = this.filmstrip.Frames;
            }

            this.filmstripExporter.Export(frames, this.filmstrip.PlaybackDirectory);
        }

        /// <summary>
        /// Recomputes every command state from the current task, mode, devices and filmstrip, and
        /// is called after almost every change. Without a task, everything is turned off.
        /// </summary>
        private void UpdateChangingValues()
        {
            if (this.Task == null)
            {
                this.IsRecording = false;
                this.ToggleRecordingEnabled = false;
                this.createNewFrame.IsEnabled = false;
                this.playFirst.IsEnabled = false;
                this.playPrevious.IsEnabled = false;
                this.IsPlaying = false;
                this.replayFrame.IsEnabled = false;
                this.CanPlay = false;
                this.playNext.IsEnabled = false;
                this.playLast.IsEnabled = false;
                this.configure.IsEnabled = false;
                this.exportAll.IsEnabled = false;
                this.exportSelected.IsEnabled = false;

                this.UpdateFilmstripStatus();
                return;
            }

            // isStopMode is true in Playback mode. listHasFrames needs at least one device as well
            // as frames, so a filmstrip with frames but no connected device counts as empty.
            bool devicesExist = this.devices.Any();
            bool isRunMode = this.devEnvModeProvider.Mode == DevEnvMode.Run;
            bool exists = Directory.Exists(this.Task.PlaybackDirectory);
            bool isStopMode = this.devEnvModeProvider.Mode == DevEnvMode.Playback;
            bool listHasFrames = devicesExist && this.filmstrip.Frames.Any();
            bool isTaskRecording = this.Task.IsRecording;
            bool isPlaybackTarget = this.PlaybackTarget != null && this.PlaybackTarget.CanPlayback;
            bool isTask = this.PlaybackTarget != null;
            // Example: a task with two devices and three frames, Edit mode, no recording, and a
            // target that can play back gives canNavigate true. If the iterator is on the first
            // frame, PlayFirst is off and PlayLast is on.
            bool canNavigate = listHasFrames && !isTaskRecording && !isRunMode && isPlaybackTarget && !isStopMode;
            bool isIdle = !isRunMode && !isTaskRecording && !isStopMode;

            // The task's recording flag is the source of truth, so recording state set elsewhere
            // shows up in the view model.
            this.IsRecording = this.Task.IsRecording;

            if (this.IsRecording)
            {
                this.ToggleRecordingEnabled = true;
            }
            else
            {
                // Recording can only start from an idle editor, with a connected device, an
                // acquisition block in the task and a playback target.
                this.ToggleRecordingEnabled = devicesExist && !isRunMode && !isStopMode && this.IsAcquisitionInTask && isTask;
            }

            this.createNewFrame.IsEnabled = exists && !isRunMode && !isStopMode && isTask;
            this.playFirst.IsEnabled = canNavigate && this.filmstripIter.Current != this.filmstrip.Frames.First();
            this.playPrevious.IsEnabled = canNavigate;
            this.IsPlaying = isStopMode;
            // Unlike canNavigate, this does not test Playback mode, so Play stays enabled during a
            // run unless a stop is pending.
            this.CanPlay = listHasFrames && !isTaskRecording && !isRunMode && isPlaybackTarget && !this.stopped;
            this.playNext.IsEnabled = canNavigate;
            // Replay needs an idle editor, a playable filmstrip and a frame that has already been
            // selected or played.
            this.replayFrame.IsEnabled = !isStopMode && this.CanPlay && this.filmstripIter.Current != null;
            this.playLast.IsEnabled = canNavigate && this.filmstripIter.Current != this.filmstrip.Frames.Last();
            this.configure.IsEnabled = isIdle;
            this.CanLoop = isIdle && canNavigate;
            this.playFromFirst.IsEnabled = isIdle && canNavigate;
            this.exportAll.IsEnabled = isIdle && listHasFrames;
            this.exportSelected.IsEnabled = isIdle && listHasFrames && this.FilmstripViewModel.SelectedFrames.Any();

            this.UpdateFilmstripStatus();
        }

        private void UpdateFilmstripStatus()
        {
            // Start from the error state; only the final branch clears it, so the first failing
            // check in the order device, task, acquisition block, folder decides the message.
            this.StatusHasError = true;

            if (!this.devices.Any())
            {
                this.FilmstripStatus = Res.Filmstrip_Status_NoDevice;
            }
            else if (this.Task == null)
            {
                this.FilmstripStatus = Res.Filmstrip_Status_NoTask;
            }
            else if (!this.IsAcquisitionInTask)
            {
                this.FilmstripStatus = string.Format(
                    Res.Filmstrip_Status_NoAcq, ProjectContentUtilities.FullPath(this.Task));
            }
            else if (!this.filmstripStarted)
            {
                this.FilmstripStatus = Res.Filmstrip_Status_NoFolder;
            }
            else
            {
                this.StatusHasError = false;
                this.FilmstripStatus = string.Format(
                    Res.Filmstrip_Status_AssignedTo, ProjectContentUtilities.FullPath(this.Task));
            }
        }

        /// <summary>
        /// Raises a change notification on every assignment, so UpdateFilmstripStatus announces it
        /// at least once per refresh.
        /// </summary>
        public bool StatusHasError
        {
            get => this.statusHasError;
            set
            {
                this.statusHasError = value;
                this.OnPropertyChanged(nameof(this.StatusHasError));
            }
        }

        public string FilmstripStatus
        {
            get => this.filmstripStatus;
            set
            {
                if (this.filmstripStatus != value)
                {
                    this.filmstripStatus = value;
                    this.OnPropertyChanged(nameof(this.FilmstripStatus));
                }
            }
        }

        /// <summary>
        /// The filmstrip view model doubles as the preview source, so a new filmstrip also means a
        /// new preview source.
        /// </summary>
        public IPlaybackPreviewSource PreviewSource => this.filmstripViewModel;

        /// <summary>
        /// Trailing slashes are trimmed and the extension dropped, so a project at
        /// C:\Projects\Demo.prj gives Demo; with no project path the name is empty.
        /// </summary>
        private string ProjectName
            => Path.GetFileNameWithoutExtension(this.projectSource.ProjectPath?.LocalPath.TrimEnd('/') ??
                                                string.Empty);

        /// <summary>
        /// Only the port is filled in; model name, camera path and product family are always empty
        /// strings.
        /// </summary>
        private class DeviceInfo : IAcquisitionDeviceInfo
        {
            public DeviceInfo(int port)
            {
                this.Port = port;
                this.ModelName = string.Empty;
                this.CameraPath = string.Empty;
            }

            public int Port { get; }
            public string ModelName { get; }

            public string CameraPath { get; }

            public string ProductFamilyName => string.Empty;
        }
    }
}
