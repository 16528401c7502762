using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Microsoft.WindowsAPICodePack.Dialogs;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    /// <summary>
    /// View model for recorder properties window.
    /// </summary>
    public class RecorderPropertiesViewModel : ViewModelBase
    {
        private static readonly ILogger Logger =
            LogManager.GetLogger(typeof(RecorderPropertiesViewModel));

        private readonly IEnvironmentPathConverter pathConverter;

        #region private fields

        private ICommand acceptCommand;
        private ICommand browseDirectoryCommand;
        private string fileFormat;
        private RecorderBlockTarget recorderTarget;
        private IEnumerable<DataSerializerType> recorderTypes;
        private BlockRecordMode recordMode;
        private IEnumerable<IRemoteRecorder> remoteDevices;
        private string remoteDirectory;
        private string rootDirectory;
        private DataSerializerType selectedRecorderType;
        private IRemoteRecorder selectedRemoteDevice;
        private int downscalePercent;
        #endregion

        #region properties

        /// <summary>
        /// Gets the command to be invoked when the Accept button is pressed.
        /// </summary>
        public ICommand AcceptCommand => acceptCommand ?? (acceptCommand = new RelayCommand(obj => Accept()));

        /// <summary>
        /// Gets the command to browse diskspace for selecting root directory or file.
        /// </summary>
        public ICommand BrowseDirectoryCommand =>
            browseDirectoryCommand ??
            (browseDirectoryCommand = new RelayCommand(obj => BrowseDirectory()));

        /// <summary>
        /// Gets/Sets the file format of the image record directory.
        /// </summary>
        public string FileFormat
        {
            get => fileFormat;
            set
            {
                fileFormat = value;
                OnPropertyChanged(nameof(FileFormat));
            }
        }

        /// <summary>
        /// Gets/Sets the downscale percentage of recorded images.
        /// </summary>
        public int DownscalePercent
        {
            get => downscalePercent;
            set
            {
                downscalePercent = value;
                OnPropertyChanged(nameof(DownscalePercent));
            }
        }

        /// <summary>
        /// Gets the boolean value indicating whether or not the downscaling settings are enabled.
        /// This depends on the selected recorder's support for downscaling.
        /// </summary>
        public bool DownscaleIsEnabled => SelectedRecorderType.IsDownscaleSupported;


        /// <summary>
        /// Gets the boolean value indicating whether or not the user can select the local target.
        /// </summary>
        /// <value>
        /// <c>true</c> if [local setting is enable]; otherwise, <c>false</c>.
        /// </value>
        public bool LocalSettingIsEnabled => RecorderTarget == RecorderBlockTarget.Local ||
                                            RecorderTarget == RecorderBlockTarget.Both;

        /// <summary>
        /// Gets/Sets the target of the Image Recorder.
        /// </summary>
        public RecorderBlockTarget RecorderTarget
        {
            get => recorderTarget;
            set
            {
                recorderTarget = value;
                // Remote and Both offer only recorders that support remote recording; Local offers
                // the full list.
                if (recorderTarget == RecorderBlockTarget.Remote || recorderTarget == RecorderBlockTarget.Both)
                {
                    RecorderTypes = ImageRecorderFactory.GetRecorderList().Where(o => o.IsRemoteRecordSupported);
                }
                else
                    RecorderTypes = ImageRecorderFactory.GetRecorderList();
                // The target decides which settings groups and downscaling are enabled, so the
                // dependent properties are raised again here.
                OnPropertyChanged(nameof(RecorderTarget));
                OnPropertyChanged(nameof(RootDirectory));
                OnPropertyChanged(nameof(LocalSettingIsEnabled));
                OnPropertyChanged(nameof(RemoteSettingIsEnabled));
                OnPropertyChanged(nameof(DownscaleIsEnabled));
            }
        }

        /// <summary>
        /// Gets/Sets the a list of recorder types.
        /// </summary>
        public IEnumerable<DataSerializerType> RecorderTypes
        {
            get => recorderTypes;
            set
            {
                recorderTypes = value;
                OnPropertyChanged(nameof(RecorderTypes));
                // A new list selects its first entry when nothing is selected yet or when it no
                // longer contains the selection. First() throws if the list is empty.
                if (SelectedRecorderType == null || !RecorderTypes.Contains(SelectedRecorderType))
                    SelectedRecorderType = RecorderTypes.First();
            }
        }

        /// <summary>
        /// Gets/Sets the image recorder record mode.
        /// </summary>
        public BlockRecordMode RecordMode
        {
            get => recordMode;
            set
            {
                recordMode = value;
                OnPropertyChanged(nameof(RecordMode));
            }
        }

        /// <summary>
        /// Gets/Sets the list of remote devices.
        /// </summary>
        public IEnumerable<IRemoteRecorder> RemoteDevices
        {
            get => remoteDevices;
            set
            {
                remoteDevices = value;
                OnPropertyChanged(nameof(RemoteDevices));
                // FirstOrDefault leaves the selection null when the device list is empty.
                if (SelectedRemoteDevice == null)
                    SelectedRemoteDevice = RemoteDevices.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets/Sets the image record remote directory.
        /// </summary>
        public string RemoteDirectory
        {
            get => remoteDirectory;
            set
            {
                remoteDirectory = value;
                OnPropertyChanged(nameof(RemoteDirectory));
            }
        }

        /// <summary>
        /// Gets the boolean value indicating whether or not the user can select the remote target.
        /// </summary>
        /// <value>
        /// <c>true</c> if [remote setting is enable]; otherwise, <c>false</c>.
        /// </value>
        public bool RemoteSettingIsEnabled => RecorderTarget == RecorderBlockTarget.Remote ||
                                            RecorderTarget == RecorderBlockTarget.Both;

        /// <summary>
        /// Gets/Sets the image record local directory.
        /// </summary>
        public string RootDirectory
        {
            get => rootDirectory;
            set
            {
                rootDirectory = value;
                OnPropertyChanged(nameof(RootDirectory));
            }
        }

        /// <summary>
        /// Gets/Sets the selected recorder type.
        /// </summary>
        public DataSerializerType SelectedRecorderType
        {
            get => selectedRecorderType;
            set
            {
                selectedRecorderType = value;
                OnPropertyChanged(nameof(SelectedRecorderType));
                // DownscaleIsEnabled is read from the selected recorder type, so it is raised with
                // every change of selection.
                OnPropertyChanged(nameof(DownscaleIsEnabled));
            }
        }

        /// <summary>
        /// Gets/Sets the selected remote device item.
        /// </summary>
        public IRemoteRecorder SelectedRemoteDevice
        {
            get => selectedRemoteDevice;
            set
            {
                selectedRemoteDevice = value;
                OnPropertyChanged(nameof(SelectedRemoteDevice));
            }
        }

        #endregion

        #region protected members

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Only FileFormat and RootDirectory have their own checks here. Every other property
            // falls through to the base rules.
            switch (propertyName)
            {
                case nameof(FileFormat):
                    return ValidateFileFormat(out errorMessage);
                case nameof(RootDirectory):
                    return ValidateRootDirectory(out errorMessage);
                default:
                    return base.ValidateProperty(propertyName, out errorMessage);
            }
        }
        #endregion

        // private member functions

        #region private members

        private void Accept()
        {
            // Error gathers the current validation messages. Any non-empty text is shown to the
            // user as a failure.
            var error = Error;
            if (!string.IsNullOrEmpty(error))
                MessageBoxHelper.ShowError(error, Properties.Resources.ValidationFailed);
        }

        /// <summary>
        /// Prompts to browse directory and overrides the local image record directory with the selected value.
        /// </summary>
        private void BrowseDirectory()
        {
            var converter = Locator.Current.GetInstance<IEnvironmentPathConverter>(null);
            // A null RootDirectory is passed as an empty string so the converter always receives a
            // value before the dialog opens.
            string currentDir = converter.ConvertToAbsoluteFilePath(RootDirectory ?? "");
            var dlg = new CommonOpenFileDialog {IsFolderPicker = true};
            dlg.InitialDirectory = currentDir;
            if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
            {
                RootDirectory = dlg.FileName;
            }
        }

        private bool ValidateRootDirectory(out string error)
        {
            // Null fails at once. An empty string goes on to the path check below.
            if (RootDirectory == null)
            {
                error = Properties.Resources.ValidPathExpected;
                return false;
            }

            // The stored directory may hold an environment-relative form, so it is made absolute
            // before it is checked or created.
            var path = pathConverter.ConvertToAbsoluteFilePath(RootDirectory);
            if (!ValidationHelper.ValidateUriPath(path, out error, false))
            {
                error = Resources.DirectoryNotFoundRecorder + error;
                return false;
            }

            // Validation creates a missing directory as a side effect. A well-formed path that
            // cannot be created still fails, with the exception message added to the error.
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception ex)
                {
                    Logger.DebugException("Failed to create new directory.", ex);
                    error = string.Format(Resources.FailedToCreateDirectory0, ex.Message);
                    error = Resources.DirectoryNotFoundRecorder + error;
                    return false;
                }
            }
            return true;
        }

        private bool ValidateFileFormat(out string error)
        {
            string filename;
            // Only the text after the last separator is checked as a file name. For example,
            // "run\image" checks "image", and the folder part is not validated here.
            if (FileFormat != null && FileFormat.Contains(Path.DirectorySeparatorChar.ToString()))
                filename = FileFormat.Substring(FileFormat.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            else if (FileFormat != null)
                filename = FileFormat;
            else
            {
                // A null format is rejected. An empty string goes on to file name validation.
                error = Resources.FormatNotEmptyRecorderError;
                return false;
            }

            if (!ValidationHelper.ValidateFilename(filename, out error))
            {
                error = Resources.NamingFormatRecorderError + error;
                return false;
            }

            return true;
        }
        #endregion
    }
}
