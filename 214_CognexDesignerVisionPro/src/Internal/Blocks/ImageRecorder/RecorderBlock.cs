/*
 * Saves an incoming image through a selected image recorder to a local folder, a connected remote
 * device, or both. Saved properties hold the format, directories, target and mode. Setting
 * RecorderName rebuilds the recorder and may retype the image input, and setting RecorderTarget
 * adds or removes the directory inputs and path outputs. On execution, GetPaths lets non-empty
 * input pin values override the stored settings, builds a dated file name, creates the local
 * folder and checks the remote connection. ExecuteSequence then records immediately or queues
 * through the recorder service and publishes the paths.
 */
using System;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.VisionPro.Internal.ImageRecording;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

[Description(typeof(Resources), "DataSaveBlockWhichEnablesTheUserToSaveImagesInto")]
[DisplayName(typeof(Resources), "ImageRecorder")]
[Category(typeof(Resources), "DataStorage")]
[TypeAlias(new string[] { "Cognex.Designer.Sequences.Internal.Blocks.RecorderBlock, Cognex.Designer.Sequences, Version=1.0.0.0, Culture=neutral, PublicKeyToken=8435c339e4fd2557" })]
[TypeName("ImageRecorder")]
public sealed class RecorderBlock : Block
{
	private static readonly ILogger _logger;

	// Input pin mirrored by the FileFormat setter; a non-empty value on it replaces _fileFormat at
	// execution time.
	private readonly GenericPin<string> _fileFormatPin;

	private readonly Pin _imagePin;

	private readonly IEnvironmentPathConverter _pathConverter;

	// Holds the remote device address and connection state; its Source is what the recorder
	// service receives for remote saves.
	private readonly Reference<IRemoteRecorder> _remoteRecorder;

	private readonly IImageRecorderService _recorderService;

	private readonly GenericPin<string> _remoteDirectoryPin;

	private readonly GenericPin<string> _rootDirectoryPin;

	private string _fileFormat;

	private IImageRecorder _recorder;

	private Pin _fileNamePin;

	// Although registered under the name SaveImageErrorPin, this pin receives the full local file
	// path in ExecuteSequence.
	private Pin _localPathPin;

	private string _recorderName;

	private BlockRecordMode _recordMode;

	private string _remoteDirectory;

	private string _rootDirectory;

	private RecorderBlockTarget _recorderTarget;

	private Pin _outputPin;

	// Applied only when the recorder implements IDownscaleImageRecorder.
	private int _downscalePercent;

	[Saved]
	public string FileFormat
	{
		get
		{
			return _fileFormat;
		}
		set
		{
			SetBackingField(ref _fileFormat, value, "FileFormat");
			_fileFormatPin.Value = value;
		}
	}

	[Saved]
	public int DownscalePercent
	{
		get
		{
			return _downscalePercent;
		}
		set
		{
			SetBackingField(ref _downscalePercent, value, "DownscalePercent");
		}
	}

	[Saved]
	public string RecorderName
	{
		get
		{
			return _recorderName;
		}
		set
		{
			// The recorder is rebuilt only when SetBackingField reports a change.
			if (SetBackingField(ref _recorderName, value, "RecorderName"))
			{
				UpdateRecorder();
			}
		}
	}

	[Saved]
	public RecorderBlockTarget RecorderTarget
	{
		get
		{
			return _recorderTarget;
		}
		set
		{
			// Pins are reshaped only when SetBackingField reports a change; the constructor calls
			// UpdatePins itself for the initial layout.
			if (SetBackingField(ref _recorderTarget, value, "RecorderTarget"))
			{
				UpdatePins();
			}
		}
	}

	[Saved]
	public BlockRecordMode RecordMode
	{
		get
		{
			return _recordMode;
		}
		set
		{
			SetBackingField(ref _recordMode, value, "RecordMode");
		}
	}

	[Saved]
	public string RemoteDevice
	{
		get
		{
			return _remoteRecorder.Address;
		}
		set
		{
			// Stored on the remote reference itself, so no property change is raised through
			// SetBackingField here.
			_remoteRecorder.Address = value;
		}
	}

	[Saved]
	public string RemoteDirectory
	{
		get
		{
			return _remoteDirectory;
		}
		set
		{
			SetBackingField(ref _remoteDirectory, value, "RemoteDirectory");
			_remoteDirectoryPin.Value = value;
		}
	}

	[Saved]
	public string RootDirectory
	{
		get
		{
			return _rootDirectory;
		}
		set
		{
			// Null or empty values skip environment conversion and are stored as given.
			if (!string.IsNullOrEmpty(value))
			{
				value = _pathConverter.ConvertToFilePathWithEnviroment(value);
			}
			SetBackingField(ref _rootDirectory, value, "RootDirectory");
			_rootDirectoryPin.Value = value;
		}
	}

