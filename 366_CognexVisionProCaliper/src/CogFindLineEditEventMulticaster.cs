/*
 * Forwards an interop Resize callback to the owning CogFindLineEdit, which raises its resize event
 * with itself as sender.
 */
using System;

namespace Cognex.VisionPro.Caliper
{
    public class CogFindLineEditEventMulticaster : Cognex.VisionPro.Interop.__CogFindLineEdit
    {
        private CogFindLineEdit parent;

        public CogFindLineEditEventMulticaster(CogFindLineEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            // The event carries no data, so an empty EventArgs is passed.
            System.EventArgs e = new EventArgs();
            parent.RaiseOnResizeEvent(parent, e);
        }
    }
}
