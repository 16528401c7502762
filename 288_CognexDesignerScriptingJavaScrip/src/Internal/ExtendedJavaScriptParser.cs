using QWhale.Syntax.Parsers;

using QWhale.Common;

using System.Text;

using QWhale.Syntax;

using System.Text.RegularExpressions;

using System;

using System.Collections.Generic;

using System.Linq;

using QWhale.Syntax.CodeCompletion;

using System.Drawing;



namespace Cognex.Designer.Scripting.JavaScript.Internal

{

	/// <summary>

	/// Gathers all referenced tokens within the given script.

	/// </summary>

	public class ExtendedJavaScriptParser : JavaScriptParser

	{

		/// <summary>
		/// Only nodes of these types count as references. A node of another type with the same name
		/// is skipped.
		/// </summary>
		private static readonly NetNodeType[] FindReferencesNodeTypes = {

			NetNodeType.Field, NetNodeType.Method, NetNodeType.Events,

			NetNodeType.Variable, NetNodeType.Declaration, NetNodeType.ScriptFunction

		};



		public override void FindReferences(Point position)

		{

			IRangeList references = new RangeList();

			this.FindReferences(position, references);



			this.Notify(new HighlightReferencesEventArgs(references));

		}



		/// <summary>
		/// Returns the source text a range covers. A single-line range is cut by its width.
		/// Otherwise the first line runs from the start column, the last line up to the end column,
		/// and middle lines are taken whole.
		/// </summary>
		private string GetNodeContent(IRange range)

		{

			if (range.StartPoint.Y == range.EndPoint.Y)

				return this.Lines[range.StartPoint.Y].Substring(range.StartPoint.X, range.Size.Width);



			StringBuilder sb = new StringBuilder();

			for (int i = range.StartPoint.Y; i <= range.EndPoint.Y; i++)

			{

				if (i == range.StartPoint.Y)

					sb.Append(this.Lines[i].Substring(range.StartPoint.X));

				else if (i == range.EndPoint.Y)

					sb.AppendLine(this.Lines[i].Substring(0, range.EndPoint.X));

				else

					sb.AppendLine(this.Lines[i]);

			}



			return sb.ToString();

		}



		private ISyntaxNode TrimNode(ISyntaxNode node)

		{

			// Looks for the name in single quotes. A quoted name found at index 0 with length 5
			// yields columns 1 to 4 past the node's start column, leaving out both quotes. With no match the
			// node is returned as is.
			Match match = Regex.Match(GetNodeContent(node.Range), @"'" + Regex.Escape(node.Name ?? string.Empty) + @"'");

			if (match.Success)

			{

				// cut off quotes

				return new TrimmedJsSyntaxNode(node,

						new Range(node.Range.StartPoint.X + match.Index + 1, node.Range.StartPoint.Y, node.Range.StartPoint.X + match.Index + match.Length - 1, node.Range.StartPoint.Y));

			}



			return node;

		}



		private int FindReferencesInternal(ISyntaxNode node, IList<ISyntaxNode> references)

		{

			JavaScriptParserExtensions.WalkTroughSyntaxTree<IList<ISyntaxNode>>(this, (n, list) =>

			{

				if (FindReferencesNodeTypes.Contains((NetNodeType)n.NodeType) && n.Name.Equals(node.Name))

					list.Add(n);

				return true;

			}, references);



			// The declaration is added after the matches from the tree, so it comes last in the
			// list.
			ISyntaxNode declaration = new JavaScriptRepository(true, this.SyntaxTree)

				.FindDeclaration(node.ToString(), node, node.Range.StartPoint) as ISyntaxNode;

			if (declaration != null)

				references.Add(TrimNode(declaration));



			// This counts every entry in the list, including any the caller put there beforehand.
			return references.Count;

		}



		/// <summary>

		/// Searches for references to the node.

		/// </summary>

		/// <param name="node">The node to search for references.</param>

		/// <param name="references">The referencing nodes collection.</param>

		/// <returns>The referencing nodes count.</returns>

		public override int FindReferences(ISyntaxNode node, ISyntaxNodes references)

		{

			return this.FindReferencesInternal(node, references);

		}



		/// <summary>

		/// Searches for references to the node.

		/// </summary>

		/// <param name="position">The node location to search for references.</param>

		/// <param name="references">The referencing nodes collection.</param>

		/// <returns>The referencing nodes count.</returns>

		public override int FindReferences(Point position, IRangeList references)

		{

		    var node = GetNodeAt(position);

		    List<ISyntaxNode> tempReferences = new List<ISyntaxNode>();

		    var nRc = FindReferencesInternal(node, tempReferences);

			tempReferences.ForEach(r => references.Add(r.Range));

			return nRc;

		}



		/// <summary>

		/// Parse for simple statements

		/// </summary>

		/// <param name="block">called for source element</param>

		/// <returns>false means no match</returns>

		protected override bool ParseStatement(bool block)

		{

			// dispatch according to next token

			switch ((JavaScriptLexerToken)Token)

			{

				case JavaScriptLexerToken.Const:

					{

						ISyntaxNode constNode = null;

						bool ret = ParseVariableDeclaration(null, 15, ref constNode);



						// A missing semicolon fails the statement, but the node's range is still
						// closed below.
						if (!SemicolonNeeded())

							ret = false;



						if (constNode != null)

							constNode.Range.EndPoint = prevPosition;



						return ret;

					}



				case JavaScriptLexerToken.Var:

					// variable declaration

					{

						ISyntaxNode variableNode = null;

						bool ret = ParseVariableDeclaration(null, !block ? 14 : 16, ref variableNode);



						if (!SemicolonNeeded())

							ret = false;



						if (variableNode != null)

							variableNode.Range.EndPoint = prevPosition;



						return ret;

					}



				default:

					{

						bool result = true;

						bool isLabel = false;



						// check for a label

						if (IsIdentifierToken(Token))

						{

							result = ParseLabel(out isLabel);

						}



						if (!isLabel)

						{

							result = ParseEmbeddedStatement();

						}



						return result;

					}

			}

		}

		private bool ParseLabel(out bool isLabel)

		{

		    Point position = TokenPosition;

		    string label;

		    bool result;



		    isLabel = false;

		    // The state is rolled back unless an identifier followed by a colon was read, so a
		    // non-label leaves the token stream as it was.
		    SaveState();

		    try

		    {

		        isLabel = ParseIdentifier(out label) && Expected(JavaScriptLexerToken.Colon);

		    }

		    finally

		    {

		        RestoreState(!isLabel);

		    }



		    result = isLabel;

		    if (isLabel)

		    {

		        ISyntaxNode node = new SyntaxNode(position, label, (int)NetNodeType.Reference);

		        AddNode(node);



		        // The labelled statement's nodes nest under the label node. Pop in finally keeps
		        // the tree stack balanced if parsing throws.
		        SyntaxTree.Push(node);

		        try

		        {

		            // Parsed with block set to false, so a var right after a label takes the
		            // non-block argument.
		            result = ParseStatement(false);

		        }

		        finally

		        {

		            SyntaxTree.Pop();

		        }



		        node.Range.EndPoint = prevPosition;

		    }



		    return result;

		}

	}

}
