// Written for the C# script editor's parameter hints (EditorProjectContext, CSharpParameterProvider): no part holds it.
using ICSharpCode.NRefactory.CSharp.Completion;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
    /// <summary>
    /// What the parameter completion engine makes its overload lists with, for the script open in the editor
    /// context; the lists it makes are CSharpParameterProvider's over that context.
    /// </summary>
    internal class ParameterCompletionFactory : IParameterCompletionDataFactory
    {
        public ParameterCompletionFactory(EditorProjectContext editorContext)
        {
            EditorContext = editorContext;
        }

        public EditorProjectContext EditorContext { get; }
    }
}
