/*
 * Receives callbacks through the interop interface and forwards each to the owning control's
 * matching raise method, passing the control as sender so handlers see it rather than this relay.
 */
namespace Cognex.VisionPro
{
    using System;

    public class CogGeneralContourEditEventMulticaster : Cognex.VisionPro.Interop.__CogGeneralContourEdit
    {
        /// <summary>
        /// Set only by the constructor; every forwarding method dereferences it.
        /// </summary>
        CogGeneralContourEdit parent;

        public CogGeneralContourEditEventMulticaster(CogGeneralContourEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnResizeEvent(this.parent, e);
        }

        public virtual void SelSegment(int index)
        {
            // The callback's index goes into the event argument unchanged.
            CogGeneralContourEdit_SelSegmentEventArg e = new CogGeneralContourEdit_SelSegmentEventArg(index);
            this.parent.RaiseOnSelSegment(this.parent, e);
        }

        public virtual void Change()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnChange(this.parent, e);
        }
    }
}
