/*
 * Resolves a compile error saying a using directive or fully-qualified name is missing. The regex
 * captures the name, and the injected utility lists candidate namespaces, which are narrowed to
 * those holding a type of exactly that name. The first namespace's type is handed back to the
 * utility to be added to the script definition. The class is exported under the
 * CSharpCompileErrorHandler contract.
 */
using System.Text.RegularExpressions;
using System.Composition;
using System.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler
{
	[Export(typeof(CSharpCompileErrorHandler))]
	internal class MissingTypeErrorHandler : CSharpCompileErrorHandler
	{
		private readonly ICSharpCompileErrorHandlerUtil _errorHandlerUtil;
		private readonly ILogger _log;

		[ImportingConstructor]
		public MissingTypeErrorHandler(ICSharpCompileErrorHandlerUtil errorHandlerUtil)
		{
			_log = LogManager.GetLogger<MissingTypeErrorHandler>();
			_errorHandlerUtil = errorHandlerUtil;
		}

		/// <summary>
		/// The capture accepts dots, so a dotted name such as "A.B" is captured whole and must
		/// equal a type's Name exactly.
		/// </summary>
		internal override string ErrorPattern => @"using directive or fully-qualified name '(?<missing_type>[\w\.]+)' that is missing";

		internal override bool TryFixMatchedError(Match errorMatch, ref CSharpScriptDefinition scriptDefinition)
		{
			var missingType = errorMatch.Groups[@"missing_type"].Value;

			// ToList materializes the filtered namespaces once, so the Count check and the
			// warning's option list reuse the same results.
			var namespaceItemsWithMissingType = _errorHandlerUtil.FilterNamespaces(missingType)
				.Where(p => p.Types.Any(t => t.Name == missingType)).ToList();

			var firstNamespace = namespaceItemsWithMissingType.FirstOrDefault();

			if (firstNamespace == null) return false;

			var itemType = firstNamespace.Types.FirstOrDefault(t => t.Name == missingType);

			if (itemType == null) return false;

			if (!_errorHandlerUtil.TryAddMissingType(itemType, ref scriptDefinition)) return false;

			// With several matches the first namespace still wins; this warning is logged only
			// after a successful add, and its options include the chosen namespace.
			if (namespaceItemsWithMissingType.Count > 1)
			{
				_log.Warn(string.Concat(@"Multiple namespaces ", missingType, @" were found. Adding reference to the first one found: ",
					firstNamespace.Name,
					@". Other options: ", string.Join(@", ", namespaceItemsWithMissingType.Select(t => t.Name))));
			}

			return true;
		}
	}
}
