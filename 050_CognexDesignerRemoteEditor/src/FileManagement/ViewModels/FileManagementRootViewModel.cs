/*
 * Lets a root folder of the file-management view copy and move items between local paths and FTP
 * locations, driven by WPF Delete/Copy/Cut/Paste commands and by drag-and-drop, all through the
 * inherited FileSystem. Copy and cut build a data object that holds the selected items' URIs as a
 * List<Uri>, plus copies downloaded into a RemoteDownload temp folder as a file drop. Cut also
 * adds a "Remote" flag. Paste and drop read that object back, preferring the URI list, and send
 * each item through HandleFileDrop. HandleFileDrop downloads FTP sources, uploads or copies them
 * to the destination, deletes the source when the flag is set, and refreshes the listing in the
 * background. Setting a selected file on one root folder clears the selected file on the other
 * root folders.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using Cognex.Designer.Remote.Editor.FileManagement.Helpers;
using Cognex.Designer.Remote.Editor.Properties;
using Cognex.ServiceLocator;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Remote.Internal; // Uri extensions (IsFtp, GetFileName)

namespace Cognex.Designer.Remote.Editor.FileManagement.ViewModels
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public partial class FileManagementRootViewModel : FileManagementFileViewModel
    {
        /// <summary>
        /// One logger shared by all instances; most failures in this class are logged instead of
        /// being shown to the user.
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger(typeof(FileManagementRootViewModel));

        /// <summary>
        /// Routed-command bindings exposed through RootCommandBindings: Delete, Copy and Cut can
        /// always execute, Paste only while the clipboard reports a file drop list.
        /// </summary>
        private readonly CommandBindingCollection _rootCommandBindings;
        private readonly ObservableCollection<ControllerItemViewModel> _files;

        private readonly RelayCommand<IDataObject> _dropCommand;
        private readonly RelayCommand<DragDropBehavior.DragEnterOverExitArgs> _dragEnterCommand;
        private readonly RelayCommand<Action<IDataObject>> _copyDataCommand;

        /// <summary>
        /// Single selected item; its setter coordinates with the other root folders.
        /// </summary>
        private FileManagementFileViewModel _selectedFile;
        /// <summary>
        /// Assigned from outside; it is the source list for copy, cut and delete, and a null list
        /// makes those operations do nothing.
        /// </summary>
        private IList _selectedFiles;

        /// <summary>
        /// Supplies the temp folder under which both clipboard copies and FTP downloads are staged,
        /// in a RemoteDownload subfolder.
        /// </summary>
        protected readonly ITemporaryPathProvider _temporaryPathProvider;
        protected readonly string FormattedSize;

        /// <summary>
        /// Resolves the temp path provider through the service locator, so the locator must be set
        /// up before any instance is created.
        /// </summary>
        public FileManagementRootViewModel()
        {
            // Cache the directory later usages
            _temporaryPathProvider =
                Locator.Current.GetInstance<ITemporaryPathProvider>();

            // Bind the commands
            _rootCommandBindings = new CommandBindingCollection();

            _rootCommandBindings.Add(new CommandBinding(
                    ApplicationCommands.Delete, DeleteCommand_Executed,
                    (sender, args) => { args.CanExecute = true; }));

            _rootCommandBindings.Add(new CommandBinding(
                    ApplicationCommands.Copy, CopyCommand_Executed,
                    (sender, args) => { args.CanExecute = true; }));

            _rootCommandBindings.Add(new CommandBinding(
                    ApplicationCommands.Cut, CutCommand_Executed,
                    (sender, args) => { args.CanExecute = true; }));

            // WPF re-queries this handler, so Paste is enabled or disabled as the system clipboard
            // content changes.
            _rootCommandBindings.Add(new CommandBinding(
                    ApplicationCommands.Paste, PasteCommand_Executed,
                    (sender, args) => { args.CanExecute = Clipboard.ContainsFileDropList(); }));

            // Add the commands
            _dropCommand = new RelayCommand<IDataObject>(OnDrop);
            _dragEnterCommand = new RelayCommand<DragDropBehavior.DragEnterOverExitArgs>(OnDragEnter);
            _copyDataCommand = new RelayCommand<Action<IDataObject>>(RemoteCopy);
            // Same paste path as the routed Paste command, exposed as a plain ICommand with the
            // same file-drop-list condition.
            PasteCommand = new RelayCommand<object>(Paste, o => Clipboard.ContainsFileDropList());

            // Container for the files
            _files = new ObservableCollection<ControllerItemViewModel>();
        }

        public CommandBindingCollection RootCommandBindings
        {
            get { return _rootCommandBindings; }
        }

        public ObservableCollection<ControllerItemViewModel> Files
        {
            get { return _files; }
        }

        public RelayCommand<IDataObject> DropCommand
        {
            get { return _dropCommand; }
        }

        public RelayCommand<DragDropBehavior.DragEnterOverExitArgs> DragEnterCommand
        {
            get { return _dragEnterCommand; }
        }

        public RelayCommand<Action<IDataObject>> CopyDataCommand
        {
            get { return _copyDataCommand; }
        }

        public ICommand PasteCommand { get; }

        #region Drag and Drop

        /// <summary>
        /// Answers the drag behavior through its callback; when no callback is supplied nothing is
        /// evaluated.
        /// </summary>
        private void OnDragEnter(DragDropBehavior.DragEnterOverExitArgs args)
        {
            if (args.CanDropHandler != null)
            {
                bool result = CanDrop(args.Ido);
                args.CanDropHandler(result);
            }
        }

        /// <summary>
        /// A drop reuses the paste path, so drops get the same wait cursor, format checks and
        /// per-item handling.
        /// </summary>
        private void OnDrop(IDataObject ido)
        {
            PasteData(ido);
        }

        #endregion

        public FileManagementFileViewModel SelectedFile
        {
            get { return _selectedFile; }
            set
            {
                _selectedFile = value;

                // Note: assumes that no folders are children of other folders
                if (_selectedFile != null)
                {
                    // Clears the selection on every other root folder; their setters receive null
                    // and skip this loop, so the clearing does not recurse.
                    foreach (var item in this.FileSystem.RootFolders)
                    {
                        if (item != this)
                        {
                            item.SelectedFile = null;
                        }
                    }
                }

                OnPropertyChanged("SelectedFile");
                // Runs after the property notification so the file system sees the new selection.
                RefreshSelectedFiles();
            }
        }

        public IList SelectedFiles
        {
            get { return _selectedFiles; }
            set
            {
                _selectedFiles = value;
                OnPropertyChanged("SelectedFiles");
            }
        }

        #region Edit Operations

        private void Paste(object obj)
        {
            PasteData(Clipboard.GetDataObject());
        }

        /// <summary>
        /// The finally block restores the default cursor whatever PasteFileDrop returns or throws.
        /// </summary>
        private bool PasteData(IDataObject dataObject)
        {
            bool executed = false;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                executed = PasteFileDrop(dataObject);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            return executed;
        }

        /// <summary>
        /// Returns the AND of the per-item results; any exception during the paste is logged and
        /// reported as true.
        /// </summary>
        private bool PasteFileDrop(IDataObject dataObject)
        {
            bool result = false;
            try
            {
                if (CanDrop(dataObject))
                {
                    // Set only by cut through MakeDataObj; it makes HandleFileDrop delete each
                    // source after copying it.
                    bool isRemote = dataObject.GetDataPresent("Remote");

                    // Data built by this class carries both formats; the URI list is handled first
                    // so FTP items are transferred directly rather than via their temp copies, and
                    // the early return keeps them from being processed twice.
                    if (dataObject.GetDataPresent(typeof(List<Uri>)))
                    {
                        result = true;
                        foreach (var item in (dataObject.GetData(typeof(List<Uri>)) as List<Uri>))
                        {
                            result &= HandleFileDrop(item, FullPath, isRemote);
                        }

                        return result;
                    }

                    if (dataObject.GetDataPresent(DataFormats.FileDrop))
                    {
                        // Reached for file drops that carry no URI list; with a preferred effect
                        // of Move, each local original is deleted after it is copied.
                        var dropEffect = DragDropBehavior.GetPreferredDropEffect(dataObject);
                        result = true;

                        var fileList = dataObject.GetData(DataFormats.FileDrop) as string[];

                        for (int idx = 0; idx < fileList.Length; idx++)
                        {
                            var item = fileList[idx];
                            result &= HandleFileDrop(new Uri(item), FullPath, isRemote);

                            // The result accumulates, so once one item fails the later items are
                            // still copied but no longer deleted.
                            if (result && dropEffect == DragDropEffects.Move)
                            {
                                try
                                {
                                    if (File.Exists(item))
                                        File.Delete(item);
                                    else
                                        Directory.Delete(item, true);
                                }
                                catch (System.Exception ex)
                                {
                                    _log.Error(Resources.PasteNotDone, ex);
                                }
                            }
                        }
                    }
                }

                return result;
            }
            catch (System.Exception ex)
            {
                result = true; // Just log the error, return true to end paste operation.

                _log.Error("Could not drop the file or directory.", ex);
                return result;
            }
        }

        /// <summary>
        /// Indicates that the IDataObject contains a file drop or a URI.
        /// </summary>
        /// <param name="dataObject">Object to be tested.</param>
        /// <returns><c>true</c> if the dataObject contains a file drop or a URI; otherwise <c>false</c>.</returns>
        private bool CanDrop(IDataObject dataObject)
        {
            bool result = false;
            try
            {
                // Null data is not droppable, and any exception while querying formats is logged
                // and also counts as not droppable.
                if (dataObject == null)
                    result = false;
                else if (dataObject.GetDataPresent(DataFormats.FileDrop))
                    result = true;
                else
                    result = dataObject.GetDataPresent(typeof(Uri));
            }
            catch (System.Exception ex)
            {
                _log.Error("Fail to get file data drop.", ex);
            }
            return result;
        }

        /// <summary>
        /// Builds the name an item gets under a target folder: GetFileName's result, plus the
        /// extension taken from the file path or the URI string when one exists. MakeDataObj and
        /// HandleFileDrop both use this, so staged temp names match.
        /// </summary>
        private string GetDestinationPath(Uri file)
        {
            if(file.IsFile)
            {
                var fileInfo = new FileInfo(file.AbsolutePath);
                return file.GetFileName() + fileInfo.Extension;
            }
            else if (Path.HasExtension(file.AbsoluteUri))
            {
                return file.GetFileName() + Path.GetExtension(file.AbsoluteUri);
            }
            else
                return file.GetFileName();
        }

        /// <summary>
        /// Copies or moves one item into the destination folder and returns false only when the
        /// user declines an overwrite; other failures throw to the caller.
        /// </summary>
        private bool HandleFileDrop(Uri source, Uri destination, bool isRemote)
        {
            if (source == null || destination == null)
                throw new ArgumentNullException();

            var sourceParent = source.AbsoluteUri
                .Remove(source.AbsoluteUri.Length - source.Segments.Last().Length)
                .TrimEnd('/');

            // Dropped on its own parent folder
            if (destination.AbsoluteUri.TrimEnd('/').Equals(sourceParent))
                return true;

            // For an FTP destination, dropping an item onto itself is a no-op, and an existing
            // target asks before overwriting.
            if (destination.IsFtp())
            {
                if (source == destination)
                    return true;

                var target = new Uri(new Uri(destination.OriginalString + "/"), GetDestinationPath(source));
                if (this.FileSystem.Exists(target))
                {
                    var answer = MessageBoxHelper.ShowWarningQuestion(
                        string.Format(Resources.TheFileAlreadyExistsOverwritePromptFormatString, target.LocalPath),
                        Resources.OverwriteWarning);
                    if (answer != MessageBoxResult.Yes)
                        return false;
                }
            }

            // For a local destination, the prompt appears whenever the destination path is an
            // existing directory; any answer but Yes cancels this item.
            if (destination.IsFile && Directory.Exists(destination.LocalPath))
            {
                var answer = MessageBoxHelper.ShowWarningQuestion(
                    string.Format(Resources.TheJobFileFolderAlreadyExistsOverwritePromptFormatString, destination.LocalPath),
                    Resources.OverwriteWarning);
                if (answer != MessageBoxResult.Yes)
                    return false;
            }

            bool isTemporary = false;
            string sourceLocalPath = String.Empty;
            var destinationName = GetDestinationPath(source);

            // FTP sources are first downloaded into the temp folder and marked for cleanup.
            if (source.IsFtp())
            {
                sourceLocalPath = Path.Combine(_temporaryPathProvider.TempPath, "RemoteDownload", destinationName);
                isTemporary = true;
                this.FileSystem.DownloadFile(source, sourceLocalPath);
            }
            else if (source.IsFile)
            {
                // Trailing separators are trimmed so the last component can be read.
                // "C:\jobs\sub\" becomes "C:\jobs\sub", and GetFileName then gives "sub".
                sourceLocalPath = source.LocalPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }

            // Files are uploaded under their own name; folders are uploaded as a tree under the
            // name from GetDestinationPath.
            if (destination.IsFtp())
            {
                var fileInfo = new FileInfo(sourceLocalPath);
                if (fileInfo.Exists)
                {
                    this.FileSystem.UploadFile(sourceLocalPath, new Uri(destination.AbsoluteUri + "/" + fileInfo.Name));
                }
                else if (Directory.Exists(sourceLocalPath))
                {
                    this.FileSystem.UploadTree(sourceLocalPath, new Uri(new Uri(destination.OriginalString + "/"), destinationName));
                }
                else
                {
                    throw new FileNotFoundException(Resources.UnableToLocateFileOrFolder, sourceLocalPath);
                }
            }
            else if (destination.IsFile)
            {
                // A file is copied into the destination; CopyDirectory copies a source folder into a
                // new subfolder of it.
                if (File.Exists(sourceLocalPath))
                    File.Copy(sourceLocalPath, Path.Combine(destination.LocalPath, Path.GetFileName(sourceLocalPath)), true);
                else
                    CopyDirectory(sourceLocalPath, destination.LocalPath);
            }

            // On a move between different hosts, the file system is asked to refresh the view on
            // the source's side.
            if (isRemote && source.Host != destination.Host)
            {
                FileSystem.OnRefreshOtherFileSystem(source);
            }

            // Cleanup the temporary download
            try
            {
                // Only downloaded copies are removed; a failure here is logged at debug level and
                // does not fail the drop.
                if (isTemporary)
                    File.Delete(sourceLocalPath);
            }
            catch (System.Exception ex)
            {
                _log.DebugException("Fail to handle file drop.", ex);
            }

            // Remove the source of a moved item
            if (isRemote)
            {
                try
                {
                    if (source.IsFtp())
                    {
                        this.FileSystem.Delete(source);
                    }
                    else if (source.IsFile)
                    {
                        if (File.Exists(source.LocalPath))
                            File.Delete(source.LocalPath);
                        else
                            Directory.Delete(source.LocalPath, true);
                    }
                }
                catch (System.Exception ex)
                {
                    _log.DebugException("Fail to handle file drop.", ex);
                }
            }

            // The refresh runs on the thread pool and is not awaited, so this method returns
            // before the listing updates.
            Task.Run(() => this.FileSystem.Refresh());
            return true;
        }

        #endregion

        private void RefreshSelectedFiles()
        {
            this.FileSystem?.NotifySelectionChanged();
        }

        private void DeleteCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteSelectedFiles();
        }

        private void CopyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CopyItems();
        }

        private void CutCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CutItems();
        }

        /// <summary>
        /// The cached flag marks the data as a cut, so the paste side removes the originals.
        /// </summary>
        private void CutItems()
        {
            var iDataObject = MakeDataObj(true);

            if (iDataObject != null)
                Clipboard.SetDataObject(iDataObject);
        }

        /// <summary>
        /// Unlike cut, copy logs any failure of building the data or setting the clipboard.
        /// </summary>
        private void CopyItems()
        {
            try
            { 
                var iDataObject = MakeDataObj();

                if (iDataObject != null)
                    Clipboard.SetDataObject(iDataObject);
            }
            catch (System.Exception ex)
            {
                _log.Error("Could not copy the data.", ex);
            }
        }
        
        /// <summary>
        /// The event is marked handled only when the paste reports success.
        /// </summary>
        private void PasteCommand_Executed(
            object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = PasteData(Clipboard.GetDataObject());
        }

        /// <summary>
        /// Builds copy data without the Remote flag and hands it to the callback. Afterwards the
        /// staged temp files in the file drop are deleted, so the callback must finish using them
        /// before it returns; downloaded folders are not removed.
        /// </summary>
        private void RemoteCopy(Action<IDataObject> cb)
        {
            if (cb != null)
            {
                IDataObject iDataObject = MakeDataObj(false);
                if (iDataObject == null)
                    return;

                cb(iDataObject);

                // Cleanup all temporary file
                var files = iDataObject.GetData(DataFormats.FileDrop) as string[];
                if(files != null)
                {
                    foreach (var item in files)
                    {
                        if (File.Exists(item))
                            File.Delete(item);
                    }
                }
            }
        }

        /// <summary>
        /// Only FileManagementFileViewModel items are included; with no such items it returns null,
        /// so callers leave the clipboard untouched.
        /// </summary>
        private IDataObject MakeDataObj(bool IsCached = false)
        {
            if (SelectedFiles == null)
                return null;

            List<Uri> files = new List<Uri>();

            foreach (var item in SelectedFiles)
            {
                if (item is FileManagementFileViewModel directory)
                    files.Add(directory.FullPath);
            }

            if (files.Count == 0)
                return null;

            // The URI list keeps every selected item, even those whose download fails below.
            var dataObject = new DataObject(typeof(List<Uri>), files);

            if (IsCached)
                dataObject.SetData("Remote", true);

            var items = new List<string>();
            foreach (Uri item in files)
            {
                // Each item is staged under the temp RemoteDownload folder, and any stale copy is
                // deleted first. If two items are selected and the second download fails, the URI
                // list holds two entries and the file drop holds one.
                var localPath = Path.Combine(_temporaryPathProvider.TempPath, "RemoteDownload", GetDestinationPath(item));

                try
                {
                    if (File.Exists(localPath))
                    {
                        File.Delete(localPath);
                    }

                    if (Directory.Exists(localPath))
                    {
                        Directory.Delete(localPath, true);
                    }

                    if (this.FileSystem.DirectoryExists(item))
                    {
                        this.FileSystem.DownloadTree(item, localPath);
                    }
                    else
                    {
                        this.FileSystem.DownloadFile(item, localPath);
                    }

                    items.Add(localPath);
                }
                catch (System.Exception ex)
                {
                    _log.Error("Could not prepare the item for the clipboard.", ex);
                    continue;
                }
            }

            dataObject.SetData(DataFormats.FileDrop, items.ToArray());

            return dataObject;
        }

        /// <summary>
        /// Copies a folder as a new subfolder named after it. Source C:\a\job with destination D:\x
        /// gives D:\x\job, and any existing D:\x\job is deleted first, so its old contents are
        /// replaced rather than merged.
        /// </summary>
        private void CopyDirectory(string source, string destination)
        {
            string newDirectory = Path.Combine(destination, Path.GetFileName(source));

            if (Directory.Exists(newDirectory))
            {
                Directory.Delete(newDirectory, true);
            }

            Directory.CreateDirectory(newDirectory);

            string[] filesList = Directory.GetFiles(source);

            for (int i = 0; i < filesList.Length; i++)
            {
                var fileName = Path.GetFileName(filesList[i]);
                if (!string.IsNullOrEmpty(fileName))
                {
                    File.Copy(filesList[i], Path.Combine(newDirectory, fileName));
                }
            }

            string[] directoriesList = Directory.GetDirectories(source);

            for (int i = 0; i < directoriesList.Length; i++)
            {
                // Each subfolder is copied recursively into the newly created folder.
                CopyDirectory(directoriesList[i], newDirectory);
            }
        }

        /// <summary>
        /// The Delete command on the root: each selected file or folder is deleted as its own Delete command does it
        /// (asked for, then deleted on the device, then the listing refreshed).
        /// </summary>
        private void DeleteSelectedFiles()
        {
            if (SelectedFiles == null)
                return;

            // Iterates over a snapshot, so selection changes caused by a delete do not disturb the
            // loop; each item is deleted only if its own command allows it.
            foreach (var file in SelectedFiles.OfType<FileManagementFileViewModel>().ToList())
            {
                if (file.DeleteFileCommand.CanExecute(null))
                    file.DeleteFileCommand.Execute(null);
            }
        }
    }
}
