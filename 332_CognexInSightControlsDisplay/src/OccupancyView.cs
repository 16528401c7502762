/*
 * Paints the navigator in occupancy mode in two passes. First, each result cell is filled with its
 * own back color if it is a color label, and with the host's BlahBrush otherwise. Then each cell
 * tag whose format has a non-empty back color fills its whole range over the first pass. Solid
 * brushes are made on demand and kept in a cache that this view owns and disposes; the host's
 * brush is never added to it.
 */
using System.Drawing;
using Cognex.InSight.Internal;
using System.Collections.Generic;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal.Analysis;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
  internal class OccupancyView : SpreadsheetNavigatorView
  {
    public static string DisplayNameId = "SpreadsheetNavigatorView_Occupancy";

    /// <summary>
    /// Keyed by Color.ToArgb, so colors that differ as Color values but share an ARGB value, such
    /// as Color.Red and Color.FromArgb(255, 255, 0, 0), both 0xFFFF0000, reuse one brush.
    /// </summary>
    private readonly Dictionary<int, Brush> mBrushCache = new Dictionary<int, Brush>();

    public OccupancyView(ISpreadsheetNavigator host)
      : base(DisplayNameId, host)
    {
    }

    protected override void Dispose(bool disposing)
    {
      foreach(Brush b in mBrushCache.Values)
      {
        b.Dispose();
      }

      base.Dispose(disposing);
    }

    public override void Draw(Graphics gr)
    {
      SolmetorInSightDisplay     display = Host.Display;
      SolmetorResultSet          rs = display.ResultsInternal;

      foreach(SolmetorCell cell in rs.Cells)
      {
        Rectangle rect = Host.CellToClientRect(cell.Location);
        Brush brush = Host.BlahBrush;
        SolmetorCellColorLabel label = cell as SolmetorCellColorLabel;
        if (label != null)
        {
          if (!mBrushCache.TryGetValue(label.BackColor.ToArgb(), out brush))
          {
            brush = new SolidBrush(label.BackColor);
            mBrushCache.Add(label.BackColor.ToArgb(), brush);
          }
        }
        gr.FillRectangle(brush, rect);
      }

      foreach (SolmetorCellTag tag in rs.CellTags)
      {
        SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
        
        if(format != null)
        {
          if(!format.BackColor.IsEmpty)
          {
            Rectangle rect = Host.CellToClientRect(tag.CellRange);

            Brush brush;
            if(!mBrushCache.TryGetValue(format.BackColor.ToArgb(), out brush))
            {
              brush = new SolidBrush(format.BackColor);
              mBrushCache.Add(format.BackColor.ToArgb(), brush);
            }

            gr.FillRectangle(brush, rect);
          }
        }
      }
    }
  }
}
