/*
 * Static helpers navigate a QWhale syntax tree using two fixed node type numbers, one for
 * qualified nodes and one for identifiers. FindPrimaryNode descends from a qualified node to its
 * first qualified or identifier child. It repeats until it reaches a node that is not qualified.
 * GetQualifiedName climbs in the opposite direction, joining names across qualified ancestors.
 */
using QWhale.Syntax;
using System.Linq;
using System.Text;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    abstract class JsSyntaxUtil
    {
        private const int QualifiedNodeType = 185;
        private const int IdentifierNodeType = 178;

        public static ISyntaxNode FindPrimaryNode(ISyntaxNode node)
        {
            while (true)
            {
                if (node == null)
                {
                    return null;
                }

                int type = node.NodeType;

                if (type == QualifiedNodeType)
                {
                    var children = node.ChildList;

                    if (children == null)
                    {
                        return null;
                    }

                    // If no child matches, FirstOrDefault yields null, and the next pass returns
                    // null.
                    node = children.FirstOrDefault(n => new[] { QualifiedNodeType, IdentifierNodeType }.Contains(n.NodeType));

                    continue;
                }

                return node;
            }
        }

        public static string GetQualifiedName(ISyntaxNode node, bool trimTagPrefix = true)
        {
            // The node must be non-null, and its Name is cast to string.
            StringBuilder builder = new StringBuilder((string)node.Name);
            
            while (true)
            {
                int? type = node.Parent?.NodeType;

                if (type == QualifiedNodeType)
                {
                    node = node.Parent;
                    // Each qualified ancestor's name is appended directly after the text so far,
                    // with no separator.
                    builder.Append("" + node.Name);

                    continue;
                }

                break;
            }

            if (trimTagPrefix == false)
            {
                return builder.ToString();
            }

            // Removes every leading '$' character, so "$$tag" becomes "tag".
            return builder.ToString().TrimStart('$');
        }
    }
}
