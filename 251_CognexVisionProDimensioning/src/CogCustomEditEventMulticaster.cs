/*
 * Passes a resize call made through the __CogCustomEdit interface on to the owning CogCustomEdit,
 * which raises its resize event.
 */
using System;
using Cognex.VisionPro.Interop;
using Cognex.VisionPro.Dimensioning;

namespace Cognex.VisionPro.Dimensioning
{
    public class CogCustomEditEventMulticaster : __CogCustomEdit
    {
        private CogCustomEdit parent;

        public CogCustomEditEventMulticaster(CogCustomEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            EventArgs eventArgs1 = new EventArgs();
            // The parent is given as sender, so handlers see the edit control rather than this
            // multicaster; each call sends a fresh, empty EventArgs.
            this.parent.RaiseOnResizeEvent(this.parent, eventArgs1);
        }
    }
}
