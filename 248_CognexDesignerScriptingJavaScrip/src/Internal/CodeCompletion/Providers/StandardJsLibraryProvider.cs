using System.Composition;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
    /// <summary>
    /// Completion provider for the standard JavaScript library.
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    public class StandardJsLibraryProvider : ResourceBasedProvider{}
}
