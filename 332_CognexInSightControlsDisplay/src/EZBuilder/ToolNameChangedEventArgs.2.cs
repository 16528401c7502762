using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Delegate for the event that is raised when one or more tools has changed.
    /// </summary>
    /// <param name="sender">The object raising the event.</param>
    /// <param name="e">The event parameters, including the cause of the event.</param>
    public delegate void ToolNameChangedEventHandler(object sender, ToolNameChangedEventArgs e);

    /// <summary>
    /// The data for the ToolNameChanged event.
    /// </summary>
    public class ToolNameChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Construct a new ToolNameChangedEventArgs.
        /// </summary>
        /// <param name="tool">The tool whose name changed.</param>
        /// <param name="oldName">The old name of the tool.</param>
        /// <param name="newName">The new name of the tool.</param>
        public ToolNameChangedEventArgs(EasyBuilderTool tool, string oldName, string newName)
        {
            // All three setters are private, so the args are fixed once built. No argument is
            // checked, and a null tool or name reaches handlers as passed.
            Tool = tool;
            OldName = oldName;
            NewName = newName;
        }

        /// <summary>
        /// Gets the tool whose name changed
        /// </summary>
        public EasyBuilderTool Tool { get; private set; }

        /// <summary>
        /// Gets the previous name of the tool.
        /// </summary>
        public string OldName { get; private set; }

        /// <summary>
        /// Gets the new name of the tool.
        /// </summary>
        public string NewName { get; private set; }
    }
}
