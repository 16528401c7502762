/*
 * Declares how to build a script editor, and a toolbox filter predicate, from an application
 * component and a path.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.IDE.Internal;
using System;

namespace Cognex.Designer.Scripting.IDE.Documents
{
    public interface IScriptEditorFactory
    {
        ScriptEditorBase CreateEditor(IApplicationComponent component, string path);

        Func<IApplicationComponent, bool> CreateToolboxFilter(IApplicationComponent component, string path);
    }
}
