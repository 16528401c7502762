namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System.Composition;

    /// <summary>
    /// Attached to tool windows for how they are managed within the application.
    /// </summary>
    public class ToolWindowMetadata
    {
        /// <summary>
        /// Identifies the tool window this metadata is attached to.
        /// </summary>
        public string ToolWindowName { get; set; }
    }
}
