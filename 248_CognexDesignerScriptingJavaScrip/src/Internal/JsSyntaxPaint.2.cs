/*
 * Declares an empty subclass that inherits all its behaviour from SyntaxPaint.
 */
using QWhale.Editor.Wpf;
using QWhale.Syntax.Parsers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    public class JsSyntaxPaint : SyntaxPaint
    {
    }
}
