/*
 * Supplies a three-point polyline path graphic that can be added as a tool region. CreateGraphic
 * builds the points from InitialLocation and InitialSize, or from defaults, then labels the path
 * and passes it to InitGraphic. The path can be moved and resized by scaling its vertices. It
 * yields no subregion, and Fit never changes it.
 */
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyAddPolylinePath : EasyAddGraphic
    {
        public EasyAddPolylinePath(EasyBuilderToolMgr mgr)
            : base(mgr)
        {
        }

        protected override SolmetorEditableDisplayGraphic CreateGraphic()
        {
            SolmetorImageLocation origin = InitialLocation;
            // A NaN column marks an unset origin, and an empty size falls back to 200 wide by 50
            // high.
            if (float.IsNaN(origin.Column))
            {
                origin = new SolmetorImageLocation(100, 100);
            }
            Size size = InitialSize;
            if (size.IsEmpty)
            {
                size = new Size(200, 50);
            }
            // The default 200x50 at (100, 100) gives (100, 100), (150, 166) and (150, 300).
            // Width/3 is integer division, so 200/3 = 66.
            SolmetorImageLocation[] points =
            {
                origin,
                new SolmetorImageLocation(origin.Row + size.Height, origin.Column + size.Width/3),
                new SolmetorImageLocation(origin.Row + size.Height, origin.Column + size.Width)
            };
            SolmetorDisplayablePolylinePath polyGraphic = new SolmetorDisplayablePolylinePath(points, 50);
            polyGraphic.InSightGraphic.Label = Label;
            return InitGraphic(polyGraphic);
        }

        public override SolmetorCompositeSubregion CreateSubregion(SolmetorCompositeOperation operation)
        {
            // Callers always get null.
            return null;
        }

        public override void Translate(float rows, float columns)
        {
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayablePolylinePath dp = (SolmetorDisplayablePolylinePath)this.Graphic;
            // The argument order is columns, then rows.
            dp.Translate(columns, rows);
        }

        public override string GraphicName
        {
            get { return EZBuilderView.Resources.EZBuilderView.PolylinePath; }
        }

        public override bool Fit()
        {
            // Reports no change without touching the graphic.
            return false;
        }

        public override void Resize(float width, float height)
        {
            // There is no InstanceCreated check here, so reading Graphic creates the instance if
            // none exists.
            SolmetorDisplayablePolylinePath dp = (SolmetorDisplayablePolylinePath)this.Graphic;
            RectangleF bounds = dp.BoundingBox;
            // Deltas are the target size minus the current size: bounds of 200x50 resized to
            // 250x40 give 50 and -10.
            float deltaWidth = width - bounds.Width;
            float deltaHeight = height - bounds.Height;
            // the built scale handles move one side a call: the right side, then the bottom
            dp.ScalePoints(deltaWidth, 0, global::Cognex.InSight.Controls.Display.Internal.PolylineEditHandles.ScaleHandleSide.ScaleRight, bounds, dp.GetAllVertices());
            dp.ScalePoints(0, deltaHeight, global::Cognex.InSight.Controls.Display.Internal.PolylineEditHandles.ScaleHandleSide.ScaleBottom, dp.BoundingBox, dp.GetAllVertices());
        }
    }
}
