/*
 * Base for type descriptions written out in Tern.js descriptor text. Subclasses append their own
 * form, and ToDescriptorFormat collects that into a fresh string.
 */
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using System.Text;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications
{
	public abstract class JavaScriptTypeSpecification : ITypeSpecification
	{
		/// <summary>
		/// Shared instances for the basic types; Unknown uses the name "undefined", the same string
		/// that JavaScriptCompletionItem treats as an unknown type.
		/// </summary>
		public static SimpleNamedTypeSpecification Unknown = new SimpleNamedTypeSpecification("undefined");
		public static SimpleNamedTypeSpecification Bool = new SimpleNamedTypeSpecification("bool");
		public static SimpleNamedTypeSpecification Number = new SimpleNamedTypeSpecification("number");
		public static SimpleNamedTypeSpecification String = new SimpleNamedTypeSpecification("string");
		public static SimpleNamedTypeSpecification Date = new SimpleNamedTypeSpecification("date");

		public abstract void AppendInTernJsFormat(StringBuilder builder);

		public string ToDescriptorFormat()
		{
			var builder = new StringBuilder();
			AppendInTernJsFormat(builder);
			return builder.ToString();
		}
	}
}
