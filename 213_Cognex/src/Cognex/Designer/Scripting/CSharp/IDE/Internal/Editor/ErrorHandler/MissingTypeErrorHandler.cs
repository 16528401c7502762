using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Composition;
using Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler
{
    /// <summary>
    /// Handles errors where a type is used but the namespace that holds it is not referenced.
    /// The known namespaces are searched for a type with the missing name, and the first match is added to the script.
    /// </summary>
    /// <seealso cref="CSharpCompileErrorHandler" />
    /// <seealso cref="MissingTypeErrorHandler" />
    /// <seealso cref="MissingTypeInNamespaceErrorHandler" />
    [Export(typeof(CSharpCompileErrorHandler))]
    internal class MissingTypeErrorHandler : CSharpCompileErrorHandler
    {
        /// <summary>
        /// The c sharp compile error handler util
        /// </summary>
        private readonly ICSharpCompileErrorHandlerUtil _cSharpCompileErrorHandlerUtil;

        private readonly ILogger _logger;
        /// <inheritdoc/>
        [ImportingConstructor]
        public MissingTypeErrorHandler(ICSharpCompileErrorHandlerUtil errorHandlerUtil)
        {
            _logger = LogManager.GetLogger<MissingTypeErrorHandler>();
            _cSharpCompileErrorHandlerUtil = errorHandlerUtil;
        }

        /// <inheritdoc/>
        internal override string ErrorPattern => @"(?<MissingType>[a-zA-Z0-9_.]+)\.\.\.";

        /// <inheritdoc/>
        internal override bool TryFixMatchedError(Match errorMatch, ref CSharpScriptDefinition scriptDefinition)
        {
            // The pattern captures the dotted name written just before a literal "...", for
            // example "Foo.Bar" from "Foo.Bar...".
            var missingType = (string)errorMatch.Groups["MissingType"].Value;
            // Only namespaces holding a type whose simple name equals the captured text exactly
            // are kept, so a dotted capture matches no type name.
            var possibleNamespaces =  _cSharpCompileErrorHandlerUtil.FilterNamespaces(missingType)
                .Where(n => n.Types.Any(t => t.Name == missingType))
                .ToList();

            // When several namespaces qualify, the first one in the filtered order is used.
            // Nothing ranks the candidates further.
            var selectedNamespace = possibleNamespaces.FirstOrDefault();
            if(selectedNamespace == null)
                return false;

            var selectedType = selectedNamespace.Types.FirstOrDefault(t => t.Name == missingType);
            if(selectedType == null)
                return false;

            if(!_cSharpCompileErrorHandlerUtil.TryAddMissingType(selectedType, ref scriptDefinition))
                return false;

            // The warning is logged only after the type was added, so a failed add logs nothing.
            // It lists every candidate so an ambiguous choice can be traced.
            if(possibleNamespaces.Count() > 1)
            {
                _logger.Warn($"Multiple namespaces found for {missingType} using {selectedNamespace.Name}. " +
                    $"The following namespaces were found: " +
                    $"{string.Join(", ", possibleNamespaces.Select(t => t.Name))}");
            }

            return true;
        }
    }
}
