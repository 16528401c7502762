/*
 * Supplies a ring-shaped graphic that can be added as a tool region. CreateGraphic sizes the ring
 * from InitialSize and places it from InitialLocation, using fixed defaults when either is unset,
 * then passes it to InitGraphic. Resize and Translate change the radii or the center in place, and
 * only after an instance exists.
 */
using System;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyAddAnnulus : EasyAddGraphic
    {
        public EasyAddAnnulus(EasyBuilderToolMgr mgr)
            : base(mgr)
        {
        }

        protected override SolmetorEditableDisplayGraphic CreateGraphic()
        {
            float innerRadius = 100;
            float outerRadius = 150;
            if (!this.InitialSize.IsEmpty)
            {
                outerRadius = Math.Min(this.InitialSize.Width, this.InitialSize.Height) / 2;
                // InitialSize holds integers, so Min/2 is integer division: 200x121 gives an outer
                // radius of 60. The inner radius makes the ring as thick as the smaller of 50 and
                // half the outer radius. For example, outer 60 gives an inner radius of Max(10,
                // 30) = 30, and outer 150 gives Max(100, 75) = 100.
                innerRadius = Math.Max(outerRadius - 50, outerRadius / 2);
            }

            SolmetorImageLocation location = InitialLocation;
            // A NaN column marks an unset location. Otherwise the location is treated as the
            // top-left of the ring's bounding square and shifted by the outer radius to get the
            // center: (10, 20) with outer radius 60 becomes (70, 80).
            if (float.IsNaN(location.Column))
            {
                location = new SolmetorImageLocation(200, 200);
            }
            else
            {
                location.Column += outerRadius;
                location.Row += outerRadius;
            }
            SolmetorGraphicAnnulus annulusGraphic = new SolmetorGraphicAnnulus(SolmetorCellLocation.Invalid, location, innerRadius, outerRadius, Label);
            return InitGraphic(new SolmetorDisplayableAnnulus(annulusGraphic));
        }

        public override SolmetorCompositeSubregion CreateSubregion(SolmetorCompositeOperation operation)
        {
            SolmetorDisplayableAnnulus diagAnnulus = (SolmetorDisplayableAnnulus)this.Graphic;
            return new SolmetorCompositeSubregion(diagAnnulus.Annulus, operation);
        }

        public override bool Fit()
        {
            return EasyEditAnnulus.FitAnnulus(this.Graphic as SolmetorDisplayableAnnulus);
        }

        public override void Resize(float width, float height)
        {
            // Graphic builds the instance lazily, so this guard keeps a resize from creating one.
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayableAnnulus displayable = (SolmetorDisplayableAnnulus)this.Graphic;
            float newOuter = Math.Min(width, height) / 2;
            // The inner radius moves by the same amount as the outer one, which keeps the ring
            // width, but it is clamped at zero. For example, outer 150 and inner 100 resized to
            // 100x80 give outer 40 and inner Max(0, -10) = 0.
            float diff = newOuter - displayable.Annulus.OuterRadius;
            displayable.Annulus.InnerRadius = Math.Max(0, displayable.Annulus.InnerRadius + diff);
            displayable.Annulus.OuterRadius = newOuter;
        }

        public override void Translate(float rows, float columns)
        {
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayableAnnulus displayable = (SolmetorDisplayableAnnulus)this.Graphic;
            SolmetorImageLocation loc = displayable.Annulus.Center;
            loc.Column += columns;
            loc.Row += rows;
            displayable.Annulus.Center = loc;
        }

        public override string GraphicName
        {
            get
            {
                // Builds a throwaway edit object only to read its display name, so the name shown
                // matches the annulus editor's.
                EasyEditAnnulus dummy = new EasyEditAnnulus(SolmetorCellLocation.Invalid);
                return dummy.DisplayName;
            }
        }
    }
}
