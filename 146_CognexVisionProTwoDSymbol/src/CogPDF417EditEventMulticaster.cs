/*
 * Passes each Resize call from the __CogPDF417Edit type on to the CogPDF417Edit given at
 * construction, which raises its own resize event.
 */
using System;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.TwoDSymbol
{
    #region CogPDF417EditEventMulticaster
    public class CogPDF417EditEventMulticaster : __CogPDF417Edit
    {
        private CogPDF417Edit parent;

        public CogPDF417EditEventMulticaster(CogPDF417Edit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            System.EventArgs e = new System.EventArgs();

            // The parent is also the sender, so handlers never see this object.
            parent.RaiseOnResizeEvent(parent, e);
        }
    }
    #endregion
}
