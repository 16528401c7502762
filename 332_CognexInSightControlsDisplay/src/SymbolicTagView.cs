/*
 * Paints the navigator in symbolic-tag mode. Each result cell of the host's display is filled
 * light blue when its SymbolicTag is not null, and with the host's BlahBrush otherwise, so this
 * view creates and owns no brushes.
 */
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal.Analysis;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
  internal class SymbolicTagView : SpreadsheetNavigatorView
  {
    public static string DisplayNameId = "SpreadsheetNavigatorView_SymbolicTag";

    public SymbolicTagView(ISpreadsheetNavigator host)
      : base(DisplayNameId, host)
    {
    }

    public override void Draw(Graphics gr)
    {
      SolmetorResultSet rs = Host.Display.ResultsInternal;
      Brush symbolicTagBrush = Brushes.LightBlue;
      Brush blahBrush = Host.BlahBrush;

      foreach(SolmetorCell cell in rs.Cells)
      {
        Rectangle rect = Host.CellToClientRect(cell.Location);
        Brush brush = cell.SymbolicTag != null ? symbolicTagBrush : blahBrush;

        gr.FillRectangle(brush, rect);
      }
    }
  }
}
