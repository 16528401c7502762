using System.Collections.Generic;
using System.IO;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.EZBuilder {
    /// <summary>
    /// Represents a snapshot of a tool: its snippet file, name, description and the expressions of its
    /// edit cells, so the tool can be inserted again and its settings put back when a conversion fails.
    /// </summary>
    public class EasyBuilderToolBackup : IEasyBuilderToolRestore {
        private readonly EasyBuilderSystem mEasyBuilderSystem;
        private readonly string mSnippetFile;
        private readonly string mName;
        private readonly string mDescription;
        // Each edit cell's expression, by the cell's row and column from the tool's first cell.
        private readonly List<KeyValuePair<SolmetorCellLocation, string>> mEditCells = new List<KeyValuePair<SolmetorCellLocation, string>>();

        /// <summary>
        /// Initializes an instance based on the current state of the <see cref="EasyBuilderTool"/>.
        /// </summary>
        public EasyBuilderToolBackup(EasyBuilderSystem easyBuilderSystem, EasyBuilderTool tool, string snippetFile) {
            mEasyBuilderSystem = easyBuilderSystem;
            mSnippetFile = snippetFile;
            mName = tool.Name;
            mDescription = tool.Description;
            SolmetorCellRange range = tool.CellRange;
            SolmetorCellCollection cells = easyBuilderSystem.InSight.Results.Cells;
            foreach (SolmetorCellLocation location in tool.EditCells) {
                SolmetorCell cell = cells[location];
                if (cell != null) {
                    mEditCells.Add(new KeyValuePair<SolmetorCellLocation, string>(
                        new SolmetorCellLocation(location.Row - range.Row, location.Column - range.Column), cell.GetExpression()));
                }
            }
        }

        /// <summary>
        /// Restores the saved snippet file.
        /// </summary>
        public void RestoreSnippet() {
            string file = Path.Combine(mEasyBuilderSystem.Display.SnippetPath, mSnippetFile);
            mEasyBuilderSystem.InsertSnippet(file, false, null);
        }

        /// <summary>
        /// Restores the saved name, description and edit cells into the given tool, normally the one
        /// re-created by RestoreSnippet. An edit cell the tool does not have at the same place is skipped.
        /// </summary>
        public void RestoreSettings(EasyBuilderTool tool) {
            tool.Name = mName;
            tool.Description = mDescription;
            SolmetorCellRange range = tool.CellRange;
            List<SolmetorCellLocation> editCells = tool.EditCells;
            foreach (KeyValuePair<SolmetorCellLocation, string> saved in mEditCells) {
                SolmetorCellLocation location = new SolmetorCellLocation(range.Row + saved.Key.Row, range.Column + saved.Key.Column);
                if (editCells.Contains(location)) {
                    mEasyBuilderSystem.InSight.SetExpression(location, saved.Value, true);
                }
            }
        }
    }
}
