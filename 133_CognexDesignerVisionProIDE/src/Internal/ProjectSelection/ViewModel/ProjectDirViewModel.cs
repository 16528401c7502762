using System;
using System.IO;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    /// <summary>
    /// One project in the project lists (recent, local, samples). No part held this copy of the project selection's
    /// entry: written from its callers, as the remote editor's entry of part 050 is, with the category and read-only
    /// flag the lists set and the path constructors they call.
    /// </summary>
    public class ProjectDirViewModel : NotifyObject
    {
        private string category;
        private Uri fullPath;
        private bool isReadOnly;
        private DateTime lastModified;
        private string projectName;

        public ProjectDirViewModel()
        {
        }

        /// <summary>
        /// The project of the folder at the path: its name is the folder's name, its time the folder's last write.
        /// </summary>
        public ProjectDirViewModel(string path)
            : this(new Uri(Path.GetFullPath(path)))
        {
        }

        public ProjectDirViewModel(Uri path)
        {
            this.FullPath = path;
            var directory = new DirectoryInfo(path.LocalPath);
            this.ProjectName = directory.Name;
            if (directory.Exists)
            {
                this.LastModified = directory.LastWriteTime;
            }
        }

        public string Category
        {
            get => this.category;
            set => this.SetBackingField(ref this.category, value);
        }

        public Uri FullPath
        {
            get => this.fullPath;
            set => this.SetBackingField(ref this.fullPath, value);
        }

        public bool IsReadOnly
        {
            get => this.isReadOnly;
            set => this.SetBackingField(ref this.isReadOnly, value);
        }

        public DateTime LastModified
        {
            get => this.lastModified;
            set => this.SetBackingField(ref this.lastModified, value);
        }

        public string ProjectName
        {
            get => this.projectName;
            set => this.SetBackingField(ref this.projectName, value);
        }
    }
}
