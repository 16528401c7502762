using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Represents a polygon easy edit tool: one edit cell (SolmetorCellEditPolygon) whose points give the graphic.
    /// </summary>
    public class EasyEditPolygon : EasyEditRange
    {
        public EasyEditPolygon(SolmetorCellLocation location)
            : base(EasyEditShapes.Polygon, new SolmetorCellRange(location, new System.Drawing.Size(1, 1)))
        {
        }

        public override string DisplayName => InSightDisplay.PolygonShape;
        public override string BrowseName => "Polygon";

        public override SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells, string label, EasyEditStatus status, string labelOverride)
        {
            var graphic = new SolmetorDisplayablePolygon(new SolmetorGraphicPolygon(CellRange.Location, new SolmetorImageLocation[0], label));
            graphic.AutoHighlight = true;
            graphic.Tag = this;
            Update(cells, status, graphic, labelOverride);
            return graphic;
        }

        public override void Update(SolmetorCellCollection cells, EasyEditStatus status, bool isEnabled, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride)
        {
            var disp = editableGraphic as SolmetorDisplayablePolygon;
            if (disp == null)
            {
                return;
            }
            // The cell's points replace the graphic's; an error or another cell hides it.
            var cell = cells[disp.CellLocation] as SolmetorCellEditPolygon;
            if (cell != null && !cell.Error)
            {
                disp.Polygon.Points = cell.Points;
                if (labelOverride != null)
                {
                    disp.Polygon.Label = labelOverride;
                }
                disp.Visible = cell.Enabled;
                disp.EditFlags = cell.EditFlags;
                UpdateGraphicColor(disp, status, cells, disp.CellLocation);
            }
            else
            {
                disp.Visible = false;
                disp.EditFlags = 0;
            }
        }

        /// <summary>
        /// Fits the polygon into its edit bounds: shrunk (top-left kept) where it may be sized and is larger,
        /// moved back inside where it may be moved; true where it changed.
        /// </summary>
        public static bool FitPolygon(SolmetorDisplayablePolygon polygon)
        {
            if (polygon == null)
            {
                return false;
            }
            bool changed = false;
            System.Drawing.RectangleF bounds = polygon.BoundingBox;
            System.Drawing.RectangleF editBounds = polygon.EditBounds;
            if ((polygon.EditFlags & SolmetorEditFlags.Size) != 0)
            {
                if (bounds.Width > editBounds.Width)
                {
                    polygon.Scale(editBounds.Width - bounds.Width, 0, global::Cognex.InSight.Controls.Display.Internal.PolylineEditHandles.ScaleHandleSide.ScaleRight, bounds, polygon.Points);
                    changed = true;
                }
                bounds = polygon.BoundingBox;
                if (bounds.Height > editBounds.Height)
                {
                    polygon.Scale(0, editBounds.Height - bounds.Height, global::Cognex.InSight.Controls.Display.Internal.PolylineEditHandles.ScaleHandleSide.ScaleBottom, bounds, polygon.Points);
                    changed = true;
                }
                bounds = polygon.BoundingBox;
            }
            if ((polygon.EditFlags & SolmetorEditFlags.Location) != 0 && bounds.Width <= editBounds.Width && bounds.Height <= editBounds.Height)
            {
                float dx = bounds.Left < editBounds.Left ? editBounds.Left - bounds.Left
                    : bounds.Right > editBounds.Right ? editBounds.Right - bounds.Right : 0;
                float dy = bounds.Top < editBounds.Top ? editBounds.Top - bounds.Top
                    : bounds.Bottom > editBounds.Bottom ? editBounds.Bottom - bounds.Bottom : 0;
                if (dx != 0 || dy != 0)
                {
                    polygon.Translate(dx, dy);
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// The polygon has no value cells of its own to offer as signals.
        /// </summary>
        public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
        {
            return signals;
        }
    }
}
