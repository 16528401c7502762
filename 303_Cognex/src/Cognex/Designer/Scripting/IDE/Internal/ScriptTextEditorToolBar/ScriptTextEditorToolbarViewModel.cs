/*
 * Holds a script editor and builds comment and uncomment commands over its inner Editor object. It
 * exposes them as read-only properties, so every caller shares the same two command instances.
 */
using System.Windows.Input;
using Cognex.Designer.Scripting.IDE.Documents.Internal;

namespace Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar
{
    using ScriptEditor = Cognex.Designer.Scripting.IDE.Documents.Internal.ScriptEditor;
    public class ScriptTextEditorToolBarViewModel
    {
        private readonly ScriptEditor _scriptEditor;
        private readonly ICommand _commentCommand;
        private readonly ICommand _uncommentCommand;

        public ScriptTextEditorToolBarViewModel(ScriptEditor scriptEditor)
        {
            _scriptEditor = scriptEditor;
            // The commands are created once in the constructor, and the properties return these
            // same instances on every read.
            _commentCommand = new CommentCommand(scriptEditor.Editor);
            _uncommentCommand = new UncommentCommand(scriptEditor.Editor);
        }

        public ScriptEditor ScriptEditor
        {
            get { return _scriptEditor; }
        }

        public ICommand Comment
        {
            get
            {
                return _commentCommand;
            }
        }

        public ICommand Uncomment
        {
            get
            {
                return _uncommentCommand;
            }
        }
    }
}
