namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Interface for a tool manager that provides the snippet file of its tool.
    /// </summary>
    public interface IEasyBuilderToolSnippetProvider
    {
        /// <summary>
        /// Gets the snippet file of the tool.
        /// </summary>
        string SnippetFile { get; }
    }
}
