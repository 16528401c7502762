/*
 * Opens a find-references search for the qualified name of the JavaScript syntax node at the
 * current editor position, using its primary node when one is found.
 */
namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Scripting.JavaScript.Internal.Util;

    using QWhale.Syntax.Parsers;

    /// <summary>
    /// Command object for JavaScript Find References.
    /// </summary>
    public class JsFindReferences : JsCommand
    {
        /// <inheritdoc />
        protected override void DoCommand(JsTextEditor editor)
        {
            var parser = editor.Lexer as JavaScriptParser;
            if (parser == null)
            {
                return;
            }

            var node = parser.GetNodeAt(editor.Position);
            if (node == null || string.IsNullOrWhiteSpace(node.Name))
            {
                return;
            }

            var primary = JsSyntaxUtil.FindPrimaryNode(node) ?? node;

            var name = JsSyntaxUtil.GetQualifiedName(primary, false);
            // Only names that begin with the parser's scope indicator are searched. Other names, a
            // non-JavaScript lexer or a blank node name end the command without any message.
            if (!name.StartsWith(JavaScriptParser.ScopeIndicator))
            {
                return;
            }

            Searcher.OpenSearch(name);
        }
    }
}
