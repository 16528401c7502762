/*
 * Context-menu action that lets the user pick a workspace file and puts its path into the selected
 * spreadsheet cell. It is enabled only when the display is connected and not in run mode, and the
 * current cell is empty or has no contents. Running it clears any pending cut or copy, then shows
 * a file-open dialog. If a file is chosen, it starts a cell edit that carries the path under the
 * option key below.
 */
using Cognex.InSight.Controls.Display;
using System.Collections;
using Cognex.InSight.Cell;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Actions
{
    public class ImportViDiWorkspaceAction : BaseImportExportWorkspaceAction
    {
        /// <summary>
        /// Key for the chosen path in the Hashtable that DoOperation passes to EditCurrentCell.
        /// </summary>
        public const string WorkspaceFileNameOption = "ViDiWorkspaceFileName";
        public ImportViDiWorkspaceAction(SolmetorInSightDisplay display, IViDiWorkspaceManagementProvider workspaceProvider) : base(display, workspaceProvider)
        {
            AutomationId = "ImportViDiWorkspaceAction";
            Header = Properties.Resources.ImportViDiWorkspace;
            ToolTip = Properties.Resources.ImportViDiWorkspaceDescription;
        }

        protected override bool CheckIsEnabled()
        {
            if (!Display.RunMode && Display.Connected)
            {
                var cellContents = GetCurrentCellContents();
                if (cellContents != null)
                {
                    return cellContents.IsEmpty();
                }

                return true;
            }

            return false;
        }

        protected override void DoOperation()
        {
            Display.Edit.ClearCutCopy();
            var filename = Display.Edit.GetFileOpenTitle();
            var fileName = PopupDialogs.PromptForFileOpen(filename, Properties.Resources.WorkspaceFilesFileFilter);
            if (fileName != null)
            {
                Display.Edit.EditCurrentCell(SolmetorInSightDisplayEdit.EditId.ViDiWorkspaceName, new Hashtable { { WorkspaceFileNameOption, fileName } });
            }
        }
    }
}
