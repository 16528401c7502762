/*
 * Receives Resize callbacks through the interop interface and re-raises each one as a resize event
 * on the parent CogImageFileEdit.
 */
#pragma warning disable 1591
using System;

namespace Cognex.VisionPro.ImageFile
{
    public class CogImageFileEditEventMulticaster : Cognex.VisionPro.Interop.__CogImageFileEdit
    {
        private CogImageFileEdit parent;
        public CogImageFileEditEventMulticaster(CogImageFileEdit parent)
        {
            this.parent = parent;
        }
        public virtual void Resize()
        {
            EventArgs e = new EventArgs();
            // The parent is passed as sender, not this multicaster, so handlers see the edit
            // object itself.
            parent.RaiseOnResizeEvent(parent, e);
        }
    }
}
