/*
 * Wraps a ToolWindowPanel and exposes its docking settings as read-only properties. Each property
 * is read from the panel on every access rather than copied at construction, so overrides that
 * return changing values are seen live.
 */
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI.Docking;

namespace Cognex.Explorer
{
    /// <summary>Implement a ToolWindowInfo so that ToolWindowPanel cannot accept the WindowManager, only those it can create</summary>
    public class ToolWindowInfo
    {
        /// <summary>
        /// Set only in the constructor. A null panel makes every property except Panel throw on
        /// access.
        /// </summary>
        private ToolWindowPanel mPanel;

        public ToolWindowPanel Panel { get { return mPanel; } }
        /// <summary>
        /// Returns the panel's CaptionTextID as it stands; the base panel returns null here.
        /// </summary>
        public string Name { get { return mPanel.CaptionTextID; } }
        public int Icon { get { return mPanel.Icon; } }
        public DockingSite InitialSite { get { return mPanel.InitialSite; } }
        public bool InitiallyVisible { get { return mPanel.InitiallyVisible; } }
        public int InitialSize { get { return mPanel.InitialSize; } }
        public bool Closeable { get { return mPanel.Closeable; } }
        /// <summary>
        /// The property name is spelled as it stands, and it maps to the panel's AllowedDockState.
        /// </summary>
        public AllowedDockState AllowdDockState { get { return mPanel.AllowedDockState; } }
        public bool AllowToggle { get { return mPanel.AllowToggle; } }
        public bool AlwaysForceVisible { get { return mPanel.AlwaysForceVisible; } }

        public ToolWindowInfo(ToolWindowPanel panel)
        {
            mPanel = panel;
        }
    } // class ToolWindowInfo
} // namespace Cognex.Explorer
