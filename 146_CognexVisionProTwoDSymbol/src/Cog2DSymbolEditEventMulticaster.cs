/*
 * Forwards Resize calls arriving through __Cog2DSymbolEdit to the stored Cog2DSymbolEdit, which
 * raises its resize event with argument data that carries nothing.
 */
using System;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.TwoDSymbol
{
    #region Cog2DSymbolEditEventMulticaster
    public class Cog2DSymbolEditEventMulticaster : __Cog2DSymbolEdit
    {
        private Cog2DSymbolEdit parent;

        public Cog2DSymbolEditEventMulticaster(Cog2DSymbolEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            System.EventArgs e = new System.EventArgs();

            // The parent is passed as the sender, not this object.
            parent.RaiseOnResizeEvent(parent, e);
        }
    }
    #endregion
}
