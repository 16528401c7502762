/*
 * Exposes clipboard and code-navigation commands for a JavaScript editor view, built when
 * composition creates the view model. Copy, cut and paste are relay commands that take the target
 * JsTextEditor as their command parameter. Each does nothing when that parameter is null and
 * reports itself disabled when it is null or the selection cannot do the action. Go-to-declaration
 * receives the navigation service and tag manager, while find-references needs neither.
 */
using System.Windows.Input;

using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation;
using Cognex.Designer.UI.Utils;
using QWhale.Editor.Wpf;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    using System.Composition;

    [Export]
    public class JavaScriptEditorViewModel
    {
        /// <summary>
        /// The navigation commands are held as JsCommand, so their properties expose that type
        /// rather than plain ICommand.
        /// </summary>
        private readonly JsCommand findReferences;
        private readonly ICommand cutCommand;
        private readonly ICommand copyCommand;
        private readonly ICommand pasteCommand;
        private readonly JsCommand goToDeclaration;

        /// <summary>
        /// Composition supplies both services, which are only passed on to the go-to-declaration
        /// command.
        /// </summary>
        [ImportingConstructor]
        public JavaScriptEditorViewModel(
            ISystemNavigationService systemNavigationService,
            ITagManager tagManager)
        {
            copyCommand = new RelayCommand<JsTextEditor>(
                editor =>
                {
                    if (editor == null)
                    {
                        return;
                    }

                    editor.Selection.Copy();
                },
                editor => editor?.Selection.CanCopy() ?? false);

            cutCommand = new RelayCommand<JsTextEditor>(
                editor =>
                {
                    if (editor == null)
                    {
                        return;
                    }

                    editor.Selection.Cut();
                },
                editor => editor == null ? false : editor.Selection.CanCut());

            pasteCommand = new RelayCommand<JsTextEditor>(
                editor =>
                {
                    if (editor == null)
                    {
                        return;
                    }

                    editor.Selection.Paste();
                },
                editor => editor == null ? false : editor.Selection.CanPaste());

            goToDeclaration = new JsGoToDeclaration(systemNavigationService, tagManager);
            findReferences = new JsFindReferences();
        }

        public ICommand Copy => copyCommand;

        public ICommand Cut => cutCommand;

        public JsCommand FindReferences => findReferences;

        public JsCommand GotoDeclaration => goToDeclaration;

        public ICommand Paste => pasteCommand;
    }
}
