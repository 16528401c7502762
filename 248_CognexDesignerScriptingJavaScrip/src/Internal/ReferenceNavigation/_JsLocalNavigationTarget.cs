/*
 * Moves the caret in the open JavaScript editor from a node to its declaration.
 * JsLocalNavigationTarget builds a code-completion repository over the parser's syntax tree. It
 * asks the repository for the declaration of the node's name at the node's start point.
 * CanNavigate and Navigate each repeat that lookup.
 */
using System.Linq.Expressions;
using QWhale.Common;
using QWhale.Editor.Wpf;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;
using QWhale.Syntax.Parsers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
	public class JsLocalNavigationTarget : JsNavigationTarget
	{
		private readonly JsTextEditor _editorControl;

		private readonly ICodeCompletionRepository _repository;

		private readonly JavaScriptParser _parser;

		public JsTextEditor EditorControl => _editorControl;

		protected ICodeCompletionRepository Repository => _repository;

		public JavaScriptParser Parser => _parser;

		public JsLocalNavigationTarget(JsTextEditor editorControl, ISyntaxNode node)
			: base(node)
		{
			_editorControl = editorControl;
			// The editor's lexer must be a JavaScriptParser; otherwise the cast yields null and
			// reading SyntaxTree throws.
			_repository = new JavaScriptRepository(true, ((SyntaxParser)(_parser = _editorControl.Lexer as JavaScriptParser)).SyntaxTree);
		}

		private IRange JsNavigate()
		{
			ISyntaxNode syntaxNode = _repository.FindDeclaration(base.Text, base.Node, base.Node.Range.StartPoint) as ISyntaxNode;
			if (syntaxNode == null)
			{
				return null;
			}
			return syntaxNode.Range;
		}

		public override bool CanNavigate()
		{
			return JsNavigate() != null;
		}

		public override void Navigate()
		{
			IRange range;
			if ((range = JsNavigate()) != null)
			{
				_editorControl.Position = range.StartPoint;
			}
		}
	}
	/// <summary>
	/// Base for navigation targets: it holds the syntax node, and Text, the node's name, is the key
	/// for declaration lookups.
	/// </summary>
	public abstract class JsNavigationTarget
	{
		private readonly ISyntaxNode _node;

		public ISyntaxNode Node => _node;

		public string Text => Node.Name;

		protected JsNavigationTarget(ISyntaxNode node)
		{
			_node = node;
		}

		public abstract bool CanNavigate();

		public abstract void Navigate();
	}
}
