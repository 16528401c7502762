using System;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Remote.Editor.Projects.ViewModels
{
    /// <summary>
    /// An item (a root folder or a project) of the controller's project tree, as the project view models
    /// and <see cref="FileSystemViewModel"/> of this namespace use it.
    /// </summary>
    public class ControllerItemViewModel : NotifyObject
    {
        private string displayName;
        private string localPath;
        private string dateModified;
        private ProjectRootViewModel parent;
        private FileSystemViewModel fileSystem;
        private Uri fullPath;

        /// <summary>Gets or sets the name shown for the item.</summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>Gets or sets the path on the controller (the item's name for a project, the folder for a root).</summary>
        public string LocalPath
        {
            get { return localPath; }
            set { localPath = value; }
        }

        /// <summary>Gets or sets the last modification date as shown.</summary>
        public string DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }

        /// <summary>Gets or sets the root folder that holds the item.</summary>
        public ProjectRootViewModel Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>Gets or sets the file system the item belongs to.</summary>
        public FileSystemViewModel FileSystem
        {
            get { return fileSystem; }
            set { fileSystem = value; }
        }

        /// <summary>Gets or sets the item's address on the controller, with the credentials.</summary>
        public Uri FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }
    }
}
