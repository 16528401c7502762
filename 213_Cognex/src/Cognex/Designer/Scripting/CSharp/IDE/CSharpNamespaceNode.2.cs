/*
 * Namespace node that inherits name, children and NamespaceName without adding anything.
 */
namespace Cognex.Designer.Scripting.CSharp.IDE
{
	internal class CSharpNamespaceNode : CSharpNode
	{
	}
}
