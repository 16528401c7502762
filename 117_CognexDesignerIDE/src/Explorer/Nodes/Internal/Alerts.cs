namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Alert texts of the explorer nodes.
    /// </summary>
    internal static class Alerts
    {
        /// <summary>
        /// Message of the exception thrown when a category menu item names a type that is not a
        /// category node.
        /// </summary>
        internal static string TypeNotCategoryNodeException
        {
            get { return "The category type of this menu item is not a category node type."; }
        }
    }
}
