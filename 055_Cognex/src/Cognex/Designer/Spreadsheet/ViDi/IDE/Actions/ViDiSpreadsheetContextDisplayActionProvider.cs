/*
 * MEF-exported spreadsheet context-menu provider that yields three actions for a display: import
 * workspace, export workspace and update training fixtures. All three share the injected workspace
 * provider.
 */
using Cognex.Designer.Spreadsheet.ViDi.IDE.Actions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Cell;
using System.Collections.Generic;
using System.Composition;


namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Actions
{
    [Export(typeof(ISpreadsheetContextMenuProvider))]
    public class ViDiSpreadsheetContextDisplayActionProvider : ISpreadsheetContextMenuProvider
    {
        private readonly IViDiWorkspaceManagementProvider _viDiWorkspaceProvider;

        [ImportingConstructor]
        public ViDiSpreadsheetContextDisplayActionProvider(IViDiWorkspaceManagementProvider viDiWorkspaceProvider)
        {
            _viDiWorkspaceProvider = viDiWorkspaceProvider;
        }

        public int Order => 900;

        /// <summary>
        /// Because this is an iterator, it creates new action instances each time the result is
        /// enumerated, not once per provider.
        /// </summary>
        public IEnumerable<ISpreadsheetContextMenuItem> ProvideActions(SolmetorInSightDisplay display)
        {
            yield return new ImportViDiWorkspaceAction(display, _viDiWorkspaceProvider);
            yield return new ExportViDiWorkspaceAction(display, _viDiWorkspaceProvider);
            yield return new UpdateTrainingFixturesAction(display, _viDiWorkspaceProvider);
        }
    }
}
