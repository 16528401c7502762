using System.Linq;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
	internal abstract class JsSyntaxUtil
	{
		/// <summary>
		/// Finds the node that represents the declaration within the user's code for a given declaration context
		/// e.g. retrieves the actual tag call context from the tag definition context that was generated from a TagContext API call
		/// </summary>
		/// <param name="node">The node to evaluate</param>
		public static ISyntaxNode FindPrimaryNode(ISyntaxNode node)
		{
			NetNodeType[] primaryNodeTypes = new NetNodeType[2]
			{
				NetNodeType.REFCALLOPER,
				(NetNodeType)178
			};
			// Descends through nested REFCALLOPER nodes and stops at a child of the other listed
			// type. Yields null when no listed child exists; null input returns null.
			while (node?.NodeType == (int)NetNodeType.REFCALLOPER)
			{
				node = node.ChildList?.FirstOrDefault((ISyntaxNode n) => primaryNodeTypes.Contains((NetNodeType)n.NodeType));
			}
			return node;
		}

		/// <summary>
		/// Walks up REFCALLOPER parents, appending each name: a node "$A" under "B" under "C" gives
		/// "A.B.C", or "$A.B.C" untrimmed.
		/// </summary>
		public static string GetQualifiedName(ISyntaxNode node, bool trimTagPrefix = true)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(node.Name);
			while (node.Parent?.NodeType == (int)NetNodeType.REFCALLOPER)
			{
				node = node.Parent;
				stringBuilder.Append("." + node.Name);
			}
			if (!trimTagPrefix)
			{
				return stringBuilder.ToString();
			}
			// TrimStart removes every leading '$', not just one.
			return stringBuilder.ToString().TrimStart('$');
		}
	}
}
