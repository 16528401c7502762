/*
 * Declares a contract for refreshing the graphic of a cell collection at a location.
 */
namespace App.Graphics;

using Cognex.InSight;
using Cognex.InSight.Cell;

internal interface IGraphicRefresher
{
    void RefreshGraphic(SolmetorCellCollection cells, bool redraw, SolmetorCellLocation location);
}
