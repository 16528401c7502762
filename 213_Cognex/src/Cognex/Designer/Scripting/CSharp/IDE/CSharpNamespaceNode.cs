/*
 * A node kind for namespaces that adds nothing to the base node.
 */
namespace Cognex.Designer.Scripting.CSharp.IDE
{
    internal class CSharpNamespaceNode : CSharpNode
    {
    }
}
