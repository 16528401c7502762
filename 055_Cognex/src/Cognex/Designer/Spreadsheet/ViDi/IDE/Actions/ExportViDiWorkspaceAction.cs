/*
 * A context-menu action that exports the workspace data of the selected ViDi cell to a file the
 * user chooses. It is enabled only outside run mode and only when the current cell is a ViDi cell.
 * The actual export is delegated to the cell's IExternalCellDataHandler.
 */
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Undo;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Actions
{
    using Resources = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class ExportViDiWorkspaceAction : BaseImportExportWorkspaceAction
    {
        /// <summary>
        /// Holds the same display the base exposes as Display.
        /// </summary>
        private readonly SolmetorInSightDisplay display;
        private static readonly ILogger Log = LogManager.GetLogger(typeof(ExportViDiWorkspaceAction));

        #region ctor

        public ExportViDiWorkspaceAction(SolmetorInSightDisplay display, IViDiWorkspaceManagementProvider workspaceProvider) 
            : base(display, workspaceProvider)
        {
            this.display = display;
            Header = Resources.ExportViDiWorkspace;
            ToolTip = Resources.ExportViDiWorkspaceDescription;
            AutomationId = nameof(ExportViDiWorkspaceAction);
        }

        #endregion

        #region base overrides

        protected override bool CheckIsEnabled()
        {
            if(display.RunMode)
            { return false; }
            var cell = GetCurrentCellContents();
            return cell != null && cell.IsViDi;
        }

        protected override void DoOperation()
        {
            // The cell location is captured before the modal save dialog, so the export targets
            // the cell selected when the action was invoked.
            var currentCell = Display.CurrentCell;
            var cell = GetCurrentCellContents();
            var filePath = PopupDialogs.PromptForFileSave(MainServices.Mfr.Recipe.OpenViDi2WorkspaceFileName, MainServices.Mfr.Recipe.SaveViDi2WorkspaceFilter);
            // A cancelled dialog leaves everything unchanged, including any pending cut or copy.
            if (string.IsNullOrEmpty(filePath))
            { return; }
            // Any pending cut or copy is cleared only after a file path has been chosen.
            Display.Edit.ClearCutCopy();
            // For a cell that does not implement the handler, the dialog is still shown but
            // nothing is written.
            if (cell is IExternalCellDataHandler handler)
            {
                handler.Export(Display.InSight, currentCell, filePath);
            }
        }
        #endregion
    }
}
