/*
 * Supplies a SyntaxPaint subclass for a TextEditor; its lexical style lookup is handed straight to
 * the base class unchanged.
 */
using QWhale.Editor.Wpf;
using QWhale.Syntax;
using QWhale.Syntax.Lexer;

namespace Cognex.Designer.Scripting.JavaScript.IDE
{
    public class JsSyntaxPaint : SyntaxPaint
    {
        public override ILexStyle GetLexStyle(StringItemInfo style, ref TextStyle textStyle)
        {
            // textStyle is passed on by ref, so whatever the base call writes into it reaches this
            // method's caller.
            return base.GetLexStyle(style, ref textStyle);
        }
        public JsSyntaxPaint(TextEditor editor) : base(editor)
        {
        }

    }

}
