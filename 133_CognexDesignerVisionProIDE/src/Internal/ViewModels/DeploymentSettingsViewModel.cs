/*
 * Presents deployment settings as bindable properties that are edited locally and copied to and
 * from a DeploymentSettings model. RefreshFromModel fills the properties from the model and
 * UpdateModel writes them back, creating the model when needed. Apply and Cancel commands call
 * these two methods, so edits stay local until applied. A separate command imports a file as an
 * icon resource into the shared resource service, and IconList reads that same service on demand.
 * Validation covers only the deployment folder, and it gates the Apply command.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Input;

    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Deployer;
    using Cognex.Designer.Resources;
    using Cognex.Designer.Resources.IDE.Properties;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils.IO;
    using Cognex.Designer.VisionPro.Interfaces;

    using MessageBox = Cognex.Designer.UI.Utils.MessageBoxHelper;

    /// <summary>
    /// Exported for composition under its own type, so consumers resolve it as
    /// DeploymentSettingsViewModel rather than through an interface.
    /// </summary>
    [System.Composition.Export(typeof(DeploymentSettingsViewModel))]
    public class DeploymentSettingsViewModel : ViewModelBase<DeploymentSettings>, IApplyCancelCommands
    {
        /// <summary>
        /// Command fields start null and are built on first access by the matching property getter,
        /// then reused for every later access.
        /// </summary>
        private RelayCommand _applyCommand;
        private RelayCommand _browseForDeploymentFolderCommand;
        private RelayCommand _cancelCommand;

        private string _deploymentFolder;

        private IEnumerable<string> _iconsList;
        private bool _isShareIdeResources;
        private bool _isWindowed;
        private bool _overwriteFolders;
        private RelayCommand _printCollectHelpCommand;
        private double _runtimeScreenLeftAdjust;
        private int _runtimeScreenMonitorIndex;
        private double _runtimeScreenTopAdjust;
        private RuntimeScreenScale _scaleOption;
        private string _selectedIcon;
        private bool _shouldUseAlternateMonitor;

        #region Properties

        /// <summary>
        /// Lazily created and cached in _printCollectHelpCommand; each run may stop at any of
        /// several points (dialog dismissed, file too large, name dialog cancelled) without
        /// changing any resource.
        /// </summary>
        public ICommand AddNewResourceCommand
            => _printCollectHelpCommand ??= new RelayCommand(
                    obj =>
                    {
                        using var dialog = new OpenFileDialog { Filter = "All files (*.*)|*.*", Multiselect = false, RestoreDirectory = true };
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        var extension = Path.GetExtension(dialog.FileName);
                        if (extension != null)
                        {
                            // The lower-cased extension becomes the resource type, so "Logo.PNG"
                            // yields ".png".
                            extension = extension.ToLower();
                        }

                        // Don't allow user to add very large files
                        var fileInfo = new FileInfo(dialog.FileName);
                        var fileSize = fileInfo.Length;
                        // The limit is 1e8 bytes (100,000,000); a 150,000,000-byte file is
                        // rejected with an error box and nothing is added.
                        if (fileSize > 1e8)
                        {
                            Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Resources.SelectedFileIsTooLargeToBeEmbeddedAsAResource, Resources.TooLarge);
                            return;
                        }

                        var sinpleInputDialog = new SimpleTextInputDialog { Title = Resources.EnterResourceName };
                        var name = Path.GetFileNameWithoutExtension(dialog.FileName);
                        // If conversion throws, the raw file name stays as the suggested name; the
                        // validator below still checks whatever the user finally enters.
                        try
                        {
                            name = ObjectRegister.ConvertToSafeName(name);
                        }
                        catch (Exception)
                        {
                            // We just won't worry about trying to prepopulate invalid name
                        }

                        sinpleInputDialog.UserInput = name;
                        // The dialog uses MyUserInputValidator to judge each entry, so both
                        // invalid names and names already used by a resource can be reported
                        // before acceptance.
                        sinpleInputDialog.InputValidator = MyUserInputValidator;

                        sinpleInputDialog.SubHeading = Resources.NameOfTheResource;
                        var res = WindowManager.ShowCenteredDialog(sinpleInputDialog);
                        // ShowCenteredDialog returns a nullable bool; both null and false count as
                        // a cancel.
                        if (!res.HasValue || !res.Value)
                        {
                            return;
                        }

                        var newImageResource = new IconResourceComponent();

                        newImageResource.Name = sinpleInputDialog.UserInput;
                        newImageResource.ResourceType = extension;
                        // The file's data is loaded before the component is added to the resource
                        // service.
                        newImageResource.LoadData(dialog.FileName);
                        ResourceService.GetService().AddChild(newImageResource);
                        // IconList is rebuilt on every get, so this notification makes bindings
                        // re-read it and show the new name.
                        OnPropertyChanged(nameof(IconList));
                    });

        public ICommand ApplyCommand
            => _applyCommand ??= new RelayCommand(obj => UpdateModel(), obj => !HasError);

        public ICommand BrowseForDeploymentFolderCommand
            => _browseForDeploymentFolderCommand ??= new RelayCommand(
                    p =>
                    {
                        using var dialog = new FolderBrowserDialog();
                        // The browser opens at the current folder, and only an OK result replaces
                        // it, through the setter so change notification fires.
                        dialog.SelectedPath = DeploymentFolder;
                        dialog.ShowNewFolderButton = true;
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        DeploymentFolder = dialog.SelectedPath;
                    });

        public ICommand CancelCommand
            => _cancelCommand ??= new RelayCommand(obj => RefreshFromModel());

        // Path of VisionPro Deployment Folder
        public string DeploymentFolder
        {
            get => _deploymentFolder;
            set
            {
                _deploymentFolder = value;
                OnPropertyChanged(nameof(DeploymentFolder));
            }
        }

        public IEnumerable<string> IconList
        {
            get
            {
                var resourceService = ResourceService.GetService();
                // The query is lazy, so the resource service is read when the result is
                // enumerated, not when the getter returns; hidden icon resources are left out.
                _iconsList = resourceService.ChildComponents.OfType<IconResourceComponent>()
                    .Where(r => !r.IsHidden)
                    .Select(r => r.Name);

                // An empty entry is appended after the named icons, giving the list a blank choice
                // alongside them.
                _iconsList = _iconsList.Append(string.Empty);
                return _iconsList;
            }
        }

        public bool IsShareIdeResources
        {
            get => _isShareIdeResources;
            set
            {
                _isShareIdeResources = value;
                OnPropertyChanged(nameof(IsShareIdeResources));
            }
        }

        public bool IsWindowed
        {
            get => _isWindowed;
            set
            {
                _isWindowed = value;
                OnPropertyChanged(nameof(IsWindowed));
            }
        }

        public bool OverwriteFolders
        {
            get => _overwriteFolders;
            set
            {
                _overwriteFolders = value;
                OnPropertyChanged(nameof(OverwriteFolders));
            }
        }

        public double RuntimeScreenLeftAdjust
        {
            get => _runtimeScreenLeftAdjust;
            set
            {
                _runtimeScreenLeftAdjust = value;
                OnPropertyChanged(nameof(RuntimeScreenLeftAdjust));
            }
        }

        public int RuntimeScreenMonitorIndex
        {
            get => _runtimeScreenMonitorIndex;
            set
            {
                _runtimeScreenMonitorIndex = value;
                OnPropertyChanged(nameof(RuntimeScreenMonitorIndex));
            }
        }

        public double RuntimeScreenTopAdjust
        {
            get => _runtimeScreenTopAdjust;
            set
            {
                _runtimeScreenTopAdjust = value;
                OnPropertyChanged(nameof(RuntimeScreenTopAdjust));
            }
        }

        public RuntimeScreenScale ScaleOption
        {
            get => _scaleOption;
            set
            {
                _scaleOption = value;
                OnPropertyChanged(nameof(ScaleOption));
            }
        }

        public string SelectedIcon
        {
            get => _selectedIcon;
            set
            {
                _selectedIcon = value;
                OnPropertyChanged(nameof(SelectedIcon));
            }
        }

        public bool ShouldUseAlternateMonitor
        {
            get => _shouldUseAlternateMonitor;
            set
            {
                _shouldUseAlternateMonitor = value;
                OnPropertyChanged(nameof(ShouldUseAlternateMonitor));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads Model directly, so a model must be set before this runs; each value goes through
        /// its property setter, so every binding receives a change notification.
        /// </summary>
        public override void RefreshFromModel()
        {
            DeploymentFolder = Model.DeploymentFolder;
            IsShareIdeResources = Model.IsShareIdeResources;

            SelectedIcon = Model.DeploymentIcon;
            OverwriteFolders = Model.OverwriteFolders;

            IsWindowed = Model.IsWindowedMode;

            ScaleOption = Model.ScaleOption;
            RuntimeScreenMonitorIndex = Model.RuntimeScreenMonitorIndex;

            RuntimeScreenLeftAdjust = Model.RuntimeScreenLeftAdjust;
            RuntimeScreenTopAdjust = Model.RuntimeScreenTopAdjust;

            ShouldUseAlternateMonitor = Model.ShouldUseAlternateMonitor;
        }

        /// <summary>
        /// With updateOrCreate false, a null model throws; otherwise a null model is replaced by
        /// CreateModel before the copy, so the result is never null.
        /// </summary>
        public override DeploymentSettings UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                if (!updateOrCreate)
                {
                    throw new NullReferenceException("Deployment Settings must be initialized before it can be updated.");
                }

                SetModel(CreateModel());
            }

            // Copies the same fields that RefreshFromModel reads, so a refresh followed by an
            // update leaves the model values unchanged.
            Model.DeploymentFolder = DeploymentFolder;
            Model.IsShareIdeResources = IsShareIdeResources;

            Model.DeploymentIcon = SelectedIcon;
            Model.OverwriteFolders = OverwriteFolders;

            Model.IsWindowedMode = IsWindowed;

            Model.ScaleOption = ScaleOption;
            Model.RuntimeScreenMonitorIndex = RuntimeScreenMonitorIndex;

            Model.RuntimeScreenLeftAdjust = RuntimeScreenLeftAdjust;
            Model.RuntimeScreenTopAdjust = RuntimeScreenTopAdjust;

            Model.ShouldUseAlternateMonitor = ShouldUseAlternateMonitor;

            return Model;
        }

        //--IDataErrorInfo

        protected override IEnumerable<string> GetPropertiesToValidate()
        {
            // Only DeploymentFolder is listed, so no other property can put the view model into an
            // error state.
            return new[] { nameof(DeploymentFolder) };
        }

        /// <summary>
        /// Any property other than DeploymentFolder passes with an empty message; the folder check
        /// is delegated to FileHelper.ValidateLocalFolderPath, which supplies the message.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;

            if (propertyName != nameof(DeploymentFolder))
            {
                return true;
            }

            return FileHelper.ValidateLocalFolderPath(DeploymentFolder, out errorMessage);
        }

        /// <summary>
        /// The message starts empty. A name that passes the naming check but matches an existing
        /// child resource ignoring case (typing "Logo" when "logo" exists) gets the duplicate-name
        /// message. Otherwise the result is whatever the naming check left in the message.
        /// </summary>
        private string MyUserInputValidator(string userInput)
        {
            var errorMessage = string.Empty;
            if (ObjectRegister.IsFullyQualifiedNameValid(userInput, ref errorMessage)
                && ResourceService.GetService().ChildComponents.Any(r => r.Name.Equals(userInput, StringComparison.OrdinalIgnoreCase)))
            {
                errorMessage = Resources.AResourceWithTheSameNameAlreadyExists;
            }

            return errorMessage;
        }

        #endregion
    }
}
