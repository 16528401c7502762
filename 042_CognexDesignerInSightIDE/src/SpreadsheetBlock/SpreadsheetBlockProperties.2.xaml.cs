/*
 * Binds the spreadsheet block property panel to the active spreadsheet editor and finishes
 * pin-name edits in its grid by running the row's commit or revert command.
 */
using System.ComponentModel;
using System.Windows.Controls;

using Cognex.Designer.Core;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Extensions;
using Cognex.InSight;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    public partial class SpreadsheetBlockProperties : EditorContent
    {
        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();

            // Any other editor gives a null DataContext, which clears the bindings.
            DataContext = ActiveEditor as SpreadsheetEditor;
        }

        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.Column != PinNameColumn)
                return;

            var cellEntry = e.EditingElement?.DataContext as CellNameEntry;
            if (cellEntry == null)
                return;

            // Committing applies the typed name, and cancelling restores the previous one.
            if (e.EditAction == DataGridEditAction.Commit)
                cellEntry.CommitEditableNameCommand.SafeExecute();
            else
                cellEntry.RevertEditableNameCommand.SafeExecute();
        }
    }
}
