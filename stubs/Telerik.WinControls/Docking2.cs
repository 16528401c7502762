// Stands in for the commercial WinForms control suite Telerik.WinControls: the dock's document manager (its
// document windows), built on the dock's own window list.
using System.Linq;

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>The documents of a dock.</summary>
    public class DocumentManager
    {
        readonly RadDock dock;
        internal DocumentManager(RadDock dock) { this.dock = dock; }
        /// <summary>The dock's document windows, in the order they were added.</summary>
        public DockWindow[] DocumentArray => dock.DockWindows.Where(w => w is DocumentWindow || w.DockState == DockState.TabbedDocument).ToArray();
        public DockWindow ActiveDocument => dock.ActiveWindow is DockWindow w && DocumentArray.Contains(w) ? w : null;
    }

    public partial class RadDock
    {
        DocumentManager documentManager;
        public DocumentManager DocumentManager => documentManager ?? (documentManager = new DocumentManager(this));
    }
}
