/*
 * Describes a script syntax tree node with child nodes, source position and text.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Scripting.JavaScript.Internal
{
	public interface IScriptSyntaxNode
	{
		IEnumerable<IScriptSyntaxNode> Children { get; }
		int LineNumber { get; }
		int CharPosition { get; }
		string Text { get; }
	}
}
