/*
 * Subclasses SyntaxPaint without changing its behaviour: the lex-style lookup defers to the base,
 * and three static helpers return constants or forward one call.
 */
using System.Runtime.CompilerServices;
using QWhale.Editor.Wpf;
using QWhale.Syntax;
using QWhale.Syntax.Lexer;

namespace Cognex.Designer.Scripting.JavaScript.IDE
{
    public class JsSyntaxPaint : SyntaxPaint
    {
        /// <summary>
        /// Both arguments pass through unchanged, so base edits to textStyle reach the caller by
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ILexStyle GetLexStyle(StringItemInfo style, ref TextStyle textStyle)
        {
            return base.GetLexStyle(style, ref textStyle);
        }

        /// <summary>
        /// NoInlining keeps this constant result a real call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsFalse()
        {
            return false;
        }

        /// <summary>
        /// Only forwards one static call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunInitializer()
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.Jt1tlsvzvucvW();
        }
    }
}
