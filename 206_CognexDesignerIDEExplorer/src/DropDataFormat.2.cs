namespace Cognex.Designer.IDE.Explorer
{
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// DropDataFormat class.
    /// </summary>
    public static class DropDataFormat
    {
        /// <summary>
        /// BaseNodeList string.
        /// </summary>
        public const string BaseNodeList = "BaseNodeList";

        /// <summary>
        /// Part 405's name of the node list's format (the format <see cref="GetBaseNodeList"/> reads).
        /// </summary>
        public const string Node = BaseNodeList;

        /// <summary>
        /// Get the base node list.
        /// </summary>
        /// <param name="data">The data object.</param>
        /// <returns>The base node list.</returns>
        public static List<IBaseNode> GetBaseNodeList(IDataObject data) => data.GetData(nameof(BaseNodeList)) as List<IBaseNode>;
    }
}
