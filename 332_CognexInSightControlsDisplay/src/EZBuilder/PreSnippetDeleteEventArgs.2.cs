using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Delegate for registering for <see cref="EasyBuilderSystem.PreToolDelete"/>.
    /// </summary>
    public delegate void PreToolDeleteEventHandler(object sender, PreSnippetDeleteEventArgs e);

    /// <summary>
    /// Delegate for registering for <see cref="EasyBuilderSystem.PreToolPropertyDelete"/>.
    /// </summary>
    public delegate void PreToolPropertyDeleteEventHandler(object sender, PreToolPropertyDeleteEventArgs e);

    /// <summary>
    /// Contains information about the tool being deleted;
    /// </summary>
    public class PreSnippetDeleteEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the tool to be deleted.
        /// </summary>
        public EasyBuilderTool DeletedTool { get; private set; }

        /// <summary>
        /// The constructor for SnippetDeleteEventArgs.
        /// </summary>
        /// <param name="tool">deleted tool</param>
        public PreSnippetDeleteEventArgs(EasyBuilderTool tool)
        {
            // DeletedTool has a private setter, so this is the only place it is assigned and
            // handlers cannot replace it. A null tool is not checked and reaches handlers
            // unchanged.
            DeletedTool = tool;
        }
    }

    /// <summary>
    /// Contains information about the tool property being deleted;
    /// </summary>
    public class PreToolPropertyDeleteEventArgs : EventArgs
    {
        /// <summary>
        /// the name of the property that the tool is being deleted from
        /// </summary>
        public string Property { get; set; }
        /// <summary>
        /// Gets the tool.
        /// </summary>
        public EasyBuilderTool DeletedTool { get; private set; }

        /// <summary>
        /// The constructor for SnippetDeleteEventArgs.
        /// </summary>
        /// <param name="tool">deleted tool</param>
        public PreToolPropertyDeleteEventArgs(EasyBuilderTool tool)
        {
            // Property stays null with this constructor. Its setter is public, so it can still be
            // filled in after construction.
            DeletedTool = tool;
        }

        /// <summary>
        /// The constructor for SnippetDeleteEventArgs.
        /// </summary>
        /// <param name="tool">deleted tool</param>
        /// <param name="property">the name of the property being deleted</param>
        public PreToolPropertyDeleteEventArgs(EasyBuilderTool tool, string property)
        {
            DeletedTool = tool;
            // Property is publicly settable, unlike DeletedTool, so any handler can change it
            // before later handlers run.
            Property = property;
        }
    }
}
