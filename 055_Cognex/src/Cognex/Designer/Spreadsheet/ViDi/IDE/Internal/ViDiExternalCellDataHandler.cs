/*
 * Serves the per-cell external data operations for a spreadsheet cell that hosts a ViDi tool:
 * fixturing, single-image processing, saving state, synchronizing workspaces, exporting a
 * workspace and closing editors. Most operations get the cell's tool resource node from the socket
 * sheet, wrap it in a new ViDiToolApi and hand the work to a helper or provider. The four injected
 * services are shared across calls, while each call builds its own tool API and helper, so no
 * per-cell state is kept between calls.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
    using System;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Threading.Tasks;
    using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils.Operations;
    using Cognex.Diagnostics.Logging;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Remoting.Serialization;
    using Cognex.InSight.Undo;
    using Cognex.ServiceLocator;

    /// <summary>
    /// MEF shares one instance per container and exports it under its concrete type rather than
    /// under the interface.
    /// </summary>
    [Shared]
    [Export(typeof(ViDiExternalCellDataHandler))]
    public class ViDiExternalCellDataHandler : IExternalCellDataHandler
    {
        /// <summary>
        /// Shows a wait message during workspace transfer and export; Synchronize reaches it
        /// through ?., and a using block on null does nothing.
        /// </summary>
        private readonly IBackgroundWaiter backgroundWaiter;
        private readonly IViDiWorkspaceManagementProvider viDiWorkspaceManagementProvider;
        private readonly IViDiWorkspaceSynchronizer viDiWorkspaceSynchronizer;
        private readonly IViDiEditorProvider viDiEditorProvider;

        /// <summary>
        /// Blocks the calling thread on GetToolInfo().Result so the helper starts with the tool's
        /// current info; the progress manager comes from the service locator on every call.
        /// </summary>
        private ViDiViewFixtureHelper CreateViDiViewFixtureHelper(
            Cognex.InSight.SolmetorInSight solmetorInSight,
            Cognex.InSight.SolmetorCellLocation cellLocation)
        {
            IViDiToolApi api = new ViDiToolApi(((SolmetorCogSocketSheet)solmetorInSight.CogSocket.Sheet).GetCellToolResourceNode(cellLocation));
            ViDiTool viDiTool = api.GetToolInfo().Result;
            return new ViDiViewFixtureHelper(Locator.Current.GetInstance<IOperationProgressManager>(),
                                             this.viDiWorkspaceManagementProvider,
                                             api,
                                             solmetorInSight,
                                             viDiTool);
        }

        /// <inheritdoc />
        public async Task<bool> Fixture(Cognex.InSight.SolmetorInSight insight, Cognex.InSight.SolmetorCellLocation cellLocation, string filter)
        {
            // A non-empty filter skips the labels-loss warning; a null or empty filter shows it,
            // and choosing cancel returns false without fixturing, while okay fixtures and returns
            // true.
            if (!string.IsNullOrEmpty(filter)
                || Cognex.InSight.Controls.Display.PopupDialogs.WarnAndPromptForOkayOrCancel(
                       Spreadsheet.ViDi.IDE.Properties.Resources.PossibleLossOfLabelsWhenFixturingWarningMessage,
                       Spreadsheet.ViDi.IDE.Properties.Resources.PossibleLossOfLabelsWhenFixturingWarningTitle,
                       false))
            {
                await this.CreateViDiViewFixtureHelper(insight, cellLocation).Fixture(filter);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Runs synchronously with a fresh helper, so it reads the tool info again on each call.
        /// </summary>
        public void FixtureSingle(Cognex.InSight.SolmetorInSight insight, Cognex.InSight.SolmetorCellLocation cellLocation, string path, Bitmap bmp)
        {
            CreateViDiViewFixtureHelper(insight, cellLocation).FixtureSingleImage(path, bmp);
        }

        /// <summary>
        /// Builds a fresh helper for each call, as FixtureSingle does, and passes only the image
        /// path to it.
        /// </summary>
        public void ProcessSingle(Cognex.InSight.SolmetorInSight insight, Cognex.InSight.SolmetorCellLocation cellLocation, string path)
        {
            this.CreateViDiViewFixtureHelper(insight, cellLocation).ProcessSingleImage(path);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Objects are passed to the caller.")]
        IExternalCellData IExternalCellDataHandler.SaveState(Cognex.InSight.SolmetorInSight inSight, Cognex.InSight.SolmetorCellLocation cellLocation, string sheetName)
        {
            Cognex.InSight.ResourceNode resourceNode = null;
            // A null sheet name resolves the cell on the sheet's current context; any other name
            // looks the cell up on that named sheet.
            if (sheetName != null)
            {
                resourceNode = (ResourceNode)((SolmetorCogSocketSheet)inSight.CogSocket.Sheet).GetCellToolResourceNode(sheetName, cellLocation);
            }
            else
            {
                resourceNode = (ResourceNode)((SolmetorCogSocketSheet)inSight.CogSocket.Sheet).GetCellToolResourceNode(cellLocation);
            }

            // The cast is needed because the overload is an explicit interface member and cannot
            // be called through this directly.
            return ((IExternalCellDataHandler)this).SaveState(resourceNode);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Objects are passed to the caller.")]
        IExternalCellData IExternalCellDataHandler.SaveState(ResourceNode resourceNode)
        {
            IExternalCellData result = default;

            // Blocks on the tool info to choose which kind of cell data to build.
            IViDiToolApi viDiToolApi = new ViDiToolApi(resourceNode);
            ViDiTool viDiTool = viDiToolApi.GetToolInfo().Result;

            // Default-workspace data keeps only the tool API; named-workspace data also gets the
            // workspace name and all four services so it can manage that workspace.
            if (viDiTool.IsUsingDefaultWorkspace)
            {
                result = new ViDiDefaultWorkspaceExternalCellData(viDiToolApi);
            }
            else
            {
                string workspaceName = viDiTool.WorkspaceName;
                result = new ViDiExternalCellData(workspaceName, viDiToolApi, this.backgroundWaiter, this.viDiWorkspaceManagementProvider, this.viDiWorkspaceSynchronizer, this.viDiEditorProvider);
            }

            return result;
        }

        async Task IExternalCellDataHandler.Synchronize(Cognex.InSight.SolmetorInSight inSight, Cognex.InSight.SolmetorCellLocation cellLocation)
        {
            var cell = inSight.Results.Cells[cellLocation];
            // With no result cell at this location the method returns before any transfer or
            // rerun.
            if (cell == null)
            {
                return;
            }

            // Every workspace is uploaded, not only this cell's, and the transfer finishes before
            // the sheet reruns so the run sees the uploaded workspaces.
            using (this.backgroundWaiter?.Wait(Spreadsheet.ViDi.IDE.Properties.Resources.UploadingWorkspaceMessage))
            {
                // Transfer all workspaces.
                await this.viDiWorkspaceSynchronizer.TransferAllWorkspaces();
            }

            // Reanalyze at run time, so that workspace changes are propagated between VisionPro and VIDI.
            await inSight.CogSocket.Sheet.RunAsync(new System.Collections.Generic.Dictionary<string, object>(), true);
        }

        void IExternalCellDataHandler.Export(Cognex.InSight.SolmetorInSight inSight, Cognex.InSight.SolmetorCellLocation cellLocation, string fileName)
        {
            // Without ViDi control the failure is logged and shown to the user, and nothing is
            // exported.
            if (!this.viDiWorkspaceManagementProvider.HasViDiControl)
            {
                LogManager.GetLogger<ViDiExternalCellDataHandler>().Error(Spreadsheet.ViDi.IDE.Properties.Resources.CannotExportWorkspaceWithoutTrainingLicense);
                MessageBoxHelper.ShowError(Spreadsheet.ViDi.IDE.Properties.Resources.CannotExportWorkspaceWithoutTrainingLicense, Spreadsheet.ViDi.IDE.Properties.Resources.NoViDiTrainingLicense);
                return;
            }

            // Disposing the waiter at the end of the using block closes the wait message even if
            // the export throws.
            using (this.backgroundWaiter.Wait(Spreadsheet.ViDi.IDE.Properties.Resources.Exporting, TimeSpan.FromMilliseconds(250)))
            {
                IViDiToolApi viDiToolApi = new ViDiToolApi(((SolmetorCogSocketSheet)inSight.CogSocket.Sheet).GetCellToolResourceNode(cellLocation));
                // Blocks until the tool reports the workspace name that is exported to the given
                // file.
                var worksapceName = viDiToolApi.GetWorkspaceName().Result;
                this.viDiWorkspaceManagementProvider.ExportWorkspace(worksapceName, new System.IO.FileInfo(fileName));
            }
        }

        /// <summary>
        /// Closes every open ViDi editor, not only those tied to one cell.
        /// </summary>
        void IExternalCellDataHandler.CloseEditors()
        {
            this.viDiEditorProvider.CloseAllViDiEditors();
        }
    }
}
