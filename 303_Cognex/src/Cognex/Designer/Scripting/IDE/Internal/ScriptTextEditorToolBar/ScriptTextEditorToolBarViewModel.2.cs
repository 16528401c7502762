/*
 * Exposes a script editor together with comment and uncomment commands for binding from the
 * toolbar.
 */
using System.ComponentModel;
using System.Windows.Input;
using Cognex.Designer.Scripting.IDE.Documents.Internal;

namespace Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar
{
    public class ScriptTextEditorToolBarViewModel
    {
        private readonly ScriptEditor _scriptEditor;
        private readonly ICommand _commentCommand;
        private readonly ICommand _uncommentCommand;
        public ScriptTextEditorToolBarViewModel(ScriptEditor scriptEditor)
        {
            _scriptEditor = scriptEditor;
            // Both commands are created once, against the same inner editor, so their availability
            // follows that editor's selection.
            _commentCommand = new CommentCommand(scriptEditor.Editor);
            _uncommentCommand = new UncommentCommand(scriptEditor.Editor);
        }
        public ScriptEditor ScriptEditor => _scriptEditor;
        public ICommand Comment => _commentCommand;
        public ICommand Uncomment => _uncommentCommand;
    }
}
