/*
 * Relays interop resize callbacks to the owning data analysis edit control.
 */
using System;

namespace Cognex.VisionPro {
    public class CogDataAnalysisEditEventMulticaster : Cognex.VisionPro.Interop.__CogDataAnalysisEdit {

        private CogDataAnalysisEdit parent;

        public CogDataAnalysisEditEventMulticaster(CogDataAnalysisEdit parent) {
            this.parent = parent;
        }
        /// <summary>
        /// Each call raises the parent's resize event, passing the parent as sender.
        /// </summary>
        public virtual void Resize() {
            System.EventArgs evt = new System.EventArgs();
            parent.RaiseOnResizeEvent(parent, evt);
        }
    }
}
