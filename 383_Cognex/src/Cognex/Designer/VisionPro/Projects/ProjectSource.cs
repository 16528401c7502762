using System;
using System.Composition;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.VisionPro.Projects
{
    /// <summary>
    /// The open VisionPro project: the project folder named at start (startup value "projectfile") whose project file,
    /// the folder's name plus ProjectFileExtension, is a zip project (ZipProject) holding the project's general settings
    /// as metadata under GeneralSettings.Key. Written from the calls of the deployer (part 212) and the IDE (part 133); no
    /// part held it, so it has only the members they call.
    /// </summary>
    [Export(typeof(IProjectSource))]
    [Export(typeof(IGeneralProjectSettings))]
    [Shared]
    public class ProjectSource : IProjectSource, IGeneralProjectSettings
    {
        /// <summary>
        /// The project file's extension (value not in the sources: the deployer's runner opens the project file as the
        /// project folder's name plus ".vpp").
        /// </summary>
        public const string ProjectFileExtension = ".vpp";

        /// <summary>The startup values naming the project folder and its password (value not in the sources: the
        /// deployer's argument names).</summary>
        const string ProjectFolderKey = "projectfile";
        const string PasswordKey = "password";

        [ImportingConstructor]
        public ProjectSource(IStartupInfo startupInfo, ISerializer serializer)
        {
            string folder = startupInfo.Get(ProjectFolderKey);
            if (string.IsNullOrEmpty(folder))
            {
                return;
            }

            folder = Path.GetFullPath(folder);
            string projectFile = Path.Combine(folder, Path.GetFileName(folder)) + ProjectFileExtension;
            var project = new ZipProject(serializer, projectFile, startupInfo.Get(PasswordKey));
            Settings = project.GetMetaData<GeneralSettings>(Core.Internal.GeneralSettings.Key)
                ?? throw new InvalidDataException("The project file '" + projectFile + "' holds no general settings.");
            Current = project;
            ProjectPath = new Uri(folder);
            Loaded?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<ProjectChangedEventArgs> ProjectChanged;

        public event EventHandler<ProjectChangingEventArgs> ProjectChanging;

        public event EventHandler Closing;

        public event EventHandler Loaded;

        public event EventHandler NewProjectCreating;

        public event EventHandler NewProjectCreated;

        public IProject Current { get; set; }

        public Uri ProjectPath { get; private set; }

        public string ProjectDisplayName => ProjectPath == null ? string.Empty : Path.GetFileNameWithoutExtension(ProjectPath.LocalPath.TrimEnd('\\', '/'));

        public GeneralSettings Settings { get; private set; }

        /// <summary>
        /// Saves the open project into the folder path: its project file is copied there under the folder's name (the
        /// layout the constructor reads), and the folder becomes ProjectPath. This source opens a project as it was
        /// deployed and changes nothing in it, so the project file holds the whole project.
        /// </summary>
        public void Save(Uri path)
        {
            if (ProjectPath == null)
            {
                throw new InvalidOperationException("No project is open.");
            }

            string source = ProjectFile(ProjectPath.LocalPath);
            string folder = Path.GetFullPath(path.LocalPath);
            string target = ProjectFile(folder);
            if (!string.Equals(source, target, StringComparison.OrdinalIgnoreCase))
            {
                Directory.CreateDirectory(folder);
                File.Copy(source, target, true);
            }

            ProjectPath = new Uri(folder);
        }

        private static string ProjectFile(string folder)
        {
            folder = folder.TrimEnd('\\', '/');
            return Path.Combine(folder, Path.GetFileName(folder)) + ProjectFileExtension;
        }

        /// <summary>
        /// Checks that the project file opens with the password (none for a project saved without one); the password
        /// to open it with comes back in updatedPassword. A missing project file throws FileNotFoundException.
        /// </summary>
        public static bool ProcessPassword(string projectFile, string password, out string updatedPassword)
        {
            if (!File.Exists(projectFile))
            {
                throw new FileNotFoundException("The project file '" + projectFile + "' does not exist.", projectFile);
            }

            updatedPassword = string.IsNullOrEmpty(password) ? null : password;
            return ZipHelper.CheckPassword(projectFile, updatedPassword);
        }
    }
}
