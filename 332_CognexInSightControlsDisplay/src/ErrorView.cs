/*
 * Paints the navigator in error mode: each result cell of the host's display is filled red when
 * its Error flag is set and with the host's BlahBrush otherwise, so every cell gets painted and
 * this view creates or owns no brush.
 */
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal.Analysis;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
  internal class ErrorView : SpreadsheetNavigatorView
  {
    public static string DisplayNameId = "SpreadsheetNavigatorView_Error";

    public ErrorView(ISpreadsheetNavigator host)
      : base(DisplayNameId, host)
    {
    }

    public override void Draw(Graphics gr)
    {
      SolmetorResultSet  rs = Host.Display.ResultsInternal;
      Brush         errorBrush = Brushes.Red;
      Brush         blahBrush = Host.BlahBrush;

      foreach(SolmetorCell cell in rs.Cells)
      {
        Rectangle   rect = Host.CellToClientRect(cell.Location);
        Brush       brush = cell.Error? errorBrush : blahBrush;

        gr.FillRectangle(brush, rect);
      }
    }
  }
}
