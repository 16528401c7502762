using System.Collections.Generic;

using Cognex.Designer.Scripting.CSharp.IDE;

namespace OutlineNodes
{
    /// <summary>
    /// A node of the outline of tags and functions that script completion is given (as the built
    /// <see cref="CSharpNode"/> is): its name and its children by name.
    /// </summary>
    internal class SymbolNode
    {
        /// <summary>
        /// Keyed by child name and case-sensitive; Add throws on a duplicate name.
        /// </summary>
        private readonly Dictionary<string, SymbolNode> children = new Dictionary<string, SymbolNode>();

        public string Name { get; set; }

        /// <summary>
        /// The node's children, keyed by their names.
        /// </summary>
        public Dictionary<string, SymbolNode> GetChildren()
        {
            return children;
        }

        /// <summary>
        /// The name of the class the node is written as: the prefix <see cref="CSharpNode.NamespaceName"/>
        /// puts before the name, then the name.
        /// </summary>
        public string GetClassName()
        {
            return (string)CSharpNode.GetString(34) + Name;
        }
    }
}
