using System.Windows;

namespace Cognex.Designer.IDE.Explorer
{
    /// <summary>
    /// The formats of the explorer's drag and drop data.
    /// </summary>
    internal static class Constants
    {
        /// <summary>The format under which dragged nodes are handed to drop targets.</summary>
        internal const string MimeTypeBaseNodeArray = DropDataFormat.BaseNodeList;

        /// <summary>The text format in which several dragged nodes come as one list.</summary>
        internal static readonly string Separator = DataFormats.Text;

        internal const string ValueStart = "[";
        internal const string ValueSeparator = ",";
        internal const string ValueEnd = "]";
    }
}
