/*
 * Declares a factory that builds a script text editor for a component and path, and a predicate
 * for filtering toolbox components for that same pair.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.IDE.Internal;
using System;

namespace Cognex.Designer.Scripting.IDE.Documents
{
    public interface IScriptTextEditorFactory
    {
        ScriptEditorBase CreateScriptTextEditor(IApplicationComponent component, string path);

        Func<IApplicationComponent, bool> CreateToolboxFilter(IApplicationComponent component, string path);
    }
}
