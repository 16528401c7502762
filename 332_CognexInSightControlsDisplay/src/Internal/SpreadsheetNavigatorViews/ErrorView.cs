/*
 * Fills each result cell of the host's display red when its Error flag is set and with the host's
 * base brush otherwise, so the map shows where errors are.
 */
using Cognex.InSight;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal.SpreadsheetNavigatorViews
{
    internal class ErrorView : SpreadsheetNavigatorView
    {
        public ErrorView(ISpreadsheetNavigator host)
            : base(DisplayNameId, host)
        {
        }

        public override void Draw(Graphics gr)
        {
            SolmetorResultSet rs = Host.Display.ResultsInternal;
            Brush err = Brushes.Red;
            Brush normal = Host.BlahBrush;
            
            // draw cells on top in red if they contain an error
            foreach (Cell.SolmetorCell cell in rs.Cells)
            {
                Rectangle r = Host.CellToClientRect(cell.Location);
                Brush b = cell.Error ? err : normal;
                gr.FillRectangle(b, r);
            }
        }

        /// <summary>
        /// Registration key in the base class factory table.
        /// </summary>
        public static string DisplayNameId = "SpreadsheetNavigatorView_Error";
    }
}
