using System.Linq;
using System.Text.RegularExpressions;
using System.Composition;
using Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler
{
    /// <summary>
    /// Handles errors where a namespace is known but the type is missing
    /// </summary>
    /// <example>
    /// An example would be:
    /// using System.UnknownNamespace;
    /// class Test
    /// </example>
    /// <seealso cref="Cognex.Designer.Scripting.Internal.Editor.ErrorHandler.CSharpCompileErrorHandler" />
    [Export(typeof(CSharpCompileErrorHandler))]
    internal class MissingTypeInNamespaceErrorHandler : CSharpCompileErrorHandler
    {
        /// <summary>
        /// The c sharp compile error handler util
        /// </summary>
        private readonly ICSharpCompileErrorHandlerUtil _cSharpCompileErrorHandlerUtil;

        /// <inheritdoc/>
        [ImportingConstructor]
        public MissingTypeInNamespaceErrorHandler(ICSharpCompileErrorHandlerUtil errorHandlerUtil)
        {
            _cSharpCompileErrorHandlerUtil = errorHandlerUtil;
        }

        /// <inheritdoc/>
        internal override string ErrorPattern => @"using\s(?<MissingNamespace>[^;]+)";

        /// <inheritdoc/>
        internal override bool TryFixMatchedError(Match errorMatch, ref CSharpScriptDefinition scriptDefinition)
        {
            // The pattern takes everything after "using" and one whitespace character up to the
            // next semicolon, for example "Foo.Bar" from "using Foo.Bar;".
            var enteredNamespace = errorMatch.Groups["MissingNamespace"].Value;
            var lastDotIndex = enteredNamespace.LastIndexOf('.');
            var namespacePart = lastDotIndex < 0 ? string.Empty : enteredNamespace.Substring(0, lastDotIndex);
            var typeName = enteredNamespace.Substring(lastDotIndex + 1);
            var filteredNamespaces = _cSharpCompileErrorHandlerUtil.FilterNamespaces(namespacePart);
            // The part before the last dot filters the namespaces; the part after it is
            // compared with type names.
            var selectedNamespace = filteredNamespaces.FirstOrDefault(n => n.Types.Any(t => t.Name == typeName));

            if(selectedNamespace == null)
                return false;

            var selectedType = selectedNamespace.Types.FirstOrDefault(t => t.Name == typeName);
            if(selectedType == null)
                return false;

            // False here means the type could not be added, so the caller sees the error as
            // unfixed.
            return _cSharpCompileErrorHandlerUtil.TryAddMissingType(selectedType, ref scriptDefinition);
        }
    }
}
