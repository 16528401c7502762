using System.Linq;
using System.Windows.Forms;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
using QWhale.Editor.Wpf;
using QWhale.Syntax.Parsers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    using Resources = Cognex.Designer.Scripting.JavaScript.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Represents a <see cref="JsCommand"/> that performs a go-to-declaration command.
    /// </summary>
    /// <remarks>
    /// The go-to-declaration command will either:
    ///  - move the edit cursor to a local declaration location
    ///  - launch QuickSearch with a QL term
    /// </remarks>
    public class JsGoToDeclaration : JsCommand
    {
        private readonly ISystemNavigationService _navigationService;
        private readonly ITagManager _tagManager;

        public JsGoToDeclaration(ISystemNavigationService navigationService, ITagManager tagManager)
        {
            _navigationService = navigationService;
            _tagManager = tagManager;
        }

        protected ISystemNavigationService NavigationService => _navigationService;
        protected ITagManager TagManager => _tagManager;

        protected override void DoCommand(JsTextEditor editor)
        {
            // With a non-JavaScript lexer the command returns without showing a message.
            if (!(editor.Lexer is JavaScriptParser parser))
            {
                return;
            }

            var targetNode = parser.GetNodeAt(editor.Position) as QWhale.Syntax.ISyntaxNode;
            string qualifiedName = targetNode?.Name;
            // Whitespace or missing names return silently rather than reporting that no
            // declaration was found.
            if (string.IsNullOrWhiteSpace(qualifiedName))
            {
                return;
            }

            try
            {
                // the order in which we build this list indicates precedence handling among possible
                // navigation targets.  e.g. local declarations always take precedence, etc.
                var navTargets = new JsNavigationTarget[]
                {
                    new JsLocalNavigationTarget(editor, targetNode),
                    new ScriptNavigationTarget(NavigationService, targetNode),
                    new TagNavigationTarget(TagManager, NavigationService, targetNode)
                };

                // FirstOrDefault keeps the array order, so the first target whose CanNavigate is
                // true wins and later targets are not evaluated. Reordering the array changes
                // which declaration a name resolves to.
                var finalTarget = navTargets.FirstOrDefault(n => n.CanNavigate());
                if (finalTarget != null)
                {
                    finalTarget.Navigate();
                }
                else
                {
                    // Reached only when no target can navigate; this is an informational message,
                    // not an error.
                    MessageBox.Show(
                        null,
                        Resources.MessageUnableToGoToDeclaration,
                        Resources.TitleScriptEditor,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (ReferenceNavigationException err)
            {
                // Only ReferenceNavigationException is reported to the user; any other exception
                // leaves this method.
                MessageBox.Show(
                    null,
                    err.Message,
                    Resources.TitleScriptEditor,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }
}
