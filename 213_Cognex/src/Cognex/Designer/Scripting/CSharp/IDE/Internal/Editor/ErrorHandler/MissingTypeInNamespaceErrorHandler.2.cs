/*
 * Resolves the "type or namespace name could not be found" compile error. The regex splits an
 * optional dotted prefix from the last segment, and the rejoined name filters the candidate
 * namespaces. The first namespace holding a type named exactly that segment supplies the type to
 * add to the script definition, and any lookup miss returns false.
 */
using System.Text.RegularExpressions;
using System.Composition;
using System.Linq;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler
{
	/// <summary>
	/// Fix error The type or namespace name 'unqualifiedType' could not be found (are you missing a using directive or an assembly reference?)
	/// </summary>
	[Export(typeof(CSharpCompileErrorHandler))]
	internal class MissingTypeInNamespaceErrorHandler : CSharpCompileErrorHandler
	{
		private readonly ICSharpCompileErrorHandlerUtil _errorHandlerUtil;

		[ImportingConstructor]
		public MissingTypeInNamespaceErrorHandler(ICSharpCompileErrorHandlerUtil errorHandlerUtil)
		{
			_errorHandlerUtil = errorHandlerUtil;
		}

		/// <summary>
		/// For "Foo.Bar" the prefix is "Foo" and the type is "Bar"; the type segment may also
		/// contain angle brackets and commas, as in "List&lt;int&gt;".
		/// </summary>
		internal override string ErrorPattern => @"The type or namespace name '(?:(?<prefix>[\w\.]+)\.)?(?<unqualifiedType>[\w\<\>\,]+)' could not be found";

		internal override bool TryFixMatchedError(Match errorMatch, ref CSharpScriptDefinition scriptDefinition)
		{
			var unqualifiedType = errorMatch.Groups[@"unqualifiedType"].Value;
			// Without a prefix the group is empty, so "Bar" yields ".Bar".
			var fqn = errorMatch.Groups[@"prefix"].Value + @"." + unqualifiedType;

			var ns = _errorHandlerUtil.FilterNamespaces(fqn).FirstOrDefault(p => p.Types.Any(t => t.Name == unqualifiedType));
			if (ns != null)
			{
				var itemType = ns.Types.FirstOrDefault(t => t.Name == unqualifiedType);
				if (itemType != null)
				{
					return _errorHandlerUtil.TryAddMissingType(itemType, ref scriptDefinition);
				}
				return false;
			}
			return false;
		}
	}
}
