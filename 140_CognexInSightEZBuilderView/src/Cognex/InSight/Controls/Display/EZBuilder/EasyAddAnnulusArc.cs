/*
 * Supplies an arc-shaped region graphic that can be added as a tool region. Unlike most of the
 * other shapes, it ignores InitialLocation and InitialSize. It builds a SolmetorGraphicRegion from
 * constant values at (200, 200) and supports moving and fitting but not resizing.
 */
using Cognex.InSight.EZBuilderView.Resources;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyAddAnnulusArc : EasyAddGraphic
    {
        public EasyAddAnnulusArc(EasyBuilderToolMgr mgr)
            : base(mgr)
        {
            // This replaces the base default of All before any instance exists. InitGraphic later
            // applies only resize and rotate editing to the created graphic.
            EditFlags = SolmetorEditFlags.Resize | SolmetorEditFlags.Rotate;
        }

        protected override SolmetorEditableDisplayGraphic CreateGraphic()
        {
            float innerRadius = 50;
            float outerRadius = 150;

            // Position and every shape value are constants here, whatever InitialLocation and
            // InitialSize hold.
            SolmetorGraphicRegion regionGraphic = new SolmetorGraphicRegion(
                SolmetorCellLocation.Invalid, new SolmetorImageLocation(200, 200),
                innerRadius, outerRadius, 0, 120, Label);
            return InitGraphic(new SolmetorDisplayableRegion(regionGraphic));
        }

        public override SolmetorCompositeSubregion CreateSubregion(SolmetorCompositeOperation operation)
        {
            SolmetorDisplayableRegion diagRegion = (SolmetorDisplayableRegion)this.Graphic;
            return new SolmetorCompositeSubregion(diagRegion.Region, operation);
        }

        public override bool Fit()
        {
            // Uses the same fit routine as EasyAddRegion because the graphic is a
            // SolmetorDisplayableRegion.
            return EasyEditRegion.FitRegion(this.Graphic as SolmetorDisplayableRegion);
        }

        /// <summary>
        /// Does nothing, so a caller such as ModelRegionConstraint sees unchanged bounds after
        /// asking this shape to resize, and relies on its re-read of the bounds.
        /// </summary>
        public override void Resize(float width, float height)
        {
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
            get { return EZBuilderView.Resources.EZBuilderView.Arc; }
        }
    }
}
