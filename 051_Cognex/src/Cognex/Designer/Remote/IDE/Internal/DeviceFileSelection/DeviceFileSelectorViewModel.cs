/*
 * Backs a dialog for choosing a file on a connected device, either to open an existing file or to
 * save under a name. Root folders come from the shared file system view model, and choosing a
 * folder rebuilds Items from its files and starts an asynchronous free-space lookup. Selecting an
 * item copies its name into FileName, which is validated on every change. The action command and
 * an item double-click both end in RaiseFileSelectedIfExists. That method checks existence or asks
 * about overwriting, depending on the mode, then sets SelectedPath and raises FileSelected, while
 * Cancel raises CancelClicked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Controls.FileSelection;
using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;
using Cognex.Designer.Remote.Editor.Projects;
using Cognex.Designer.Remote.IDE.Properties;
using Cognex.Designer.UI.Utils;
using UtilsFileOperations = Cognex.Designer.Utils.IO.Interfaces.IFileOperations;
using UtilsTaskExtensions = Cognex.Designer.Utils.TaskExtensions;

namespace Cognex.Designer.Remote.IDE.Internal.DeviceFileSelection
{
    using Resources = Cognex.Designer.Remote.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Exported through System.Composition as IDeviceFileSelectorViewModel, with its dependencies
    /// supplied by the importing constructor.
    /// </summary>
    [System.Composition.Export(typeof(IDeviceFileSelectorViewModel))]
    public sealed class DeviceFileSelectorViewModel : NotifyObject, IDeviceFileSelectorViewModel, IDisposable
    {
        #region Private fields

        /// <summary>
        /// The only extra character rejected in file names, on top of whatever GetFileNameErrors
        /// checks itself.
        /// </summary>
        private static readonly char[] _invalidFileNameChars = { '#' };
        private readonly UtilsFileOperations _fileOperations;
        private readonly IFileSystemViewModel _fileSystem;
        private readonly IUserPromptService _userPromptService;
        private readonly IFreeSpaceProvider _freeSpaceProvider;

        private DeviceFileSelectorItemViewModel _selectedItem;
        private ObservableCollection<DeviceFileSelectorItemViewModel> _items;

        private FileSelectorMode _fileSelectorMode;
        private string _fileName;
        private Uri _selectedUri;
        private string _defaultExtension;

        private FileManagementRootViewModel _selectedFolder;
        private IEnumerable<FileManagementRootViewModel> _folderList;

        private bool _isAvailableFreeSpaceVisible;
        private bool _isCalculatingFreeSpaceVisible;
        private long _availableFreeSpace;

        #endregion

        #region Constructor

        [System.Composition.ImportingConstructor]
        public DeviceFileSelectorViewModel(UtilsFileOperations fileOperations, IRemoteJobProvider sharedProjectsProvider, IUserPromptService userPromptService, IFreeSpaceProvider freeSpaceProvider)
        {
            // Items must exist before FolderList is assigned below, because that assignment
            // selects a folder, and the selection change clears and refills Items.
            _items = new ObservableCollection<DeviceFileSelectorItemViewModel>();

            _fileSystem = sharedProjectsProvider.FileSystem;
            // This subscription keeps this instance referenced by the file system until Dispose
            // removes it.
            _fileSystem.PropertyChanged += Filesystem_PropertyChanged;

            _fileOperations = fileOperations;
            _userPromptService = userPromptService;
            _freeSpaceProvider = freeSpaceProvider;
            ActionButtonClickedCommand = new RelayCommand(_ => SaveOrAccept());
            CancelClickedCommand = new RelayCommand(_ => OnCancelClicked());
            // Assigned last, because setting it selects the first root, which starts the
            // free-space lookup and the Items refresh, and both need the fields set above.
            FolderList = _fileSystem?.RootFolders;
        }
        #endregion

        #region Properties

        public DeviceFileSelectorItemViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (this.SetBackingField(ref _selectedItem, value))
                {
                    // A null selection sets FileName to null, and the FileName setter then runs
                    // validation on that value.
                    FileName = SelectedItem?.Name;
                }
            }
        }

        public ObservableCollection<DeviceFileSelectorItemViewModel> Items
        {
            get { return _items; }
            set { this.SetBackingField(ref _items, value); }
        }

        public ICommand ActionButtonClickedCommand { get; }

        public ICommand CancelClickedCommand { get; }

        public event EventHandler<ControllerFileSelectedEventArgs> FileSelected;

        public event EventHandler CancelClicked;

        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (this.SetBackingField(ref _fileName, value))
                {
                    // Runs only when the name actually changes, passing 255 and the '#' list, and
                    // the resulting error is what SaveOrAccept checks through GetPropertyError.
                    this.SetPropertyError(_fileOperations.GetFileNameErrors(_fileName, 255, _invalidFileNameChars), nameof(FileName));
                }
            }
        }

        public FileSelectorMode FileSelectorMode
        {
            get => _fileSelectorMode;
            set => this.SetBackingField(ref _fileSelectorMode, value);
        }

        public Uri SelectedPath
        {
            get { return _selectedUri; }
            set { this.SetBackingField(ref _selectedUri, value); }
        }

        public string DefaultExtension
        {
            get { return _defaultExtension; }
            set
            {
                if (this.SetBackingField(ref _defaultExtension, value))
                {
                    // Rebuilds Items from the selected folder; the list is not filtered by
                    // extension here.
                    UpdateSelectedItems();
                }
            }
        }

        public IEnumerable<FileManagementRootViewModel> FolderList
        {
            get { return _folderList; }
            private set
            {
                if (this.SetBackingField(ref _folderList, value))
                {
                    // Any change to the root list moves the selection to its first entry, or to
                    // null when the list is empty.
                    SelectedFolder = FolderList.FirstOrDefault();
                }
            }
        }

        public FileManagementRootViewModel SelectedFolder
        {
            get { return _selectedFolder; }
            set
            {
                // Captured before the backing field is overwritten, so the free-space update can
                // compare the old and new LocalPath values.
                var oldValue = _selectedFolder;
                if (!this.SetBackingField(ref _selectedFolder, value))
                {
                    return;
                }

                // Fire-and-forget: the setter returns at once while the free-space lookup runs. A
                // later folder change can start a second lookup; a lookup whose folder is no
                // longer selected does not set the displayed values.
                UtilsTaskExtensions.Forget(UpdateFreeSpaceValuesAsync(oldValue, value));
                // Runs synchronously, so Items is refreshed before the free-space lookup finishes.
                UpdateSelectedItems();
            }
        }

        public bool IsAvailableFreeSpaceVisible
        {
            get => _isAvailableFreeSpaceVisible;
            private set => this.SetBackingField(ref _isAvailableFreeSpaceVisible, value);
        }

        public bool IsCalculatingFreeSpaceVisible
        {
            get => _isCalculatingFreeSpaceVisible;
            set => this.SetBackingField(ref _isCalculatingFreeSpaceVisible, value);
        }

        public long AvailableFreeSpace
        {
            get => _availableFreeSpace;
            private set => this.SetBackingField(ref _availableFreeSpace, value);
        }
        #endregion

        #region Private methods

        private void RaiseFileSelected(ControllerFileSelectedEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = FileSelected;
            if (handler == null)
            {
                return;
            }

            handler(this, e);
        }

        private void OnCancelClicked(EventArgs e)
        {
            var handler = CancelClicked;
            handler?.Invoke(this, e);
        }

        private void Filesystem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The file system may raise change notifications off the UI thread, so the FolderList
            // update, and with it the folder selection and Items refresh, is moved onto the UI
            // thread.
            UIFrameworkExtensions.ExecuteOnUI(() =>
            {
                if (e.PropertyName.Equals(nameof(_fileSystem.RootFolders)))
                {
                    FolderList = _fileSystem?.RootFolders;
                }
            });
        }

        private async Task<long?> GetAvailableFreeSpaceAsync(FileManagementRootViewModel projectRoot)
        {
            try
            {
                // The method returns null when there is no root path, no default connection, or
                // any exception. The await sits inside the try, so a faulted provider task also
                // yields null.
                var root = projectRoot?.LocalPath;

                var connectionService = _fileSystem.Connection;
                var connection = connectionService?.GetDefaultConnection();

                if (root == null)
                {
                    return null;
                }

                if (connection == null)
                {
                    return null;
                }

                return await _freeSpaceProvider.GetAvailableFreeSpaceAsync(connection, root);
            }
            catch
            {
                return null;
            }
        }

        private void SaveOrAccept()
        {
            // Nothing happens on a blank name, no folder, or a name with a validation error, so
            // the dialog simply stays open.
            if (string.IsNullOrWhiteSpace(FileName) || SelectedFolder == null || GetPropertyError(nameof(FileName)) != null)
            {
                return;
            }

            // In open mode the typed name is used exactly as entered, while the other modes may
            // get the default extension appended.
            string fileName = FileSelectorMode == FileSelectorMode.FileOpen ? FileName : KeepCorrectExtension(FileName);

            var uri = GetFileUri(fileName);
            RaiseFileSelectedIfExists(uri, fileName);
        }

        private string KeepCorrectExtension(string e)
        {
            if (string.IsNullOrWhiteSpace(DefaultExtension))
            {
                return e;
            }

            if (e.EndsWith(DefaultExtension, StringComparison.InvariantCultureIgnoreCase))
            {
                return e;
            }

            // The extension is appended as given, with no dot added, and the EndsWith check
            // ignores case. With ".abc", "part" becomes "part.abc" and "PART.ABC" is left
            // unchanged.
            return e + DefaultExtension;
        }

        private bool AskIfShouldOverwrite(string fileName) => _userPromptService.ShowQuestion(string.Format(Resources.AlreadyExistsWouldYouLikeToReplaceIt, fileName), Resources.ConfirmSaveAs);

        private bool FileExists(Uri uri) => _fileSystem.Exists(uri);

        private bool RaiseFileSelectedIfExists(Uri uri, string fileName)
        {
            // Open mode requires an existing file, and save mode asks before replacing one. Any
            // other mode skips both checks.
            if (FileSelectorMode == FileSelectorMode.FileOpen && !FileExists(uri))
            {
                _userPromptService.ShowError(string.Format(Resources.CouldNotFind0PleaseCheckSpellingAndTryAgain, fileName), Resources.NoSuchJobFile);
                return false;
            }

            if (FileSelectorMode == FileSelectorMode.FileSave && FileExists(uri) && !AskIfShouldOverwrite(fileName))
            {
                return false;
            }

            // SelectedPath is set before the event is raised, so FileSelected handlers can already
            // read the chosen path.
            SelectedPath = uri;
            RaiseFileSelected(new ControllerFileSelectedEventArgs(uri));
            return true;
        }

        /// <summary>
        /// The name is joined to the folder URI with '/'; SaveOrAccept calls it only with a folder
        /// selected.
        /// </summary>
        private Uri GetFileUri(string e) => new Uri($"{this.SelectedFolder?.FullPath.AbsoluteUri}/{e}");

        // The window has been closed by the user clicking on Cancel
        private void OnCancelClicked()
        {
            OnCancelClicked(EventArgs.Empty);
        }

        private async Task UpdateFreeSpaceValuesAsync(FileManagementRootViewModel oldValue, FileManagementRootViewModel newValue)
        {
            // This also returns when both paths are null, or when a different root has the same
            // LocalPath, so the displayed values stay as they are.
            if (oldValue?.LocalPath == newValue?.LocalPath)
            {
                return;
            }

            // The old figure is hidden and the progress indicator shown until this lookup
            // finishes.
            IsAvailableFreeSpaceVisible = false;
            IsCalculatingFreeSpaceVisible = true;

            var availableFreeSpace = await GetAvailableFreeSpaceAsync(newValue);
            // A lookup whose folder is no longer selected exits here and leaves both visibility
            // flags to the newer lookup.
            if (SelectedFolder?.LocalPath != newValue?.LocalPath)
            {
                return;
            }

            // Converting to bytes
            AvailableFreeSpace = availableFreeSpace.HasValue ? availableFreeSpace.Value * 1024 : 0L;

            IsCalculatingFreeSpaceVisible = false;
            IsAvailableFreeSpaceVisible = availableFreeSpace.HasValue;
        }

        private void UpdateSelectedItems()
        {
            var selectedItem = SelectedFolder;
            var items = selectedItem?.Files;

            // When there is no folder, or the folder has no file list, the previous Items are kept
            // rather than cleared.
            if (items == null)
            {
                return;
            }

            // The same collection instance is cleared and refilled instead of being replaced, so
            // views bound to Items see the change through its collection notifications.
            Items.Clear();

            foreach (ControllerItemViewModel item in items)
            {
                // Each row gets OnItemDoubleClicked, so a double-click can pick that file
                // directly.
                var deviceItem = new DeviceFileSelectorItemViewModel(OnItemDoubleClicked)
                {
                    Name = item.LocalPath,
                    Location = item.FullPath
                };

                deviceItem.LastModification = item.DateModified;
                deviceItem.Size = item.Size;

                Items.Add(deviceItem);
            }
        }
        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            // Removes the handler added in the constructor, after which RootFolders changes no
            // longer reach this instance.
            _fileSystem.PropertyChanged -= Filesystem_PropertyChanged;
        }

        #endregion

        private void OnItemDoubleClicked(DeviceFileSelectorItemViewModel item)
        {
            // This uses the item's own location and name. Unlike SaveOrAccept, it skips the
            // FileName validation and the extension step but still applies the mode-based
            // existence and overwrite checks.
            RaiseFileSelectedIfExists(item.Location, item.Name);
        }
    }
}
