/*
 * Keeps a list of frame view models in step with a filmstrip model, and keeps the filmstrip padded
 * to the number of connected acquisition devices. The constructor subscribes to filmstrip, mode
 * and device-service events. Device adds and removes attach or detach connect/disconnect handlers,
 * and every such change recomputes Devices and pads the filmstrip. Filmstrip adds and removes
 * create or dispose the matching FrameViewModel objects. Dispose detaches these handlers and
 * disposes the frame view models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using ChangedEventArgs = System.Collections.Specialized.NotifyCollectionChangedEventArgs;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    class FilmstripViewModel : INotifyPropertyChanged, IDisposable
    {
        #region Data Members

        private readonly DeviceService _deviceService;
        private readonly Filmstrip _filmstrip;
        private readonly IDevEnvModeProvider _modeProvider;

        private static readonly ILogger _logger = LogManager.GetLogger(typeof(FilmstripViewModel));

        private Frame _currentFrame;
        private bool _isEnabled;
        /// <summary>
        /// Backing delegate for the PropertyChanged event, updated only through the
        /// compare-and-swap loops in its accessors.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        private readonly ObservableCollection<FrameViewModel> _frames;
        private readonly ICommand _deleteImageCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// The filmstrip and device subscriptions are made before the filmstrip is padded, so
        /// frames and connection changes from that point on reach this view model.
        /// </summary>
        public FilmstripViewModel(Filmstrip filmstrip, DeviceService deviceService, IDevEnvModeProvider modeProvider)
        {
            _frames = new ObservableCollection<FrameViewModel>();

            _filmstrip = filmstrip;
            _filmstrip.CollectionChanged += FilmstripCollectionChanged;

            _modeProvider = modeProvider;
            _modeProvider.ModeChanged += ModeProvider_ModeChanged;

            // Only recording is allowed in edit mode so only enable it then
            IsEnabled = modeProvider.Mode == DevEnvMode.Edit;

            _deviceService = deviceService;
            _deviceService.CollectionChanged += DeviceService_CollectionChanged;
            AcquisitionDevices.ForEach(AddDevice);

            SetDevicesAndPadFilmstrip();

            // DeleteImageIsEnabled serves as the command's can-execute check, and DeleteImage
            // repeats that check before acting.
            _deleteImageCommand = new RelayCommand<AcquiredImage>(DeleteImage, DeleteImageIsEnabled);

            // Wraps the frames the filmstrip holds at this point; later additions arrive through
            // FilmstripCollectionChanged.
            _frames.AddRange(_filmstrip.Select(f => new FrameViewModel(f, this)));
            OnPropertyChanged(nameof(Frames));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Subscription uses a lock-free retry loop instead of the compiler-generated accessor, so
        /// concurrent subscribers never overwrite each other's handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler originalHandler;
                PropertyChangedEventHandler handler = _propertyChanged;
                do
                {
                    originalHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(originalHandler, value);
                    // CompareExchange stores the combined delegate only if the field still holds
                    // the value read; otherwise it returns the newer value and the loop retries
                    // with it.
                    handler = Interlocked.CompareExchange(ref _propertyChanged, newHandler, originalHandler);
                } while (originalHandler != handler);
            }
            remove
            {
                PropertyChangedEventHandler originalHandler;
                PropertyChangedEventHandler handler = _propertyChanged;
                do
                {
                    originalHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(originalHandler, value);
                    handler = Interlocked.CompareExchange(ref _propertyChanged, newHandler, originalHandler);
                } while (originalHandler != handler);
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                // Raises PropertyChanged only on an actual change, so a repeated mode notification
                // with the same mode stays silent.
                if (value == _isEnabled) return;
                _isEnabled = value;
                OnPropertyChanged();
            }
        }

        public Filmstrip Model => _filmstrip;

        /// <summary>
        /// Replaced as a whole array by SetDevicesAndPadFilmstrip, never changed in place, and
        /// holds only connected devices in ascending Port order.
        /// </summary>
        public IAcquisitionDevice[] Devices { get; private set; }

        public ObservableCollection<FrameViewModel> Frames => _frames;

        public Frame CurrentFrame
        {
            get { return _currentFrame; }
            set
            {
                // Uses reference equality on Frame, so setting the same instance again raises no
                // notification.
                if (_currentFrame == value) return;
                _currentFrame = value;
                OnPropertyChanged();
            }
        }

        public ICommand DeleteImageCommand => _deleteImageCommand;
        #endregion

        #region Private Properties

        /// <summary>
        /// Reads the device service each time it is used, so it reflects the current set of child
        /// components rather than a snapshot.
        /// </summary>
        private IEnumerable<IAcquisitionDevice> AcquisitionDevices => _deviceService.ChildComponents.OfType<IAcquisitionDevice>();
        #endregion

        #region Event Handlers

        private void ModeProvider_ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // Only recording is allowed in edit mode so only enable it then
            IsEnabled = e.Mode == DevEnvMode.Edit;
        }
        
        /// <summary>
        /// The same handler serves both Connected and Disconnected, because either change alters
        /// the connected-device list.
        /// </summary>
        private void DeviceConnectionChanged(object sender, EventArgs e)
        {
            SetDevicesAndPadFilmstrip();
        }

        private void DeviceService_CollectionChanged(object sender, ChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    e.NewItems
                        .OfType<IAcquisitionDevice>()
                        .ForEach(AddDevice);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    e.OldItems
                        .OfType<IAcquisitionDevice>()
                        .ForEach(RemoveDevice);
                    break;
                default:
                    // Actions other than Add and Remove, such as Reset, Replace or Move, throw
                    // here, and the devices are then not recomputed.
                    throw new NotImplementedException();
            }
            
            // Runs after the handlers are attached or detached. For example, if connected devices
            // report ports 2 and 0, Devices lists the port-0 device first and Pad receives 2.
            SetDevicesAndPadFilmstrip();
        }

        /// <summary>
        /// Sets the list of connected devices and pads the filmstrip to match.
        /// </summary>
        private void SetDevicesAndPadFilmstrip()
        {
            //Ensure the Devices array is always in the same order and holds only connected devices.
            Devices = AcquisitionDevices.Where(dev => dev.IsConnected)
                                        .OrderBy(p => p.Port)
                                        .ToArray();

            // Make sure the filmstrip has frames for each device.
            _filmstrip.Pad(Devices.Length);
            // Raised even when the array's contents are unchanged, because a new array instance is
            // assigned each time.
            OnPropertyChanged(nameof(Devices));
        }

        private void FilmstripCollectionChanged(object sender, ChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // Appends the new view models at the end of Frames without using the event's
                    // starting index.
                    _frames.AddRange(e.NewItems.Cast<Frame>().Select(f => new FrameViewModel(f, this)));
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (Frame frame in e.OldItems.Cast<Frame>())
                    {
                        // Single requires exactly one view model per removed frame. The view model
                        // is disposed before it is taken out of the collection.
                        var f = Frames.Single(viewModel => viewModel.Model == frame);
                        f.Dispose();
                        _frames.Remove(f);
                    }
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            // Detaches only from devices the service holds now; a device removed earlier was
            // already detached in RemoveDevice.
            AcquisitionDevices.ForEach(dev => dev.Connected -= DeviceConnectionChanged);
            AcquisitionDevices.ForEach(dev => dev.Disconnected -= DeviceConnectionChanged);
            _modeProvider.ModeChanged -= ModeProvider_ModeChanged;
            _filmstrip.CollectionChanged -= FilmstripCollectionChanged;

            _deviceService.CollectionChanged -= DeviceService_CollectionChanged;

            foreach (var frame in _frames)
            {
                frame.Dispose();
            }
            _frames.Clear();
        }
        #endregion

        #region Private Methods

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copies the delegate to a local first, so a concurrent unsubscribe cannot null it
            // between the check and the call.
            PropertyChangedEventHandler handler = _propertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns true if the image has a parent burst and the burst is writable
        /// </summary>
        private bool DeleteImageIsEnabled(AcquiredImage image)
        {
            // Placeholder images, such as those used for padding, can never be deleted.
            if (image == null || image.IsPlaceholder)
                return false;

            object parent = image.Parent;

            if (parent == null)
                return false;

            // An image with a non-null parent is assumed to belong to a Burst, and deletion
            // follows that burst's IsWritable flag.
            return ((Burst)parent).IsWritable;
        }

        //Only if the image has a writable parent burst
        private void DeleteImage(AcquiredImage image)
        {
            if (!DeleteImageIsEnabled(image))
                return;

            // Cancel aborts everything. No removes the image from its burst but keeps the file.
            // Yes also tries to delete the file.
            var deleteResult = MessageBoxHelper.ShowQuestion(Resources.DoYouWantToDeleteTheImageFile, Resources.DeleteImageFile, MessageBoxButton.YesNoCancel);
            if (deleteResult == MessageBoxResult.Cancel)
                return;

            // Removal from the burst happens first, so the usage check in RemoveImageFile no
            // longer counts this image.
            RemoveImageFromBurst(image);
            if (deleteResult == MessageBoxResult.Yes)
                RemoveImageFile(image);
        }

        private void RemoveImageFromBurst(AcquiredImage image)
        {
            image.Remove();
        }

        /// <summary>
        /// Deletes the image file unless an image in the filmstrip still uses it
        /// </summary>
        private void RemoveImageFile(AcquiredImage image)
        {
            // Skips deletion while any other image in the filmstrip refers to the same path. For
            // example, if two frames share one file, deleting one of them leaves the file on disk.
            if (_filmstrip.Images.Count(playbackImage => image.Path == playbackImage.Path) > 0)
                return;

            try
            {
                File.Delete(image.Path);
            }
            catch (Exception e)
            {
                // A failed delete is only logged. The image stays removed from its burst, and no
                // error reaches the user.
                _logger.Error(e.Message);
            }
        }

        private void AddDevice(IDevice dev)
        {
            // Connect and disconnect events both trigger a recompute. RemoveDevice detaches the
            // same two handlers, so a device added and then removed leaves no subscription behind.
            dev.Connected += DeviceConnectionChanged;
            dev.Disconnected += DeviceConnectionChanged;
        }

        private void RemoveDevice(IDevice dev)
        {
            dev.Connected -= DeviceConnectionChanged;
            dev.Disconnected -= DeviceConnectionChanged;
        }
        #endregion
    }
}
