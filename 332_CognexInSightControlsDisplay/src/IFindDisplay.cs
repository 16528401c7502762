/*
 * Display access for cell searches: the sheet context, the current cell and the active range. It
 * also looks up a cell, a cell's tag, or a sheet's range by index.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;

using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display
{
    interface IFindDisplay
    {
        SolmetorSheetContext SheetContext { get; }
        SolmetorCellLocation CurrentCell { get; set; }
        SolmetorCellRange ActiveRange { get; }
        SolmetorCellTag GetCellTag(SolmetorCellLocation location);
        SolmetorCellRange GetSheetRange(int sheetIndex);
        SolmetorCell GetCell(SolmetorCellLocation location);
    }
}
