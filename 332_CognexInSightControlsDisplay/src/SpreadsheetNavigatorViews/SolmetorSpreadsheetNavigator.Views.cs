using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Analysis;
using SolmetorCellReference = Cognex.InSight.Internal.Analysis.SolmetorCellReference;

namespace Cognex.InSight.Controls.Display.SpreadsheetNavigatorViews
{
    internal class OccupancyView : SpreadsheetNavigatorView
    {
        public OccupancyView(ISpreadsheetNavigator host)
            : base(DisplayNameId, host)
        {

        }

        /// <summary>
        /// Brushes keyed by ARGB value so each distinct background colour allocates one SolidBrush,
        /// reused across every Draw call until the view is disposed.
        /// </summary>
        Dictionary<int, Brush> mBrushCache = new Dictionary<int, Brush>();

        protected override void Dispose(bool disposing)
        {
            // The cached brushes are owned by this view, so they are released here; the host brush
            // and stock Brushes are not in the cache and are not disposed.
            foreach (Brush b in mBrushCache.Values)
            {
                b.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void Draw(Graphics gr)
        {
            SolmetorInSightDisplay display = Host.Display;
            SolmetorResultSet results = display.ResultsInternal;

            // Cells are painted first so tagged background colours drawn in the second loop land
            // on top of them.
            foreach (SolmetorCell cell in results.Cells)
            {
                Rectangle clientRect = Host.CellToClientRect(cell.Location);
                    
                // Default for cells that are not colour labels; for colour labels TryGetValue
                // overwrites this on both hit and miss, so the cache lookup always decides.
                Brush brush = Host.BlahBrush;

                SolmetorCellColorLabel colorLabel = cell as SolmetorCellColorLabel;
                if (colorLabel != null)
                {
                    // Two labels with the same ARGB value share one brush, e.g. two red labels add
                    // only one cache entry.
                    if (mBrushCache.TryGetValue(colorLabel.BackColor.ToArgb(), out brush) == false)
                    {
                        brush = new SolidBrush(colorLabel.BackColor);
                        mBrushCache.Add(colorLabel.BackColor.ToArgb(), brush);
                    }
                }
                gr.FillRectangle(brush, clientRect);
            }

            // A tag covers a cell range, so one fill here can paint over many cells drawn by the
            // first loop.
            foreach (SolmetorCellTag tag in results.CellTags)
            {
                SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag(tag);
                if (cellFormat == null)
                {
                    continue;
                }
                // An empty background colour means the format sets no fill, so the cell keeps the
                // colour from the first loop.
                if (cellFormat.BackColor.IsEmpty)
                {
                    continue;
                }

                Rectangle clientRect = Host.CellToClientRect(tag.CellRange);

                Brush brush;
                if (mBrushCache.TryGetValue(cellFormat.BackColor.ToArgb(), out brush) == false)
                {
                    brush = new SolidBrush(cellFormat.BackColor);
                    mBrushCache.Add(cellFormat.BackColor.ToArgb(), brush);
                }
               gr.FillRectangle(brush, clientRect);
            }
        }

        public static string DisplayNameId = "SpreadsheetNavigatorView_Occupancy";
    }

    internal class ErrorView : SpreadsheetNavigatorView
    {
        public ErrorView(ISpreadsheetNavigator host)
            : base(DisplayNameId, host)
        {

        }

        public override void Draw(Graphics gr)
        {
            SolmetorResultSet results = Host.Display.ResultsInternal;

            Brush redBrush = Brushes.Red;
            Brush blackBrush = Host.BlahBrush;

            foreach (SolmetorCell cell in results.Cells)
            {
                Rectangle clientRect = Host.CellToClientRect(cell.Location);

                // Every cell gets a fill, so error cells stand out against the host's default
                // brush rather than against empty space.
                Brush brush = cell.Error ? redBrush : blackBrush;
                gr.FillRectangle(brush, clientRect);
            }
        }

        public static string DisplayNameId = "SpreadsheetNavigatorView_Error";
    }

    internal class SymbolicTagView : SpreadsheetNavigatorView
    {
        public SymbolicTagView(ISpreadsheetNavigator host)
            : base(DisplayNameId, host)
        {

        }

        public override void Draw(Graphics gr)
        {
            SolmetorResultSet results = Host.Display.ResultsInternal;

            Brush symbolicTagBrush = Brushes.LightBlue;
            Brush noSymbolicTagBrush = Host.BlahBrush;

            foreach (SolmetorCell cell in results.Cells)
            {
                Rectangle clientRect = Host.CellToClientRect(cell.Location);

                // Only the presence of a symbolic tag matters here, not its value.
                Brush brush = (cell.SymbolicTag != null) ? symbolicTagBrush : noSymbolicTagBrush;
                gr.FillRectangle(brush, clientRect);
            }
        }

        public static string DisplayNameId = "SpreadsheetNavigatorView_SymbolicTag";
    }

    internal class DependencyView : SpreadsheetNavigatorView
    {
        public DependencyView(ISpreadsheetNavigator host)
            : base(DisplayNameId, host)
        {
            // Redraw on selection change; the matching unsubscribe in Dispose keeps the display
            // from holding this view alive.
            Host.Display.SelectedRangeChanged += new EventHandler(display_SelectedRangeChanged);
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a new delegate works because delegate equality compares target and method,
            // not instance.
            Host.Display.SelectedRangeChanged -= new EventHandler(display_SelectedRangeChanged);
            base.Dispose(disposing);
        }
        public override void Draw(Graphics gr)
        {
            SolmetorInSightDisplay display = Host.Display;
            SolmetorResultSet results = display.ResultsInternal;

            Brush cellBrush = Host.BlahBrush;
            foreach (SolmetorCell cell in results.Cells)
            {
                gr.FillRectangle(cellBrush, Host.CellToClientRect(cell.Location));
            }

            // The graph is owned by the controller and may still describe an older selection.
            SolmetorCellReferenceGraph graph = display.Controller.mDependencyDrawing.ReferenceGraph;
            SolmetorCellRange selectedRange = display.SelectedRange;

            // Dependencies are drawn only when the graph was built for the current selection, so a
            // stale graph never colours the wrong cells.
            if (graph.SelectedRange == selectedRange)
            {
                // Later categories paint over earlier ones where ranges overlap, so error
                // precedents end up on top.
                DrawList(gr, SolmetorCellReferenceCategory.NormalDependent);
                DrawList(gr, SolmetorCellReferenceCategory.NormalPrecedent);
                DrawList(gr, SolmetorCellReferenceCategory.ErrorDependent);
                DrawList(gr, SolmetorCellReferenceCategory.ErrorPrecedent);
            }

            // The selection is painted last so it stays visible over any dependency colour.
            Rectangle selectionRect = Host.CellToClientRect(selectedRange);
            gr.FillRectangle(Brushes.WhiteSmoke, selectionRect);
        }

        void DrawList(Graphics gr, SolmetorCellReferenceCategory category)
        {
            SolmetorCellReferenceGraph graph = Host.Display.Controller.mDependencyDrawing.ReferenceGraph;
            foreach (SolmetorCellReference cellRef in graph[category])
            {
                DrawDependency(gr, cellRef, category);
            }            
        }

        void DrawDependency(Graphics gr, SolmetorCellReference cellRef,
            SolmetorCellReferenceCategory category)
        {
            SolmetorCellRange range;
            Brush brush;
            switch (category)
            {
                // An unknown category yields an empty range, so the fill covers whatever
                // CellToClientRect maps that to.
                default:
                    range = new SolmetorCellRange();
                    brush = Brushes.Black;
                    break;
#pragma warning disable 618
                case SolmetorCellReferenceCategory.NormalPrecedent:
#pragma warning restore 618
                    // Precedents mark the range the selection reads from; dependents mark the
                    // single cell that reads the selection.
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
            }

            Rectangle clientRange = Host.CellToClientRect(range);
            gr.FillRectangle(brush, clientRange);
        }

        protected void display_SelectedRangeChanged(object sender, EventArgs e)
        {
            Host.Redraw();
        }

        public static string DisplayNameId = "SpreadsheetNavigatorView_Dependency";
    }
}
