/*
 * Binds an annulus display graphic to a row of spreadsheet cells and keeps the graphic in step
 * with them. GetGraphic builds a placeholder annulus and runs it through Update. Update reads
 * center x, center y, inner radius and outer radius from consecutive cells, and hides the graphic
 * when any of them is not an error-free float. An optional leading annulus edit cell supplies the
 * edit flags and the enabled state. FitAnnulus uses those same flags to clamp the radii and to
 * push the annulus back inside its edit bounds.
 */
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using System;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
  public class EasyEditAnnulus : EasyEditRange
  {
    /// <summary>
    /// Four columns wide and one row high; this is the extent of the cell range handed to the base
    /// for this shape.
    /// </summary>
    static internal readonly Size CellSize = new Size(4, 1);

    public EasyEditAnnulus(SolmetorCellLocation location)
      : base(EasyEditShapes.Annulus, new SolmetorCellRange(location, CellSize))
    {
    }

    public override SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells, string label, EasyEditStatus status, string labelOverride)
    {
      // Construct an arbitrary circle for the initial condition
      SolmetorGraphicAnnulus graphic = new SolmetorGraphicAnnulus(CellRange.Location, new SolmetorImageLocation(50.0f, 50.0f), 20.0f, 40.0f, label);
      SolmetorDisplayableAnnulus newDisplayable = new SolmetorDisplayableAnnulus(graphic);
      newDisplayable.AutoHighlight = true;
      newDisplayable.Tag = this;
      // The center (50, 50) and radii 20 and 40 are only a starting shape. Update is run on the
      // new graphic before it is returned, so readable cells replace them; otherwise the graphic
      // is hidden.
      Update(cells, status, newDisplayable, labelOverride);
      return newDisplayable;
    }

    override public void Update(SolmetorCellCollection cells, EasyEditStatus status, bool isEnabled, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride)
    {
      // A graphic that is not an annulus is left untouched.
      SolmetorDisplayableAnnulus annulus = editableGraphic as SolmetorDisplayableAnnulus;

      if (annulus != null)
      {
        // Zero means no edit flag is set. It stays zero unless the first cell is an annulus edit
        // cell, and with zero flags FitAnnulus changes neither size nor location.
        SolmetorEditFlags editFlags = 0;
        SolmetorCellLocation location = annulus.CellLocation;
        SolmetorCell cell = cells[location];                                 // x
        SolmetorCellEditAnnulus annulusEnableCell = null;
        // With an edit cell the four values start one column later. With CellLocation at column 3,
        // they are read from columns 4 to 7 when an edit cell is present and from columns 3 to 6
        // when it is not.
        if (cell is SolmetorCellEditAnnulus)
        {
          annulusEnableCell = cell as SolmetorCellEditAnnulus;
          editFlags = annulusEnableCell.EditFlags;
          ++location.Column;
          cell = cells[location];                                       // x
        }
        ++location.Column;
        SolmetorCell cell1 = cells[location];                                // y
        ++location.Column;
        SolmetorCell cell2 = cells[location];                                // inner radius
        ++location.Column;
        SolmetorCell cell3 = cells[location];                                // outer radius
        // The location now sits one column past the outer radius (column 8 or 7 in that example),
        // and that cell is what UpdateGraphicColor receives.
        ++location.Column;

        // If any of the four cells is not a float or is in error, the graphic is hidden, but the
        // edit flags below are still assigned.
        if (cell is SolmetorCellFloat && !cell.Error &&
            cell1 is SolmetorCellFloat && !cell1.Error &&
            cell2 is SolmetorCellFloat && !cell2.Error &&
            cell3 is SolmetorCellFloat && !cell3.Error)
        {
          float x = ((SolmetorCellFloat)cell).Value;
          float y = ((SolmetorCellFloat)cell1).Value;
          float inner = ((SolmetorCellFloat)cell2).Value;
          float outer = ((SolmetorCellFloat)cell3).Value;

          annulus.Annulus.Center = new SolmetorImageLocation(x, y);
          annulus.Annulus.InnerRadius = inner;
          annulus.Annulus.OuterRadius = outer;

          // The label override and the enabled state come only with an edit cell. Without one the
          // annulus is always visible and keeps its label.
          if (annulusEnableCell != null)
          {
            if (labelOverride != null)
              annulus.Annulus.Label = labelOverride;
            annulus.Visible = annulusEnableCell.Enabled;
          }
          else
          {
            annulus.Visible = true;
          }

          UpdateGraphicColor(annulus, status, cells, location);
        }
        else
        {
          annulus.Visible = false;
        }
        annulus.EditFlags = editFlags;
      }
    }

    public static bool FitAnnulus(SolmetorDisplayableAnnulus annulus)
    {
      bool changed = false;

      RectangleF rect = annulus.BoundingBox;

      // adjust annulus for size limits first
      if ((annulus.EditFlags & SolmetorEditFlags.Size) != 0)
      {
        // This is the largest radius that fits half the smaller side of the edit bounds, less one:
        // bounds 200 wide and 100 high give 49. Each radius is clamped on its own, so both may end
        // equal to the limit.
        float sizeLimit = Math.Min(annulus.EditBounds.Height, annulus.EditBounds.Width) / 2.0f - 1.0f;
        if (annulus.Annulus.InnerRadius > sizeLimit)
        {
          annulus.Annulus.InnerRadius = sizeLimit;
          changed = true;
        }

        if (annulus.Annulus.OuterRadius > sizeLimit)
        {
          annulus.Annulus.OuterRadius = sizeLimit;
          changed = true;
        }
      }

      // adjust outer ellipse bounds
      if ((annulus.EditFlags & SolmetorEditFlags.Location) != 0)
      {
        // adjust outer ellipse bounds
        rect = annulus.BoundingBox;

        // The box is read again after the size step because shrinking a radius changes it. A left
        // or top overhang moves the center by exactly the overhang, so that edge lands on the
        // bound.
        if (rect.Left < annulus.EditBounds.Left)
        {
          annulus.Annulus.Center = new SolmetorImageLocation(annulus.Annulus.Center.Row, annulus.Annulus.Center.Column + (annulus.EditBounds.Left - rect.Left));
          changed = true;
        }

        if (rect.Top < annulus.EditBounds.Top)
        {
          annulus.Annulus.Center = new SolmetorImageLocation(annulus.Annulus.Center.Row + (annulus.EditBounds.Top - rect.Top), annulus.Annulus.Center.Column);
          changed = true;
        }

        // Right and bottom count as outside once they reach the bound, and the shift adds one. A
        // right edge at 105 with a bound of 100 moves the center 6 columns, leaving the edge at
        // 99. All four checks use the box read once above.
        if (rect.Right >= annulus.EditBounds.Right)
        {
          annulus.Annulus.Center = new SolmetorImageLocation(annulus.Annulus.Center.Row, annulus.Annulus.Center.Column - (rect.Right - annulus.EditBounds.Right + 1));
          changed = true;
        }

        if (rect.Bottom >= annulus.EditBounds.Bottom)
        {
          changed = true;
          annulus.Annulus.Center = new SolmetorImageLocation(annulus.Annulus.Center.Row - (rect.Bottom - annulus.EditBounds.Bottom + 1), annulus.Annulus.Center.Column);
        }
      }
      // True if a radius or the center was altered.
      return changed;
    }

    /// <summary>
    /// An annulus adds no signals; the collection is returned as it came in.
    /// </summary>
    public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
    {
      return signals;
    }

    public override string DisplayName
    {
      get
      {
        return (Resources.InSightDisplay.AnnulusShape);
      }
    }

    public override string BrowseName
    {
      get
      {
        // Unlike DisplayName, which is localized from resources, the browse name is a fixed
        // string.
        return ("Annulus");
      }
    }
  }
}
