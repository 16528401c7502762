/*
 * Paints each result cell in its label's background color, or with the host's base brush when the
 * cell is not a SolmetorCellColorLabel. It then paints, on top, the ranges of cell tags whose
 * format has a non-empty background color. A solid brush is created once per ARGB value and kept
 * in a cache for the view's lifetime, and Dispose releases the cached brushes.
 */
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.SpreadsheetNavigatorViews
{
    internal class OccupancyView : SpreadsheetNavigatorView
    {
        public OccupancyView(ISpreadsheetNavigator host)
            : base(DisplayNameId, host)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Host.BlahBrush and stock brushes never enter the cache, so only brushes this view
            // created are disposed.
            foreach (Brush b in mBrushCache.Values)
            {
                b.Dispose();
            }

            base.Dispose(disposing);
        }

        public override void Draw(Graphics gr)
        {
            SolmetorInSightDisplay d = Host.Display;
            SolmetorResultSet rs = d.ResultsInternal;

            // draw cell background color as rectanges
            foreach (SolmetorCell cell in rs.Cells)
            {
                Rectangle cr = Host.CellToClientRect(cell.Location);

                // This is the fallback for cells that are not SolmetorCellColorLabel. The cache lookup
                // below replaces it for labels.
                Brush b = Host.BlahBrush;

                SolmetorCellColorLabel label = cell as SolmetorCellColorLabel;
                if (label != null)
                {               
                    // Keyed by ToArgb, so colors with equal ARGB share one brush: Color.Red and
                    // Color.FromArgb(255, 255, 0, 0) both give 0xFFFF0000 and hit the same entry.
                    if (!mBrushCache.TryGetValue(label.BackColor.ToArgb(), out b))
                    {
                        b = new SolidBrush(label.BackColor);
                        mBrushCache.Add(label.BackColor.ToArgb(), b);
                    }
                }

                gr.FillRectangle(b, cr);
            }

            // draw cell tag background colors as rectangles
            foreach (SolmetorCellTag tag in rs.CellTags)
            {
                SolmetorCellFormat f = SolmetorCellFormat.FromTag(tag);
                // FromTag may return null; such tags, and formats with an empty BackColor, draw
                // nothing. Because tags are drawn after cells, a tag's color covers the cell
                // colors in its range.
                if (f != null && !f.BackColor.IsEmpty)
                {
                    Rectangle tr = Host.CellToClientRect(tag.CellRange);              
                    Brush b;
                    if (!mBrushCache.TryGetValue(f.BackColor.ToArgb(), out b))
                    {
                        b = new SolidBrush(f.BackColor);
                        mBrushCache.Add(f.BackColor.ToArgb(), b);
                    }
                    gr.FillRectangle(b, tr);
                }
            }
        }

        public static string DisplayNameId = "SpreadsheetNavigatorView_Occupancy";

        /// <summary>
        /// Holds every brush this view created; entries stay until Dispose.
        /// </summary>
        private readonly Dictionary<int, Brush> mBrushCache = new Dictionary<int, Brush>();
    }
}
