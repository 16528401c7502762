namespace Cognex.Designer.Remote
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Project;
	using Cognex.Designer.Implementation.Project;

	/// <summary>
	/// Exposes a collection of methods that check if the loaded project is open or not verified.
	/// </summary>
	public interface IProjectFileOpenVerifier
	{
		/// <summary>
		/// Determine if the proper version of Designer is used to open the project.
		/// </summary>
		/// <param name="systemInfo">a interface that is used to retrieve the current version of Designer.</param>
		/// <param name="projectFileFactory">a interface that is used to retrieve the version of Designer that saved the project.</param>
		/// <param name="projectFileName">the name of the project file currently being opened.</param>
		void VerifyVersion(ISystemInformation systemInfo, ProjectFileMetaData projectFileFactory, string projectFileName);

		/// <summary>
		/// Determine if the proper layout view was used when saving the file.
		/// </summary>
		/// <param name="settingsLayoutMode">the layout used when saving the project.</param>
		/// <param name="projectFileName">the name of the project file currently being opened.</param>
		void VerifyView(string settingsLayoutMode, string projectFileName);

		/// <summary>
		/// Determine when older version of Designer opens newer version project and triggers dirty flag.
		/// </summary>
		/// <param name="project">the project object that is currently being opened.</param>
		void VerifyProject(IProject project);
	}
}
