/*
 * Deletes a named workspace over a remote connection by first resolving where it lives, using a
 * cached map from names to locations. The lookup reuses a cached entry only after reading its path
 * back from the device confirms it still matches. Otherwise it clears the cache, queries every
 * camera's workspaces in parallel and rebuilds the map. The delete then posts a command built from
 * the three parts of the resolved location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.Extensions;
using Cognex.InSight.Remoting.Serialization;

namespace Workspace.Synchronization
{
    internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
    {
        private async Task DeleteRemoteWorkspaceAsync(IRemoteConnection connection, string workspaceName)
        {
            CameraWorkspace location = await GetWorkspaceLocationAsync(connection, workspaceName);
            // An unknown name resolves to null, so deleting a workspace that no camera reports
            // does nothing.
            if (location != null)
            {
                await connection.Post(
                    location.SourceName
                    + ResourceStrings.Strings.Q2ZJ1g1bUE(10490)
                    + location.TargetName
                    + ResourceStrings.Strings.Q2ZJ1g1bUE(10518)
                    + location.ActionName
                    + ResourceStrings.Strings.Q2ZJ1g1bUE(10536));
            }
        }

        private async Task<CameraWorkspace> GetWorkspaceLocationAsync
        (
            IRemoteConnection connection,
            string workspaceName
        )
        {
            // A cached location can go stale when a device's contents change, so it is used only
            // if the path read back still equals the requested name.
            if (locationsByName.ContainsKey(workspaceName)
                && await ReadLocationPathAsync(connection, locationsByName[workspaceName]) == workspaceName)
            {
                return locationsByName[workspaceName];
            }

            locationsByName.Clear();

            object[] cameras = await connection.Get(ResourceStrings.Strings.Q2ZJ1g1bUE(10582)) as object[];

            // All camera queries run at the same time and must all finish before the map is
            // rebuilt.
            IEnumerable<CameraCell>[] cells = await cameras
                .Cast<SolmetorCogCameraInfo>()
                .Select(info => GetCameraWorkspacesAsync(connection, info.CameraName))
                .WhenAll();

            // When two cameras report the same workspace name, the first location found is kept.
            locationsByName = cells
                .SelectMany(cell => cell)
                .GroupBy(cell => cell.workspaceName)
                .Select(group => group.First())
                .ToDictionary(
                    cell => cell.workspaceName,
                    cell => new CameraWorkspace(cell.layoutId, cell.cameraName, cell.workspaceName));

            return locationsByName.GetValueOrDefault(workspaceName);
        }
    }
}
