/*
 * Collects file names from every camera on the default remote connection. GetCameraFileNamesAsync
 * fetches the camera list with a single Get call, then queries each camera's files in turn and
 * flattens the record keys into one list.
 */
namespace WorkspaceSync {
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Composition;
    using System.Dynamic;
    using System.Linq;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Interop;
    using Cognex.Designer.CognexSettings;
    using Cognex.Designer.Editor.Media;
    using Cognex.Designer.Editor.Media.AutoCompleteExtentions;
    using Cognex.Designer.Editor.Media.TaskHost;
    using Cognex.Designer.IDE;
    using Cognex.Designer.Recipes;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Remote.Editor;
    using Cognex.Designer.Remote.Editor.Loader.Classic;
    using Cognex.Designer.Remote.IDE;
    using Cognex.Designer.Remote.Views;
    using Cognex.Designer.Spreadsheet.ViDi;
    using Cognex.Designer.Utils;
    using Cognex.Diagnostics;
    using Cognex.InSight.Remoting.Serialization;
    using ViDi2;
    
    
    internal partial class WorkspaceSynchronizer : Cognex.Designer.Remote.IDE.IRemoteSynchronizer, Cognex.Designer.Spreadsheet.ViDi.IDE.IViDiWorkspaceSynchronizer, IDisposable {
        
        /// <summary>
        /// With no default connection, the method returns an empty sequence without making any
        /// remote request.
        /// </summary>
        public async Task<IEnumerable<string>> GetCameraFileNamesAsync() {
            IRemoteConnection connection = this.remoteConnectionService.GetDefaultConnection();
            if ((connection == null)) {
                return Enumerable.Empty<string>();
            }
            // The resource key is read from the string table, and the awaited object is cast to an
            // array of camera info objects.
            object[] cameraInfos = ((await ((Task<object>)(connection.Get(ResourceStrings.StringTable.TkjBg7Hqw1(10582))))) as object[]);
            List<string> names = new List<string>();
            // Every element must be a SolmetorCogCameraInfo; the foreach cast throws on any other
            // element type.
            foreach (SolmetorCogCameraInfo cameraInfo in cameraInfos) {
                // Each camera is awaited in turn, so the requests never overlap and the names keep
                // camera order.
                IEnumerable<CameraRecord> files = await GetCameraFilesAsync(connection, cameraInfo.CameraName);
                // Each CameraRecord becomes one name through the shared key selector.
                names.AddRange(files.Select<CameraRecord, string>(SelectorCache.Instance.SelectKey));
            }
            return names;
        }
    }
}
