/*
 * Declares a provider that reports whether it supports a ScriptEditor and supplies a WPF ToolBar
 * for it.
 */
using System.Windows.Controls;

namespace Cognex.Designer.Scripting.IDE.Documents.Internal
{
    public interface IScriptEditorExtensionToolbarProvider
    {
        bool Supports(ScriptEditor scriptEditor);
        ToolBar GetToolBar(ScriptEditor scriptEditor);
    }
}
