using System.Collections.Generic;
using System.Windows;

namespace Cognex.Designer.IDE.Explorer
{
    
    /// <summary>
    /// Represents Drop Explorer Data Formats.
    /// </summary>
    public static class DropDataFormat
    {
        /// <summary>
        /// Gets the format string describing node list.
        /// </summary>
        public const string BaseNodeList = "BaseNodeList";

        /// <summary>
        /// Gets the node list from <see cref="IDataObject"/>.
        /// </summary>
        /// <param name="data">The source <see cref="IDataObject"/>.</param>
        public static List<IBaseNode> GetBaseNodeList(IDataObject data)
        {
            // Returns null when nothing is stored under BaseNodeList or the stored value is not a
            // List<IBaseNode>.
            return data.GetData(BaseNodeList) as List<IBaseNode>;
        }
    }
}
