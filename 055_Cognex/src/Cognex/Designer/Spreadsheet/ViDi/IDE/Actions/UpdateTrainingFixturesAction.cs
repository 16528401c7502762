/*
 * Context-menu action that asks the selected cell's external data handler to update fixtures.
 * Without a Train license, the action is forced disabled from construction, and its tooltip gets a
 * blank line and an explanation appended. With a license, it is enabled only outside run mode,
 * when the current cell has contents flagged IsViDi. Running it clears any pending cut or copy and
 * looks up the undo handler's external data handler for the cell. It then calls Fixture with the
 * InSight instance, the cell location and an empty string.
 */
using System;
using Cognex.InSight.Controls.Display;
using ViDi2;
using Cognex.InSight.Cell;
using Cognex.InSight.Undo;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Actions
{
    public class UpdateTrainingFixturesAction : BaseViDiContextMenuAction
    {
        public UpdateTrainingFixturesAction(SolmetorInSightDisplay display, IViDiWorkspaceManagementProvider workspaceProvider) : base(display, workspaceProvider)
        {
            AutomationId = "UpdateTrainingFixturesAction";
            Header = Properties.Resources.UpdateTrainingFixtures;
            ToolTip = Properties.Resources.UpdateTrainingFixturesDescription;
            if (!WorkspaceProvider.HasLicense(LicenseType.Train))
            {
                ShouldForceDisabled = true;
                ToolTip += Environment.NewLine + Environment.NewLine + Properties.Resources.DisabledToolTipDueToNoTrainingLicense;
            }
                
        }

        protected override bool CheckIsEnabled()
        {
            if (!Display.RunMode)
            {
                var cellContents = GetCurrentCellContents();
                if (cellContents != null)
                {
                    return cellContents.IsViDi;
                }
            }

            return false;
        }

        protected override void DoOperation()
        {
            Display.Edit.ClearCutCopy();
            var cellContents = GetCurrentCellContents();
            var externalDataHandler = UndoHandler.GetExternalCellDataHandler(cellContents);
            if (externalDataHandler != null)
            {
                externalDataHandler.Fixture(Display.InSight, cellContents.Location, string.Empty);
            }
        }
    }
}
