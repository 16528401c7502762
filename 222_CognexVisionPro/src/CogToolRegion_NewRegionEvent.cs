/*
 * Event argument for NewRegion, holding the new region's interactive graphic in a public field
 * that the constructor sets.
 */
namespace Cognex.VisionPro
{
    using Cognex.VisionPro.Implementation;
    using System.Windows.Forms;

    public class CogToolRegion_NewRegionEvent
    {
        public Interop.ICogGraphicInteractive interactiveRegion;

        public CogToolRegion_NewRegionEvent(Interop.ICogGraphicInteractive interactiveRegion)
        {
            this.interactiveRegion = interactiveRegion;
        }
    }
}
