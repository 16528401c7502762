using OutlineNodes;

namespace OutlineNamespaces
{
    /// <summary>
    /// Adds no members; its type alone marks a node of the outline as a namespace.
    /// </summary>
    internal class NamespaceNode : SymbolNode
    {
    }
}
