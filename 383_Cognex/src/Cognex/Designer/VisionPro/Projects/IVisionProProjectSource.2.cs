using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Plugin;

namespace Cognex.Designer.VisionPro.Projects
{
    /// <summary>
    /// Contract for a VisionPro project source, combining the project source and local storage
    /// contracts.
    /// </summary>
    public interface IVisionProProjectSource : IProjectSource, IProjectLocalStorage
    {
        string ProjectFile { get; }

        /// <summary>
        /// Gets the meta data for the project.
        /// </summary>
        ProjectFileMetaData ProjectMetaData { get; }

        string TemporaryProjectFolderBase { get; }

        /// <summary>
        /// Packages the project to the given path, protected by the password, together with all
        /// three settings groups.
        /// </summary>
        void CreatePackage(string path, string password, GeneralSettings generalSettings, ExperimentalSettings experimentalSettings, ProjectPluginSettings pluginSettings);

        /// <summary>
        /// Saves the project to the given folder (133's project dialogs: Save As, and saving the original before a copy).
        /// </summary>
        void Save(System.Uri path);
    }
}
