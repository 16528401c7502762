using System.Threading.Tasks;
using Cognex.InSight;

namespace Cognex.Designer.Spreadsheet.ViDi.Exports
{
    /// <summary>
    /// The property sheet's fixture service that a deep-learning cell's workspace details carry: where the cell's
    /// fixture comes from, fixturing the cell's images, and the spreadsheet's resource node of a cell.
    /// </summary>
    public interface IViDiFixtureService
    {
        string GetFixtureCellLocation(SolmetorCellLocation location);

        Task<bool> Fixture(SolmetorCellLocation location, string filter);

        ResourceNode GetSpreadsheetResourceNode(SolmetorCellLocation location);

        /// <summary>Fixtures one image just added to the cell's workspace (stored under imagePath, pixels given).</summary>
        void FixtureSingle(SolmetorCellLocation location, string imagePath, System.Drawing.Bitmap image);

        /// <summary>Processes one image of the cell's workspace with the cell's tools.</summary>
        void ProcessSingle(SolmetorCellLocation location, string imagePath);
    }
}
