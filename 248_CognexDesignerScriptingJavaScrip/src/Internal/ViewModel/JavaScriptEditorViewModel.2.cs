/*
 * Exported through MEF, this view model provides editor commands for binding. The copy, cut and
 * paste commands take the target JsTextEditor as their command parameter and report that they
 * cannot run when it is null. Find-references and go-to-declaration are JsCommand instances. Of
 * the two, only go-to-declaration receives the imported navigation service and tag manager.
 */
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ViewModel
{
    [Export]
    public class JavaScriptEditorViewModel
    {
        private readonly ICommand copy;
        private readonly ICommand cut;
        private readonly ICommand paste;
        /// <summary>
        /// This command is created in the field initializer without any injected services.
        /// </summary>
        private readonly JsCommand findReferences = new JsFindReferences();
        private readonly JsCommand goToDeclaration;

        [ImportingConstructor]
        public JavaScriptEditorViewModel(ISystemNavigationService systemNavigationService, ITagManager tagManager)
        {
            // The execute lambdas also check for null, in case the command is run without its
            // can-execute check.
            this.copy = new RelayCommand<JsTextEditor>(x => { x?.Selection.Copy(); }, x => x != null && x.Selection.CanCopy());
            this.cut = new RelayCommand<JsTextEditor>(x => { x?.Selection.Cut(); }, x => x != null && x.Selection.CanCut());
            this.paste = new RelayCommand<JsTextEditor>(x => { x?.Selection.Paste(); }, x => x != null && x.Selection.CanPaste());
            this.goToDeclaration = new JsGoToDeclaration(systemNavigationService, tagManager);
        }

        public ICommand Copy => this.copy;

        public ICommand Cut => this.cut;

        public JsCommand FindReferences => this.findReferences;

        public JsCommand GotoDeclaration => this.goToDeclaration;

        public ICommand Paste => this.paste;
    }
}
