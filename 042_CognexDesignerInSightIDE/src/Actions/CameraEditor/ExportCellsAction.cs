/*
 * Exports a menu action that overrides GetSolmetorAction to return the target spreadsheet editor's
 * ExportCells action.
 */
namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    [System.Composition.Export(typeof(Cognex.Designer.IDE.MainMenu.IMenuAction))]
    internal class ExportCellsAction : DisplayAction
    {
        protected override Cognex.InSight.Controls.SolmetorAction GetSolmetorAction(Cognex.Designer.InSight.IDE.SpreadsheetBlock.IDisplayActionTarget target)
        {
            // The cast throws InvalidCastException for any target that is not a SpreadsheetEditor.
            Cognex.Designer.InSight.IDE.SpreadsheetBlock.SpreadsheetEditor sheetTarget = (Cognex.Designer.InSight.IDE.SpreadsheetBlock.SpreadsheetEditor)target;
            return sheetTarget.ExportCells;
        }
    }
}
