/*
 * Relays interop resize callbacks to the owning fit-circle edit control.
 */
using System;

namespace Cognex.VisionPro {
    public class CogFitCircleEditEventMulticaster : Cognex.VisionPro.Interop.__CogFitCircleEdit {
        private CogFitCircleEdit parent;

        public CogFitCircleEditEventMulticaster(CogFitCircleEdit parent) {
            this.parent = parent;
        }
        /// <summary>
        /// Fresh empty arguments per call; the parent is reported as sender.
        /// </summary>
        public virtual void Resize() {
            System.EventArgs evt = new System.EventArgs();
            parent.RaiseOnResizeEvent(parent, evt);
        }
    }
}
