/*
 * Draws a dependency map. Every result cell first gets the host's base brush. When the
 * controller's reference graph was built for the current selection, referenced and referencing
 * cells are then filled by category. Finally the selected range is painted WhiteSmoke on top. The
 * view remembers the display that last raised SelectedRangeChanged and reads results, selection
 * and graph from it. It subscribes in the constructor, unsubscribes in Dispose, and asks the host
 * to redraw on each change.
 */
using System;
using Cognex.InSight;
using System.Drawing;
using Cognex.InSight.Internal.Analysis;
using System.Windows.Forms;
using Cognex.Controls;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.Internal.SpreadsheetNavigatorViews
{
    internal class DependencyView : SpreadsheetNavigatorView
    {
        /// <summary>
        /// Draw and DrawList read from this display rather than from Host.Display, so after an
        /// event they follow the display that sent it.
        /// </summary>
        private SolmetorInSightDisplay mCurrentDisplay;

        public DependencyView(ISpreadsheetNavigator host)
            : base(DisplayNameId, host)
        {
            mCurrentDisplay = Host.Display; // initial display
            Host.SelectedRangeChanged += new EventHandler(display_SelectedRangeChanged);
        }        

        protected override void Dispose(bool disposing)
        {
            // A fresh delegate still removes the handler, because delegates for the same method on
            // the same instance compare equal. Without this step the host would keep calling a
            // disposed view.
            Host.SelectedRangeChanged -= new EventHandler(display_SelectedRangeChanged);
            base.Dispose(disposing);
        }

        public override void Draw(Graphics gr)
        {
            // fill every cell that contains data
            SolmetorInSightDisplay d = mCurrentDisplay;
            SolmetorResultSet rs = d.ResultsInternal;            
            Brush b = Host.BlahBrush;
            foreach (SolmetorCell cell in rs.Cells)
            {
                gr.FillRectangle(b, Host.CellToClientRect(cell.Location));
            }

            // color only when the dependency graph data matches our selected range
            SolmetorCellReferenceGraph graph = d.Controller.mDependencyDrawing.ReferenceGraph;
            SolmetorCellRange selectedRange = d.SelectedRange;
            // If the graph's recorded range differs from the current selection, the graph
            // describes another selection, and only the base fill and the selection are drawn.
            if (graph.SelectedRange == selectedRange)
            {
                // draw dependencies on top, lower priority on bottom
                DrawList(gr, SolmetorCellReferenceCategory.NormalDependent);
                DrawList(gr, SolmetorCellReferenceCategory.NormalPrecedent);
                // Later fills cover earlier ones. For example, a cell that is both a normal
                // dependent and an error precedent ends up red, because ErrorPrecedent is drawn
                // last.
                DrawList(gr, SolmetorCellReferenceCategory.ErrorDependent);
                DrawList(gr, SolmetorCellReferenceCategory.ErrorPrecedent);
            }
            
            // fill the selected range white on top
            Rectangle selectedBounds = Host.CellToClientRect(selectedRange);      
            // Painted last so the selection stays visible even where it is also a precedent or
            // dependent.
            gr.FillRectangle(Brushes.WhiteSmoke, selectedBounds);
        }

        private void DrawList(Graphics gr, SolmetorCellReferenceCategory category)
        {
            SolmetorCellReferenceGraph graph = mCurrentDisplay.Controller.mDependencyDrawing.ReferenceGraph;
            // The indexer yields the references recorded for this one category.
            foreach (SolmetorCellReference r in graph[category])
            {
                DrawDependency(gr, r, category);
            }
        }

        private void DrawDependency(Graphics gr, SolmetorCellReference cellRef, SolmetorCellReferenceCategory category)
        {
            SolmetorCellRange range;
            Brush brush;
            // Precedents are filled at the range they reference, and dependents at the cell that
            // holds the reference. Normal ones are blue or green; error ones are red or yellow.
            switch (category)
            {
                case SolmetorCellReferenceCategory.NormalPrecedent:
                    range = cellRef.ReferencedRange;
                    brush = Brushes.Blue;
                    break;

                case SolmetorCellReferenceCategory.ErrorPrecedent:
                    range = cellRef.ReferencedRange;
                    brush = Brushes.Red;
                    break;

                case SolmetorCellReferenceCategory.NormalDependent:
                    range = new SolmetorCellRange(cellRef.CellLocation);
                    brush = Brushes.Green;
                    break;

                case SolmetorCellReferenceCategory.ErrorDependent:
                    range = new SolmetorCellRange(cellRef.CellLocation);
                    brush = Brushes.Yellow;
                    break;

                // Any other category falls back to a default-constructed range and a black brush.
                default:
                    range = new SolmetorCellRange();
                    brush = Brushes.Black;
                    break;
            }
            
            Rectangle r = Host.CellToClientRect(range);
            gr.FillRectangle(brush, r);
        }

        protected void display_SelectedRangeChanged(object sender, EventArgs e)
        {
            // The sender must be a SolmetorInSightDisplay, or this cast throws. The redraw makes the
            // new selection visible.
            mCurrentDisplay = (SolmetorInSightDisplay)sender;
            Host.Redraw();
        }


        /// <summary>
        /// Key under which the base class registers this view's factory, and the Name the view
        /// reports.
        /// </summary>
        public static string DisplayNameId = "SpreadsheetNavigatorView_Dependency";
    }
}
