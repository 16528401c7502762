/*
 * Tree node with children keyed by name; NamespaceName prefixes Name with CSharpConstants.Dot.
 */
using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
	internal class CSharpNode
	{
		/// <summary>
		/// Add throws on a duplicate name, while the indexer replaces the existing child.
		/// </summary>
		private readonly Dictionary<string, CSharpNode> _children;

		public CSharpNode()
		{
			_children = new Dictionary<string, CSharpNode>();
		}

		public Dictionary<string, CSharpNode> Children { get { return _children; } }
		public string Name { get; set; }
		public string NamespaceName
		{
			get 
			{
				return CSharpConstants.Dot + Name;
			}
		}
	}
}
