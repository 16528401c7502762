using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Remote.Internal; // Uri extensions (IsFtp, GetFileName)
using  Cognex.Designer.Remote.Editor.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace  Cognex.Designer.Remote.Editor.FileManagement.ViewModels
{
    /// <summary>
    /// View model for a single file in the device file browser. Delete asks for confirmation first,
    /// and copy or cut downloads the file into a local temporary folder so it can be offered as a
    /// file drop.
    /// </summary>
    public class FileManagementFileViewModel : ControllerItemViewModel
    {
        #region Private Fields and Properties

        // The service that provides the temporary folder used for local copies of files
        private ITemporaryPathProvider _copyPathResolver;

        // When the file size is displayed in the view this holds the converted file size
        private string displayFileSize;

        // The FileSystemViewModel that contains this File
        private FileManagementFileSystemViewModel fileManagementFileSystem;
        #endregion

        #region Commands

        // Command which will delete this file in the Controller
        private readonly RelayCommand deleteFileCommand;

        // Command to take the file data and presents it as if needed.
        private readonly RelayCommand <Action<IDataObject>> getFileDataCommand;
        #endregion
       
        #region Constructors
        public FileManagementFileViewModel()
            : base()
        {
            // Resolved once per instance, so the temporary folder is fixed for its lifetime.
            _copyPathResolver = Cognex.ServiceLocator.Locator.Current.GetInstance<ITemporaryPathProvider>();
            deleteFileCommand = new RelayCommand(state => DeleteSelectedFile(state));
            getFileDataCommand = new RelayCommand<Action<IDataObject>>(CopyFileCallback);
        }
        #endregion

        #region Public Properties

        /// <summary>
        ///	Gets or sets the To-String conversion of the size of the file.
        /// </summary>
        /// <value>
        ///	A <see cref="System.String"/> holding the to string converted size.
        /// </value>
        public string DisplayFileSize
        {
            get { return displayFileSize; }
            set { displayFileSize = value; }
        }

        public FileManagementFileSystemViewModel FileManagementFileSystem
        {
           get { return fileManagementFileSystem; }
           set { fileManagementFileSystem = value; }
        }
        #endregion

        #region Public Commands
        /// <summary>
        /// Gets the DeleteFileCommand command.
        /// </summary>
        public RelayCommand DeleteFileCommand
        {
            get
            {
                return deleteFileCommand;
            }
        }

        /// <summary>
        /// Gets the GetCopyDataCommand command.
        /// </summary>
        public RelayCommand<Action<IDataObject>> GetCopyDataCommand
        {
            get
            {
                return getFileDataCommand;
            }
        }
        #endregion

        #region Public UI Properties

        // Works with TreeView UI to display information
        bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        // Works with TreeView UI to display information
        bool isExpanded;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        #endregion

        #region Command Execute Methods

        /// <summary>
        /// Deletes the selected file.
        /// </summary>
        private void DeleteSelectedFile(object state)
        {
            DeleteSelectedFile();
        }

        /// <summary>
        /// Deletes the selected file.
        /// </summary>
        private void DeleteSelectedFile(object commandTarget, ExecutedRoutedEventArgs e)
        {
            DeleteSelectedFile();
        }

        /// <summary>
        /// Copies the file to the clipboard.
        /// </summary>
        private void CopyFile(object commandTarget, ExecutedRoutedEventArgs e)
        {
            GetCopyData();
        }

        /// <summary>
        /// Cuts the file to the clipboard.
        /// </summary>
        private void CutFile(object commandTarget, ExecutedRoutedEventArgs e)
        {
            CutToClipboard();
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Deletes the selected file.
        /// </summary>
        private void DeleteSelectedFile()
        {
            Debug.Assert(FullPath != null);

            MessageBoxResult result = MessageBoxHelper.ShowWarningQuestion(
                string.Format(Properties.Resources.PromptToDeleteFileFormatString, DisplayName),
                Properties.Resources.CONFIRMDELETION);
            
            if (result == MessageBoxResult.Yes)
            {
                // A false result only shows an error. The listing is still refreshed below, so the
                // view reflects whatever state the device is in.
                if (!this.FileSystem.Delete(FullPath))
                {
                    Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(
                        string.Format(Properties.Resources.FailedToDeleteFile, FullPath),
                        Properties.Resources.Error);
                }
                
                // Refresh after the delete attempt.
                System.Threading.Tasks.Task.Run(this.FileSystem.Refresh);
            }
        }

        /// <summary>
        /// Gets the copy data.
        /// </summary>
        private void GetCopyData()
        {
            IDataObject data = GetFileObject(false);
            // Cannot be null as written, because GetFileObject always returns an object; the check
            // only guards the clipboard call.
            if (data == null){ return; }

            Clipboard.SetDataObject(data);
        }

        private void CutToClipboard()
        {
            IDataObject data = GetFileObject(true);
            if (data != null)
            {
                Clipboard.SetDataObject(data);
            }
        }

        /// <summary>
        /// The caller gets the data object first. Any local file-drop copies are deleted once the
        /// callback returns, so the callback must finish using them before it returns.
        /// </summary>
        private void CopyFileCallback(Action<IDataObject> callback)
        {
            if (callback != null)
            {
                IDataObject d = GetFileObject();
                callback(d);

                // The FileDrop entry is missing when the download failed, so in that case nothing
                // is removed.
                string[] names = d.GetData(DataFormats.FileDrop) as string[];
                if (names != null)
                {
                    foreach (string name in names)
                    {
                        if (File.Exists(name))
                        {
                            File.Delete(name);
                        }
                    }
                }
            }
        }

        /// <summary>
        //  Returns an object containing a Uri to the file, if a local file can be resolved, then the contents of that file is 
        //  returned as well. The file is downloaded into a temporary folder and added as a file drop.
        /// </summary>
        /// <param name="removeLocalFile">Whether the file must be removed after this call</param>
        private IDataObject GetFileObject(bool removeLocalFile = false)
        {
            // The Uri entry is always set, so a data object is returned even when no local copy
            // could be made.
            System.Windows.DataObject data = new System.Windows.DataObject(typeof(Uri), FullPath);

            if (removeLocalFile)
            {
                // The flag is only stored on the data object; nothing in this method acts on it.
                data.SetData("RemoveLocalCopy", true);
            }
            
            // Get the path of the file so it can be added as a file drop.
            string tempFilePath = Path.Combine(_copyPathResolver.TempPath, @"CopyFile", FullPath.GetFileName());
            // Every download failure is swallowed. The result then carries only the Uri and the
            // optional flag, with no file drop.
            try
            {
                // Remove any earlier local copy.
                if (File.Exists(tempFilePath))
                {
                    // Deleting first means a copy from a previous file with the same name is never
                    // offered as the new contents.
                    File.Delete(tempFilePath);
                }

                // Runs synchronously on the calling thread, so a large file blocks the UI until it
                // is downloaded.
                this.FileSystem.DownloadTree(this.FullPath, tempFilePath);

                // Added only after the download returns, so a listed path refers to a completed
                // copy.
                data.SetData(DataFormats.FileDrop, new[] { tempFilePath });
            }
            catch (Exception)
            {
            }

            return data;
        }

        #endregion
    }
}
