/*
 * Kinds of syntax segment; Unknown comes first, so it is the enum's default zero value.
 */
namespace Cognex.Designer.Scripting.Internal
{
    public enum SyntaxSegmentType
    {
        Unknown,
        Comment,
        Text,
        Tag,
        Keyword,
        Func,
        Custom
    }
}
