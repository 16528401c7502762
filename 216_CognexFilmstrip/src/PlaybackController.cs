/*
 * Coordinates recording of frames from a filmstrip target with playback of the loaded filmstrip
 * through the target's replayer. Setting Target detaches the old target's events, stops any
 * activity, takes the new target's replayer, makes sure a playback directory path is set and
 * reloads the filmstrip from that directory. Recording and playing exclude each other: starting
 * one stops the other. The current mode is kept in State and mirrored onto Target.State. Replayer
 * and target events are marshalled onto the dispatcher thread before they touch the filmstrip,
 * iterator or state.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Filmstrip
{
    public sealed class PlaybackController : IPlaybackController, IDisposable, INotifyPropertyChanged
    {
        private IReplayer _replayer;
        private Filmstrip _filmstrip;
        private IFilmstripTarget _target;
        /// <summary>
        /// Rebuilt whenever Filmstrip changes; the previous iterator is unsubscribed and disposed
        /// by the FilmstripIterator setter.
        /// </summary>
        private FilmstripIterator _filmstripIterator;

        /// <summary>
        /// State and FrameNameGenerator are getter-only, so bindings to them stay valid for the
        /// controller's lifetime across target changes.
        /// </summary>
        public PlaybackController()
        {
            State = new PlaybackState();
            FrameNameGenerator = new FrameNameGenerator();
        }

        public void Dispose()
        {
            // Clearing Target runs its setter, which stops activity and calls LoadFilmstrip, and
            // that assigns a new empty Filmstrip. Clearing Filmstrip afterwards drops that
            // filmstrip and disposes its iterator, so this order leaves nothing behind.
            Target = null;
            Filmstrip = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public PlaybackState State { get; }

        public FrameNameGenerator FrameNameGenerator { get; }

        internal Filmstrip Filmstrip
        {
            get => _filmstrip;
            set
            {
                // Reference comparison, so assigning the same instance again neither rebuilds the
                // iterator nor raises PropertyChanged.
                if (value == _filmstrip)
                {
                    return;
                }

                _filmstrip = value;
                if (_filmstrip != null)
                {
                    // Carries the looping flag over from the previous iterator; with no previous
                    // iterator it starts as false.
                    var loopingEnabled = FilmstripIterator?.LoopingEnabled ?? false;
                    FilmstripIterator = new FilmstripIterator(_filmstrip) { LoopingEnabled = loopingEnabled };
                }
                else
                {
                    FilmstripIterator = null;
                }

                OnPropertyChanged();
            }
        }

        public IFilmstripTarget Target
        {
            get => _target;
            set
            {
                if (value == _target)
                {
                    return;
                }

                // Handlers are removed first so that events from the old target no longer reach
                // this controller.
                if (_target != null)
                {
                    _target.FrameRecorded -= TargetOnFrameRecorded;
                    _target.AcquisitionSources.Changed -= TargetOnAcquisitionSourcesChanged;
                }

                StopPlaying();
                StopRecording();

                _target = value;
                // The replayer setter stops playback and recording on the old replayer before
                // swapping it. By then _target already holds the new value, so both are stopped
                // above while the old target is still set.
                Replayer = _target?.Replayer;
                if (_target != null)
                {
                    // A null, empty or missing directory gets a new timestamped path. The folder
                    // is only computed here; StartRecording creates it.
                    if (string.IsNullOrEmpty(_target.PlaybackDirectory) || !Directory.Exists(_target.PlaybackDirectory))
                    {
                        _target.PlaybackDirectory = GenerateFilmstripFolderPath();
                    }
                    _target.FrameRecorded += TargetOnFrameRecorded;
                    _target.AcquisitionSources.Changed += TargetOnAcquisitionSourcesChanged;
                }
                // Runs even when the new target is null, giving an empty filmstrip named after
                // ProjectName.
                LoadFilmstrip();

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Any change to the acquisition sources ends recording; playback is not affected.
        /// </summary>
        private void TargetOnAcquisitionSourcesChanged(object sender, EventArgs e)
        {
            StopRecording();
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the raising thread waits until the frame has been
        /// written and appended to the filmstrip.
        /// </summary>
        private void TargetOnFrameRecorded(object sender, Frame e)
        {
            Dispatcher.Invoke(() =>
            {
                e.Write();
                Filmstrip.Add(e);
            });
        }

        public event EventHandler<Filmstrip> FilmstripLoaded;

        internal IReplayer Replayer
        {
            get => _replayer;
            // Only the Target setter assigns this, with the replayer taken from the new target.
            private set
            {
                if (value == _replayer)
                {
                    return;
                }

                if (_replayer != null)
                {
                    _replayer.PlaybackError -= ReplayerPlaybackError;
                    _replayer.FramePlayed -= ReplayerOnFramePlayed;

                    // _replayer still refers to the old replayer here, so StopPlaying's Stop call
                    // reaches the replayer that is actually running.
                    StopPlaying();
                    StopRecording();
                }

                _replayer = value;
                if (_replayer != null)
                {
                    _replayer.PlaybackError += ReplayerPlaybackError;
                    _replayer.FramePlayed += ReplayerOnFramePlayed;
                }
            }
        }

        private void ReplayerOnFramePlayed(object sender, Frame frame)
        {
            // Kept on the UI thread; ReplayerPlaybackStopped later positions the iterator on this
            // frame.
            Dispatcher.Invoke(() => State.LastPlayedFrame = frame);
        }

        private void ReplayerPlaybackError(object sender, EventArgs e)
        {
            Dispatcher.Invoke(StopPlaying);
        }

        /// <summary>
        /// StartPlaying subscribes this handler each time it starts, and the handler detaches
        /// itself from the sender, so each start gets one notification. Moving the iterator to the
        /// last played frame makes the next StartPlaying resume there, because StartPlaying only
        /// rewinds when Current is null.
        /// </summary>
        private void ReplayerPlaybackStopped(object sender, EventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                if (sender is IReplayer disposable)
                {
                    disposable.PlaybackStopped -= ReplayerPlaybackStopped;
                }

                SetTargetState(FilmstripTargetState.Idle);
                FilmstripIterator.Current = State.LastPlayedFrame;
            });
        }

        /// <summary>
        /// Without a WPF Application, the current thread's dispatcher is used instead.
        /// </summary>
        private Dispatcher Dispatcher => Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;

        public void StartRecording()
        {
            if (State.TargetState == FilmstripTargetState.Recording)
            {
                return;
            }

            // Stops playback before the target check, so playback stops even when no recording can
            // start.
            StopPlaying();

            if (_target == null)
            {
                return;
            }

            try
            {
                // CreateDirectory does nothing if the folder already exists. If it throws, the
                // state is still not Recording and StopRecording returns at once. If the failure
                // comes after State was set to Recording, StopRecording sets it back to Idle.
                Directory.CreateDirectory(_target.PlaybackDirectory);
                SetTargetState(FilmstripTargetState.Recording);
            }
            catch
            {
                StopRecording();
            }
        }

        public void StopRecording()
        {
            if (State.TargetState != FilmstripTargetState.Recording)
            {
                return;
            }

            SetTargetState(FilmstripTargetState.Idle);
        }

        internal string GenerateFilmstripFolderPath()
        {
            // Gives one folder per second of local time, so two calls within the same second
            // return the same path.
            return Path.Combine(Environment.BaseFolder, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
        }

        internal void PlayFrame(Frame frame)
        {
            // Plays only from Idle and only when the target reports that it can play back; a null
            // target fails the `!= true` test.
            if (State.TargetState != FilmstripTargetState.Idle || _target?.CanPlayback.Value != true)
            {
                return;
            }

            if (frame == null)
            {
                return;
            }

            FilmstripIterator.Current = frame;

            PlayCurrentFrame();
        }

        /// <summary>
        /// Plays a single frame, rewinding to the first frame when nothing is selected.
        /// StartPlaying instead hands the whole iterator to the replayer.
        /// </summary>
        internal void PlayCurrentFrame()
        {
            if (FilmstripIterator.Current == null)
            {
                FilmstripIterator.MoveFirst();
            }

            Replayer.Play(FilmstripIterator.Current);
        }

        public void StartPlaying()
        {
            if (State.TargetState == FilmstripTargetState.Playing)
            {
                return;
            }

            StopRecording();

            if (FilmstripIterator.Current == null)
            {
                FilmstripIterator.MoveFirst();
            }

            // The state is set to Playing before the replayer starts, so commands are re-queried
            // with the new state even when there is no replayer.
            SetTargetState(FilmstripTargetState.Playing);
            if (Replayer != null)
            {
                Replayer.PlaybackStopped += ReplayerPlaybackStopped;
            }
            Replayer?.Play(FilmstripIterator);
        }

        public void StopPlaying()
        {
            if (State.TargetState != FilmstripTargetState.Playing)
            {
                return;
            }

            // The replayer may later raise PlaybackStopped, which sets Idle again. PlaybackState
            // ignores the repeated value.
            Replayer?.Stop();
            SetTargetState(FilmstripTargetState.Idle);
        }

        public double PlaybackDelay
        {
            // Reads 0 while there is no replayer. A value set in that case is dropped, not stored
            // for a later replayer.
            get => Replayer?.PlaybackDelay ?? 0;
            set
            {
                if (Replayer == null || value == Replayer.PlaybackDelay)
                {
                    return;
                }

                Replayer.PlaybackDelay = value;
            }
        }

        internal FilmstripIterator FilmstripIterator
        {
            get => _filmstripIterator;
            private set
            {
                if (value == _filmstripIterator)
                {
                    return;
                }

                if (_filmstripIterator != null)
                {
                    _filmstripIterator.PropertyChanged -= FilmstripIteratorOnPropertyChanged;
                    _filmstripIterator.Dispose();
                }

                _filmstripIterator = value;
                if (_filmstripIterator != null)
                {
                    _filmstripIterator.PropertyChanged += FilmstripIteratorOnPropertyChanged;
                }
            }
        }

        private void FilmstripIteratorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any iterator change, such as a new current frame, makes WPF re-evaluate command
            // CanExecute.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        internal void LoadFilmstrip()
        {
            // Loading uses ProjectName and CustomDataFactory as they are at this moment, so these
            // must be set before Target for them to apply.
            Filmstrip = _target != null
                ? Cognex.Filmstrip.Filmstrip.Load(_target.PlaybackDirectory, _target.AcquisitionSources.Value, ProjectName, CustomDataFactory)
                : new Filmstrip(ProjectName);

            // Raised after every load, even when the Filmstrip setter kept the same instance.
            FilmstripLoaded?.Invoke(this, Filmstrip);
        }

        internal string ProjectName { get; set; }

        internal IAcquisitionCustomDataFactory CustomDataFactory { get; set; }

        private void SetTargetState(FilmstripTargetState state)
        {
            // The local state is written before the target's mirror, and then commands are
            // re-queried so their enabled state follows the new mode.
            State.TargetState = state;
            if (Target != null)
            {
                Target.State = state;
            }

            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }


        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
