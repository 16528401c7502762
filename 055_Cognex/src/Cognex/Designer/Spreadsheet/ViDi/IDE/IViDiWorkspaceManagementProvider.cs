using System.Collections.Generic;
using System.IO;
using ViDi2;
using ViDi2.Local;
using ViDi2.Training;
using ViDi2.Training.Local;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    /// <summary>
    /// Central access to the local ViDi workspaces: the cached workspace list, the folder holding
    /// runtime workspace files, recipe membership, licensing and export. Training workspaces are
    /// looked up in two separate places, the invalidated auto-dispose list and the local recipe, so
    /// a name can be present in one and absent from the other. Callers that create a workspace
    /// should take its name from GenerateNewUniqueWorkspaceName rather than building one, since
    /// that method is the one that checks against known and open workspaces.
    /// </summary>
    public interface IViDiWorkspaceManagementProvider
    {
        /// <summary>
        ///     Accesses the list of workspace names
        /// </summary>
        IWorkspaceList Workspaces { get; }

        /// <summary>
        ///     Query whether the ViDi control filled in the services properly
        /// </summary>
        bool HasViDiControl { get; }

        /// <summary>
        ///     Accesses the workspace folder.
        /// </summary>
        DirectoryInfo WorkspaceFolder { get; }
        
        /// <summary>
        ///     Generates a new unique workspace name guaranteed to avoid collision with any known / open workspaces. 
        /// </summary>
        string GenerateNewUniqueWorkspaceName();

        /// <summary>
        ///     Queries the forcibly invalidated workspace list for the existance of the workspace with the provided workspace name.
        /// </summary>
        /// <param name="workspaceName">The name of the workspace to query.</param>
        /// <returns><c>true</c> if the workspace exists in the auto-dispose training workspace list.</returns>
        bool DoesTrainingWorkspaceExist(string workspaceName);
        
        /// <summary>
        /// Test if the provided workspace name exists in the local recipe.
        /// </summary>
        /// <param name="name">The name of the workspace to query.</param>
        /// <returns><c>true</c> if the workspace exists in the local recipe.</returns>
        bool DoesTrainingWorkspaceExistInRecipe(string name);

        /// <summary>
        ///     Accesses a FileInfo representing a specific runtime workspace.
        /// </summary>
        /// <param name="workspaceName">Returns fileinfo for specific workspace.</param>
        /// <returns>File info on specific workspace.</returns>
        FileInfo GetRuntimeWorkspace(string workspaceName);

        /// <summary>
        ///     Queries ViDi for the existance of a license.
        /// </summary>
        bool HasLicense(LicenseType licenseType);

        /// <summary>
        ///     Exports the specified workspace to the designated file.
        /// </summary>
        /// <param name="workspaceName">Export the workspace to this name.</param>
        /// <param name="fileInfo">The fileInfo being exported to.</param>
        void ExportWorkspace(string workspaceName, FileInfo fileInfo);

        /// <summary>
        ///     Removes the specified workspace name from the cached workspace list and deletes the runtime workspace.
        /// </summary>
        /// <param name="workspaceName">The name of the workspace to remove from list.</param>
        void RemoveLocalRuntimeWorkspace(string workspaceName);

        /// <summary>
        ///     Queries the recipe for a list of workspace names.
        /// </summary>
        IEnumerable<string> GetRecipeWorkspaces();

        ///<summary>
        ///    Queries the workspace directory for all runtime workspaces.
        /// </summary>
        IEnumerable<FileInfo> GetAllRuntimeWorkspaces();
    }
}
