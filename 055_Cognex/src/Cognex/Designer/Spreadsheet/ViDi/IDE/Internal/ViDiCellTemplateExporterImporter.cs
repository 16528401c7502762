/*
 * Exports and imports the training workspaces and runtime models that ViDi cells depend on, as
 * external data carried with a cell template. On export, PrepareExternalData reads each ViDi
 * cell's tool info and, for workspaces other than the default, writes a prefixed workspace file
 * and a prefixed copy of the runtime model into a private temp directory, returning both as
 * FileDataEntry items. On import, PrepareImportData recognises entries by that prefix, adds
 * workspaces to the workspace collection, writes missing runtime models to their runtime location,
 * and records which sheet range to refresh. Cleanup is meant to follow either pass: it deletes
 * tracked files, removes imported workspaces, then transfers workspaces and re-runs the recorded
 * cells in the background.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
    using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
    using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Remoting.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using ViDi2;
    using ViDi2.Training;

    [Export(typeof(ICellTemplateDataExporterImporter))]
    public class ViDiCellTemplateExporterImporter : ICellTemplateDataExporterImporter
    {
        /// <summary>
        /// Used both to name exported files and to recognise entries on import; an entry whose name
        /// lacks this prefix is ignored by PrepareImportData.
        /// </summary>
        public const string ImportNamingPrefix = "CellTemplates_-_";

        private readonly DirectoryInfo _tempRootDir;
        /// <summary>
        /// Every file written here, exported or imported, is recorded so Cleanup can delete it.
        /// </summary>
        private readonly List<FileInfo> _tempFiles = new List<FileInfo>();
        /// <summary>
        /// Names under which workspaces were added during import, so Cleanup can remove them again.
        /// </summary>
        private readonly List<string> _temporaryImportedWorkspaces = new List<string>();
        private readonly IViDiWorkspaceSynchronizer _viDiWorkspaceSynchronizer;
        /// <summary>
        /// Holds one range per InSight; a later import for the same InSight replaces the earlier
        /// range.
        /// </summary>
        private readonly Dictionary<SolmetorInSight, SolmetorCellRange> _cellsToRefresh = new Dictionary<SolmetorInSight, SolmetorCellRange>();
        private readonly IViDiWorkspaceManagementProvider _viDiWorkspaceManagementProvider;

        [ImportingConstructor]
        public ViDiCellTemplateExporterImporter(IViDiWorkspaceManagementProvider workspaceManagement, IViDiWorkspaceSynchronizer workspaceSynchronizer)
        {
            _viDiWorkspaceManagementProvider = workspaceManagement;
            _viDiWorkspaceSynchronizer = workspaceSynchronizer;
            // Each instance gets its own randomly named subdirectory of the system temp folder, so
            // concurrent instances do not share export files.
            _tempRootDir = new DirectoryInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            _tempRootDir.Create();
        }

        public string HandlerName => "ViDi";

        /// <summary>
        /// The finally block empties all three tracking collections even if a delete or removal
        /// throws, so any items not yet processed are dropped rather than retried.
        /// </summary>
        public void Cleanup()
        {
            try
            {
                foreach (var workspace in _tempFiles)
                {
                    workspace.Delete();
                }

                if (_viDiWorkspaceManagementProvider.HasViDiControl)
                {
                    foreach (var temporaryWorkspaceName in _temporaryImportedWorkspaces)
                    {
                        // Looks up the workspace by the name recorded at import, which still
                        // carries the prefix.
                        ViDi2.Training.IWorkspace workspaceClone = _viDiWorkspaceManagementProvider.Workspaces[temporaryWorkspaceName];

                        //-- Unlock the workspace explicitly so that we can delete it in the next step. --//
                        //-- The viDiWorkspaceManagementProvider.Workspaces.Remove call below does not guarantee this. --//
                        if (workspaceClone.IsLocked)
                        {
                            workspaceClone.Unlock();
                        }

                        //-- Only close the workspace if its open --//
                        if (workspaceClone.IsOpen)
                        {
                            workspaceClone.Close(true, false);
                        }

                        _viDiWorkspaceManagementProvider.Workspaces.Remove(temporaryWorkspaceName);
                    }

                    // Snapshot taken because the finally block clears the dictionary before the
                    // background task gets to read it.
                    var cellsToRefresh = _cellsToRefresh.ToList();
                    // Started without awaiting, so Cleanup returns before the transfer and cell
                    // refresh finish.
                    Task.Run(() => SyncWorkspacesAsync(cellsToRefresh));
                }
            }
            finally
            {
                _cellsToRefresh.Clear();
                _temporaryImportedWorkspaces.Clear();
                _tempFiles.Clear();
            }
        }

        /// <summary>
        /// For each InSight, invalidates the ViDi cells of its recorded range one at a time,
        /// blocking on each, then runs the sheet once.
        /// </summary>
        private async Task RefreshCellsAsync(IEnumerable<KeyValuePair<SolmetorInSight, SolmetorCellRange>> cellsToRefresh)
        {
            foreach (var pair in cellsToRefresh)
            {
                var inSight = pair.Key;
                var range = pair.Value;
                var results = inSight.Results;

                //-- Invalidate every ViDi cell of the imported range --//
                foreach (var location in range)
                {
                    var cell = results.Cells[location];
                    if (cell != null && cell.IsViDi)
                    {
                        inSight.CogSocket.Sheet.InvalidateCell(location, cell.Expression).Wait();
                    }
                }

                await inSight.CogSocket.Sheet.RunAsync(new Dictionary<string, object>(), true);
            }
        }

        /// <summary>
        /// Only cells whose IsViDi flag is set are considered; a cell on the default workspace
        /// contributes nothing to the export.
        /// </summary>
        public void PrepareExternalData(SolmetorInSight inSight, IEnumerable<SolmetorCell> range, ICollection<ICellTemplateExternalDataEntry> exportCollection)
        {
            //-- Iterate over the cells in the cell selection --//
            foreach (var viDiCell in range.Where(c => c.IsViDi))
            {
                //-- Get the name of the workspace used by the current cell --//
                var cell = inSight.CogSocket.Sheet.GetCellToolResourceNode(viDiCell.Location);
                // Blocks synchronously on the tool info request for each cell.
                var viDiTool = ((IViDiToolApi)new ViDiToolApi(cell)).GetToolInfo().Result;
                var workspaceName = viDiTool.WorkspaceName;

                if (!viDiTool.IsUsingDefaultWorkspace)
                {
                    // Ensures the temp directory exists before files are written into it; Create
                    // does nothing when it already exists.
                    _tempRootDir.Create();

                    //-- Export the workspace for the cell and add it to the export data collection --//
                    ExportWorkspace(workspaceName, exportCollection);

                    //-- Export the runtime model for the cell and add it to the export data collection --//
                    ExportRuntimeModel(workspaceName, exportCollection);
                }
            }
        }

        /// <summary>
        /// The transfer is awaited first so the cells are invalidated and run only after every
        /// workspace has been transferred.
        /// </summary>
        private async Task SyncWorkspacesAsync(IEnumerable<KeyValuePair<SolmetorInSight, SolmetorCellRange>> cellsToRefresh)
        {
            await _viDiWorkspaceSynchronizer.TransferAllWorkspaces();
            await RefreshCellsAsync(cellsToRefresh);
        }

        private void ExportWorkspace(string workspaceName, ICollection<ICellTemplateExternalDataEntry> exportCollection)
        {
            FileInfo tempWorkspaceInfo;

            // A missing training workspace is skipped quietly, before the license check, so no
            // training license is required when there is nothing to export.
            if (!_viDiWorkspaceManagementProvider.DoesTrainingWorkspaceExist(workspaceName))
            {
                return;
            }

            if (!_viDiWorkspaceManagementProvider.HasViDiControl)
            {
                throw new NotSupportedException(Resources.CannotExport_ValidViDiTrainingLicenseNeeded);
            }

            //-- Export the workspace file --//
            tempWorkspaceInfo = new FileInfo(Path.Combine(_tempRootDir.FullName,
                ImportNamingPrefix + workspaceName + ".vdws"));
            // Tracked before the export call, so Cleanup deletes this path even if ExportWorkspace
            // throws.
            _tempFiles.Add(tempWorkspaceInfo);

            //--Export the workspace--//
            _viDiWorkspaceManagementProvider.ExportWorkspace(workspaceName, tempWorkspaceInfo);
            //-- Add the newly created file to the change list to be exported. --//
            exportCollection.Add(new FileDataEntry(HandlerName, tempWorkspaceInfo));
        }

        /// <summary>
        /// Copies the workspace's runtime model file into the temp directory under the prefix,
        /// keeping the model's own file name after it.
        /// </summary>
        private void ExportRuntimeModel(string workspaceName, ICollection<ICellTemplateExternalDataEntry> exportCollection)
        {
            // Export the runtime model
            FileInfo workspaceRuntimeModel;

            var trainingWorkspace = _viDiWorkspaceManagementProvider.GetRuntimeWorkspace(workspaceName);

            //-- Export the runtime model --//
            workspaceRuntimeModel = new FileInfo(Path.Combine(_tempRootDir.FullName,
                ImportNamingPrefix + trainingWorkspace.Name));

            // When no runtime model exists on disk, nothing is copied, tracked or added to the
            // export.
            if (!trainingWorkspace.Exists)
            {
                return;
            }

            // CopyTo overwrites, so exporting the same workspace twice before Cleanup replaces
            // the existing copy.
            trainingWorkspace.CopyTo(workspaceRuntimeModel.FullName, true);
            _tempFiles.Add(workspaceRuntimeModel);

            exportCollection.Add(new FileDataEntry(HandlerName, workspaceRuntimeModel));
        }

        /// <summary>
        /// Example: a workspace exported as "Line1" arrives as "CellTemplates_-_Line1.vdws"; if
        /// that suffix matches FileExtensions.Workspace it is added as "CellTemplates_-_Line1", so
        /// the imported name keeps the prefix.
        /// </summary>
        public void PrepareImportData(SolmetorInSight inSight, SolmetorCellRange range, IEnumerable<ICellTemplateExternalDataEntry> entries)
        {
            foreach (var entry in entries)
            {
                //-- Import the workspace file --//
                bool isWorkspace = entry.Name.StartsWith(ImportNamingPrefix);
                // A runtime model must carry the prefix as well as the model extension; everything
                // else with the prefix is treated as a workspace.
                bool isRuntimeModel = isWorkspace && entry.Name.EndsWith(FileExtensions.Model);

                if (isWorkspace && !isRuntimeModel)
                {
                    if (!_viDiWorkspaceManagementProvider.HasLicense(LicenseType.VersionControl))
                    {
                        throw new Exception(Resources.ViDiTrainingLicenseNotFoundWarningMessage);
                    }

                    using (var stream = entry.OpenStream())
                    {
                        //-- Workspace file is stored w/o extension, only runtime models are stored with file extension --//
                        string fileName = entry.Name.EndsWith(FileExtensions.Workspace) ?
                            Path.GetFileNameWithoutExtension(entry.Name) :
                            entry.Name;

                        //-- Import the new workspace into the workspace collection each time new 
                        //-- cell template data is loaded. --//
                        _viDiWorkspaceManagementProvider.Workspaces.Add(fileName, stream);
                        _temporaryImportedWorkspaces.Add(fileName);
                    }
                }

                //-- Import the runtime model into the collection of models for each workspace --//
                else if (isRuntimeModel)
                {
                    // The runtime location is resolved from the prefixed name without its
                    // extension, matching the name the copy received on export.
                    FileInfo existingRuntimeModel =
                        _viDiWorkspaceManagementProvider.GetRuntimeWorkspace(
                            Path.GetFileNameWithoutExtension(entry.Name));

                    // An existing runtime model is left untouched, and continue also skips
                    // recording this range for refresh.
                    if (existingRuntimeModel.Exists)
                    {
                        continue;
                    }

                    using (var stream = entry.OpenStream())
                    {
                        // OpenWrite creates the file here, since the check above ensured it does
                        // not yet exist.
                        using (var outStream = existingRuntimeModel.OpenWrite())
                        {
                            stream.CopyTo(outStream);
                            // The imported runtime model is tracked as a temp file, so Cleanup
                            // deletes it from the runtime location.
                            _tempFiles.Add(existingRuntimeModel);
                        }
                    }
                }
                else
                {
                    continue;
                }
                // Reached only for entries that were actually imported; workspace and runtime
                // model entries both lead here.
                _cellsToRefresh[inSight] = range;
            }
        }

        /// <summary>
        /// Exposes a file on disk as an export entry; Name is just the file name, which is what the
        /// import side matches the prefix against.
        /// </summary>
        private class FileDataEntry : ICellTemplateExternalDataEntry
        {
            private readonly FileInfo _file;
            private readonly string _handlerName;

            public FileDataEntry(string handlerName, FileInfo file)
            {
                _handlerName = handlerName;
                _file = file;
            }

            public string HandlerName => _handlerName;

            public string Name => _file.Name;

            public Stream OpenStream()
            {
                // Opens a new read stream on each call; the caller owns and disposes it, as
                // PrepareImportData does with using.
                return _file.OpenRead();
            }
        }
    }
}
