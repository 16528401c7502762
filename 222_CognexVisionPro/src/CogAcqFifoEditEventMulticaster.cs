using System;

namespace Cognex.VisionPro {
    /// <summary>
    /// Relays the acquisition editor's Resize to CogAcqFifoEdit, as the other editors' multicasters do.
    /// </summary>
    public class CogAcqFifoEditEventMulticaster : Cognex.VisionPro.Interop.__CogAcqFifoEdit {
        private CogAcqFifoEdit parent;

        public CogAcqFifoEditEventMulticaster(CogAcqFifoEdit parent) {
            this.parent = parent;
        }

        public virtual void Resize() {
            System.EventArgs evt = new System.EventArgs();
            parent.RaiseOnResizeEvent(parent, evt);
        }
    }
}
