/*
 * Presents an existing syntax node under a different text range: every member except Range
 * forwards to the wrapped node, while Range reads and writes a range held only by this wrapper.
 * Reads and writes through the wrapper therefore act on the wrapped node itself, so other holders
 * of that node see the same changes. The wrapped node's own range is never read or changed here,
 * so it can differ from what this wrapper reports.
 */
using Cognex.Designer.Scripting.JavaScript;
using QWhale.Common;
using QWhale.Syntax;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.Designer.Scripting.JavaScript.Internal {
    /// <summary>
    /// Wraps one node and only replaces its Range; any other state lives in the wrapped node.
    /// </summary>
    public class TrimmedJsSyntaxNode : ISyntaxNode, ICloneable {
        /// <summary>
        /// The only state kept apart from the wrapped node; it may be replaced later through the
        /// Range setter.
        /// </summary>
        private IRange range;
        /// <summary>
        /// Fixed at construction; every forwarding member dereferences it, so a null node makes
        /// those calls throw NullReferenceException.
        /// </summary>
        private readonly ISyntaxNode source;

        /// <summary>
        /// Stores both arguments as given, without checks; a null range is simply handed back by
        /// Range.
        /// </summary>
        public TrimmedJsSyntaxNode(ISyntaxNode node, IRange trimmedRange) {
            this.range = trimmedRange;
            this.source = node;
        }

        public int AttributeCount => this.Source.AttributeCount;

        public ISyntaxAttributes AttributeList => (ISyntaxAttributes)this.Source.AttributeList;

        public ISyntaxAttribute[] Attributes {
            get {
                return (ISyntaxAttribute[])this.Source.Attributes;
            }
            set {
                this.Source.Attributes = value;
            }
        }

        public int ChildCount => this.Source.ChildCount;

        public ISyntaxNodes ChildList => this.Source.ChildList;

        /// <summary>
        /// Children come straight from the wrapped node and are not wrapped, so they keep their own
        /// ranges rather than one trimmed to match this node.
        /// </summary>
        public ISyntaxNode[] Childs {
            get {
                return (ISyntaxNode[])this.Source.Childs;
            }
            set {
                this.Source.Childs = value;
            }
        }

        public int ErrorCount => this.Source.ErrorCount;

        public ISyntaxErrors ErrorList => (ISyntaxErrors)this.Source.ErrorList;

        public ISyntaxError[] Errors {
            get {
                return this.Source.Errors;
            }
            set {
                this.Source.Errors = value;
            }
        }

        public bool HasAttributes => this.Source.HasAttributes;

        public bool HasChildren => this.Source.HasChildren;

        public bool HasErrors => this.Source.HasErrors;

        public int Index => this.Source.Index;

        public int Level => this.Source.Level;

        public string Name {
            get {
                return (string)this.Source.Name;
            }
            set {
                this.Source.Name = value;
            }
        }
        public int NodeType {
            get {
                return this.Source.NodeType;
            }
            set {
                this.Source.NodeType = value;
            }
        }
        public SyntaxNodeOptions Options {
            get {
                return this.Source.Options;
            }
            set {
                this.Source.Options = value;
            }
        }
        /// <summary>
        /// The setter changes the wrapped node's parent; the wrapper itself is not attached
        /// anywhere.
        /// </summary>
        public ISyntaxNode Parent {
            get {
                return (ISyntaxNode)this.Source.Parent;
            }
            set {
                this.Source.Parent = (ISyntaxNode)value;
            }
        }
        /// <summary>
        /// Position and Size are read from the wrapped node and do not follow the trimmed Range.
        /// </summary>
        public Point Position {
            get {
                return this.Source.Position;
            }
            set {
                this.Source.Position = value;
            }
        }
        /// <summary>
        /// The only member not forwarded: changing it leaves the wrapped node's range untouched.
        /// </summary>
        public IRange Range {
            get {
                return this.range;
            }
            set {
                this.range = value;
            }
        }
        public ISyntaxNode Root => this.Source.Root;

        public Size Size {
            get {
                return this.Source.Size;
            }
            set {
                this.Source.Size = value;
            }
        }

        protected ISyntaxNode Source => this.source;

        public int AddAttribute(ISyntaxAttribute attr) => this.Source.AddAttribute(attr);

        public ISyntaxAttribute AddAttribute() => this.Source.AddAttribute();

        public void AddAttributes(ISyntaxAttributes attrs) {
            this.Source.AddAttributes(attrs);
        }
        public int AddChild(ISyntaxNode node) {
            return this.Source.AddChild(node);
        }
        public ISyntaxNode AddChild() {
            return (ISyntaxNode)this.Source.AddChild();
        }

        public void AddChildren(ISyntaxNodes nodes) => this.Source.AddChildren(nodes);

        public int AddError(ISyntaxError err) => this.Source.AddError(err);

        public ISyntaxError AddError() => this.Source.AddError();

        public void AddErrors(ISyntaxErrors errs) {
            this.Source.AddErrors(errs);
        }
        /// <summary>
        /// Copies from the argument into the wrapped node, not into this wrapper, and leaves the
        /// trimmed range as it was.
        /// </summary>
        public void Assign(ISyntaxNode source) => this.Source.Assign(source);

        public bool BlockDeleting(Rectangle rect, IComparer<ISyntaxNode> comparer) => this.Source.BlockDeleting(rect, comparer);

        public void Clear() => this.Source.Clear();

        /// <summary>
        /// The position is interpreted by the wrapped node in its own coordinates; the trimmed
        /// range plays no part.
        /// </summary>
        public void ClearAfter(Point position) => this.Source.ClearAfter(position);

        /// <summary>
        /// Returns whatever the wrapped node's Clone gives, not a new wrapper, so the trimmed range
        /// is not carried into the result.
        /// </summary>
        public object Clone() => ((ICloneable)this.Source).Clone();

        public bool ContainsErrors() => this.Source.ContainsErrors();

        public ISyntaxAttribute FindAttribute(string name) => this.Source.FindAttribute(name);

        public ISyntaxAttribute[] FindAttributes(string name) {
            return (ISyntaxAttribute[])this.Source.FindAttributes(name);
        }

        /// <summary>
        /// Searches run over the wrapped node's subtree, and matches are returned without a
        /// wrapper.
        /// </summary>
        public ISyntaxNode FindNode(string name) => this.Source.FindNode(name);

        public ISyntaxNode FindNode(int nodeType) {
            return (ISyntaxNode)this.Source.FindNode(nodeType);
        }

        public ISyntaxNode FindNode(ISyntaxNode obj, IComparer<ISyntaxNode> comparer) => this.Source.FindNode(obj, comparer);

        public void FindNodes(ISyntaxNode obj, IComparer<ISyntaxNode> comparer, ISyntaxNodes nodes) => this.Source.FindNodes(obj, comparer, nodes);

        public int GetIndent(int index, int indent) => this.Source.GetIndent(index, indent);

        public int GetIndent(int index, int indent, out bool actualPosition) => this.Source.GetIndent(index, indent, out actualPosition);

        public bool HasAsParent(ISyntaxNode node) => this.Source.HasAsParent(node);

        public int InsertChild(ISyntaxNode node, IComparer<ISyntaxNode> comparer) => this.Source.InsertChild(node, comparer);

        /// <summary>
        /// Shifting positions after an edit is left entirely to the wrapped node; the range kept
        /// here is not adjusted.
        /// </summary>
        public bool PositionChanged(int x, int y, int deltaX, int deltaY, IComparer<ISyntaxNode> comparer) => this.Source.PositionChanged(x, y, deltaX, deltaY, comparer);

        public void Sort(IComparer<ISyntaxNode> comparer) => this.Source.Sort(comparer);
    }
}
