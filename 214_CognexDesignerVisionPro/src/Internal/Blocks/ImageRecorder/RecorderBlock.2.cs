/*
 * Defines a sequence block that saves an incoming image through a named image recorder to a local
 * folder, a remote recorder, or both. Saved properties mirror their values onto input pins, and
 * the RecorderTarget setter changes which directory inputs and file-path outputs the block
 * exposes. On execution, GetFilePath lets non-empty pin values override the stored format and
 * directories and builds a timestamped file name with the recorder's extension. As the target
 * requires, it also creates the local folder and checks the remote connection. ExecuteSequence
 * then passes the image and paths to the recorder service and publishes the computed paths on the
 * output pins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Scheduling;
using Cognex.Designer.VisionPro.Common.Recording;
using Cognex.Designer.VisionPro.Internal.ImageRecording;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro.QuickBuild.CorePlus;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    /// <summary>
    /// The block's inputs are Image, Folder, Directory and RemoteDirectory, and its outputs are
    /// Filepath, FilepathOut and FilepathOut from remote; which directory and path pins are present
    /// depends on RecorderTarget.
    /// </summary>
    [TypeName("ImageRecorder")]
    [TypeAlias("Cognex.Designer.Sequences.Internal.Blocks.RecorderBlock, Cognex.Designer.Sequences, Version=1.0.0.0, Culture=neutral, PublicKeyToken=8435c339e4fd2557")]
    [DisplayName(typeof(Resources), @"ImageRecorder")]
    [Category(typeof(Resources), @"DataStorage")]
    [Description(typeof(Resources), @"DataSaveBlockWhichEnablesTheUserToSaveImagesInto")]
    public sealed class RecorderBlock : Sequences.Block
    {
        /// <summary>
        /// Input pin named Folder that carries the file name format; FileFormat writes to it, and a
        /// non-empty value on it replaces _fileFormat when the block runs.
        /// </summary>
        private readonly Sequences.GenericPin<string> _fileFormatPin;
        /// <summary>
        /// Image input; its pin type follows the current recorder's RecordType, and a null value
        /// makes execution throw.
        /// </summary>
        private readonly Sequences.Pin _value;
        private readonly IEnvironmentPathConverter _pathConverter;
        /// <summary>
        /// Holds the address behind RemoteDevice, plus the connection state and the source handed
        /// to the recorder service.
        /// </summary>
        private readonly Reference<IRemoteRecorder> _remoteHost;
        private readonly IImageRecorderService _recorderService;
        private readonly Sequences.GenericPin<string> _remotedir;
        private readonly Sequences.GenericPin<string> _rootdir;
        private string _fileFormat;
        /// <summary>
        /// Created from _recorderName by SetImageRecorderType; it supplies the file extension and,
        /// when it supports it, receives DownscalePercent.
        /// </summary>
        private IImageRecorder _imageRecorder;
        /// <summary>
        /// Outputs: _filepath gets the timestamped relative file name, _localFilepath that name
        /// combined with the absolute root directory, and _remoteFilepath that name combined with
        /// the remote directory.
        /// </summary>
        private Sequences.Pin _filepath;
        private Sequences.Pin _localFilepath;
        private string _recorderName;
        private BlockRecordMode _recordMode;
        private string _remoteRoot;
        private string _rootDir;
        private RecorderBlockTarget _target;
        private Sequences.Pin _remoteFilepath;
        private int _downscalePercent;

        static readonly ILogger _Logger = LogManager.GetLogger(typeof(RecorderBlock));

        /// <summary>Initializes a new instance of the <see cref="RecorderBlock"/> class.</summary>
        /// <param name="pathConverter">The path converter.</param>
        /// <param name="recorderService">The recorder service.</param>
        public RecorderBlock(IEnvironmentPathConverter pathConverter, IImageRecorderService recorderService)
        {
            _remoteHost = new Reference<IRemoteRecorder>(null){ };
            _downscalePercent = ImageRecordingUtilities.DefaultDownscalePercent;
            _pathConverter = pathConverter;
            _recorderService = recorderService;
            // The pins must exist before the property setters below run, because FileFormat,
            // RemoteDirectory and RootDirectory write into their pins and SetImageRecorderType
            // reads _value.
            _fileFormatPin = CreateInputPin<string>(@"Folder");
            _value = CreateInputPin<object>(@"Image");
            _rootdir = CreateInputPin<string>(@"Directory");
            _remotedir = CreateInputPin<string>(@"RemoteDirectory");
            _filepath = CreateOutputPin<string>(@"Filepath");
            _localFilepath = CreateOutputPin<string>("FilepathOut");
            _remoteFilepath = CreateOutputPin<string>("FilepathOut from remote");
            FileFormat = "Image_%t";
            // Picks the first registered recorder, or null when the factory lists none; a null
            // name makes execution throw ArgumentNullException.
            RecorderName = ImageRecorderFactory.GetRecorderList().FirstOrDefault()?.Name;
            RecorderTarget = RecorderBlockTarget.Local;
            RecordMode = BlockRecordMode.Asynchronous;
            RemoteDevice = string.Empty;
            RemoteDirectory = string.Empty;
            // This value is non-empty, so the setter passes it through the path converter before
            // storing it.
            RootDirectory = "$(Application)";

            // RecorderTarget only calls UpdatePins when SetBackingField reports a change, which
            // the Local assignment may not do, so this explicit call makes the pin set match the
            // target.
            UpdatePins();
        }

        /// <summary>Gets or sets the file format. Value will be appended to the base filepath.</summary>
        [Cognex.Designer.Core.Saved]
        public string FileFormat
        {
            get
            {
                return _fileFormat;
            }

            set
            {
                // The field and the Folder pin are kept in step; GetFilePath may later copy a
                // different non-empty pin value back into the field.
                SetBackingField(ref _fileFormat, value);
                _fileFormatPin.Value = value;
            }
        }

        /// <summary>Gets the percentage used for downscaling if the IImageRecorder used supports downscaling</summary>
        [Cognex.Designer.Core.Saved]
        public int DownscalePercent
        {
            get { return _downscalePercent; }
            // Only stored here; it reaches the recorder in ExecuteSequence, and only when that
            // recorder implements IDownscaleImageRecorder.
            set { SetBackingField(ref _downscalePercent, value); }
        }


        /// <summary>Gets or sets the recorder name. Will instantiate the corresponding ImageRecorder.</summary>
        [Cognex.Designer.Core.Saved]
        public string RecorderName
        {
            get
            {
                return _recorderName;
            }

            set
            {
                // The recorder is recreated only when the name actually changes.
                if (SetBackingField(ref _recorderName, value))
                {
                    SetImageRecorderType();
                }
            }
        }

        /// <summary>Gets or sets the target where this recording should go</summary>
        [Cognex.Designer.Core.Saved]
        public RecorderBlockTarget RecorderTarget
        {
            get
            {
                return _target;
            }

            set
            {
                // Pins are added or removed only when the target actually changes.
                if (SetBackingField(ref _target, value))
                {
                    UpdatePins();
                }
            }
        }

        /// <summary>Gets or sets the record mode.</summary>
        [Cognex.Designer.Core.Saved]
        public BlockRecordMode RecordMode
        {
            get
            {
                return _recordMode;
            }

            set
            {
                SetBackingField(ref _recordMode, value);
            }
        }

        /// <summary>Gets or sets the address of the remote recorder device.</summary>
        [Cognex.Designer.Core.Saved]
        public string RemoteDevice
        {
            // The value lives on _remoteHost rather than in a field of this class, and GetFilePath
            // checks that host for a connection.
            get => _remoteHost.Address;
            set => _remoteHost.Address = value;
        }

        /// <summary>Gets or sets the remote directory.</summary>
        [Cognex.Designer.Core.Saved]
        public string RemoteDirectory
        {
            get
            {
                return _remoteRoot;
            }

            set
            {
                SetBackingField(ref _remoteRoot, value);
                _remotedir.Value = value;
            }
        }

        /// <summary>Gets or sets the root directory.</summary>
        [Cognex.Designer.Core.Saved]
        public string RootDirectory
        {
            get
            {
                return _rootDir;
            }

            set
            {
                // Null or empty values are stored without conversion.
                if (!string.IsNullOrEmpty(value))
                {
                    // Try to convert value if it is a file system path
                    value = _pathConverter.ConvertToFilePathWithEnviroment(value);
                }

                SetBackingField(ref _rootDir, value);
                _rootdir.Value = value;
            }
        }

        /// <summary>Executes this block</summary>
        protected override void ExecuteSequence()
        {
            string    filePath;
            string    combinedPath;
            string    remotePath;
            // Throws before anything is recorded if the recorder name or image is missing, the
            // local folder cannot be created, or a remote target is not connected.
            GetFilePath(out filePath, out combinedPath, out remotePath);

            var downScalingRecorder = _imageRecorder as IDownscaleImageRecorder;
            if (downScalingRecorder != null)
            {
                // Set on every run, so a DownscalePercent change applies to the next recording.
                downScalingRecorder.DownscalePercent = DownscalePercent;
            }

            // Enqueue on thread if not asynchronous
            if (RecordMode == BlockRecordMode.Asynchronous)
            {
                // Both branches pass the same recorder, target, image, local path, remote source
                // and remote path; RecordMode only selects RecordNow or Enqueue.
                _recorderService.RecordNow(_imageRecorder, RecorderTarget, _value.Value, combinedPath, _remoteHost.Source, remotePath);
            }
            else
            {
                _recorderService.Enqueue(_imageRecorder, RecorderTarget, _value.Value, combinedPath, _remoteHost.Source, remotePath);
            }

            // All three outputs are written whatever the target, including any that UpdatePins has
            // removed from Outputs.
            _filepath.Value = filePath;
            _localFilepath.Value = combinedPath;
            _remoteFilepath.Value = remotePath;
        }

        /// <summary>
        /// Replaces the recorder and, if its RecordType differs from the Image pin's type, retypes
        /// the pin and raises a pin-order notification. If the factory returns null, _imageRecorder
        /// becomes null and the pin keeps its old type.
        /// </summary>
        private void SetImageRecorderType()
        {
            // Recreate recorder
            _imageRecorder = ImageRecorderFactory.CreateImageRecorder(_recorderName);
            if (_imageRecorder == null)
            {
                return;
            }

            Type t = _imageRecorder.RecordType;
            // Retyping is skipped when either the recorder's type or the pin's type is null.
            if (t != null && _value?.Type != null)
            {
                if (_value.Type != _imageRecorder.RecordType)
                {
                    _value.Type = _imageRecorder.RecordType;
                    // Notify order has changed
                    Inputs.NotifyPinOrderChanged();
                }
            }
        }

        /// <summary>
        /// Produces three paths from one timestamp: the relative file name, the local absolute path
        /// and the remote path. Example: FileFormat Image_%t with an extension of .bmp and a root
        /// of C:\Data gives Image_&lt;time&gt;.bmp and C:\Data\Image_&lt;time&gt;.bmp.
        /// </summary>
        private void GetFilePath(out string filePath, out string combinedPath, out string remotePath)
        {
            if (RecorderName == null)
            {
                throw new ArgumentNullException(nameof(RecorderName));
            }

            if (_value.Value == null)
            {
                throw new ArgumentNullException(_value.Name);
            }

            // Remember values
            if (!string.IsNullOrEmpty(_fileFormatPin.Value))
            {
                // Non-empty pin values win and are written straight to the fields, bypassing the
                // setters, so RootDirectory's environment conversion and the pin write-back do not
                // run for them.
                _fileFormat = _fileFormatPin.Value;
            }

            if (!string.IsNullOrEmpty(_rootdir.Value))
            {
                _rootDir = _rootdir.Value;
            }

            if (!string.IsNullOrEmpty(_remotedir.Value))
            {
                _remoteRoot = _remotedir.Value;
            }

            // File extension is provided by the recorder
            DateTime now = DateTime.Now;
            // DateTime.Now is read once, so the local and remote names carry the same timestamp.
            filePath = ApplyFileTimestamp(FileFormat, now) + _imageRecorder.Extension;

            // Combine directories with the timestamped file name
            combinedPath = Path.Combine(_pathConverter.ConvertToAbsoluteFilePath(RootDirectory), filePath);
            // The remote directory is combined as-is, without path conversion; an empty
            // RemoteDirectory leaves just the file name.
            remotePath = Path.Combine(RemoteDirectory, filePath);

            // Create the directory locally if needed
            if (RecorderTarget == RecorderBlockTarget.Local || RecorderTarget == RecorderBlockTarget.LocalAndRemote)
            {
                // The parent of the combined path is created, not just the root, so directory
                // separators inside FileFormat yield subfolders that exist before recording. This
                // runs before the remote check, so a LocalAndRemote run can leave a new folder
                // behind when that check throws.
                var folder = Path.GetDirectoryName(combinedPath);
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (Exception ex)
                {
                    // The original exception is kept as the inner exception.
                    throw new Exception("RecorderBlock for Image acquisiton: Failed to create result recording directory.", ex);
                }
            }

            string remoteAdd;
            string stConnectionFailed = "Failed to connect to remote recorder: ";
            if (RecorderTarget == RecorderBlockTarget.Remote || RecorderTarget == RecorderBlockTarget.LocalAndRemote)
            {
                // Only the connection state is checked; no connection attempt is made here.
                if (!_remoteHost.IsConnected)
                {
                    if (string.IsNullOrEmpty(_remoteHost.Address) == false)
                    {
                        remoteAdd = _remoteHost.Address;
                    }
                    else
                    {
                        // Example: with an empty address the message reads Failed to connect to
                        // remote recorder: <Device not set>.
                        remoteAdd = "<Device not set>";
                    }

                    throw new ArgumentException(stConnectionFailed + remoteAdd + ".");
                }
            }
        }

        /// <summary>
        /// Each %t becomes {0}, and the timestamp is formatted with DateTime's default string
        /// conversion, so Image_%t yields Image_ followed by the date and time. Other braces in the
        /// format are read by string.Format, so a stray { or } throws FormatException, and a null
        /// format throws on Replace.
        /// </summary>
        private static string ApplyFileTimestamp(string format, DateTime timestamp)
        {
            return string.Format(format.Replace("%t", "{0}"), timestamp);
        }

        /// <summary>
        /// Matches the pins to RecorderTarget. Local keeps Directory, Filepath and FilepathOut;
        /// Remote keeps RemoteDirectory and FilepathOut from remote; LocalAndRemote keeps all of
        /// them. Every add is guarded by ContainsKey, so repeated calls never add a pin twice.
        /// </summary>
        private void UpdatePins()
        {
            var target = RecorderTarget;

            // Input pins
            switch (target)
            {
                case RecorderBlockTarget.LocalAndRemote:
                    // Inputs is cast to IDictionary to reach ContainsKey.
                    if (!((IDictionary<string, Sequences.Pin>)Inputs).ContainsKey(@"Directory"))
                    {
                        Inputs.Add(_rootdir.Name, _rootdir);
                    }

                    if (!((IDictionary<string, Sequences.Pin>)Inputs).ContainsKey(@"RemoteDirectory"))
                    {
                        Inputs.Add(_remotedir.Name, _remotedir);
                    }
                    break;

                case RecorderBlockTarget.Local:

                    // Remove remote entries
                    if (((IDictionary<string, Sequences.Pin>)Inputs).ContainsKey(@"RemoteDirectory"))
                    {
                        Inputs.Remove(@"RemoteDirectory");
                    }

                    if (!((IDictionary<string, Sequences.Pin>)Inputs).ContainsKey(@"Directory"))
                    {
                        Inputs.Add(_rootdir.Name, _rootdir);
                    }
                    break;

                case RecorderBlockTarget.Remote:

                    // Remove local entries
                    if (((IDictionary<string, Sequences.Pin>)Inputs).ContainsKey(@"Directory"))
                    {
                        Inputs.Remove(@"Directory");
                    }

                    if (!((IDictionary<string, Sequences.Pin>)Inputs).ContainsKey(@"RemoteDirectory"))
                    {
                        Inputs.Add(_remotedir.Name, _remotedir);
                    }
                    break;

                default:
                    // Any value outside the three targets throws here, before the outputs are
                    // touched.
                    throw new ArgumentOutOfRangeException(nameof(RecorderTarget));
            }

            // Output pins
            target = RecorderTarget;
            switch (target)
            {
                case RecorderBlockTarget.Remote:

                    // Remove local entries
                    if (((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(@"Filepath"))
                    {
                        Outputs.Remove(@"Filepath");
                    }

                    if (((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(_localFilepath.Name))
                    {
                        Outputs.Remove(_localFilepath.Name);
                    }

                    if (!((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(@"FilepathOut from remote"))
                    {
                        Outputs.Add(_remoteFilepath.Name, _remoteFilepath);
                    }
                    // Each output case returns, so the method ends once the outputs match the
                    // target.
                    return;

                case RecorderBlockTarget.LocalAndRemote:
                    if (!((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(@"Filepath"))
                    {
                        Outputs.Add(_filepath.Name, _filepath);
                    }

                    if (!((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(@"FilepathOut from remote"))
                    {
                        Outputs.Add(_remoteFilepath.Name, _remoteFilepath);
                    }

                    if (!((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(_localFilepath.Name))
                    {
                        Outputs.Add(_localFilepath.Name, _localFilepath);
                    }
                    return;

                case RecorderBlockTarget.Local:

                    // Remove remote entries
                    if (((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(@"FilepathOut from remote"))
                    {
                        Outputs.Remove(@"FilepathOut from remote");
                    }

                    if (!((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(@"Filepath"))
                    {
                        Outputs.Add(_filepath.Name, _filepath);
                    }

                    if (!((IDictionary<string, Sequences.Pin>)Outputs).ContainsKey(_localFilepath.Name))
                    {
                        Outputs.Add(_localFilepath.Name, _localFilepath);
                    }
                    return;

                default:
                    throw new ArgumentOutOfRangeException(nameof(RecorderTarget));
            }
        }
    }
}
