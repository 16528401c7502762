using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;
using System.Threading.Tasks;

namespace Cognex.InSight.Services
{
    /// <summary>
    /// The service behind one open property sheet: it writes the sheet's function expression into the edited cell.
    /// </summary>
    public interface IPropertySheetService
    {
        /// <summary>Sets the edited cell's expression; true when the cell took it.</summary>
        Task<bool> SetExpressionAsync(string expression);

        /// <summary>The sensor the sheet edits for (its functions, the longest expression a cell takes).</summary>
        SensorConfiguration Configuration { get; }

        /// <summary>Writes the argument's edit into the cell at <paramref name="location"/>, undoably; returns the cells written.</summary>
        Task<SolmetorCellRange> EmbedArgumentAsync(SolmetorCellLocation location, IUndoPropertyAction embedAction);

        /// <summary>The results of the sheet's last run: its expression, its arguments and the views it made.</summary>
        Task<SolmetorPropertySheetResult> GetResultsAsync();
    }
}
