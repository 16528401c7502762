/*
 * Provides a SyntaxPaint subclass whose lexical-style lookup passes its arguments, including the
 * by-reference text style, straight to the base implementation.
 */
using System.Runtime.CompilerServices;
using QWhale.Editor.Wpf;
using QWhale.Syntax.Lexer;

namespace Cognex.Designer.Scripting.JavaScript.IDE
{
    public class JsSyntaxPaint : SyntaxPaint 
    {
        /// <summary>
        /// NoInlining keeps this override from being inlined by the JIT, so it stays a separate
        /// call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ILexStyle GetLexStyle(QWhale.Syntax.StringItemInfo style, ref QWhale.Syntax.TextStyle textStyle) 
            => base.GetLexStyle(style, ref textStyle);
    }
}
