/*
 * Relays each Resize call received through the __CogCalibCheckerEdit interface to the owning
 * CogCalibCheckerboardEdit as its resize event.
 */
using System;

namespace Cognex.VisionPro.CalibFix
{
    public class CogCalibCheckerEditEventMulticaster : Cognex.VisionPro.Interop.__CogCalibCheckerEdit
    {
        private CogCalibCheckerboardEdit parent;

        public CogCalibCheckerEditEventMulticaster(CogCalibCheckerboardEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Resize()
        {
            System.EventArgs e = new System.EventArgs();
            // The parent is the sender, with empty event arguments; a null parent makes this call
            // throw.
            this.parent.RaiseOnResizeEvent(this.parent, e);
        }
    }
}
