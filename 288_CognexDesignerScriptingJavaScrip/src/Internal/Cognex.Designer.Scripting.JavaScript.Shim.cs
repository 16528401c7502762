namespace Cognex.Designer.Scripting.JavaScript.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using QWhale.Common;
    using QWhale.Syntax;
    using QWhale.Syntax.CodeCompletion;
    using QWhale.Syntax.Parsers;

    /// <summary>
    /// JavascriptParser extension to correctly resolve identifiers to native designer objects.
    /// </summary>
    public class ExtendedJavaScriptParser : JavaScriptParser
    {
        private static readonly NetNodeType[] AllowedNetNodeTypes =
        {
            NetNodeType.Method,
            NetNodeType.Field,
            NetNodeType.Property,
            NetNodeType.Constructor,
        };

        /// <summary>
        /// Finds text parts in the source text by identifiers fromthe text type under
        /// position and highlights them.
        /// </summary>
        /// <param name="position">
        /// Position inside the text to find the token under it.
        /// </param>
        public override void FindReferences(Point position)
        {
            // Collects the ranges into a fresh list and passes it to the editor as a single
            // highlight notification.
            var ranges = new RangeList();
            this.FindReferences(position, ranges);
            this.Notify(new HighlightReferencesEventArgs(ranges));
        }

        /// <summary>
        /// Returns the document text covered by a range. A single-line range gives a plain
        /// substring. In a multi-line range the first line is added without a line break, while
        /// every later line, the last one included, ends with one.
        /// </summary>
        private string GetSourceByRange(IRange range)
        {
            string source;
            if (range.StartPoint.Y == range.EndPoint.Y)
            {
                source = this.Lines[range.StartPoint.Y];
                return source.Substring(range.StartPoint.X, range.Size.Width);
            }

            source = this.Lines[range.StartPoint.Y];
            var sb = new StringBuilder(source.Substring(range.StartPoint.X));
            var currentLineIndex = range.StartPoint.Y + 1;

            while (currentLineIndex < range.EndPoint.Y)
            {
                sb.AppendLine(this.Lines[currentLineIndex]);
                currentLineIndex++;
            }

            // The end line is cut at EndPoint.X, so the character at that column is not included.
            sb.AppendLine(this.Lines[range.EndPoint.Y].Substring(0, range.EndPoint.X));

            return sb.ToString();
        }

        private ISyntaxNode PromoteIdentifierNode(ISyntaxNode node)
        {
            // Matches the name when it is wrapped in square brackets and/or single quotes, as in
            // obj['name']. The trimmed range drops one bracket or quote character on each side.
            // Its X values are the match index offset by the node's start column, so they line up
            // with the document for a single-line range.
            var match = Regex.Match(this.GetSourceByRange(node.Range), @"[\[']+" + Regex.Escape(node.Name) + "['\\]]+");
            ISyntaxNode result = node;
            if (match.Success)
            {
                result = new TrimmedJsSyntaxNode(
                    node,
                    new Range(
                        node.Range.StartPoint.X + match.Index + 1,
                        node.Range.StartPoint.Y,
                        node.Range.StartPoint.X + match.Index + match.Length - 1,
                        node.Range.StartPoint.Y));
            }

            return result;
        }

        private int FindNodeInCompletion(ISyntaxNode node, IList<ISyntaxNode> references)
        {
            // Collects every method, field, property or constructor node with the same name,
            // regardless of scope. Returning true keeps the walk going through the whole tree.
            this.WalkTroughSyntaxTree<IList<ISyntaxNode>>((n, c) =>
            {
                if (AllowedNetNodeTypes.Contains((NetNodeType)n.NodeType) && n.Name.Equals(node.Name))
                {
                    c.Add(n);
                }

                return true;
            }, references);

            // The declaration found through the repository is added on top of the name matches. If
            // it is also one of those nodes, it can show up twice in the list.
            var found = new JavaScriptRepository(true, this.SyntaxTree).FindDeclaration(node.ToString(), node, node.Range.StartPoint) as ISyntaxNode;

            if (found != null)
            {
                references.Add(this.PromoteIdentifierNode(found));
            }

            // The count includes nodes that were already in the list before this call.
            return references.Count;
        }

        /// <summary>
        /// Finds references in the document for the given syntax node.
        /// </summary>
        /// <param name="node">Node for which to find references.</param>
        /// <param name="references">References found by the parser.</param>
        /// <returns>Number of references found.</returns>
        public override int FindReferences(ISyntaxNode node, ISyntaxNodes references)
        {
            return this.FindNodeInCompletion(node, references);
        }

        /// <summary>
        /// Finds references in document for the name under the specified position.
        /// </summary>
        /// <param name="position">Position to find references for.</param>
        /// <param name="references">References found by the parser.</param>
        /// <returns>Number of references found.</returns>
        public override int FindReferences(Point position, IRangeList references)
        {
            var additionalReferences = new List<ISyntaxNode>();
            // Matches go into a separate node list first because FindNodeInCompletion needs nodes,
            // while the caller expects ranges.
            var result = this.FindNodeInCompletion(this.GetNodeAt(position), additionalReferences);
            additionalReferences.ForEach(r => references.Add(r.Range));
            return result;
        }

        /// <inheritdoc />
        protected override bool ParseStatement(bool block)
        {
            ISyntaxNode declaration = null;
            bool ret;

            switch ((JavaScriptLexerToken)this.Token)
            {
                case JavaScriptLexerToken.Const:
                    // const and var are handled here so the declaration's end point can be
                    // stretched to the last consumed token after the optional semicolon.
                    ret = this.ParseVariableDeclaration(null, 15, ref declaration);

                    // If a required semicolon is missing, the statement reports failure, but the
                    // declaration node is kept.
                    if (!this.SemicolonNeeded())
                    {
                        ret = false;
                    }

                    if (declaration != null)
                    {
                        declaration.Range.EndPoint = this.prevPosition;
                    }

                    return ret;
                case JavaScriptLexerToken.Var:
                    // The declaration kind depends on whether the statement is directly inside a
                    // block.
                    ret = this.ParseVariableDeclaration(null, block ? 16 : 14, ref declaration);

                    if (!this.SemicolonNeeded())
                    {
                        ret = false;
                    }

                    if (declaration != null)
                    {
                        declaration.Range.EndPoint = this.prevPosition;
                    }

                    return ret;
                default:
                    break;
            }

            ret = true;
            var decl = false;
            // Only an identifier can begin a label, so every other token goes directly to the
            // embedded-statement parser.
            if (this.IsIdentifierToken(this.Token))
            {
                ret = this.ParseLabeledStatement(out decl);
            }

            // decl is true only when a label together with its statement has already been parsed.
            // Otherwise the same tokens are parsed again as an ordinary statement.
            if (decl)
            {
                return ret;
            }

            return this.ParseEmbeddedStatement();
        }

        private bool ParseLabeledStatement(out bool isLabel)
        {
            var position = this.TokenPosition;
            isLabel = false;
            // This is a trial parse of "identifier :". The saved state is restored unless a label
            // was actually found, so lookahead does not use up any tokens.
            this.SaveState();

            string name;
            try
            {
                isLabel = this.ParseIdentifier(out name) && this.Expected(JavaScriptLexerToken.Colon);
            }
            finally
            {
                this.RestoreState(!isLabel);
            }

            var result = isLabel;
            if (!isLabel)
            {
                return result;
            }

            // The label node starts at the identifier's position. It stays on the tree stack while
            // its statement is parsed, so the nodes of that statement become its children.
            var labelNode = new SyntaxNode(position, name, 115);
            this.AddNode(labelNode);
            this.SyntaxTree.Push(labelNode);
            try
            {
                result = this.ParseStatement(false);
            }
            finally
            {
                this.SyntaxTree.Pop();
            }

            // The label's range grows to cover the statement it labels.
            labelNode.Range.EndPoint = this.prevPosition;
            return result;
        }
    }
}
namespace Cognex.Designer.Scripting.JavaScript.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Scripting;
    using QWhale.Common;
    using QWhale.Syntax;
    using QWhale.Syntax.Parsers;

    /// <summary>
    /// Info about the script for cross script references.
    /// </summary>
    internal class JsScript : Script
    {
        internal JsScript(string text)
            : base(text)
        {
        }

        protected override IScriptSyntaxNode ParseScript()
        {
            // The parser exists only for this one parse. The tree gets converted to
            // JsScriptSyntaxNode before disposal, so nothing keeps a reference to parser-owned
            // nodes.
            using (var javaScriptParser = new ExtendedJavaScriptParser())
            {
                javaScriptParser.Lines = this.ScriptLines;
                javaScriptParser.ReparseText();
                return new JsScriptSyntaxNode(javaScriptParser.SyntaxTree.Root, this.ScriptLines);
            }
        }
    }

    /// <summary>
    /// Info about syntax tree node for cross script references.
    /// </summary>
    public class JsScriptSyntaxNode : IScriptSyntaxNode
    {
        private readonly JsScriptSyntaxNode[] children;
        private readonly int lineNumber;
        private readonly int charPosition;
        private readonly string text;

        /// <summary>
        /// Initializes a new instance of the <see cref="JsScriptSyntaxNode"/> class.
        /// </summary>
        /// <param name="node">Syntax tree node.</param>
        /// <param name="scriptLines">The lines of the script text.</param>
        public JsScriptSyntaxNode(ISyntaxNode node, string[] scriptLines)
        {
            // The whole subtree is converted eagerly, one recursive call per level, so very deep
            // trees use a matching amount of stack depth.
            this.children = node.Childs.Select(n => new JsScriptSyntaxNode(n, scriptLines)).ToArray();
            this.lineNumber = node.Position.Y;
            this.charPosition = node.Position.X;
            // Text is captured only for nodes on a single line with a non-negative width. Nodes
            // spanning several lines, and empty scripts, get an empty string.
            if (node.Size.Height > 0 || node.Size.Width < 0 || scriptLines.Length == 0)
            {
                this.text = string.Empty;
            }
            else
            {
                var currentLine = scriptLines[node.Position.Y];
                this.text = currentLine.Substring(node.Position.X, node.Size.Width);
            }
        }

        /// <inheritdoc/>
        public IEnumerable<IScriptSyntaxNode> Children => this.children;

        /// <inheritdoc/>
        public int LineNumber => this.lineNumber;

        /// <inheritdoc/>
        public int CharPosition => this.charPosition;

        /// <inheritdoc/>
        public string Text => this.text;
    }
}