	// Pins are created before any property is assigned because the FileFormat, RootDirectory and
	// RemoteDirectory setters write to them. UpdatePins is called at the end so the pin layout
	// matches the target even if the RecorderTarget setter saw no change.
	public RecorderBlock(IEnvironmentPathConverter pathConverter, IImageRecorderService recorderService)
	{
		_remoteRecorder = new Reference<IRemoteRecorder>(null);
		_downscalePercent = ImageRecordingUtilities.DefaultDownscalePercent;
		_pathConverter = pathConverter;
		_recorderService = recorderService;
		_fileFormatPin = CreateInputPin<string>("FileFormat");
		_imagePin = CreateInputPin<object>("ImageToSavePin");
		_rootDirectoryPin = CreateInputPin<string>("RootDirectory");
		_remoteDirectoryPin = CreateInputPin<string>("RemoteDirectory");
		_fileNamePin = CreateOutputPin<string>("ResultPathPin");
		_localPathPin = CreateOutputPin<string>("SaveImageErrorPin");
		_outputPin = CreateOutputPin<string>("OutputPathPin");
		FileFormat = Resources.Bmp;
		// Null when the factory lists no recorders, which makes GetPaths throw on execution.
		RecorderName = ImageRecorderFactory.GetRecorderList().FirstOrDefault()?.Name;
		RecorderTarget = RecorderBlockTarget.Local;
		RecordMode = BlockRecordMode.Asynchronous;
		RemoteDevice = string.Empty;
		RemoteDirectory = string.Empty;
		RootDirectory = Resources.Desktop;
		UpdatePins();
	}

	// Resolves the file name, local path and remote path for one save and checks the preconditions
	// for the chosen target. Throws if no recorder name or image is set, if the local folder
	// cannot be created, or if a remote target is chosen while the device is disconnected.
	private void GetPaths(out string fileName, out string localPath, out string remotePath)
	{
		if (RecorderName == null)
		{
			throw new ArgumentNullException("RecorderName");
		}
		if (_imagePin.Value == null)
		{
			throw new ArgumentNullException(_imagePin.Name);
		}
		// Pin overrides write the backing fields directly, so they raise no change notification
		// and persist into the saved properties.
		if (!string.IsNullOrEmpty(_fileFormatPin.Value))
		{
			_fileFormat = _fileFormatPin.Value;
		}
		if (!string.IsNullOrEmpty(_rootDirectoryPin.Value))
		{
			_rootDirectory = _rootDirectoryPin.Value;
		}
		if (!string.IsNullOrEmpty(_remoteDirectoryPin.Value))
		{
			_remoteDirectory = _remoteDirectoryPin.Value;
		}
		DateTime now = DateTime.Now;
		fileName = FormatFileName(FileFormat, now) + _recorder.Extension;
		// The root directory is made absolute before combining; the remote path is combined as
		// given.
		localPath = Path.Combine(_pathConverter.ConvertToAbsoluteFilePath(RootDirectory), fileName);
		remotePath = Path.Combine(RemoteDirectory, fileName);
		if (RecorderTarget == RecorderBlockTarget.Local || RecorderTarget == RecorderBlockTarget.LocalAndRemote)
		{
			try
			{
				// CreateDirectory succeeds when the folder already exists. For LocalAndRemote, the
				// folder is created before the remote connection check below can throw.
				Directory.CreateDirectory(Path.GetDirectoryName(localPath));
			}
			catch (Exception innerException)
			{
				throw new Exception("Unable to create the directory for the image file.", innerException);
			}
		}
		if ((RecorderTarget == RecorderBlockTarget.Remote || RecorderTarget == RecorderBlockTarget.LocalAndRemote) && !_remoteRecorder.IsConnected)
		{
			string source = "<empty>";
			if (!string.IsNullOrEmpty(_remoteRecorder.Address))
			{
				source = _remoteRecorder.Address;
			}
			throw new ArgumentException("The device " + source + " must be connected to save images to remote");
		}
	}

	protected override void ExecuteSequence()
	{
		GetPaths(out var fileName, out var localPath, out var remotePath);
		// Assigned on every run so a DownscalePercent change since the last execution takes
		// effect.
		if (_recorder is IDownscaleImageRecorder downscaleRecorder)
		{
			downscaleRecorder.DownscalePercent = DownscalePercent;
		}
		if (RecordMode == BlockRecordMode.Synchronous)
		{
			_recorderService.RecordNow(_recorder, RecorderTarget, _imagePin.Value, localPath, _remoteRecorder.Source, remotePath);
		}
		else
		{
			_recorderService.Enqueue(_recorder, RecorderTarget, _imagePin.Value, localPath, _remoteRecorder.Source, remotePath);
		}
		// The output pins are set only after the record or enqueue call returns. ResultPathPin
		// receives the file name, and OutputPathPin the combined remote path.
		_fileNamePin.Value = fileName;
		_localPathPin.Value = localPath;
		_outputPin.Value = remotePath;
	}

