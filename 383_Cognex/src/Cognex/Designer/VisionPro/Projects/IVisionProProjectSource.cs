using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;

using Cognex.Designer.Implementation.Project;

using Cognex.Designer.Plugin;

namespace Cognex.Designer.VisionPro.Projects
{
	/// <summary>
	/// Implements, extends or overrides the VisionProjectSource with unique data for VisionPro projects
	/// </summary>
	public interface IVisionProProjectSource : IProjectSource, IProjectLocalStorage
	{
		/// <summary>
		/// Gets the Project file path
		/// </summary>
		string ProjectFile {get; }

		/// <summary>
		/// Gets the Project MetaDAta
		/// </summary>
		ProjectFileMetaData ProjectMetaData {get; }

		/// <summary>
		/// Gets the Path where temporary project folders will be stored
		/// </summary>
		string TemporaryProjectFolderBase { get; }

		/// <summary>
		/// Writes the Project Package containing all Project files
		/// </summary>
		/// <param name="path">project package file to write</param>
		/// <param name="password">password to open the project on another PC, optional, can be null</param>
		/// <param name="generalSettings">project general settings</param>
		/// <param name="experimentalSettings">project experimental settings</param>
		/// <param name="pluginSettings">project plugin settings</param>
		void CreatePackage(string path, string password, GeneralSettings generalSettings, ExperimentalSettings experimentalSettings, ProjectPluginSettings pluginSettings);
	}
}
