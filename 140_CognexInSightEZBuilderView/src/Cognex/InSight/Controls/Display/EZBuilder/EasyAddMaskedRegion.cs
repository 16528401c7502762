/*
 * Supplies a masked-region graphic whose mask starts as one rectangle subtracted from it.
 * CreateGraphic builds a standalone EasyAddRegion with no tool manager, takes its subregion, and
 * wraps it in the masked region before InitGraphic. The shape moves and fits, but it does not
 * resize and yields no subregion of its own.
 */
using Cognex.InSight.EZBuilderView.Resources;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class EasyAddMaskedRegion : EasyAddGraphic
    {
        public EasyAddMaskedRegion(EasyBuilderToolMgr mgr)
            : base(mgr)
        {
        }

        protected override SolmetorEditableDisplayGraphic CreateGraphic()
        {
            // The inner region exists only to build the subregion; its graphic is created inside
            // CreateSubregion through the Graphic getter. Size(300, 100) gives a rectangle 300
            // wide and 100 high at (100, 100).
            EasyAddRegion regionInternal = new EasyAddRegion(null);
            regionInternal.InitialLocation = new SolmetorImageLocation(100, 100);
            regionInternal.InitialSize = new Size(300, 100);
            SolmetorCompositeSubregion[] subregions =
            {
                regionInternal.CreateSubregion(SolmetorCompositeOperation.Subtract)
            };

            SolmetorGraphicMaskedRegion mask = new SolmetorGraphicMaskedRegion(subregions);
            SolmetorDisplayableMaskedRegion maskedRegion = new SolmetorDisplayableMaskedRegion(mask);
            return InitGraphic(maskedRegion);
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

            SolmetorDisplayableMaskedRegion mr = (SolmetorDisplayableMaskedRegion)this.Graphic;
            // The argument order here is columns, then rows, the reverse of this method's
            // signature.
            mr.Translate(columns, rows);
        }

        public override string GraphicName
        {
            get { return EZBuilderView.Resources.EZBuilderView.MaskedRegion; }
        }

        public override bool Fit()
        {
            return EasyEditMaskedRegion.FitMaskedRegion(this.Graphic as SolmetorDisplayableMaskedRegion);
        }

        public override void Resize(float width, float height)
        {
        }
    }
}
