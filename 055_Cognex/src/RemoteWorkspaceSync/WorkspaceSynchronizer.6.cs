/*
 * Lists the names of the workspaces reachable on the default remote connection. It asks the
 * connection for its cameras, then each camera's cell names, then each cell's locations, and
 * resolves a remote path for every location. Locations whose path lookup fails or comes back empty
 * are dropped. Every request is awaited before the next one starts, so they run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Spreadsheet.ViDi.IDE;
using Cognex.InSight.Remoting.Serialization;

namespace RemoteWorkspaceSync
{
    internal partial class WorkspaceSynchronizer : IRemoteSynchronizer, IViDiWorkspaceSynchronizer, IDisposable
    {
        public async Task<IEnumerable<string>> GetWorkspaceNamesAsync()
        {
            IRemoteConnection connection = (IRemoteConnection)remoteConnectionService.GetDefaultConnection();
            // With no default connection the result is an empty sequence and no request is sent.
            if (connection == null)
            {
                return Enumerable.Empty<string>();
            }
            // The "as" cast gives null for a non-array reply, and the foreach below then throws;
            // each element must be a SolmetorCogCameraInfo.
            object[] cameraInfos = await connection.Get(LocalizedStrings.StringTable.KiQxHqar7f(10582)) as object[];
            var names = new List<string>();
            foreach (SolmetorCogCameraInfo cameraInfo in cameraInfos)
            {
                IEnumerable<CameraCell> cells = await GetCameraWorkspacesAsync(connection, cameraInfo.CameraName);
                // Names keep camera, then cell, then location order, one per resolved location.
                names.AddRange(from n in cells
                               select n.fzV14cPOtaP());
            }
            return names;
        }

        private static async Task<IEnumerable<CameraCell>> GetCameraWorkspacesAsync(IRemoteConnection connection, string cameraName)
        {
            var list = new List<CameraCell>();
            // The reply must be an array whose elements are strings, or the cast or loop throws to
            // the caller.
            object[] items = (object[])await connection.Get(cameraName + LocalizedStrings.StringTable.KiQxHqar7f(10616));
            foreach (string cellName in items)
            {
                // The posted body is a two-element array whose first element is an empty string.
                object[] locations = (object[])await connection.Post(cameraName + LocalizedStrings.StringTable.KiQxHqar7f(10490) + cellName + LocalizedStrings.StringTable.KiQxHqar7f(10650), new object[]
                {
                    "",
                    LocalizedStrings.StringTable.KiQxHqar7f(10676)
                });
                // Each element must be a SolmetorCogCell; its Location becomes part of the cached
                // workspace.
                foreach (SolmetorCogCell solmetorCogCell in locations)
                {
                    var cachedWorkspace = new CachedWorkspace(cameraName, cellName, solmetorCogCell.Location);
                    string path = await ResolveRemotePathAsync(connection, cachedWorkspace);
                    // Failed lookups return an empty string, so this also skips locations whose
                    // request threw.
                    if (string.IsNullOrEmpty(path))
                        continue;

                    list.Add(new CameraCell(cachedWorkspace, path));
                }
            }
            return list;
        }

        private static async Task<string> ResolveRemotePathAsync(IRemoteConnection connection, CachedWorkspace location)
        {
            string result;
            try
            {
                object obj = await connection.Get(location.FirstPath + LocalizedStrings.StringTable.KiQxHqar7f(10490) + location.psyc2sr9QS + LocalizedStrings.StringTable.KiQxHqar7f(10518) + location.ThirdPath + LocalizedStrings.StringTable.KiQxHqar7f(10716));
                // A reply that is not a string throws here and is caught below; a null reply stays
                // null.
                result = (string)obj;
            }
            catch (Exception)
            {
                // Every exception, including connection errors and the failed cast, ends up as an
                // empty path.
                result = string.Empty;
            }
            return result;
        }
    }
}
