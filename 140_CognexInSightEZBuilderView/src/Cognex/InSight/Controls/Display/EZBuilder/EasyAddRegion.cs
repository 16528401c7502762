/*
 * Supplies a rectangular region graphic that can be added as a tool region, optionally under a
 * caller-given display name. CreateGraphic takes the location and size from InitialLocation and
 * InitialSize or from defaults, then passes the region to InitGraphic. Resize applies only to an
 * unrotated, uncurved region; Translate moves its location.
 */
using Cognex.InSight.EZBuilderView.Resources;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyAddRegion : EasyAddGraphic
    {
        /// <summary>
        /// Null unless the two-argument constructor sets it; GraphicName then falls back to the
        /// resource name.
        /// </summary>
        private readonly string mDisplayName;

        public EasyAddRegion(EasyBuilderToolMgr mgr)
            : base(mgr)
        {
        }

        public EasyAddRegion(EasyBuilderToolMgr mgr, string displayName)
            : this(mgr)
        {
            mDisplayName = displayName;
        }

        protected override SolmetorEditableDisplayGraphic CreateGraphic()
        {
            SolmetorImageLocation location = InitialLocation;
            // Unlike the circle and annulus, the given location is passed on as is, without any
            // shift.
            if (float.IsNaN(location.Column))
            {
                location = new SolmetorImageLocation(100, 100);
            }

            Size size = InitialSize;
            if (size.IsEmpty)
            {
                // Size is a struct, so this changes only the local copy; InitialSize stays empty.
                size.Height = 100;
                size.Width = 100;
            }

            // The argument order is height, then width.
            SolmetorGraphicRegion regionGraphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid,
                                                                  location, size.Height, size.Width, 0, 0, Label);
            return InitGraphic(new SolmetorDisplayableRegion(regionGraphic));
        }

        public override SolmetorCompositeSubregion CreateSubregion(SolmetorCompositeOperation operation)
        {
            SolmetorDisplayableRegion diagRegion = (SolmetorDisplayableRegion)this.Graphic;
            return new SolmetorCompositeSubregion(diagRegion.Region, operation);
        }

        public override bool Fit()
        {
            return EasyEditRegion.FitRegion(this.Graphic as SolmetorDisplayableRegion);
        }

        public override void Resize(float width, float height)
        {
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayableRegion displayable = this.Graphic as SolmetorDisplayableRegion;
            // Any rotated or curved region is left as is, and the call has no effect.
            if (0.0 == displayable.Region.Angle && 0.0 == displayable.Region.Curve)
            {
                displayable.Region.Width = width;
                displayable.Region.Height = height;
            }
        }

        public override void Translate(float rows, float columns)
        {
            if (!InstanceCreated)
            {
                return;
            }

            SolmetorDisplayableRegion displayable = (SolmetorDisplayableRegion)this.Graphic;
            SolmetorImageLocation loc = displayable.Region.Location;
            loc.Column += columns;
            loc.Row += rows;
            displayable.Region.Location = loc;
        }

        public override string GraphicName
        {
            // The caller-given name wins; without one, the resource name is used.
            get { return mDisplayName ?? EZBuilderView.Resources.EZBuilderView.Region; }
        }
    }
}
