using System;
using System.Drawing;

namespace Cognex.Explorer {
    /// <summary>
    /// Provides an attribute for controls that are tool windows (docking windows)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolWindowAttribute : Attribute {
        /// <summary>
        /// The name of the tool window
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The index of the icon to show in Explorer's icon container. (Defaults to 0)
        /// </summary>
        public Int32 Icon { get; set; }

        /// <summary>
        /// The initial site to display the tool window. (Defaults to DockingSite.NearRight)
        /// </summary>
        public DockingSite InitialSite { get; set; }

        /// <summary>
        /// Whether the tool window is initially visible. (Defaults to false)
        /// </summary>
        public bool InitiallyVisible { get; set; }

        /// <summary>
        /// Whether the tool window is always visible and may not be closed. (Defaults to false)
        /// </summary>
        public bool IsAlwaysVisible { get; set; }

        /// <summary>
        /// The initial size of the tool window. Width for left/right sites and height for top/bottom sites.
        /// Defaults to 0, which shows three rows or columns of items depending on the site.
        /// </summary>
        public Int32 InitialSize { get; set; }

        /// <summary>
        /// Marks a control as a tool window to be hosted within Explorer.
        /// Be sure to check the default values via Intellisense.
        /// </summary>
        /// <param name="name">The name of the tool window</param>
        public ToolWindowAttribute(string name) {
            // A null or empty name is stored as given; nothing here checks it.
            Name = name;
            Icon = 0;
            // These assignments restate the defaults the documentation promises; changing one
            // changes every tool window that does not set that property.
            InitialSite = DockingSite.NearRight;
            InitiallyVisible = false;
            IsAlwaysVisible = false;
            // Zero is the value that selects the three-rows-or-columns sizing described on
            // InitialSize, not a literal zero size.
            InitialSize = 0;
        }
    }

    /// <summary>
    /// Provides docking stations
    /// </summary>
    public enum DockingSite {
        /// <summary>
        /// Members have implicit values from 0 upward in this order, so inserting or reordering
        /// members changes the number behind any site saved or compared as an integer. The default
        /// value 0 is FarLeft, not the attribute default NearRight.
        /// </summary>
        FarLeft,
        FarRight,
        FarTop,
        FarBottom,
        NearLeft,
        NearRight,
        NearTop,
        NearBottom
    }
}
