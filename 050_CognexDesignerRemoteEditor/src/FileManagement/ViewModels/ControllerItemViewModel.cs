/*
 * Holds the details of one entry in a controller's file tree, either a file or a directory, as
 * plain fields behind get/set properties. It derives from NotifyObject, but none of its setters
 * raise a change notification, so bound views see new values only when they read them again.
 */
using System.Collections.ObjectModel;
using System;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Remote.Editor.FileManagement.ViewModels
{
    /// <summary>
    /// This class represents an item, which is either a directory or a file, in the controller's file system
    /// </summary>
    public class ControllerItemViewModel : NotifyObject
    {
        #region Private Fields and Properties

        string displayName;
        bool isDirectory;
        string localPath;
        string fileType;
        /// <summary>
        /// Nothing here creates this collection, so Children stays null until a caller assigns one.
        /// </summary>
        ObservableCollection<ControllerItemViewModel> children;
        /// <summary>
        /// The type is the root view model, not a ControllerItemViewModel, so this does not point
        /// to the containing directory item.
        /// </summary>
        FileManagementRootViewModel parent;
        FileSystemViewModel _fileSystem;
        Uri fullPath;
        /// <summary>
        /// Until it is set, DateModified holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        DateTime dateModified;
        Int64 size;
        #endregion

        #region Public Properties

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public bool IsDirectory
        {
            get { return isDirectory; }
            set
            {
                // The equality check only skips a redundant assignment and has no other effect
                // either way.
                if (value != isDirectory)
                {
                    isDirectory = value;
                }
            }
        }

        public string LocalPath
        {
            get { return localPath; }
            set
            {
                if (value != localPath)
                {
                    localPath = value;
                }
            }
        }

        public string FileType
        {
            get { return fileType; }
            set
            {
                if (value != fileType)
                {
                    fileType = value;
                }
            }
        }

        public ObservableCollection<ControllerItemViewModel> Children
        {
            get { return children; }
            set { children = value; }
        }

        public FileManagementRootViewModel Parent
        {
            get { return parent; }
            set
            {
                if (value != parent)
                {
                    parent = value;
                }
            }
        }

        public FileSystemViewModel FileSystem
        {
            get { return _fileSystem; }
            set { _fileSystem = value; }
        }

        public Uri FullPath
        {
            get { return fullPath; }
            set
            {
                // Uri's != operator compares by value, so a separately built but equivalent Uri
                // keeps the existing instance.
                if (value != fullPath)
                {
                    fullPath = value; ;
                }
            }
        }

        public DateTime DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }

        public Int64 Size
        {
            get { return size; }
            set
            {
                if (value != size)
                {
                    size = value;
                }
            }
        }

        #endregion // Public Properties
    }
}
