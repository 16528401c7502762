namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Windows.Input;
  using Cognex.Designer.Core;
  using Cognex.Designer.UI.Utils;
  using Cognex.Designer.VisionPro.Devices.FTP;
  using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
  using Cognex.Designer.VisionPro.Internal.ImageRecording;
  using Cognex.Diagnostics.Logging;
  using Cognex.ServiceLocator;
  using Microsoft.WindowsAPICodePack.Dialogs;
  using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;

  /// <summary>
  /// Represents the view model for saving or recording result images to a file.
  /// </summary>
  public class RecorderPropertiesViewModel : ViewModelBase
  {
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(RecorderPropertiesViewModel));
    private readonly IEnvironmentPathConverter envConverter;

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
    private int downscalePercent = ImageRecordingUtilities.DefaultDownscalePercent;

    /// <summary>
    /// Initializes a new instance of the <see cref="RecorderPropertiesViewModel"/> class.
    /// </summary>
    /// <param name="pathConverter">Used to convert paths stored relative to the project directory to and from absolute paths.</param>
    public RecorderPropertiesViewModel(IEnvironmentPathConverter pathConverter)
    {
      this.envConverter = pathConverter;
      // Empty rather than null so bindings and FirstOrDefault work before a device list arrives.
      // Assigning the field skips the default-device pick.
      this.remoteDevices = new FtpClientDevice[0];
      // Goes through the property so the first recorder type becomes selected, because
      // DownscaleIsEnabled reads SelectedRecorderType and needs it non-null.
      this.RecorderTypes = ImageRecorderFactory.GetRecorderList();
    }

    #region ICommands
    /// <summary>
    /// Gets the command that accepts and confirms the currently entered properties.
    /// </summary>
    public ICommand AcceptCommand
    {
      get
      {
        if (this.acceptCommand == null)
        {
          this.acceptCommand = new RelayCommand(arg => this.AcceptProperties());
        }

        return this.acceptCommand;
      }
    }

    /// <summary>
    /// Gets the command to open a dialog to browse to a directory.
    /// </summary>
    public ICommand BrowseDirectoryCommand
    {
      get
      {
        if (this.browseDirectoryCommand == null)
        {
          this.browseDirectoryCommand = new RelayCommand(arg => this.BrowseForDirectory());
        }

        return this.browseDirectoryCommand;
      }
    }
    #endregion ICommands

    #region Data-bound properties

    /// <summary>
    /// Gets or sets the path format of the file.
    /// </summary>
    public string FileFormat
    {
      get
      {
        return this.fileFormat;
      }

      set
      {
        this.fileFormat = value;
        this.OnPropertyChanged(nameof(FileFormat));
      }
    }

    public int DownscalePercent
    {
      get
      {
        return this.downscalePercent;
      }

      set
      {
        this.downscalePercent = value;
        this.OnPropertyChanged(nameof(this.DownscalePercent));
      }
    }

    /// <summary>
    /// Throws if SelectedRecorderType is null. The constructor selects the first listed type.
    /// </summary>
    public bool DownscaleIsEnabled => this.SelectedRecorderType.IsDownscaleSupported;

    /// <summary>
    /// Gets a value indicating whether fields related to saving local are enabled.
    /// </summary>
    public bool LocalSettingIsEnabled => this.RecorderTarget == RecorderBlockTarget.Local || this.RecorderTarget == RecorderBlockTarget.LocalAndRemote;

    /// <summary>
    /// Gets or sets the target to record to (local directory or remote device).
    /// </summary>
    public RecorderBlockTarget RecorderTarget
    {
      get
      {
        return this.recorderTarget;
      }

      set
      {
        this.recorderTarget = value;
        // Remote and Both offer only recorders that support remote recording. The RecorderTypes
        // setter replaces a selection that the new list leaves out with the list's first entry.
        if (this.recorderTarget == RecorderBlockTarget.Remote || this.recorderTarget == RecorderBlockTarget.LocalAndRemote)
        {
          this.RecorderTypes = ImageRecorderFactory.GetRecorderList().Where(r => r.IsRemoteRecordSupported);
        }
        else
        {
          this.RecorderTypes = ImageRecorderFactory.GetRecorderList();
        }

        // The computed properties below depend on the target and have no setters of their own, so
        // their change is raised here.
        this.OnPropertyChanged(nameof(this.RecorderTarget));
        this.OnPropertyChanged(nameof(this.LocalSettingIsEnabled));
        this.OnPropertyChanged(nameof(this.RemoteSettingIsEnabled));
        this.OnPropertyChanged(nameof(this.DownscaleIsEnabled));
      }
    }

    /// <summary>
    /// Gets or sets the list of recorder types.
    /// </summary>
    public IEnumerable<DataSerializerType> RecorderTypes
    {
      get
      {
        return this.recorderTypes;
      }

      set
      {
        this.recorderTypes = value;
        this.OnPropertyChanged(nameof(this.RecorderTypes));
        // A missing selection, or one the new list leaves out, becomes the first entry. First
        // throws InvalidOperationException if the list is empty.
        if (this.SelectedRecorderType == null || !this.RecorderTypes.Contains(this.SelectedRecorderType))
        {
          this.SelectedRecorderType = this.RecorderTypes.First();
        }
      }
    }

    /// <summary>
    /// Gets or sets the record mode.
    /// </summary>
    public BlockRecordMode RecordMode
    {
      get
      {
        return this.recordMode;
      }

      set
      {
        this.recordMode = value;
        this.OnPropertyChanged("RecordMode");
      }
    }

    /// <summary>
    /// Gets or sets the remote records.
    /// </summary>
    public IEnumerable<IRemoteRecorder> RemoteDevices
    {
      get
      {
        return this.remoteDevices;
      }

      set
      {
        this.remoteDevices = value;
        this.OnPropertyChanged(nameof(this.RemoteDevices));
        // FirstOrDefault leaves the selection null when no devices are given.
        if (this.SelectedRemoteDevice == null)
        {
          this.SelectedRemoteDevice = this.RemoteDevices.FirstOrDefault();
        }
      }
    }

    /// <summary>
    /// Gets or sets the remote directory.
    /// </summary>
    public string RemoteDirectory
    {
      get
      {
        return this.remoteDirectory;
      }

      set
      {
        this.remoteDirectory = value;
        this.OnPropertyChanged("RemoteDirectory");
      }
    }

    /// <summary>
    /// Gets a value indicating whether fields related to saving remotely are enabled.
    /// </summary>
    public bool RemoteSettingIsEnabled
    {
      get
      {
        if (this.RecorderTarget == RecorderBlockTarget.LocalAndRemote || this.RecorderTarget == RecorderBlockTarget.Remote)
        {
          return true;
        }

        return false;
      }
    }

    /// <summary>
    /// Gets or sets the root of the directory structure.
    /// </summary>
    public string RootDirectory
    {
      get
      {
        return this.rootDirectory;
      }

      set
      {
        this.rootDirectory = value;
        this.OnPropertyChanged("RootDirectory");
      }
    }

    /// <summary>
    /// Gets or sets the selected type of recorder to use.
    /// </summary>
    public DataSerializerType SelectedRecorderType
    {
      get
      {
        return this.selectedRecorderType;
      }

      set
      {
        this.selectedRecorderType = value;
        this.OnPropertyChanged(nameof(this.SelectedRecorderType));
        this.OnPropertyChanged(nameof(this.DownscaleIsEnabled));
      }
    }

    /// <summary>
    /// Gets or sets the selected remote records.
    /// </summary>
    public IRemoteRecorder SelectedRemoteDevice
    {
      get
      {
        return this.selectedRemoteDevice;
      }

      set
      {
        this.selectedRemoteDevice = value;
        this.OnPropertyChanged(nameof(this.SelectedRemoteDevice));
      }
    }

    #endregion Data-bound properties

    /// <summary>
    /// Performs validation on specific properties.
    /// </summary>
    /// <param name="propertyName">The name of the property to validate.</param>
    /// <param name="errorMessage">The error message for the specified property, without the property name.</param>
    /// <returns>
    /// <c>True</c> if validation was performed. <c>False</c> if the specified property is not to be validated.
    /// </returns>
    protected override bool ValidateProperty(string propertyName, out string errorMessage)
    {

      // Only FileFormat and RootDirectory have checks of their own. Every other name is left to
      // the base class.
      switch (propertyName)
      {

        case nameof(this.FileFormat):
          return this.ValidateFileFormat(out errorMessage);

        case nameof(this.RootDirectory):
          return this.ValidateRootDirectory(out errorMessage);

        default:
          return base.ValidateProperty(propertyName, out errorMessage);
      }
    }

    private void AcceptProperties()
    {
      string errorMessage = this.Error;
      if (!string.IsNullOrEmpty(errorMessage))
      {
        MessageBoxHelper.ShowError(errorMessage, Resources.ValidationFailed);
      }
    }

    private void BrowseForDirectory()
    {
      // RootDirectory may be stored relative to the project directory, so it is made absolute for
      // the dialog. A null root falls back to Resources.DataDirectory.
      CommonOpenFileDialog dialog = new CommonOpenFileDialog
      {
        IsFolderPicker = true,
        InitialDirectory = Locator.Current.GetInstance<IEnvironmentPathConverter>(null).ConvertToAbsoluteFilePath(this.RootDirectory ?? Resources.DataDirectory)
      };

      if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
      {
        // The picked folder is stored as the absolute path the dialog returns.
        this.RootDirectory = dialog.FileName;
      }
    }

    /// <summary>
    /// Validates that the root directory portion of the path is valid.
    /// </summary>
    /// <param name="errorMessage">Localized error message for the failure, if validation fails.</param>
    /// <returns>True if the directory path is valid; false otherwise.</returns>
    private bool ValidateRootDirectory(out string errorMessage)
    {
      // Null is rejected before conversion, so the converter does not receive it here.
      if (this.RootDirectory == null)
      {
        errorMessage = Resources.ErrorIllegalRootDirectory;
        return false;
      }

      // Checks run on the absolute form, since the stored value may be relative to the project
      // directory.
      string rootDirConverted = this.envConverter.ConvertToAbsoluteFilePath(this.RootDirectory);

      if (!ValidationHelper.ValidateUriPath(rootDirConverted, out errorMessage, false))
      {
        // The root-directory message is put in front of the helper's detail text.
        errorMessage = Resources.ErrorIllegalRootDirectory + errorMessage;
        return false;
      }

      // Validation has a side effect: a missing folder is created. A failure to create it is
      // logged and returned as a validation message instead of thrown.
      if (!Directory.Exists(rootDirConverted))
      {
        try
        {
          Directory.CreateDirectory(rootDirConverted);
        }
        catch (Exception e)
        {
          Logger.DebugException("CreateDirectory Failure", e);
          errorMessage = string.Format(CultureInfo.CurrentCulture, Resources.FailedToCreateDirectory0, e.Message);
          errorMessage = Resources.ErrorIllegalRootDirectory + errorMessage;
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Checks if the file format is valid.
    /// </summary>
    /// <returns>True if the file format is valid; false otherwise.</returns>
    private bool ValidateFileFormat(out string errorMessage)
    {
      // Null is reported as a format error before the string calls below.
      if (this.FileFormat == null)
      {
        errorMessage = Resources.ErrorFormat;
        return false;
      }

      string filename;
      // Only the text after the last Path.DirectorySeparatorChar is checked as a file name, so
      // folder parts of the format are not validated here. For example, "sub\img.bmp" gives
      // "img.bmp".
      if (this.FileFormat.Contains(Path.DirectorySeparatorChar.ToString()))
      {
        filename = this.FileFormat.Substring(this.FileFormat.LastIndexOf(Path.DirectorySeparatorChar) + 1);
      }
      else
      {
        filename = this.FileFormat;
      }

      if (!ValidationHelper.ValidateFilename(filename, out errorMessage))
      {
        errorMessage = Resources.ErrorIllegalFileFormat + errorMessage;
        return false;
      }

      return true;
    }
  }
}
