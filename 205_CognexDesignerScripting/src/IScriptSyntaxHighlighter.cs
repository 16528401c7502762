/*
 * Defines segment kinds and a nested syntax node carrying its text, line number and character
 * position.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Scripting
{
  public enum SyntaxSegmentType
  {
    Unknown,
    Comment,
    Text,
    Tag,
    Keyword,
    Func,
  }

  public interface IScriptSyntaxNode
  {
    int CharPosition { get; }

    IEnumerable<IScriptSyntaxNode> Children { get; }

    int LineNumber { get; }

    string Text { get; }
  }
}
