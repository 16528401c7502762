/*
 * Kinds of script syntax segment; Unknown comes first, so it is 0 and the default.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core.Functions;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    /// <summary>
    /// The syntax segment enumeration
    /// </summary>
    public enum SyntaxSegmentType
    {
        Unknown,
        Comment,
        Text,
        Tag,
        Keyword,
        Func
    }
}
