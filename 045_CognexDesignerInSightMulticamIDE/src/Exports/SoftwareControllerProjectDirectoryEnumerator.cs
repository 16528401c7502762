using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Cognex.Designer.Remote.FileSystem;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    /// <summary>
    /// ProjectDirectoryEnumerator that filters out the .vpp file from a Software Controller project
    /// </summary>
    public class SoftwareControllerProjectDirectoryEnumerator : IProjectDirectoryEnumerator
    {
        #region Private Members
        private readonly string _projectDirectory;
        private DefaultProjectDirectoryEnumerator _projectDirectoryEnumerator;
        private readonly bool _isRuntimeOnlyProject;
        #endregion

        #region IProjectDirectoryEnumerator Members
        public bool IsRuntimeOnlyProject
        {
            get
            {
                return _isRuntimeOnlyProject;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareControllerProjectDirectoryEnumerator"/> class.
        /// </summary>
        /// <param name="projectDirectory">The project directory.</param>
        /// <param name="isRuntimeOnlyProject">Whether or not to create a runtime only project.</param>
        public SoftwareControllerProjectDirectoryEnumerator(string projectDirectory, bool isRuntimeOnlyProject)
        {
            _projectDirectory = projectDirectory;
            _isRuntimeOnlyProject = isRuntimeOnlyProject;
        }
        #endregion

        #region IProjectDirectoryEnumerator Methods
        /// <summary>
        /// Non-runtime projects use the default listing; runtime projects walk the disk here so the
        /// controller's vision project file can be left out.
        /// </summary>
        public IEnumerable<ProjectContentFile> GetFiles()
        {
            if (!IsRuntimeOnlyProject)
            {
                return ProjectDirectoryEnumerator.GetFiles();
            }

            return GetRuntimeFiles(_projectDirectory);
        }

        public IEnumerable<ProjectContentDirectory> GetDirectories()
        {
            var contentDirectories = ProjectDirectoryEnumerator.GetDirectories();

            if (!IsRuntimeOnlyProject)
            {
                return contentDirectories;
            }

            var templateDirectory = GetTemplateDirectory(contentDirectories);
            // Keeps only directories that are not under the template directory found above.
            return contentDirectories.Where(p => !p.IsSubdirectoryOf(templateDirectory));
        }
        #endregion

        #region Private Methods
        private ProjectContentDirectory GetTemplateDirectory(IEnumerable<ProjectContentDirectory> contentDirectories)
        {
            // Matches only a top-level folder named "Templates". SingleOrDefault gives null when
            // none matches and throws if more than one does.
            return contentDirectories.SingleOrDefault(p => p.ParentDirectory.ParentDirectory == null && p.RelativePath == "Templates");
        }

        private IEnumerable<ProjectContentFile> GetRuntimeFiles(string projectDirectory)
        {
            var runtimeFiles = new List<ProjectContentFile>();
            // Recurses depth-first into subfolders. Every file is still made relative to the
            // project root, not to the subfolder it was found in.
            foreach (var entry in Directory.EnumerateFileSystemEntries(projectDirectory))
            {
                if (Directory.Exists(entry))
                {
                    runtimeFiles.AddRange(GetRuntimeFiles(entry));
                }
                else if (!entry.StartsWith(VppFullPath, StringComparison.InvariantCultureIgnoreCase) ||
                         !IsRuntimeOnlyProject || 
                         Path.GetExtension(entry).Equals(@".vdm", StringComparison.InvariantCultureIgnoreCase))
                {
                    runtimeFiles.Add(new ProjectContentFile(entry, _projectDirectory));
                }
            }

            return runtimeFiles;
        }

        private string VppFullPath
        {
            get
            {
                return Path.Combine(_projectDirectory, "Software Controller.vpp");
            }
        }

        private DefaultProjectDirectoryEnumerator ProjectDirectoryEnumerator
        {
            get
            {
                // Created on first use and then reused, so GetFiles and GetDirectories share one
                // default enumerator.
                return _projectDirectoryEnumerator ?? (_projectDirectoryEnumerator = new DefaultProjectDirectoryEnumerator(_projectDirectory));
            }
        }
        #endregion
    }
}
