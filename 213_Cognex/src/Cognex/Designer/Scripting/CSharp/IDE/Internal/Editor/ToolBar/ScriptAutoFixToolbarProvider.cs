using System.Composition;
using System.Windows.Controls;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.CSharp.IDE.Editor;
using ICSharpCode.NRefactory.CSharp;
using Cognex.Designer.Scripting.IDE.Documents;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ToolBar
{
    /// <summary>
    /// Default implementation for <see cref="IScriptEditorExtensionToolbarProvider"/>.
    /// </summary>
    [Export(typeof(IScriptEditorExtensionToolbarProvider))]
    internal class ScriptAutoFixToolbarProvider : IScriptEditorExtensionToolbarProvider
    {
        /// <summary>
        /// Returns the implementation of a toolbar specific to the supplied script editor.
        /// </summary>
        /// <param name="scriptEditor">Source editor we are building the toolbar around.</param>
        /// <returns>An instance of a tool bar that corresponds to the supplied editor.</returns>
        public System.Windows.Controls.ToolBar GetToolBar(ScriptEditor scriptEditor)
            => new ScriptAutoFixToolbar(scriptEditor);

        /// <summary>
        /// Indicates whether the provided script editor is supported.
        /// </summary>
        /// <param name="scriptEditor">The script editor.</param>
        /// <returns>True only if this instance supports the provided script editor.</returns>
        public bool Supports(ScriptEditor scriptEditor) => scriptEditor.Editor is CSharpEditor;
    }
}
