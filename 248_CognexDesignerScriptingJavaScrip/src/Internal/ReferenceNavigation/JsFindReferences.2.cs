using System.Windows.Forms;
using Cognex.Designer.IDE.Internal.Search;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    /// <summary>
    /// Represents a <see cref="JsCommand"/> that performs a find-references command.
    /// </summary>
    /// <remarks>
    /// The find-references command will open the QuickSearch dialog with a search term matching
    /// the currently selected syntax node.
    /// </remarks>
    public class JsFindReferences : JsCommand
    {
        protected override void DoCommand(JsTextEditor editor)
        {
            // Only the JavaScript parser can map the caret position to a syntax node; with any
            // other lexer the command does nothing.
            if (!(editor.Lexer is QWhale.Syntax.Parsers.JavaScriptParser parser))
            {
                return;
            }

            QWhale.Syntax.ISyntaxNode selectedNode = parser.GetNodeAt(editor.Position);
            // Nodes without a usable name give no search term, so nothing is opened.
            if (string.IsNullOrWhiteSpace(selectedNode?.Name))
            {
                return;
            }

            // Searches on the primary node where one is found, falling back to the node under the
            // cursor.
            var nodeParent = JsSyntaxUtil.FindPrimaryNode(selectedNode) ?? selectedNode;
            string nodeName = JsSyntaxUtil.GetQualifiedName(nodeParent, false);

            // Only names beginning with the tag provider prefix are searched; any other name is
            // ignored without a message.
            if (!nodeName.StartsWith(Properties.Resources.TagProvider))
            {
                return;
            }

            Searcher.OpenSearch(nodeName);
        }
    }
}
