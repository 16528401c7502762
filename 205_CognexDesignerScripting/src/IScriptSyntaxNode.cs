/*
 * Describes one node of a script syntax tree: its text, its line and character position, and its
 * child nodes.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Scripting
{
    public interface IScriptSyntaxNode
    {
        int CharPosition { get; }
        IEnumerable<IScriptSyntaxNode> Children { get; }
        int LineNumber { get; }
        string Text { get; }
    }
}
