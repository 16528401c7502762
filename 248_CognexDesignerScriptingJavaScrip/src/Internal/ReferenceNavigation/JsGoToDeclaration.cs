namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    using System.Linq;
    using System.Windows.Forms;

    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Scripting.JavaScript.Internal.Util;
    using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
    using QWhale.Syntax.Parsers;

    /// <summary>
    /// JavaScript command object for going to the declaration from a reference in script text.
    /// </summary>
    public class JsGoToDeclaration : JsCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JsGoToDeclaration"/> class.
        /// </summary>
        /// <param name="navigationService">Service for providing navigation events.</param>
        /// <param name="tagManager">Io tag lookup service.</param>
        public JsGoToDeclaration(ISystemNavigationService navigationService, ITagManager tagManager)
        {
            this.NavigationService = navigationService;
            this.TagManager = tagManager;
        }

        /// <summary>
        /// Gets the ISystemNavigationService being used to carry out navigation operations.
        /// </summary>
        protected ISystemNavigationService NavigationService { get; }

        /// <summary>
        /// Gets the ITagManager being used to lookup Io tags.
        /// </summary>
        protected ITagManager TagManager { get; }

        /// <inheritdoc />
        protected override void DoCommand(JsTextEditor editor)
        {
            var jsParser = editor.Lexer as JavaScriptParser;
            if (jsParser == null)
            {
                return;
            }

            var syntaxNode = jsParser.GetNodeAt(editor.Position);
            if (syntaxNode == null)
            {
                return;
            }

            var name = syntaxNode.Name;
            // A node with a null, empty or whitespace name does nothing and shows no message.
            if (!(string.IsNullOrWhiteSpace(name)))
            {
                try
                {
                    // The array order sets the priority: the open script first, then other
                    // scripts, then I/O tags. All three targets are built, but FirstOrDefault
                    // stops calling CanNavigate at the first one that returns true.
                    var target = new JsNavigationTarget[]
                                     {
                                         new JsLocalNavigationTarget(editor, syntaxNode),
                                         new ScriptNavigationTarget(this.NavigationService, syntaxNode),
                                         new TagNavigationTarget(this.TagManager, this.NavigationService, syntaxNode)
                                     }.FirstOrDefault(n => n.CanNavigate());

                    if (target != null)
                    {
                        target.Navigate();
                    }
                    else
                    {
                        // When no target can navigate, the user gets an information message, not
                        // an error.
                        MessageBox.Show(null, Resources.MessageUnableToGoToDeclaration, Resources.TitleScriptEditor, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (ReferenceNavigationException ex)
                {
                    // Only ReferenceNavigationException is caught here, whether it comes from
                    // CanNavigate or Navigate, and it is shown with an error icon. Any other
                    // exception leaves the dispatcher callback.
                    MessageBox.Show(null, ex.Message, Resources.TitleScriptEditor, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
