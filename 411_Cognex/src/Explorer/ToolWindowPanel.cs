using System.Windows.Forms;
using System.ComponentModel;

namespace Cognex.Explorer
{
    /// <summary>Base class for any panel that is to be shown in the docking window manager</summary>
    public class ToolWindowPanel : UserControl
    {
        /// <summary>
        /// Base for panels hosted by the docking window manager. Each virtual member below is a
        /// default that a derived panel overrides to describe how it is hosted.
        /// </summary>
        public ToolWindowPanel()
        {
            InitializeComponent();
        }

        /// <summary>Get the string to be used by the window manager as a display string for the window</summary>
        public virtual string CaptionTextID { get { return null; } }
        /// <summary>Get the index of the icon (from ImageResources list) to be used by the window manager for this window</summary>
        public virtual int Icon { get { return 0; } }
        /// <summary>Does this window have a close button?</summary>
        public virtual bool Closeable { get { return false; } }
        /// <summary>What is the initial docking site for this window?</summary>
        public virtual DockingSite InitialSite { get { return DockingSite.NearRight; } }
        /// <summary>
        /// False by default, so the window starts hidden unless a derived panel overrides this.
        /// </summary>
        public virtual bool InitiallyVisible { get { return false; } }
        /// <summary>
        /// Every listed state is allowed and Floating is not. A derived panel narrows or widens the
        /// set by overriding.
        /// </summary>
        public virtual Telerik.WinControls.UI.Docking.AllowedDockState AllowedDockState { get { return Telerik.WinControls.UI.Docking.AllowedDockState.Docked | Telerik.WinControls.UI.Docking.AllowedDockState.Hidden | Telerik.WinControls.UI.Docking.AllowedDockState.AutoHide | Telerik.WinControls.UI.Docking.AllowedDockState.TabbedDocument; } }
        /// <summary>Can the user hide this window from the UI?</summary>
        public virtual bool AllowToggle { get { return true; } }
        /// <summary>Will this window always become visible when a job has been opened?</summary>
        public virtual bool AlwaysForceVisible { get { return false; } }
        /// <summary>Returns a size that this panel would initially like to have.  Values must be greater than zero to have an effect.</summary>
        public virtual int InitialSize { get { return 0; } }

        /// <summary>
        /// Hook that receives the DockWindow for this panel. The base implementation ignores it.
        /// </summary>
        public virtual void Accept(Telerik.WinControls.UI.Docking.DockWindow window) { }

        /// <summary>
        /// Disposes the designer container before the base control releases its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    } // class ToolWindowPanel
} // namespace Cognex.Explorer
