/*
 * Shows a region shape whose geometry is held in a row of spreadsheet cells, and keeps a
 * displayable region graphic in step with them. GetGraphic builds the graphic and tags it with
 * this object. Update reads the cells in a fixed column order from the graphic's cell location and
 * sets position, size, angle, curve, label, visibility and edit flags. FitRegion pulls an edited
 * region back inside its edit bounds.
 */
using System.Drawing;
using System.Linq;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class EasyEditRegion : EasyEditRange
    {
        private static readonly Size DefaultCellSize = new Size(6, 1);

        /// <summary>
        /// Tool-cell texts that Update never copies onto the graphic, so that generic names leave
        /// the current label in place.
        /// </summary>
        private static readonly string[] sHiddenLabels = new[] { "Region", InSightDisplay.Region, "Search", InSightDisplay.SearchRegion };

        public EasyEditRegion(SolmetorCellLocation location)
            : this(location, DefaultCellSize)
        {
        }

        public EasyEditRegion(SolmetorCellLocation location, Size cellSize)
            : base(EasyEditShapes.Region, new SolmetorCellRange(location, cellSize))
        {
        }

        public override SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells, string label, EasyEditStatus status, string labelOverride)
        {
            // Starts as a 100 by 100 region at row 100, column 100 with the given label, before
            // Update is handed the cells, status and label override.
            var graphic = new SolmetorGraphicRegion(CellRange.Location, new SolmetorImageLocation(100, 100), 100, 100, 0, 0, label);
            var region = new SolmetorDisplayableRegion(graphic);
            region.DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.ArrowsOnly;
            region.AutoHighlight = true;
            region.Tag = this;
            Update(cells, status, region, labelOverride);
            return region;
        }

        public override void Update(SolmetorCellCollection cells, EasyEditStatus status, bool isEnabled, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride)
        {
            var region = editableGraphic as SolmetorDisplayableRegion;
            if (region != null)
            {
                // Stays zero when the first cell is not an edit-region tool cell, so that region
                // ends up with no edit flags.
                SolmetorEditFlags flags = 0;
                SolmetorCellLocation loc = region.CellLocation;
                SolmetorCell cell = cells[loc];

                // A tool cell supplies the flags, label and enabled state, and X moves one column
                // right; otherwise the first cell is X. For example, with a tool cell at column 0,
                // X, Y, height, width, angle and curve come from columns 1 to 6.
                var regionToolCell = cell as SolmetorCellEditRegion;
                if (regionToolCell != null)
                {
                    flags = regionToolCell.EditFlags;
                    ++loc.Column;
                    cell = cells[loc];
                }

                ++loc.Column;
                SolmetorCell cellY = cells[loc];

                ++loc.Column;
                SolmetorCell cellHeight = cells[loc];

                ++loc.Column;
                SolmetorCell cellWidth = cells[loc];

                ++loc.Column;
                SolmetorCell cellAngle = cells[loc];

                ++loc.Column;
                SolmetorCell cellCurve = cells[loc];

                // Leaves loc one column past the curve cell, which is the location
                // UpdateGraphicColor receives.
                ++loc.Column;

                // If any of the six cells is null, is not a float cell or is in error, the region
                // is hidden rather than drawn with partial geometry.
                if (cell is SolmetorCellFloat && !cell.Error &&
                    cellY is SolmetorCellFloat && !cellY.Error &&
                    cellHeight is SolmetorCellFloat && !cellHeight.Error &&
                    cellWidth is SolmetorCellFloat && !cellWidth.Error &&
                    cellAngle is SolmetorCellFloat && !cellAngle.Error &&
                    cellCurve is SolmetorCellFloat && !cellCurve.Error)
                {
                    float x = ((SolmetorCellFloat)cell).Value;
                    float y = ((SolmetorCellFloat)cellY).Value;
                    float height = ((SolmetorCellFloat)cellHeight).Value;
                    float width = ((SolmetorCellFloat)cellWidth).Value;
                    float angle = ((SolmetorCellFloat)cellAngle).Value;
                    float curve = ((SolmetorCellFloat)cellCurve).Value;
                    region.Region.Location = new SolmetorImageLocation(x, y);
                    region.Region.Height = height;
                    region.Region.Width = width;
                    region.Region.Angle = angle;
                    region.Region.Curve = curve;

                    if (regionToolCell != null)
                    {
                        // An explicit override wins; otherwise the tool cell text is used unless
                        // it is one of the hidden labels.
                        if (labelOverride != null)
                            region.Region.Label = labelOverride;
                        else
                        {
                            var text = regionToolCell.Text;
                            if (!sHiddenLabels.Contains(text))
                                region.Region.Label = text;
                        }

                        region.Visible = regionToolCell.Enabled;
                    }
                    else
                        region.Visible = cell.Enabled;

                    UpdateGraphicColor(region, status, cells, loc);
                }
                else
                {
                    region.Visible = false;
                }

                region.EditFlags = flags;
            }
        }

        /// <summary>
        /// Returns true if any property changed. Size is clamped only when flag value 2 is set and
        /// the region is neither rotated nor curved. Position moves only when the Location flag is
        /// set, the bounding box fits the adjusted bounds and IsInBounds is false.
        /// </summary>
        public static bool FitRegion(SolmetorDisplayableRegion region)
        {
            bool changed = false;

            if ((region.EditFlags & (SolmetorEditFlags)2) != 0 && region.Region.Angle == 0 && region.Region.Curve == 0)
            {
                if (region.Region.Height > region.EditBounds.Height)
                {
                    region.Region.Height = region.EditBounds.Height;
                    changed = true;
                }

                if (region.Region.Width > region.EditBounds.Width)
                {
                    region.Region.Width = region.EditBounds.Width;
                    changed = true;
                }
            }

            if ((region.EditFlags & SolmetorEditFlags.Location) != 0)
            {
                RectangleF bounds = region.BoundingBox;
                var editBounds = region.EditBounds;
                // Shifts the bounds half a pixel up and left, and rotated or curved regions also
                // lose half a pixel on each side. For example, a width of 0 to 640 becomes -0.5 to
                // 639.5, or 0 to 639 when rotated.
                editBounds.Offset(-0.5f, -0.5f);
                if (region.Region.Angle != 0 || region.Region.Curve != 0)
                    editBounds.Inflate(-0.5f, -0.5f);

                if (bounds.Height <= editBounds.Height && bounds.Width <= editBounds.Width && !region.IsInBounds() && (region.EditFlags & SolmetorEditFlags.Location) != 0)
                {
                    double tmp;
                    // Every test uses the bounding box captured before any shift, and because the
                    // box fits, at most one horizontal move and one vertical move apply. Location
                    // is row then column, so a left edge of -3 against -0.5 moves 2.5 columns
                    // right.
                    if ((tmp = bounds.Left) < editBounds.Left)
                    {
                        double shiftX = editBounds.Left - tmp;
                        region.Region.Location = new SolmetorImageLocation((double)region.Region.Location.Row, region.Region.Location.Column + shiftX);
                        changed = true;
                    }

                    if ((tmp = bounds.Top) < editBounds.Top)
                    {
                        double shiftY = editBounds.Top - tmp;
                        region.Region.Location = new SolmetorImageLocation(region.Region.Location.Row + shiftY, (double)region.Region.Location.Column);
                        changed = true;
                    }

                    if ((tmp = (double)bounds.Left + bounds.Width) > editBounds.Right)
                    {
                        double shiftX = tmp - editBounds.Right;
                        region.Region.Location = new SolmetorImageLocation((double)region.Region.Location.Row, region.Region.Location.Column - shiftX);
                        changed = true;
                    }

                    if ((tmp = (double)bounds.Top + bounds.Height) > editBounds.Bottom)
                    {
                        double shiftY = tmp - editBounds.Bottom;
                        region.Region.Location = new SolmetorImageLocation(region.Region.Location.Row - shiftY, (double)region.Region.Location.Column);
                        changed = true;
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// Regions add no signals, so the input is returned unchanged.
        /// </summary>
        public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
        {
            return signals;
        }

        public override string DisplayName => InSightDisplay.RegionShape;
        public override string BrowseName => "Region";
    }
}
