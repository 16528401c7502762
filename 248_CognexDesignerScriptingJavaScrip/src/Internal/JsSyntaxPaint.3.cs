using QWhale.Editor.Wpf;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    /// <summary>
    /// Javascript 에디터의 구문 페인팅을 처리합니다.
    /// </summary>
    public class JsSyntaxPaint : SyntaxPaint
    {
        /// <summary>
        /// Adds nothing to the base painter; it exists only as a separate type.
        /// </summary>
        public JsSyntaxPaint(TextEditor editor) : base(editor)
        {

        }
    }
}
