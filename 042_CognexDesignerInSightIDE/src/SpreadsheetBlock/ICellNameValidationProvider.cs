using Cognex.InSight;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    /// <summary>
    /// Checks a new name for a spreadsheet cell: gives null when the name is valid, else the message saying why not.
    /// </summary>
    public interface ICellNameValidationProvider
    {
        string ValidateCellName(SolmetorCellLocation cellLocation, string name);
    }
}
