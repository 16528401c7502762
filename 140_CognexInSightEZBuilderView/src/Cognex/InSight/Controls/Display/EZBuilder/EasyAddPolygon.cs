/*
 * Supplies a triangular polygon graphic that can be added as a tool region. CreateGraphic builds
 * three points from InitialLocation and InitialSize, or from defaults, sets the label and passes
 * the polygon to InitGraphic. Resize scales the existing points toward a target width and height,
 * and Translate moves them, both only after an instance exists.
 */
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyAddPolygon : EasyAddGraphic
    {
        public EasyAddPolygon(EasyBuilderToolMgr mgr)
            : base(mgr)
        {
        }

        protected override SolmetorEditableDisplayGraphic CreateGraphic()
        {
            SolmetorImageLocation origin = InitialLocation;
            // A NaN column marks an unset origin, and an empty size falls back to 50 wide by 100
            // high.
            if (float.IsNaN(origin.Column))
            {
                origin = new SolmetorImageLocation(100, 100);
            }
            Size size = InitialSize;
            if (size.IsEmpty)
            {
                size = new Size(50, 100);
            }
            // The triangle runs from the origin, to a point halfway down and one width to the
            // right, to a point one height below the origin. The default 50x100 at (100, 100)
            // gives (100, 100), (150, 150) and (200, 100). Height/2 is integer division.
            SolmetorImageLocation[] points =
            {
                origin,
                new SolmetorImageLocation(origin.Row + size.Height/2, origin.Column + size.Width),
                new SolmetorImageLocation(origin.Row + size.Height, origin.Column)
            };
            SolmetorGraphicPolygon polyGraphic = new SolmetorGraphicPolygon(points);
            polyGraphic.Label = Label;
            return InitGraphic(new SolmetorDisplayablePolygon(polyGraphic));
        }

        public override SolmetorCompositeSubregion CreateSubregion(SolmetorCompositeOperation operation)
        {
            SolmetorDisplayablePolygon diagPoly = (SolmetorDisplayablePolygon)this.Graphic;
            return new SolmetorCompositeSubregion(diagPoly.Polygon, operation);
        }

        public override bool Fit()
        {
            return EasyEditPolygon.FitPolygon(this.Graphic as SolmetorDisplayablePolygon);
        }

        public override void Resize(float width, float height)
        {
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayablePolygon dp = (SolmetorDisplayablePolygon)this.Graphic;
            // Scaling runs in two passes. The first sets the width from the right side against the
            // original bounds; the second sets the height from the bottom against the bounds
            // re-read after the first pass. Bounds of 50x100 resized to 80x120 give deltas of 30
            // and 20.
            RectangleF bounds = dp.BoundingBox;
            float deltaWidth = width - bounds.Width;
            float deltaHeight = height - bounds.Height;
            dp.Scale(deltaWidth, 0, global::Cognex.InSight.Controls.Display.Internal.PolylineEditHandles.ScaleHandleSide.ScaleRight, bounds, dp.Points);
            dp.Scale(0, deltaHeight, global::Cognex.InSight.Controls.Display.Internal.PolylineEditHandles.ScaleHandleSide.ScaleBottom, dp.BoundingBox, dp.Points);
        }

        public override void Translate(float rows, float columns)
        {
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayablePolygon dp = (SolmetorDisplayablePolygon)this.Graphic;
            // The argument order is columns, then rows.
            dp.Translate(columns, rows);
        }

        public override string GraphicName
        {
            get
            {
                EasyEditPolygon dummy = new EasyEditPolygon(SolmetorCellLocation.Invalid);
                return dummy.DisplayName;
            }
        }
    }
}
