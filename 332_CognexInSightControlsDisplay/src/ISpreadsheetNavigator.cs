/*
 * Supplies what the navigator views need from their host: the display, pixel rectangles for a
 * single cell or a cell range, a shared fill brush they paint ordinary cells with, and a way to
 * request a redraw.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.SpreadsheetNavigatorViews;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Analysis;

namespace Cognex.InSight.Controls.Display
{
    public interface ISpreadsheetNavigator
    {
        SolmetorInSightDisplay Display { get; }

        Rectangle CellToClientRect(SolmetorCellLocation location);
        Rectangle CellToClientRect(SolmetorCellRange range);

        Brush BlahBrush { get; }

        void Redraw();
    }
}    
