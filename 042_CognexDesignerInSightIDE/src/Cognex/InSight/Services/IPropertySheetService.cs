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
    }
}
