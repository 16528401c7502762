/*
 * Paints the spreadsheet navigator in dependency mode in three layers: every result cell gets the
 * host's BlahBrush, then the reference graph's precedent and dependent references are colored by
 * category, and finally the selected range is filled in WhiteSmoke. The graph comes from the
 * current display's controller, and its categories are drawn only while the graph's own range
 * still equals the display's selected range. The view listens to the host's SelectedRangeChanged
 * and to the current display's DependencyDrawingChanged. Each event only triggers a redraw, but a
 * selection change from another display first moves the second subscription to that display.
 */
using System;
using System.Drawing;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Analysis;
using SolmetorCellReference = Cognex.InSight.Controls.Display.Internal.SolmetorCellReference;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
  internal class DependencyView : SpreadsheetNavigatorView
  {
    public static string DisplayNameId = "SpreadsheetNavigatorView_Dependency";

    /// <summary>
    /// Display that holds this view's DependencyDrawingChanged subscription. Draw, DrawList and
    /// Dispose read this field rather than Host.Display, so it must always be the display that was
    /// last subscribed.
    /// </summary>
    private SolmetorInSightDisplay mCurrentDisplay;

    public DependencyView(ISpreadsheetNavigator host)
      : base(DisplayNameId, host)
    {
      mCurrentDisplay = Host.Display;

      Host.SelectedRangeChanged += display_SelectedRangeChanged;

      mCurrentDisplay.DependencyDrawingChanged += display_DependencyDrawingChanged;
    }

    /// <summary>
    /// Unsubscribes from mCurrentDisplay, which may no longer be the display seen in the
    /// constructor if a selection change has since moved the subscription.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      Host.SelectedRangeChanged -= display_SelectedRangeChanged;
            
      mCurrentDisplay.DependencyDrawingChanged -= display_DependencyDrawingChanged;

      base.Dispose(disposing);
    }

    public override void Draw(Graphics gr)
    {
      SolmetorInSightDisplay display = mCurrentDisplay;

      // Fill all cells with background color
      SolmetorResultSet rs = display.ResultsInternal;
      Brush blahBrush = Host.BlahBrush;
      foreach(SolmetorCell cell in rs.Cells)
      {
        gr.FillRectangle(blahBrush, Host.CellToClientRect(cell.Location));
      }

      SolmetorCellReferenceGraph dr = display.Controller.mDependencyDrawing.ReferenceGraph;
      SolmetorCellRange          selectedRange = display.SelectedRange;

      // Dependency drawing could be showing info for a range that has already
      // been scrolled off the display, so always check that the dependency drawing
      // we have is still matching the selected range.
      if(dr.SelectedRange == selectedRange)
      {
        // Later categories paint over earlier ones where ranges overlap, so error references cover
        // normal ones, and within each kind precedents cover dependents.
        DrawList(gr, SolmetorCellReferenceCategory.NormalDependent);
        DrawList(gr, SolmetorCellReferenceCategory.NormalPrecedent);
        DrawList(gr, SolmetorCellReferenceCategory.ErrorDependent);
        DrawList(gr, SolmetorCellReferenceCategory.ErrorPrecedent);
      }

      // Now draw selected cell / range last so it's "on top".
      Rectangle selectedRect = Host.CellToClientRect(selectedRange);
      gr.FillRectangle(Brushes.WhiteSmoke, selectedRect);
    }

    private void DrawList(Graphics gr, SolmetorCellReferenceCategory category)
    {
      SolmetorCellReferenceGraph dr = mCurrentDisplay.Controller.mDependencyDrawing.ReferenceGraph;
      foreach(SolmetorCellReference cellRef in dr[category])
      {
        DrawDependency(gr, cellRef, category);
      }
    }

    /// <summary>
    /// A precedent is drawn as the range it points to, and a dependent as the single cell that
    /// holds the reference. An unknown category fills a default-constructed range in black.
    /// </summary>
    private void DrawDependency(Graphics gr, SolmetorCellReference cellRef, SolmetorCellReferenceCategory category)
    {
      SolmetorCellRange range;
      Brush brush;

      switch(category)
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
          brush = Brushes.Lime;
          break;
        case SolmetorCellReferenceCategory.ErrorDependent:
          range = new SolmetorCellRange(cellRef.CellLocation);
          brush = Brushes.Yellow;
          break;
        default:
          range = new SolmetorCellRange();
          brush = Brushes.Black;
          break;
      }

      Rectangle rect = Host.CellToClientRect(range);
      gr.FillRectangle(brush, rect);
    }

    protected void display_SelectedRangeChanged(object sender, EventArgs e)
    {
      // The sender must be a SolmetorInSightDisplay; any other sender makes this cast throw.
      SolmetorInSightDisplay display = (SolmetorInSightDisplay)sender;
      // When the selection comes from a different display, the drawing-changed handler moves to it
      // so that later graph updates from that display still redraw this view.
      if(!ReferenceEquals(display, mCurrentDisplay))
      {
        mCurrentDisplay.DependencyDrawingChanged -= display_DependencyDrawingChanged;
        mCurrentDisplay = display;
        mCurrentDisplay.DependencyDrawingChanged += display_DependencyDrawingChanged;
      }
      Host.Redraw();
    }

    protected void display_DependencyDrawingChanged(object sender, EventArgs e)
    {
      Host.Redraw();
    }
  }
}
