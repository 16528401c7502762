/*
 * Keeps an observable list of frame view models in step with a filmstrip's frame collection, and
 * tracks which acquisition devices are currently connected. The constructor subscribes to
 * frame-collection, device-collection, per-device connect/disconnect and mode-change events, then
 * wraps the existing frames; Dispose removes those subscriptions and disposes the frame view
 * models. Each device change rebuilds the connected, port-ordered device array and pads the
 * filmstrip with it before notifying. UI selection arrives through SelectionChangedCommand, and
 * IsEnabled follows whether the environment mode is Program.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.Utils;
using Cognex.Designer.Devices;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using System.Collections.ObjectModel;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal class FilmstripViewModel : IPlaybackPreviewSource, INotifyPropertyChanged, IFilmstripViewModel, IDisposable
    {
        #region Static Fields

        /// <summary>
        /// Shared by every instance and passed into each FrameViewModel when it is created, so
        /// reassigning it affects only view models built afterwards.
        /// </summary>
        internal static IMessageBoxService MessageBoxService = new MessageBoxService();

        #endregion Static Fields
        #region Fields

        private readonly IAcquisitionCustomDataFactory _customDataFactory;
        private readonly IDeviceService _deviceService;
        private readonly Filmstrip _filmstrip;
        private IAcquisitionDevice[] _devices;
        private Frame _frame;
        private bool _isEnabled;
        private readonly IDevEnvModeProvider _modeProvider;
        private Frame _selectedFrame;
        /// <summary>
        /// Starts as an empty array so SelectedFrames is never null before the first selection
        /// command runs.
        /// </summary>
        private IEnumerable<IFrameViewModel> _selectedFrames = new FrameViewModel[0];

        #endregion Fields
        #region Constructors

        public FilmstripViewModel(Filmstrip filmstrip, IDeviceService deviceService,
            IDevEnvModeProvider modeProvider, IAcquisitionCustomDataFactory customDataFactory, IFilmstripConfiguration filmstripConfiguration)
        {
            _filmstrip = filmstrip;
            _deviceService = deviceService;
            _modeProvider = modeProvider;
            _customDataFactory = customDataFactory;
            FilmstripConfiguration = filmstripConfiguration;

            ((INotifyCollectionChanged)_filmstrip.Frames).CollectionChanged += Frames_CollectionChanged;
            _deviceService.CollectionChanged += DeviceCollection_CollectionChanged;

            // Subscribes only the devices present now; devices added later are subscribed in
            // DeviceCollection_CollectionChanged.
            AllDevices.ForEach(x =>
            {
                x.Connected += DeviceConnectedOrDisconnected;
                x.Disconnected += DeviceConnectedOrDisconnected;
            });
            // Computes Devices and pads the filmstrip before any binding reads Devices.
            DevicesChanged();

            _modeProvider.ModeChanged += ModeService_ModeChanged;
            IsEnabled = _modeProvider.Mode == DevEnvMode.Program;

            // Wraps the frames already in the filmstrip; later additions and removals arrive
            // through Frames_CollectionChanged.
            EnumerableHelpers.AddRange(Frames, _filmstrip.Frames.Select(x =>
            {
                return new FrameViewModel(x, this, MessageBoxService, _customDataFactory);
            }));

            SelectionChangedCommand = new RelayCommand(
                a =>
                {
                    // The parameter must be an IList of selected items; any other argument,
                    // including null, leaves the selection unchanged.
                    if (!(a is System.Collections.IList selectedItems))
                    {
                        return;
                    }

                    // Cast throws if any selected item is not a FrameViewModel.
                    var frames = selectedItems.Cast<FrameViewModel>().ToArray();

                    // For example, one selected item sets SelectedFrame to its Model, while three
                    // or zero items set it to null; SelectedFrames always holds all of them.
                    if (frames.Length == 1)
                    {
                        SelectedFrame = frames.Single().Model;
                    }
                    else
                    {
                        SelectedFrame = null;
                    }

                    SelectedFrames = frames.ToArray();
                });
        }

        #endregion Constructors
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Properties

        public bool IsEnabled
        {
            get => _isEnabled;
            private set
            {
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                    OnPropertyChanged();
                }
            }
        }

        public Filmstrip Model => _filmstrip;

        public IAcquisitionDevice[] Devices
        {
            get => _devices;
            // Setting this raises no notification; DevicesChanged raises PropertyChanged for
            // Devices itself after padding the filmstrip.
            private set => _devices = value;
        }

        public ObservableCollection<IFrameViewModel> Frames { get; } = new ObservableCollection<IFrameViewModel>();

        public IFilmstripConfiguration FilmstripConfiguration { get; }

        public Frame CurrentFrame
        {
            get
            {
                return _frame;
            }
            set
            {
                // Assigning the same frame again raises no PropertyChanged.
                if (_frame == value)
                {
                    return;
                }

                _frame = value;
                OnPropertyChanged();
            }
        }

        public Frame SelectedFrame
        {
            get => _selectedFrame;
            private set
            {
                if (_selectedFrame == value)
                {
                    return;
                }

                _selectedFrame = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<IFrameViewModel> SelectedFrames
        {
            get => _selectedFrames;
            // There is no equality check, so each selection command raises PropertyChanged even
            // when the selection is unchanged.
            private set
            {
                _selectedFrames = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectionChangedCommand { get; }

        /// <summary>
        /// Evaluated afresh on every access, so the constructor and Dispose each enumerate the
        /// device service's children as they are at that moment.
        /// </summary>
        private IEnumerable<IAcquisitionDevice> AllDevices => _deviceService.ChildComponents.OfType<IAcquisitionDevice>();

        #endregion Properties
        #region Methods

        public void Dispose()
        {
            ((INotifyCollectionChanged)_filmstrip.Frames).CollectionChanged -= Frames_CollectionChanged;
            _deviceService.CollectionChanged -= DeviceCollection_CollectionChanged;
            // Devices removed earlier were already unsubscribed by the Remove branch of
            // DeviceCollection_CollectionChanged.
            AllDevices.ForEach(x =>
            {
                x.Connected -= DeviceConnectedOrDisconnected;
                x.Disconnected -= DeviceConnectedOrDisconnected;
            });

            _modeProvider.ModeChanged -= ModeService_ModeChanged;
            ClearFrames();
        }

        private void ClearFrames()
        {
            // Each view model is disposed before it leaves the collection, so none is dropped
            // without Dispose running.
            Frames.ForEach(vm => vm.Dispose());
            Frames.Clear();
        }

        private void ModeService_ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            IsEnabled = e.Mode == DevEnvMode.Program;
        }

        private void DevicesChanged()
        {
            // Disconnected devices are excluded and the rest are sorted by ascending Port, so
            // devices on ports 3 and 1 give an array ordered port 1, then port 3.
            Devices = AllDevices.Where(dev => dev.IsConnected).OrderBy(dev => dev.Port).ToArray();
            // Padding happens before the notification, so listeners to Devices see the filmstrip
            // already padded for the new array.
            _filmstrip.Pad(Devices);
            OnPropertyChanged(nameof(Devices));
        }
        private void DeviceCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; Reset, Replace and Move throw, and DevicesChanged
            // then does not run.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                    e.OldItems.OfType<IAcquisitionDevice>().ForEach(_ =>
                    {
                        _.Connected -= DeviceConnectedOrDisconnected;
                        _.Disconnected -= DeviceConnectedOrDisconnected;
                    });
                    break;
                case NotifyCollectionChangedAction.Add:
                    e.NewItems.OfType<IAcquisitionDevice>().ForEach(_ =>
                    {
                        _.Connected += DeviceConnectedOrDisconnected;
                        _.Disconnected += DeviceConnectedOrDisconnected;
                    });
                    break;
                default:
                    throw new NotImplementedException();
            }
            // Runs after the subscriptions are updated, so the rebuilt array reflects both the
            // collection change and current connection states.
            DevicesChanged();
        }

        private void DeviceConnectedOrDisconnected(object sender, EventArgs e)
        {
            DevicesChanged();
        }

        private void Frames_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Disposes and clears every view model without rebuilding any from the model.
                case NotifyCollectionChangedAction.Reset:
                    Frames.ForEach(viewModel => viewModel.Dispose());
                    Frames.Clear();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems.Cast<Frame>())
                    {
                        // SingleOrDefault throws if two view models wrap the same frame; a frame
                        // with no view model is skipped.
                        var viewModel = Frames.SingleOrDefault(x => x.Model == item);

                        if (viewModel == null)
                        {
                            continue;
                        }

                        viewModel.Dispose();
                        Frames.Remove(viewModel);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    throw new NotImplementedException();
                case NotifyCollectionChangedAction.Move:
                    throw new NotImplementedException();
                case NotifyCollectionChangedAction.Add:
                    // New view models are appended to the end of Frames; the event's starting
                    // index is not used.
                    EnumerableHelpers.AddRange(Frames, e.NewItems.Cast<Frame>().Select(x => new FrameViewModel(x, this, MessageBoxService, _customDataFactory)));
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        #endregion Methods
        #region Notify Property Changed
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters can call this without
        /// an argument.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Notify Property Changed
    }
}
