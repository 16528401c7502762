/*
 * Declares a factory contract that builds a DocumentEditor for a component and path, and a
 * separate check for whether it can.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.Scripting.IDE.Documents
{
    public interface IScriptDocumentEditorFactory
    {
        DocumentEditor CreateScriptEditor(IApplicationComponent component, string path);
        bool CanCreateScriptEditor(IApplicationComponent component, string path);
    }
}
