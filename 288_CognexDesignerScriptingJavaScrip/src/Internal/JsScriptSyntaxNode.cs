using System.Collections.Generic;


using System.Linq;

using QWhale.Syntax;



namespace Cognex.Designer.Scripting.JavaScript.Internal

{
	/// <summary>

	///		Represents JavaScript syntax node (for JS files).

	/// </summary>

	public class JsScriptSyntaxNode : IScriptSyntaxNode

	{

		#region Interface implementations

		/// <summary>

		/// Get children.

		/// </summary>

		public IEnumerable<IScriptSyntaxNode> Children

		{

			get { return this.children; }

		}



		/// <summary>

		///     Gets line of the node relating to original document.

		/// </summary>

		public int LineNumber

		{

			get { return this.lineNumber; }

		}



		/// <summary>

		///     Gets char position of the node related to original document.

		/// </summary>

		public int CharPosition

		{

			get { return this.charPosition; }

		}



		/// <summary>

		///     Gets text of the node.

		/// </summary>

		public string Text

		{

			get { return this.text; }

		}

		#endregion



		#region Constructor

		/// <summary>

		///     Creates new instance of the JavaScript syntax node.

		/// </summary>

		/// <param name="node">SyntaxTree root node to proxy interface from.</param>

		/// <param name="documentLines">Current document lines.</param>

		public JsScriptSyntaxNode(ISyntaxNode node, string[] documentLines)

		{

			// Children are converted recursively and eagerly, so the whole tree is copied here and
			// stays usable after the parser is gone.
			this.children = node.Children.Select(n => new JsScriptSyntaxNode(n, documentLines)).ToArray();

			var pos = node.Position;



			// update node position, get it from the proxy node

			this.lineNumber = pos.Y;

			this.charPosition = pos.X;

			// Text holds the node's name, not the source text it spans.
			this.text = node.Name;

		}

		#endregion



		#region Declarations

		private readonly JsScriptSyntaxNode[] children;

		private readonly int lineNumber;

		private readonly int charPosition;

		private readonly string text;

		#endregion

	}

}
