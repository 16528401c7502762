/*
 * Parses script text into an NRefactory syntax tree and finds the expressions that refer to
 * designer components by their CD__ prefix. Callers can list those expressions, visit them, rename
 * them in the document and extract the script body. SearchForDesignerNodes collects
 * member-reference and indexer expressions that the subclass's IsDesignerComponent accepts, and
 * ReplaceText rewrites each collected node through DocumentScript. GetScriptBody and GetLineOffset
 * reparse the current document text instead of reusing SyntaxTree. The parser and logger are
 * static and shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Scripting.Internal;
using Cognex.Diagnostics.Logging;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.Refactoring;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    internal abstract partial class ScriptAst : IDisposable
    {
        public const string Namespace = "CD__";
        /// <summary>
        /// Returned by GetScriptBody when the document fails to parse, and used as the message of
        /// the FormatException that ReplaceText throws when the tree has errors.
        /// </summary>
        private readonly string m_unreferencedMethodText;
        private static readonly ILogger s_logger;
        protected static readonly CSharpParser Parser;
        protected StringBuilderDocument CurrentDocument;
        protected DocumentScript DocumentScript;
        protected SyntaxTree SyntaxTree;
        private List<ScriptCompileError> _unknownReferences;

        protected ScriptAst(string scriptText) : this(scriptText, false) { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The tree and document are cleared only when disposing is true, but DocumentScript is
        /// disposed in both cases; an exception from that is logged at debug level and swallowed.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                SyntaxTree = null;
                CurrentDocument = null;
            }

            try
            {
                DocumentScript.Dispose();
            }
            catch (Exception e)
            {
                s_logger.DebugException("Failed to dispose a ScriptAst object", e);
            }
        }

        public bool HasErrors => SyntaxTree.Errors.Count > 0;

        public List<ScriptCompileError> UnknownReferences 
        { 
            get { return _unknownReferences; } 
            private set { _unknownReferences = value; }
        }

        public IEnumerable<AstNode> GetDesignerNodes()
        {
            var result = new List<AstNode>();
            SearchForDesignerNodes(SyntaxTree, result);
            return result;
        }

        public string GetScriptBody()
        {
            // Reparses the document's current text instead of using SyntaxTree; on parse errors
            // the fallback text is returned.
            var syntaxTree = Parser.Parse(CurrentDocument.Text, "");
            if (syntaxTree.Errors.Count <= 0)
            {
                var visitor = syntaxTree.Descendants.FirstOrDefault(n => n.Role == Roles.Body);
                if (visitor == null) 
                    throw new NullReferenceException();
                // The body text lies between the end of the node's first child and the start of
                // its last child: if the first child ends at offset 10 and the last starts at 30,
                // GetText reads 17 characters from offset 11.
                var beginEditOffset = CurrentDocument.GetOffset(visitor.FirstChild.EndLocation.Line, visitor.FirstChild.EndLocation.Column);
                var endEditOffset = CurrentDocument.GetOffset(visitor.LastChild.StartLocation.Line, visitor.LastChild.StartLocation.Column);
                return CurrentDocument.GetText(beginEditOffset + 1, endEditOffset - beginEditOffset - 3).Replace("\r", "");
            }
            return m_unreferencedMethodText;
        }

        public void ReplaceText(string[] oldText, string[] newText)
        {
            if (!HasErrors)
            {
                // Repeated old names are dropped together with their paired new names, and old
                // and new names are then paired by index.
                var keep = Enumerable.Range(0, oldText.Length).Where(k => Array.IndexOf(oldText, oldText[k]) == k).ToArray();
                newText = keep.Select(k => newText[k]).ToArray();
                oldText = keep.Select(k => oldText[k]).ToArray();
                foreach (var node in GetDesignerNodes())
                {
                    for (var index = 0; index < oldText.Length; index++)
                    {
                        // Names match case-insensitively, and each match is replaced by a single
                        // identifier of Namespace plus the new name, so a new name Cam2 becomes
                        // CD__Cam2.
                        if (!oldText[index].Equals(ScriptAstUtilities.GetDesignerComponentName(node), StringComparison.OrdinalIgnoreCase)) continue;
                        var newNode = new IdentifierExpression(Namespace + newText[index]);
                        DocumentScript.Replace(node, newNode);
                    }
                }
            }
            else
            {
                throw new FormatException(m_unreferencedMethodText);
            }
        }

        public void Traverse(NodeVisitor visitor)
        {
            TraverseNodes(SyntaxTree, visitor);
        }

        internal int GetLineOffset()
        {
            // Yields the start line of the first Body-role node, or 0 when parsing fails or no
            // body exists.
            var syntaxTree = Parser.Parse(CurrentDocument.Text, "");
            return syntaxTree.Errors.Count <= 0 
                ? syntaxTree.Descendants.FirstOrDefault(n => n.Role == Roles.Body)?.StartLocation.Line ?? 0 
                : 0;
        }

        protected bool IsDesignerNamespace(AstNode expression)
        {
            // The test uses the expression's whole printed text, so a parent expression whose text
            // begins with a prefixed operand also matches.
            if (expression is UnaryOperatorExpression) return false;
            // ReSharper disable once StringLiteralTypo
            return expression.ToString().StartsWith("CD__");
        }

        protected void SearchForDesignerNodes(AstNode node, List<AstNode> locatedNodes)
        {
            // A prefixed member reference or indexer that the subclass accepts is collected and
            // its children are skipped, so its inner prefixed parts aren't collected again.
            if (node.NodeType == NodeType.Expression && IsDesignerNamespace(node))
            {
                if (node is MemberReferenceExpression memberReferenceExpression && IsDesignerComponent(memberReferenceExpression))
                {
                    locatedNodes.Add(memberReferenceExpression);
                    return;
                }

                if (node is IndexerExpression indexerExpression && IsDesignerComponent(indexerExpression))
                {
                    locatedNodes.Add(indexerExpression);
                    return;
                }

                // A prefixed expression that wasn't collected and has no readable component name
                // is recorded with a line five below its end line, and the search still descends
                // into its children.
                if (string.IsNullOrEmpty(ScriptAstUtilities.GetDesignerComponentName(node)))
                {
                    UnknownReferences.Add(new ScriptCompileError()
                    {
                        LineNumber = node.EndLocation.Line - 5,
                        ErrorText = $"Unable to get the designer component name on line ({node.EndLocation.Line - 5})"
                    });
                }
            }

            foreach (var child in node.Children)
            {
                SearchForDesignerNodes(child, locatedNodes);
            }
        }

        protected abstract bool IsDesignerComponent(AstNode expression);

        protected void TraverseNodes(AstNode node, NodeVisitor visitor)
        {
            // Unlike SearchForDesignerNodes, every prefixed expression is visited and the walk
            // always continues into its children.
            if (node.NodeType == NodeType.Expression)
            {
                if (IsDesignerNamespace(node))
                {
                    visitor(node);
                }
            }

            foreach (var child in node.Children)
            {
                TraverseNodes(child, visitor);
            }
        }

        static ScriptAst()
        {
            Parser = new CSharpParser();
            s_logger = LogManager.GetLogger(typeof(ScriptAst));
        }

        public delegate void NodeVisitor(AstNode node);
    }
}
