/*
 * Binds an arc display graphic to five consecutive spreadsheet cells and publishes those cells as
 * named signals. GetGraphic creates a placeholder arc and passes it through Update. Update reads
 * center, radius, start angle and span, shifts the angle to the graphic's reference, and hides the
 * arc when any value is not an error-free float. GetSignals names the same five columns, in the
 * same order, starting at the range location.
 */
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
  internal class EasyEditArc : EasyEditRange
  {
    /// <summary>
    /// Five columns in one row: x, y, radius, start angle and span.
    /// </summary>
    static internal readonly Size CellSize = new Size(5, 1);

    public EasyEditArc(SolmetorCellLocation location) : base(EasyEditShapes.Arc, new SolmetorCellRange(location, CellSize))
    {
    }

    public override SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells, string label, EasyEditStatus status, string labelOverride)
    {
      // Construct an arbitrary arc for the initial condition
      SolmetorGraphicArc graphic = new SolmetorGraphicArc(CellRange.Location, new SolmetorImageLocation(50.0f, 50.0f), 0, 90.0f, 40.0f, label);
      SolmetorDisplayableArc newDisplayable = new SolmetorDisplayableArc(graphic);
      newDisplayable.AutoHighlight = true;
      newDisplayable.Tag = this;
      // Update replaces the placeholder geometry before the arc is returned; if the cells cannot
      // be read, the arc keeps it but is hidden.
      Update(cells, status, newDisplayable, labelOverride);
      return newDisplayable;
    }

    override public void Update(SolmetorCellCollection cells, EasyEditStatus status, bool isEnabled, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride)
    {
      SolmetorDisplayableArc arc = editableGraphic as SolmetorDisplayableArc;

      if (arc != null)
      {
        // There is no leading edit cell here: the first cell is always x, and this method never
        // sets edit flags.
        SolmetorCellLocation location = arc.CellLocation;
        SolmetorCell cell = cells[location];       // x
        ++location.Column;
        SolmetorCell cell1 = cells[location];      // y
        ++location.Column;
        SolmetorCell cell2 = cells[location];      // radius
        ++location.Column;
        SolmetorCell cell3 = cells[location];      // start angle
        ++location.Column;
        SolmetorCell cell4 = cells[location];      // span
        ++location.Column;

        if (cell is SolmetorCellFloat && !cell.Error &&
            cell1 is SolmetorCellFloat && !cell1.Error &&
            cell2 is SolmetorCellFloat && !cell2.Error &&
            cell3 is SolmetorCellFloat && !cell3.Error &&
            cell4 is SolmetorCellFloat && !cell4.Error)
        {
          float x = ((SolmetorCellFloat)cell).Value;
          float y = ((SolmetorCellFloat)cell1).Value;
          float r = ((SolmetorCellFloat)cell2).Value;
          float sa = ((SolmetorCellFloat)cell3).Value - 90.0f; // decrement since the snippet is 90 degrees rotated from the graph's reference
          // Brings the shifted angle back into range. A cell value of 30 gives -60, while -100
          // gives -190 and becomes 170; nothing wraps values at the upper end.
          if (sa < -180)
            sa += 360;
          float sp = ((SolmetorCellFloat)cell4).Value;

          arc.ArcGraphic.Center = new SolmetorImageLocation(x, y);
          arc.ArcGraphic.Radius = r;
          arc.ArcGraphic.StartAngle = sa;
          // The end angle is start plus span with no wrapping, so a start of 170 and a span of 90
          // give 260.
          arc.ArcGraphic.EndAngle = sa + sp;

          // The override applies whenever one is given, and visibility follows the Enabled state
          // of the x cell.
          if (labelOverride != null)
            arc.ArcGraphic.Label = labelOverride;
          arc.Visible = cell.Enabled;
          // The location is now one column past the span cell; that is the cell passed for color.
          UpdateGraphicColor(arc, status, cells, location);
        }
        else
        {
          arc.Visible = false;
        }
      }
    }


    public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
    {
      string centerX;
      string centerY;
      string radiusTxt;
      string startAngleTxt;
      string spanTxt;
      // englishOnly picks fixed English names over localized resources. useXY picks X and Y
      // instead of Row and Column for the two center signals.
      if (englishOnly)
      {
        if (useXY)
        {
          centerX = "X";
          centerY = "Y";
        }
        else
        {
          centerX = "Row";
          centerY = "Column";
        }
        radiusTxt = "Radius";
        startAngleTxt = "Start_Angle";
        spanTxt = "Span";
      }
      else
      {
        if (useXY)
        {
          centerX = Resources.InSightDisplay.ArcX;
          centerY = Resources.InSightDisplay.ArcY;
        }
        else
        {
          centerX = Resources.InSightDisplay.ArcRow;
          centerY = Resources.InSightDisplay.ArcColumn;
        }
        radiusTxt = Resources.InSightDisplay.ArcRadius;
        startAngleTxt = Resources.InSightDisplay.ArcStartAngle;
        spanTxt = Resources.InSightDisplay.ArcSpan;
      }

      // One signal per column, in the order Update reads them, counted from CellRange.Location.
      SolmetorCellLocation cellLocation = CellRange.Location;
      signals.Add(baseName, centerX, cellLocation);
      cellLocation.Column += 1;
      signals.Add(baseName, centerY, cellLocation);
      cellLocation.Column += 1;
      signals.Add(baseName, radiusTxt, cellLocation);
      cellLocation.Column += 1;
      signals.Add(baseName, startAngleTxt, cellLocation);
      cellLocation.Column += 1;
      signals.Add(baseName, spanTxt, cellLocation);

      return signals;
    }

    public override string DisplayName
    {
      get
      {
        return (Resources.InSightDisplay.ArcShape);
      }
    }

    public override string BrowseName
    {
      get
      {
        // A fixed, unlocalized browse name, unlike DisplayName.
        return ("Arc");
      }
    }
  }
}
