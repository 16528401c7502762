namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ViewModel
{
    using System.Composition;
    using System.Windows.Input;

    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Encapsulates editor commands for the JavaScript editor
    /// </summary>
    [Export]
    public class JavaScriptEditorViewModel
    {
        /// <summary>
        /// Editor Find References command
        /// </summary>
        private readonly JsCommand _findReferences;

        /// <summary>
        /// Editor Go To Definition command
        /// </summary>
        private readonly JsCommand _gotoDeclaration;

        /// <summary>
        /// Copy, cut and paste run at once on the editor's selection. Find references and go to
        /// declaration are JsCommand objects that queue their work on the dispatcher.
        /// </summary>
        private readonly ICommand _copy;

        private readonly ICommand _cut;

        private readonly ICommand _paste;

        /// <summary>
        /// Initializes a new instance of the <see cref="JavaScriptEditorViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public JavaScriptEditorViewModel(ISystemNavigationService systemNavigationService, ITagManager tagManager)
        {
            // The editor arrives as the command parameter. With a null editor, CanExecute returns
            // false and Execute does nothing instead of throwing.
            this._copy = new RelayCommand<JsTextEditor>(
                editor =>
                    {
                        editor?.Selection.Copy();
                    }, editor => editor?.Selection.CanCopy() == true);
            this._cut = new RelayCommand<JsTextEditor>(
                editor =>
                    {
                        editor?.Selection.Cut();
                    }, editor => editor?.Selection.CanCut() == true);
            this._findReferences = new JsFindReferences();
            this._paste = new RelayCommand<JsTextEditor>(
                editor =>
                    {
                        editor?.Selection.Paste();
                    },
                editor => editor?.Selection.CanPaste() == true);
            // Go to declaration needs the navigation service to reach other scripts and the tag
            // manager to reach I/O tags. Find references takes neither.
            this._gotoDeclaration = new JsGoToDeclaration(systemNavigationService, tagManager);
        }

        /// <summary>
        /// Gets the Copy command.
        /// </summary>
        public ICommand Copy => this._copy;

        /// <summary>
        /// Gets the Cut command.
        /// </summary>
        public ICommand Cut => this._cut;

        /// <summary>
        /// Gets the Find References command.
        /// </summary>
        public JsCommand FindReferences => this._findReferences;

        /// <summary>
        /// Gets the Goto Declaration command.
        /// </summary>
        public JsCommand GotoDeclaration => this._gotoDeclaration;

        /// <summary>
        /// Gets the Paste command.
        /// </summary>
        public ICommand Paste => this._paste;
    }
}
