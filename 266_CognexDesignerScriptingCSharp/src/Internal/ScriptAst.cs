/*
 * Parses a script's C# text, optionally wrapped in a generated class, into a frozen NRefactory
 * syntax tree and finds designer references in it: expressions whose source text starts with the
 * prefix constant and which a subclass's IsDesignerComponent accepts. ReplaceText renames those
 * references through DocumentScript, which edits CurrentDocument. GetScriptBody and GetLineOffset
 * parse that document again, so they see those edits. HasErrors and the node searches still use
 * the tree parsed at construction. Dispose releases the DocumentScript and drops the tree and
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Scripting.Internal;
using Cognex.Diagnostics.Logging;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.Refactoring;
using ICSharpCode.NRefactory.Editor;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
	internal abstract class ScriptAst : IDisposable
	{
		public const string Namespace = "CD__";

		private readonly string m_scriptText;
		private static readonly ILogger m_log;

		/// <summary>
		/// Shared by every instance and created once in the static constructor.
		/// </summary>
		protected static readonly CSharpParser Parser;

		protected StringBuilderDocument CurrentDocument;
		protected DocumentScript DocumentScript;
		protected SyntaxTree SyntaxTree;

		private List<ScriptCompileError> m_unknownReferences;

		protected ScriptAst(string scriptText) : this(scriptText, false)
		{
		}

		protected ScriptAst(string scriptText, bool generateClassWrapper)
		{
			this.UnknownReferences = new List<ScriptCompileError>();
			this.m_scriptText = scriptText;
			// CRLF pairs become single LF before parsing, so offsets in CurrentDocument are one
			// lower per line break than in the original text.
			string text = scriptText.Replace("\r\n", "\n");
			this.CurrentDocument = generateClassWrapper
				? new StringBuilderDocument(CSharpCodeGenerator.WrapScriptText(text))
				: new StringBuilderDocument(text);
			// Allman formatting is used when DocumentScript writes replacement nodes into the
			// document.
			this.DocumentScript = new DocumentScript(this.CurrentDocument, FormattingOptionsFactory.CreateAllman(),
				new TextEditorOptions());
			this.SyntaxTree = Parser.Parse(this.CurrentDocument.Text, "tmp.cs");
			// Freezing makes the tree read-only; edits go into the document text through
			// DocumentScript, never into this tree.
			this.SyntaxTree.Freeze();
		}

		static ScriptAst()
		{
			ScriptAst.Parser = new CSharpParser();
			ScriptAst.m_log = LogManager.GetLogger(typeof(ScriptAst));
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected abstract bool IsDesignerComponent(AstNode expression);

		/// <summary>
		/// DocumentScript is disposed whether or not disposing is true, and an exception from it is
		/// only logged at debug level, not rethrown.
		/// </summary>
		public virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.SyntaxTree = null;
				this.CurrentDocument = null;
			}
			try
			{
				this.DocumentScript.Dispose();
			}
			catch (Exception inner)
			{
				ScriptAst.m_log.DebugException("DocumentScript.Dispose", inner);
			}
		}

		public bool HasErrors
		{
			get
			{
				return this.SyntaxTree.Errors.Count > 0;
			}
		}

		public List<ScriptCompileError> UnknownReferences
		{
			get
			{
				return this.m_unknownReferences;
			}
			private set
			{
				this.m_unknownReferences = value;
			}
		}

		public IEnumerable<AstNode> GetDesignerNodes()
		{
			List<AstNode> list = new List<AstNode>();
			this.SearchForDesignerNodes(this.SyntaxTree, list);
			return list;
		}

		/// <summary>
		/// Returns the text inside the braces of the first body found in a fresh parse of the
		/// current document, with line breaks turned back into CRLF. If that parse has errors, the
		/// unedited script text passed to the constructor is returned instead.
		/// </summary>
		public string GetScriptBody()
		{
			SyntaxTree syntaxTree = ScriptAst.Parser.Parse(this.CurrentDocument.Text, "js.cs");
			if (syntaxTree.Errors.Count > 0)
			{
				return this.m_scriptText;
			}

			AstNode firstOrDefault = syntaxTree.Descendants
				.FirstOrDefault(delegate(AstNode n) { return n.Role == Roles.Body; });

			if (firstOrDefault == null)
			{
				throw new NullReferenceException();
			}

			// start is the offset just past the opening brace and end the offset of the closing
			// brace; the text taken begins one character after start and ends two characters
			// before end.
			int start = this.CurrentDocument.GetOffset(firstOrDefault.FirstChild.EndLocation.Line,
				firstOrDefault.FirstChild.EndLocation.Column);
			int end = this.CurrentDocument.GetOffset(firstOrDefault.LastChild.StartLocation.Line,
				firstOrDefault.LastChild.StartLocation.Column);
			return this.CurrentDocument.GetText(start + 1, end - start - 3).Replace("\n", "\r\n");
		}

		/// <summary>
		/// Every designer node whose component name equals an oldText entry, ignoring case, is
		/// replaced by a verbatim identifier (the @ prefix) built from the paired newText entry.
		/// Throws FormatException if the parse done at construction had errors.
		/// </summary>
		public void ReplaceText(string[] oldText, string[] newText)
		{
			if (this.HasErrors)
			{
				throw new FormatException("Fragment not compilable");
			}
			// Repeated old names are dropped together with their paired new names, and old and
			// new names are then paired by index.
			int[] keep = Enumerable.Range(0, oldText.Length)
				.Where(delegate(int k) { return Array.IndexOf(oldText, oldText[k]) == k; }).ToArray<int>();
			// For example, old {a, b, a} with new {x, y, z} keeps indices 0 and 1, giving the
			// pairs a to x and b to y; this duplicate test is case-sensitive.
			newText = keep.Select(delegate(int k) { return newText[k]; }).ToArray<string>();
			oldText = keep.Select(delegate(int k) { return oldText[k]; }).ToArray<string>();
			using (IEnumerator<AstNode> enumerator = this.GetDesignerNodes().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					AstNode node = enumerator.Current;
					for (int i = 0; i < oldText.Length; i++)
					{
						if (oldText[i].Equals(ScriptAstUtilities.GetDesignerComponentName(node),
							StringComparison.OrdinalIgnoreCase))
						{
							IdentifierExpression replace =
								new IdentifierExpression("@" + newText[i]);
							// The replacement goes into CurrentDocument through DocumentScript;
							// SyntaxTree is unchanged, so a later search still returns the
							// original node.
							this.DocumentScript.Replace(node, replace);
						}
					}
				}
			}
		}

		/// <summary>
		/// Calls visitor on every prefix-matching expression, including those nested inside another
		/// match.
		/// </summary>
		public void Traverse(NodeVisitor visitor)
		{
			this.TraverseNodes(this.SyntaxTree, visitor);
		}

		/// <summary>
		/// Returns the line where the first body starts in a fresh parse of the current document,
		/// or 0 when that parse has errors or finds no body.
		/// </summary>
		internal int GetLineOffset()
		{
			SyntaxTree syntaxTree = ScriptAst.Parser.Parse(this.CurrentDocument.Text, "lineoffset.cs");
			if (syntaxTree.Errors.Count > 0)
			{
				return 0;
			}
			AstNode firstOrDefault = syntaxTree.Descendants
				.FirstOrDefault(delegate(AstNode n) { return n.Role == Roles.Body; });
			if (firstOrDefault == null)
			{
				return 0;
			}
			return firstOrDefault.StartLocation.Line;
		}

		/// <summary>
		/// Unary operator expressions are excluded even when their text begins with the prefix.
		/// </summary>
		protected bool IsDesignerNamespace(AstNode expression)
		{
			return !(expression is UnaryOperatorExpression) &&
					expression.ToString().StartsWith(ScriptAst.Namespace);
		}

		/// <summary>
		/// Depth-first search. An accepted member-reference or indexer expression is added and its
		/// children are skipped. Any other prefix-matching expression whose component name is null
		/// or empty is added to UnknownReferences, and the search goes on into its children.
		/// UnknownReferences is never cleared, so entries pile up across calls.
		/// </summary>
		protected void SearchForDesignerNodes(AstNode node, List<AstNode> locatedNodes)
		{
			if (node.NodeType == NodeType.Expression)
			{
				if (this.IsDesignerNamespace(node))
				{
					if (node is MemberReferenceExpression expression && this.IsDesignerComponent(expression))
					{
						locatedNodes.Add(expression);
						return;
					}
					else if (node is IndexerExpression expression2 && this.IsDesignerComponent(expression2))
					{
						locatedNodes.Add(expression2);
						return;
					}
					else if (string.IsNullOrEmpty(ScriptAstUtilities.GetDesignerComponentName(node)))
					{
						this.UnknownReferences.Add(new ScriptCompileError
						{
							LineNumber = node.EndLocation.Line - 5,
							ErrorText =
								$"Cannot parse reference '{node.EndLocation.Line - 5}'; Designer name could not be extracted"
						});
					}
				}
			}
			foreach (AstNode node2 in node.Children)
			{
				this.SearchForDesignerNodes(node2, locatedNodes);
			}
		}

		protected void TraverseNodes(AstNode node, NodeVisitor visitor)
		{
			if (node.NodeType == NodeType.Expression && this.IsDesignerNamespace(node))
			{
				visitor(node);
			}
			using (IEnumerator<AstNode> enumerator = node.Children.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					AstNode node2 = enumerator.Current;
					this.TraverseNodes(node2, visitor);
				}
			}
		}

		public delegate void NodeVisitor(AstNode node);
	}
}
