namespace Cognex.Designer.Legacy.Resources
{
    /// <summary>
    /// Texts of the designer's legacy resource set that the IDE reads.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Name of the tool box category that holds the components without a category of their own.
        /// </summary>
        internal static string ToolBox_CategoryItems
        {
            get { return "Items"; }
        }
    }
}