	// Creates the recorder named by _recorderName and matches the image input pin type to the
	// recorder's RecordType. If the recorder is null or has no RecordType, the pin is left as is.
	private void UpdateRecorder()
	{
		_recorder = (IImageRecorder)ImageRecorderFactory.CreateImageRecorder(_recorderName);
		if (_recorder?.RecordType != null)
		{
			System.Type type = _imagePin?.Type;
			// Returns when the pin has no type or already has the recorder's type; otherwise
			// retypes it and notifies the inputs collection.
			if (!(type != null) || !(_imagePin.Type != _recorder.RecordType))
			{
				return;
			}
			_imagePin.Type = _recorder.RecordType;
			Inputs.NotifyPinOrderChanged();
		}
	}

	// For example, the format "Image_$date$" becomes "Image_{0:yyyy-MM-dd}", and the time's year,
	// month and day fill the placeholder. Any other braces in the format are also read by
	// string.Format, so an unmatched brace throws a FormatException.
	private static string FormatFileName(string format, DateTime time)
	{
		return string.Format(format.Replace("$date$", "{0:yyyy-MM-dd}"), time);
	}

	// Inputs and outputs are set in two passes. RootDirectory and the file name and local path
	// outputs exist for Local and LocalAndRemote. RemoteDirectory and OutputPathPin exist for
	// Remote and LocalAndRemote. The ContainsKey guards make repeated calls harmless, and an
	// unknown target throws.
	private void UpdatePins()
	{
		switch (RecorderTarget)
		{
		case RecorderBlockTarget.Local:
			if (Inputs.ContainsKey("RemoteDirectory"))
			{
				Inputs.Remove("RemoteDirectory");
			}
			if (!Inputs.ContainsKey("RootDirectory"))
			{
				Inputs.Add(_rootDirectoryPin.Name, _rootDirectoryPin);
			}
			break;
		case RecorderBlockTarget.Remote:
			if (Inputs.ContainsKey("RootDirectory"))
			{
				Inputs.Remove("RootDirectory");
			}
			if (!Inputs.ContainsKey("RemoteDirectory"))
			{
				Inputs.Add(_remoteDirectoryPin.Name, _remoteDirectoryPin);
			}
			break;
		case RecorderBlockTarget.LocalAndRemote:
			if (!Inputs.ContainsKey("RootDirectory"))
			{
				Inputs.Add(_rootDirectoryPin.Name, _rootDirectoryPin);
			}
			if (!Inputs.ContainsKey("RemoteDirectory"))
			{
				Inputs.Add(_remoteDirectoryPin.Name, _remoteDirectoryPin);
			}
			break;
		default:
			throw new ArgumentOutOfRangeException("RecorderTarget");
		}
		switch (RecorderTarget)
		{
		case RecorderBlockTarget.Local:
			if (Outputs.ContainsKey("OutputPathPin"))
			{
				Outputs.Remove("OutputPathPin");
			}
			if (!Outputs.ContainsKey("ResultPathPin"))
			{
				Outputs.Add(_fileNamePin.Name, _fileNamePin);
			}
			if (!Outputs.ContainsKey(_localPathPin.Name))
			{
				Outputs.Add(_localPathPin.Name, _localPathPin);
			}
			break;
		case RecorderBlockTarget.Remote:
			if (Outputs.ContainsKey("ResultPathPin"))
			{
				Outputs.Remove("ResultPathPin");
			}
			if (Outputs.ContainsKey(_localPathPin.Name))
			{
				Outputs.Remove(_localPathPin.Name);
			}
			if (!Outputs.ContainsKey("OutputPathPin"))
			{
				Outputs.Add(_outputPin.Name, _outputPin);
			}
			break;
		case RecorderBlockTarget.LocalAndRemote:
			if (!Outputs.ContainsKey("ResultPathPin"))
			{
				Outputs.Add(_fileNamePin.Name, _fileNamePin);
			}
			if (!Outputs.ContainsKey("OutputPathPin"))
			{
				Outputs.Add(_outputPin.Name, _outputPin);
			}
			if (!Outputs.ContainsKey(_localPathPin.Name))
			{
				Outputs.Add(_localPathPin.Name, _localPathPin);
			}
			break;
		default:
			throw new ArgumentOutOfRangeException("RecorderTarget");
		}
	}

	// Creates the logger once per type.
	static RecorderBlock()
	{
		_logger = LogManager.GetLogger(typeof(RecorderBlock));
	}
}
