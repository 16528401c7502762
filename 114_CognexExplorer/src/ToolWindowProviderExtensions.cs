using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.Explorer {
    /// <summary>
    /// Extensions to the IToolWindowProvider interface
    /// </summary>
    public static class ToolWindowProviderExtensions {
        /// <summary>
        /// Provides ToolWindowInfo objects for each control in a collection
        /// </summary>
        /// <typeparam name="T">The type of the control. Must have a ToolWindow attribute and inherit from Control.</typeparam>
        /// <param name="self">The ToolWindowProvider</param>
        /// <param name="controls">Each control or components that inherits from Control. Each must have a ToolWindow attribute.</param>
        /// <returns>ToolWindowInfo for each control</returns>
        public static ToolWindowInfo[] ProvideToolWindowInfo<T>(this IToolWindowProvider self, IEnumerable<T> controls) {
            // "c as Control" yields null for an item that is not a Control, and the constructor
            // then throws a NullReferenceException on control.GetType() rather than the attribute
            // exception. The array is built eagerly, so the first bad item stops the whole call.
            return controls.Select(c => new ToolWindowInfo(c as Control)).ToArray();
        }

        /// <summary>
        /// Provides ToolWindowInfo objects for each control in a collection
        /// </summary>
        /// <param name="self">The ToolWindowProvider</param>
        /// <param name="controls">A list of controls to create ToolWindowInfo objects for. Each must inherit from Control and have a ToolWindow attribute.</param>
        /// <returns>ToolWindowInfo for each control</returns>
        public static ToolWindowInfo[] ProvideToolWindowInfo(this IToolWindowProvider self, params Control[] controls) {
            // The cast picks the generic overload with T as Control; without it this call would
            // bind back to itself.
            return ProvideToolWindowInfo(self, (IEnumerable<Control>)controls);
        }
    }
}
