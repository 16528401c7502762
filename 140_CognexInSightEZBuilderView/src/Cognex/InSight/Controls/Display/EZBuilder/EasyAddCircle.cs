/*
 * Supplies a circle graphic that can be added as a tool region. CreateGraphic takes the radius
 * from InitialSize and the center from InitialLocation, falling back to fixed defaults, then
 * passes the circle to InitGraphic. Resize sets the radius and Translate moves the center, both
 * only after an instance exists.
 */
using System;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyAddCircle : EasyAddGraphic
    {
        public EasyAddCircle(EasyBuilderToolMgr mgr)
            : base(mgr)
        {
        }

        protected override SolmetorEditableDisplayGraphic CreateGraphic()
        {
            float radius = 75;
            if (!this.InitialSize.IsEmpty)
            {
                // Integer division on the Size: 41x60 gives a radius of 20. When the sides differ,
                // the smaller one sets the diameter.
                radius = Math.Min(this.InitialSize.Width, this.InitialSize.Height) / 2;
            }

            SolmetorImageLocation location = InitialLocation;
            // A NaN column means the location is unset, so a default center is used. Otherwise the
            // location is the top-left of the bounding square: (10, 20) with radius 20 becomes
            // center (30, 40).
            if (float.IsNaN(location.Column))
            {
                location = new SolmetorImageLocation(100, 100);
            }
            else
            {
                location.Column += radius;
                location.Row += radius;
            }
            SolmetorGraphicCircle circleGraphic = new SolmetorGraphicCircle(SolmetorCellLocation.Invalid, location, radius, Label);
            return InitGraphic(new SolmetorDisplayableCircle(circleGraphic));
        }

        public override SolmetorCompositeSubregion CreateSubregion(SolmetorCompositeOperation operation)
        {
            SolmetorDisplayableCircle diagCircle = (SolmetorDisplayableCircle)this.Graphic;
            return new SolmetorCompositeSubregion(diagCircle.CircleGraphic, operation);
        }

        public override bool Fit()
        {
            return EasyEditCircle.FitCircle(this.Graphic as SolmetorDisplayableCircle);
        }

        public override void Resize(float width, float height)
        {
            // Without this guard, reading Graphic below would create an instance just to resize
            // it.
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayableCircle displayable = (SolmetorDisplayableCircle)this.Graphic;
            // Only the smaller requested side counts: 100x60 gives radius 30, so the circle's
            // bounds end up 60x60 rather than the size asked for.
            displayable.CircleGraphic.Radius = Math.Min(width, height) / 2;
        }

        public override void Translate(float rows, float columns)
        {
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayableCircle displayable = (SolmetorDisplayableCircle)this.Graphic;
            SolmetorImageLocation loc = displayable.CircleGraphic.Center;
            loc.Column += columns;
            loc.Row += rows;
            displayable.CircleGraphic.Center = loc;
        }

        public override string GraphicName
        {
            get { return EZBuilderView.Resources.EZBuilderView.Circle; }
        }

    }
}
