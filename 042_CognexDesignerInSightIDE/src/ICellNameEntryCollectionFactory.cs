using Cognex.Designer.InSight.IDE.SpreadsheetBlock;

namespace Cognex.Designer.InSight.IDE;

/// <summary>
/// Factory for <see cref="CellNameEntryCollection"/>.
/// </summary>
public interface ICellNameEntryCollectionFactory
{
    /// <summary>
    /// Creates a cell name entry collection.
    /// </summary>
    /// <returns>New cell name entry collection.</returns>
    CellNameEntryCollection CreateCellNameEntryCollection();
}
