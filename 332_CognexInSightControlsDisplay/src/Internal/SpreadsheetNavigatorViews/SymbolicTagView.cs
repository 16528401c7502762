/*
 * Fills each result cell of the host's display light blue when it has a symbolic tag and with the
 * host's base brush otherwise, marking where tags are set.
 */
using Cognex.InSight;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal.SpreadsheetNavigatorViews
{
    internal class SymbolicTagView : SpreadsheetNavigatorView
    {
        public SymbolicTagView(ISpreadsheetNavigator host)
            : base(DisplayNameId, host)
        {
        }

        public override void Draw(Graphics gr)
        {
            SolmetorResultSet rs = Host.Display.ResultsInternal;
            Brush sym = Brushes.LightBlue;
            Brush normal = Host.BlahBrush;

            // draw symbol blue where cell has a symbolic tag
            foreach (Cell.SolmetorCell cell in rs.Cells)
            {
                Rectangle r = Host.CellToClientRect(cell.Location);
                // A null SymbolicTag means the cell carries no tag, so it gets the base brush.
                Brush b = (cell.SymbolicTag != null) ? sym : normal;
                gr.FillRectangle(b, r);
            }
        }

        public static string DisplayNameId = "SpreadsheetNavigatorView_SymbolicTag";
    }
}
