/*
 * Defines a JavaScript syntax painter that adds nothing to the base SyntaxPaint beyond passing the
 * text editor through.
 */
namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    using QWhale.Common;
    using QWhale.Editor.Wpf;

    public class JsSyntaxPaint : SyntaxPaint
    {
        public JsSyntaxPaint(TextEditor editor)
            : base(editor)
        {
        }
    }
}
