using System;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.Explorer {
    /// <summary>
    /// Provides the standard information required for hosting a tool window in Explorer. Can also be used to
    /// extract information from the tool window attribute.
    /// </summary>
    public class ToolWindowInfo {
        /// <summary>
        /// The control to host. Must have a ToolWindow attribute. (Set via constructor)
        /// </summary>
        public Control Control { get; private set; }

        /// <summary>
        /// The name of the tool window. (Set via constructor)
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The icon index within the resources catalogue. (Set via constructor)
        /// </summary>
        public Int32 Icon { get; private set; }

        /// <summary>
        /// The site within Explorer to display the tool window (Set via constructor)
        /// </summary>
        public DockingSite InitialSite { get; private set; }

        /// <summary>
        /// Whether the tool window is initially visible. (Set via constructor)
        /// </summary>
        public bool InitiallyVisible { get; private set; }

        /// <summary>
        /// Whether the tool window is always visible and cannot be closed. (Set via constructor)
        /// </summary>
        public bool IsAlwaysVisible { get; private set; }

        /// <summary>
        /// Default width for left/right windows and height for top/bottom windows. (Set via constructor)
        /// </summary>
        public Int32 InitialSize { get; private set; }

        /// <summary>
        /// Provides a callback to determine whether the tool window may close before Explorer shuts down.
        /// If you have pending actions, you may do them here and return a value indicating whether or not these actions are finished.
        /// You may also show a message box to prompt the user asking whether he wishes to abort the shutdown or not by showing your own
        /// prompt box and returning true if the user prompts no. (Set via constructor, set to false by default)
        /// </summary>
        public Func<bool> MayClose { get; private set; }

        /// <summary>
        /// Sets initial settings from a Control and its ToolWindow attribute.
        /// </summary>
        /// <param name="control">The control to extract settings from and contain. Must have a ToolWindowAttribute.</param>
        /// <param name="mayClose">(Optional) A function to determine whether the tool window is okay to close before Explorer closes</param>
        public ToolWindowInfo(Control control, Func<bool> mayClose = null) {
            Control = control;
            Type t = control.GetType();
            // GetCustomAttribute reads the attribute from the runtime type, so a subclass of a
            // marked control inherits its settings unless it carries its own ToolWindow attribute.
            ToolWindowAttribute attr = (ToolWindowAttribute)Attribute.GetCustomAttribute(t, typeof(ToolWindowAttribute));
            // A control without the attribute is rejected here, after Control has already been
            // assigned, so a failed construction leaves no usable object.
            if (attr == null) {
                throw new CustomAttributeFormatException("You must set a ToolWindow control's attributes with ToolWindowAttribute");
            }
            // These values are copied once; changing the attribute or the control later does not
            // update this object.
            Name = attr.Name;
            Icon = attr.Icon;
            InitialSite = attr.InitialSite;
            InitiallyVisible = attr.InitiallyVisible;
            IsAlwaysVisible = attr.IsAlwaysVisible;
            InitialSize = attr.InitialSize;
            // A null callback becomes one that always returns false, so callers may invoke
            // MayClose without a null check; with no callback, the panel always reports that it
            // may not close yet.
            MayClose = mayClose ?? (() => false);
        }
    }
}
