namespace Cognex.Designer.InSight.IDE.ImageRecorderBlock
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.IDE.Internal.Windows;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.InSight.Devices.ImageUpload;
    using Cognex.Designer.InSight.IDE.Properties;
    using Cognex.Designer.InSight.IDE.Recoder.Internal.Windows;
    using Cognex.Designer.InSight.Recoder;
    using Cognex.Designer.UI.Utils;
    using Cognex.ServiceLocator;

    /// <summary>
    /// The view model for the recorder properties.
    /// </summary>
    public class RecorderPropertiesViewModel : ViewModelBase
    {
        private string fileFormat;
        private BlockRecordMode recordMode;
        private RecorderBlockImageResolution resolution;
        private RecorderBlockTarget recorderTarget;
        private RecorderType recorderType;
        private string rootDirectory;
        private string remoteDirectory;
        private bool localOverwrite;
        private ICommand acceptCommand;
        private IEnumerable<FtpDevice> remoteDevices;
        private FtpDevice selectedDevice;
        private ICommand browseDirectoryCommand;
        private bool supportsResolutionChange;
        private bool supportFileFormatChange;
        private ICommand editDeviceCommand;
        private ICommand removeDeviceCommand;
        /// <summary>
        /// The service is cast directly to DeviceService, so construction throws if the registered
        /// IDeviceService is a different type.
        /// </summary>
        private readonly DeviceService deviceService = (DeviceService)Locator.Current.GetInstance<IDeviceService>();

        /// <summary>
        /// Gets the command that validates the user edited values.
        /// </summary>
        public ICommand AcceptCommand
        {
            // Commands are created on first access and reused afterwards, so bindings always get
            // the same instance.
            get { return acceptCommand ?? (acceptCommand = new RelayCommand(AcceptAction)); }
        }

        /// <summary>
        /// Gets the open file dialog command for browsing.
        /// </summary>
        public ICommand BrowseDirectoryCommand
        {
            get { return browseDirectoryCommand ?? (browseDirectoryCommand = new RelayCommand(BrowseDirectoryAction)); }
        }

        /// <summary>
        /// Gets the edit device command.
        /// </summary>
        public ICommand EditDeviceCommand
        {
            // Edit and remove share CanExecute, so both depend only on whether a device is
            // selected.
            get { return editDeviceCommand ?? (editDeviceCommand = new RelayCommand(EditDeviceAction, CanExecute)); }
        }

        /// <summary>
        /// Gets the remove device command.
        /// </summary>
        public ICommand RemoveDeviceCommand
        {
            get { return removeDeviceCommand ?? (removeDeviceCommand = new RelayCommand(RemoveDeviceAction, CanExecute)); }
        }

        /// <summary>
        /// Gets or sets the devices that can be used as a remote directory.
        /// </summary>
        public IEnumerable<FtpDevice> RemoteDevices
        {
            get { return remoteDevices; }
            set { remoteDevices = value; OnPropertyChanged("RemoteDevices"); }
        }

        /// <summary>
        /// Gets or sets the file format.
        /// </summary>
        public string FileFormat
        {
            get
            {
                return fileFormat;
            }

            set
            {
                fileFormat = value;
                OnPropertyChanged("FileFormat");
            }
        }

        /// <summary>
        /// Gets or sets the recording mode.
        /// </summary>
        public BlockRecordMode RecordMode
        {
            get
            {
                return recordMode;
            }

            set
            {
                recordMode = value;
                this.OnPropertyChanged("RecordMode");
            }
        }

        /// <summary>
        /// Gets or sets the resolution.
        /// </summary>
        public RecorderBlockImageResolution Resolution
        {
            get
            {
                return resolution;
            }

            set
            {
                resolution = value;
                this.OnPropertyChanged("Resolution");
            }
        }

        /// <summary>
        /// Gets or sets where the data should be stored.
        /// </summary>
        public RecorderBlockTarget RecorderTarget
        {
            get
            {
                return recorderTarget;
            }

            set
            {
                recorderTarget = value;
                // The two enabled flags are derived from RecorderTarget, so they must be raised
                // here whenever the target changes; otherwise bound controls keep their old
                // enabled state.
                this.OnPropertyChanged("LocalSettingIsEnabled");
                this.OnPropertyChanged("RemoteSettingIsEnabled");
                this.OnPropertyChanged("RecorderTarget");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the local settings should be edible or not.
        /// </summary>
        public bool LocalSettingIsEnabled
        {
            get
            {
                // Local settings are editable for Local and Both; any other target value leaves
                // them disabled.
                return RecorderTarget == RecorderBlockTarget.Local || RecorderTarget == RecorderBlockTarget.LocalAndRemote;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the remote settings should be edible or not.
        /// </summary>
        public bool RemoteSettingIsEnabled
        {
            get
            {
                // Remote settings are editable for Remote and Both, mirroring the local rule
                // above.
                return RecorderTarget == RecorderBlockTarget.Remote || RecorderTarget == RecorderBlockTarget.LocalAndRemote;
            }
        }

        /// <summary>
        /// Gets or sets the recording type.
        /// </summary>
        public RecorderType RecorderType
        {
            get
            {
                return recorderType;
            }

            set
            {
                recorderType = value;
                this.OnPropertyChanged("RecorderType");
            }
        }

        /// <summary>
        /// Gets or sets the root directory of the recording.
        /// </summary>
        public string RootDirectory
        {
            get
            {
                return rootDirectory;
            }

            set
            {
                this.rootDirectory = value;
                OnPropertyChanged("RootDirectory");
            }
        }

        /// <summary>
        /// Gets or sets the remote directory of the recordings.
        /// </summary>
        public string RemoteDirectory
        {
            get
            {
                return remoteDirectory;
            }

            set
            {
                remoteDirectory = value;
                OnPropertyChanged("RemoteDirectory");
            }
        }

        /// <summary>
        /// Gets or sets the selected device for remote recording.
        /// </summary>
        public FtpDevice SelectedDevice
        {
            get
            {
                return selectedDevice;
            }

            set
            {
                selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether local files should be overwritten or not.
        /// </summary>
        public bool LocalOverwrite
        {
            get
            {
                return localOverwrite;
            }

            set
            {
                localOverwrite = value;
                this.OnPropertyChanged("LocalOverwrite");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Resolution can be changed.
        /// </summary>
        public bool SupportsResolutionChange
        {
            get
            {
                return supportsResolutionChange;
            }

            set
            {
                supportsResolutionChange = value;
                OnPropertyChanged("SupportsResolutionChange");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the FileFormat can be changed.
        /// </summary>
        public bool SupportsFileFormatChange
        {
            get
            {
                return supportFileFormatChange;
            }

            set
            {
                supportFileFormatChange = value;
                this.OnPropertyChanged("SupportsFileFormatChange");
            }
        }

        #region Functions related to the View.

        /// <summary>
        /// Executes the accept action. Validates the root directory and the file name of the file format.
        /// </summary>
        /// <param name="obj">The input object.</param>
        private void AcceptAction(object obj)
        {
            string errorMessage;

            // An empty or null root directory is accepted without checking; only a non-empty value
            // must pass the URI path validation. On failure the error is shown and the file name
            // is not checked at all.
            if (!string.IsNullOrEmpty(RootDirectory) && !ValidationHelper.ValidateUriPath(RootDirectory, out errorMessage, false))
            {
                MessageBoxHelper.ShowError(errorMessage, Resources.ValidationFailed);
                return;
            }

            // Only the part after the last directory separator is checked as a file name, so a
            // format such as "sub\name" validates just "name". Without this split, a valid path
            // prefix would fail the file name check.
            string fileNameString = FileFormat;
            // Contains throws if FileFormat is null, so a file format must be set before accept is
            // run.
            if (FileFormat.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                fileNameString = FileFormat.Substring(FileFormat.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            }

            // Validation failure only shows a message; the method does not return a result or
            // block anything else, so callers see no difference between pass and fail.
            if (!ValidationHelper.ValidateFilename(fileNameString, out errorMessage))
            {
                MessageBoxHelper.ShowError(errorMessage, Resources.ValidationFailed);
            }
        }

        private void BrowseDirectoryAction(object obj)
        {
            var browseDialog = new RemoteFolderBrowserDialog();
            browseDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // The dialog result is converted with Convert.ToBoolean, so a null result counts as
            // false and leaves RootDirectory unchanged.
            if (Convert.ToBoolean(WindowManager.ShowCenteredDialog(browseDialog)))
            {
                // The path picked in the remote folder browser is written into RootDirectory, not
                // RemoteDirectory.
                RootDirectory = browseDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Runs an action when a user pushes the edit device button.
        /// </summary>
        /// <param name="obj">The input object.</param>
        private void EditDeviceAction(object obj)
        {
            var deviceConfigurationWindowProvider = Locator.Current.GetInstance<IDeviceConfigurationWindowProvider>();

            // If no configuration window provider is registered, editing silently does nothing.
            if (deviceConfigurationWindowProvider == null)
            {
                return;
            }

            // The configuration window takes a status monitor, so the selected device is wrapped
            // in a new monitor before the window is opened.
            var monitor = new DeviceStatusMonitor();
            monitor.Device = SelectedDevice;

            deviceConfigurationWindowProvider.OpenWindow(monitor);
        }

        /// <summary>
        /// Any change to the device collection, whatever the action, rebuilds the whole remote
        /// device list.
        /// </summary>
        private void DeviceCollectionNotifyChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionChanged();
        }

        /// <summary>
        /// Refreshes the list of remote devices.
        /// </summary>
        private void OnCollectionChanged()
        {
            // Only devices of type FtpDevice are kept from the available connections. The result
            // is copied to an array so the bound list is a fixed snapshot, replaced as a whole on
            // each refresh.
            RemoteDevices = deviceService.Connections.GetAvailableDevices()
               .Select(monitor => monitor.Device)
               .OfType<FtpDevice>().ToArray();
        }

        /// <summary>
        /// Gets a value indicating whether the current task can be performed or not.
        /// </summary>
        /// <param name="obj">the input object.</param>
        /// <returns>Returns a value indicating whether the command can be performed or not.</returns>
        private bool CanExecute(object obj)
        {
            // Edit and remove are only enabled while a device is selected.
            return SelectedDevice != null;
        }

        /// <summary>
        /// Removes the device from the list of FTP recording devices.
        /// </summary>
        /// <param name="obj">The input object.</param>
        private void RemoveDeviceAction(object obj)
        {
            // If the registered device service is not a DeviceService, nothing is removed and the
            // selection stays.
            var service = Locator.Current.GetInstance(typeof(IDeviceService)) as DeviceService;
            if (service != null)
            {
                service.RemoveChild(selectedDevice);
                // The selection is cleared after removal, which disables the edit and remove
                // commands until another device is picked.
                SelectedDevice = null;
            }
        }
        #endregion
    }
}
