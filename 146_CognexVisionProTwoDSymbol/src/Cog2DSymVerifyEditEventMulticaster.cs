/*
 * Relays each Resize callback received through the __Cog2DSymVerifyEdit type to the
 * Cog2DSymbolVerifyEdit given at construction, which raises its own resize event.
 */
using System;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.TwoDSymbol
{
    #region Cog2DSymVerifyEditEventMulticaster
    public class Cog2DSymVerifyEditEventMulticaster : __Cog2DSymVerifyEdit
    {
        private Cog2DSymbolVerifyEdit parent;

        public Cog2DSymVerifyEditEventMulticaster(Cog2DSymbolVerifyEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            System.EventArgs e = new System.EventArgs();

            // The sender is the parent, not this object, so handlers see the parent as the source.
            parent.RaiseOnResizeEvent(parent, e);
        }
    }
    #endregion
}
