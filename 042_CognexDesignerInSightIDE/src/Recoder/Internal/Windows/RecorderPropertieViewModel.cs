using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

using Cognex.Designer.InSight.Devices.ImageUpload;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.InSight.Recoder;
using Cognex.Designer.UI.Utils;
using System.IO;

namespace Cognex.Designer.InSight.IDE.Recoder.Internal.Windows
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

	/// <summary>
	///     A view model for the recorder properties window.
	/// </summary>
	public class RecorderPropertieViewModel : ViewModelBase
	{
		private string _fileFormat;
		private BlockRecordMode _recordMode;
		private RecorderBlockImageResolution _resolution;
		private RecorderBlockTarget _recoderTarget;
		private RecorderType _recoderType;
		private string _rootDirectory;
		private string _remoteDirectory;

		/// <summary>
		/// Starts as an empty array so bindings and enumeration work before any device list is
		/// supplied through the constructor or setter.
		/// </summary>
		private IEnumerable<FtpDevice> _remoteDevices = new FtpDevice[] { };
		private FtpDevice _selectedDevice;
		private ICommand _acceptCommand;
		private bool _localOverwrite;
		private ICommand _browseDirectoryCommand;

		/// <summary>
		///     Initializes a new instance of the RecorderPropertieViewModel class.
		/// </summary>
		public RecorderPropertieViewModel()
		{
		}

		/// <summary>
		///     Initializes a new instance of the RecorderPropertieViewModel class.
		/// </summary>
		/// <param name="remoteDevices">remote device list</param>
		public RecorderPropertieViewModel(IEnumerable<FtpDevice> remoteDevices)
		{
			RemoteDevices = remoteDevices;
		}

		#region Properties

		/// <summary>
		///     Gets the command for accepting the dialog.
		/// </summary>
		public ICommand AcceptCommand
		{
			// Created on first access and then reused, so bindings always see the same command
			// instance.
			get { return _acceptCommand ?? (_acceptCommand = new RelayCommand(OnAcceptExecuted)); }
		}

		public ICommand BrowseDirectoryCommand
		{
			get { return _browseDirectoryCommand ?? (_browseDirectoryCommand = new RelayCommand(OnBrowseDirectoryExecuted)); }
		}

		/// <summary>
		///     Gets or sets the remote device list.
		/// </summary>
		public IEnumerable<FtpDevice> RemoteDevices
		{
			get { return _remoteDevices; }
			set
			{
				_remoteDevices = value;
				OnPropertyChanged("RemoteDevices");
			}
		}

		/// <summary>
		///     Gets or sets the file format.
		/// </summary>
		public string FileFormat
		{
			get { return _fileFormat; }
			set
			{
				_fileFormat = value;
				OnPropertyChanged("FileFormat");
			}
		}

		public BlockRecordMode RecordMode
		{
			get { return _recordMode; }
			set
			{
				_recordMode = value;
				OnPropertyChanged("RecordMode");
			}
		}

		public RecorderBlockImageResolution Resolution
		{
			get { return _resolution; }
			set
			{
				_resolution = value;
				this.OnPropertyChanged("Resolution");
			}
		}

		public RecorderBlockTarget RecorderTarget
		{
			get { return _recoderTarget; }
			set
			{
				// The two enabled flags derive from the target, so they are raised together with
				// it to keep the local and remote sections of the view in step.
				_recoderTarget = value;
				this.OnPropertyChanged("RecorderTarget");
				this.OnPropertyChanged("LocalSettingIsEnabled");
				this.OnPropertyChanged("RemoteSettingIsEnabled");
			}
		}

		public bool LocalSettingIsEnabled
		{
			get
			{
				// LocalAndRemote enables both sections; any other value enables neither.
				return this.RecorderTarget == RecorderBlockTarget.Local || this.RecorderTarget == RecorderBlockTarget.LocalAndRemote;
			}
		}

		public bool RemoteSettingIsEnabled
		{
			get
			{
				return this.RecorderTarget == RecorderBlockTarget.Remote || this.RecorderTarget == RecorderBlockTarget.LocalAndRemote;
			}
		}

		public RecorderType RecorderType
		{
			get { return _recoderType; }
			set
			{
				_recoderType = value;
				this.OnPropertyChanged("RecorderType");
			}
		}

		/// <summary>
		///     Gets or sets the root directory.
		/// </summary>
		public string RootDirectory
		{
			get { return _rootDirectory; }
			set
			{
				_rootDirectory = value;
				this.OnPropertyChanged("RootDirectory");
			}
		}

		/// <summary>
		///     remote directory.
		/// </summary>
		public string RemoteDirectory
		{
			get { return _remoteDirectory; }
			set
			{
				_remoteDirectory = value;
				this.OnPropertyChanged("RemoteDirectory");
			}
		}

		/// <summary>
		///     Gets or sets the selected device.
		/// </summary>
		public FtpDevice SelectedDevice
		{
			get { return _selectedDevice; }
			set
			{
				_selectedDevice = value;
				this.OnPropertyChanged("SelectedDevice");
			}
		}

		/// <summary>
		///     Local overwrite option
		/// </summary>
		public bool LocalOverwrite
		{
			get { return _localOverwrite; }
			set
			{
				_localOverwrite = value;
				this.OnPropertyChanged("LocalOverwrite");
			}
		}

		#endregion

		/// <summary>
		///     Validates the root directory and the file name part of the file format.
		/// </summary>
		private void OnAcceptExecuted(object obj)
		{
			string comment;
			string message;

			// An empty or null root directory skips folder validation entirely; only a non-empty
			// path is checked, and a failure stops before the file name is examined.
			if (!string.IsNullOrEmpty(RootDirectory) && !ValidationHelper.ValidateFolderPath(RootDirectory, out comment, false))
			{
				MessageBoxHelper.ShowError(comment, Resources.ValidationFailed);
				return;
			}

			string fileName = FileFormat;
			// FileFormat may carry a relative folder prefix; only the part after the last
			// separator is validated as a file name. For "day1\img_{0}" the checked name is
			// "img_{0}". A null FileFormat throws here.
			if (FileFormat.Contains(Path.DirectorySeparatorChar.ToString()))
			{
				fileName = FileFormat.Substring(FileFormat.LastIndexOf(Path.DirectorySeparatorChar) + 1);
			}

			// Validation failure shows the message and returns; success returns too, so the
			// dialog's close and result are handled outside this method.
			if (!ValidationHelper.ValidateFilename(fileName, out message))
			{
				MessageBoxHelper.ShowError(message, Resources.ValidationFailed);
				return;
			}
		}

		/// <summary>
		/// Browses for the root directory.
		/// </summary>
		private void OnBrowseDirectoryExecuted(object obj)
		{
			var browser = new RemoteFolderBrowserDialog
			{
				WindowStartupLocation = WindowStartupLocation.CenterOwner
			};
			// The dialog result is a nullable bool; Convert.ToBoolean maps null (closed without a
			// choice) to false, leaving RootDirectory unchanged.
			if (Convert.ToBoolean(WindowManager.ShowCenteredDialog(browser)))
			{
				// Setting through the property raises the change notification so the bound text
				// updates.
				RootDirectory = browser.SelectedPath;
			}
		}
	}
}
