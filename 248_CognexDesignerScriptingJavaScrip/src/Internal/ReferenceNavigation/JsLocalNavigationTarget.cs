using System;
using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;
using QWhale.Syntax.Parsers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    /// <summary>
    /// Represents a local script navigation target.
    /// </summary>
    public class JsLocalNavigationTarget : JsNavigationTarget
    {
        private readonly JsTextEditor _editor;
        private readonly ICodeCompletionRepository _repository;
        private readonly JavaScriptParser _parser;

        public JsTextEditor EditorControl => _editor;
        protected ICodeCompletionRepository Repository => _repository;
        public JavaScriptParser Parser => _parser;

        public JsLocalNavigationTarget(JsTextEditor editorControl, ISyntaxNode node) :
            base(node)
        {
            _editor = editorControl;
            _parser = EditorControl.Lexer as JavaScriptParser;
            // Assumes the editor lexer is a JavaScriptParser; any other lexer leaves Parser null
            // and this line throws.
            _repository = new JavaScriptRepository(true, Parser.SyntaxTree);
        }

        /// <summary>
        /// Finds the declaration target for the selected syntax node.
        /// </summary>
        /// <returns>The declaration target, if one can be found, null otherwise.</returns>
        private QWhale.Common.IRange FindDeclaration()
        {
            // retrieve the node that declares the selected node
            if (!(Repository.FindDeclaration(Text, Node, Node.Range.StartPoint) is ISyntaxNode declaration))
            {
                // Returning null here makes CanNavigate false, which passes the lookup on to the
                // script and tag targets.
                return null;
            }

            // return the range of the declaration
            return declaration.Range;
        }

        /// <summary>
        /// Runs the declaration lookup, and Navigate runs it again, so a successful jump searches
        /// twice.
        /// </summary>
        public override bool CanNavigate()
        {
            return FindDeclaration() != null;
        }

        public override void Navigate()
        {
            QWhale.Common.IRange declaration = FindDeclaration();
            // Guards against the lookup failing between CanNavigate and Navigate.
            if (declaration == null)
            {
                return;
            }

            // move the edit cursor to the desired location
            EditorControl.Position = declaration.StartPoint;
        }
    }
}
