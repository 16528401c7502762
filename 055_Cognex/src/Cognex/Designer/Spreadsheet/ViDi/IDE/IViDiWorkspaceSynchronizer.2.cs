using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    /// <summary>
    /// Support class to synchronize the workspace references with Remote cameras.
    /// </summary>
    public partial interface IViDiWorkspaceSynchronizer
    {
        /// <summary>
        /// Finds all cells on the cameras of the default connection that reference a workspace.
        /// </summary>
        /// <returns>
        /// Cell locations that reference a workspace.
        /// </returns>
        Task<IEnumerable<string>> FindWorkspaceReferencesAsync();
    }
}

namespace Workspace.Synchronization
{
    /// <summary>
    /// Support class to synchronize the workspace references with Remote cameras.
    /// </summary>
    internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
    {
        /// <summary>
        /// Explicit implementation, so this query is reachable only through an
        /// IViDiWorkspaceSynchronizer reference. The result holds one label per workspace cell
        /// across every camera of the default connection.
        /// </summary>
        async Task<IEnumerable<string>> IViDiWorkspaceSynchronizer.FindWorkspaceReferencesAsync()
        {
            IRemoteConnection connection = remoteConnectionService.GetDefaultConnection();
            // With no default connection there is nothing to query, so an empty sequence comes
            // back instead of an error.
            if (connection == null)
                return Enumerable.Empty<string>();

            // The reply is cast with "as", so a reply that is not an object array becomes null
            // here. Each element is then cast directly to SolmetorCogCameraInfo.
            object[] objectResult = await connection.Get(ResourceStrings.Strings.Q2ZJ1g1bUE(10582)) as object[];
            List<string> results = new List<string>();
            for (int index = 0; index < objectResult.Length; index++)
            {
                SolmetorCogCameraInfo cameraInfo = (SolmetorCogCameraInfo)objectResult[index];
                // Cameras are queried one after another. Each awaited call finishes before the
                // next camera starts, so labels keep the camera order of the reply.
                IEnumerable<CameraCell> cells = await GetCameraWorkspacesAsync(connection, cameraInfo.CameraName);
                results.AddRange(cells.Select(DelegateCache.Instance.SelectLabel));
            }

            return results;
        }

        private static async Task<IEnumerable<CameraCell>> GetCameraWorkspacesAsync(IRemoteConnection connection, string cameraName)
        {
            List<CameraCell> cameras = new List<CameraCell>();
            // Each name in this reply is later treated as a string and used as the middle part of
            // the cell request path.
            object[] names = (object[])await connection.Get(cameraName + ResourceStrings.Strings.Q2ZJ1g1bUE(10616));
            for (int index = 0; index < names.Length; index++)
            {
                string currentName = (string)names[index];
                // The cell query is a Post with a two-element argument array. Its first element is
                // an empty string.
                object[] cells = (object[])await connection.Post(
                    cameraName + ResourceStrings.Strings.Q2ZJ1g1bUE(10490) + currentName + ResourceStrings.Strings.Q2ZJ1g1bUE(10650),
                    new object[] { "", ResourceStrings.Strings.Q2ZJ1g1bUE(10676) });
                for (int cellIndex = 0; cellIndex < cells.Length; cellIndex++)
                {
                    SolmetorCogCell cell = (SolmetorCogCell)cells[cellIndex];
                    CameraWorkspace location = new CameraWorkspace(cameraName, currentName, cell.Location);
                    string path = await ReadLocationPathAsync(connection, location);
                    // A cell counts as a workspace reference only when its path read back
                    // non-empty. Unreadable cells are dropped rather than failing the whole scan.
                    if (!string.IsNullOrEmpty(path))
                        cameras.Add(new CameraCell(location, path));
                }
            }

            return cameras;
        }

        /// <summary>
        /// Returns an empty string on any failure. Callers treat empty the same as "no workspace",
        /// so one bad cell does not abort the scan.
        /// </summary>
        private static async Task<string> ReadLocationPathAsync(IRemoteConnection connection, CameraWorkspace location)
        {
            string returnValue;
            try
            {
                returnValue = (string)await connection.Get(location.SourceName + ResourceStrings.Strings.Q2ZJ1g1bUE(10490)
                    + location.TargetName + ResourceStrings.Strings.Q2ZJ1g1bUE(10518)
                    + location.ActionName + ResourceStrings.Strings.Q2ZJ1g1bUE(10716));
            }
            catch (Exception)
            {
                returnValue = string.Empty;
            }

            return returnValue;
        }
    }
}
