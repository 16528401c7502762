namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    [System.Composition.Export(typeof(Cognex.Designer.IDE.MainMenu.IMenuAction))]
    internal class PublishAsHmiControlsAction : DisplayAction
    {
        /// <summary>
        /// The cast throws InvalidCastException if the target is any other IDisplayActionTarget, so
        /// this action only works on a SpreadsheetEditor.
        /// </summary>
        protected override Cognex.InSight.Controls.SolmetorAction GetSolmetorAction(Cognex.Designer.InSight.IDE.SpreadsheetBlock.IDisplayActionTarget target)
        {
            Cognex.Designer.InSight.IDE.SpreadsheetBlock.SpreadsheetEditor sheetTarget = (Cognex.Designer.InSight.IDE.SpreadsheetBlock.SpreadsheetEditor) target;
            // Hands back the editor's own SolmetorAction, so enabling and execution follow that action.
            return sheetTarget.PublishAsHmiControls;
        }
    }
}
