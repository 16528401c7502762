/*
 * Wraps an existing syntax node so that it reports a different text range, while everything else
 * is read from and written to the wrapped node. Every interface member except Range forwards
 * straight to the stored source, including setters and the methods that add children, attributes
 * or errors, so changes made through the wrapper land on the source and are seen by anything else
 * holding it. Only the range is kept in the wrapper itself, so a caller can present a narrower
 * span of a node without copying or changing the node's tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QWhale.Common;
using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal
{
    public class TrimmedJsSyntaxNode : ISyntaxNode, ICloneable
    {
        /// <summary>
        /// Holds the range handed to the constructor; it can be replaced later through the Range
        /// setter without touching the source node's own range.
        /// </summary>
        private IRange mRange;
        /// <summary>
        /// Fixed at construction and never null-checked; if it is null, every forwarded member
        /// throws a NullReferenceException on first use.
        /// </summary>
        private readonly ISyntaxNode m_source;

        /// <summary>
        /// The range is stored as given and is not checked against the source node's own range or
        /// position.
        /// </summary>
        public TrimmedJsSyntaxNode(ISyntaxNode node, IRange trimmedRange)
        {
            Range = trimmedRange;
            m_source = node;
        }

        #region Interface ISyntaxNode

        public int AttributeCount { get { return Source.AttributeCount; } }

        public ISyntaxAttributes AttributeList { get { return (ISyntaxAttributes)Source.AttributeList; } }

        /// <summary>
        /// Setters like this one write through to the source, so assigning attributes here changes
        /// the wrapped node for all its users.
        /// </summary>
        public ISyntaxAttribute[] Attributes { get { return Source.Attributes; } set { Source.Attributes = value; } }

        public int ChildCount { get { return Source.ChildCount; } }

        public ISyntaxNodes ChildList { get { return (ISyntaxNodes)Source.ChildList; } }

        public ISyntaxNode[] Childs { get { return Source.Childs; } set { Source.Childs = value; } }

        public int ErrorCount { get { return Source.ErrorCount; } }

        public ISyntaxErrors ErrorList { get { return (ISyntaxErrors)Source.ErrorList; } }

        public ISyntaxError[] Errors { get { return (ISyntaxError[])Source.Errors; } set { Source.Errors = value; } }

        public bool HasAttributes { get { return Source.HasAttributes; } }

        public bool HasChildren { get { return Source.HasChildren; } }

        public bool HasErrors { get { return Source.HasErrors; } }

        public int Index { get { return Source.Index; } }

        public int Level { get { return Source.Level; } }

        public string Name { get { return Source.Name; } set { Source.Name = value; } }

        public int NodeType { get { return Source.NodeType; } set { Source.NodeType = value; } }

        public SyntaxNodeOptions Options { get { return Source.Options; } set { Source.Options = value; } }

        /// <summary>
        /// The parent returned is the source's real parent, not a wrapper, so walking up the tree
        /// leaves the trimmed view after one step.
        /// </summary>
        public ISyntaxNode Parent { get { return (ISyntaxNode)Source.Parent; } set { Source.Parent = (ISyntaxNode)value; } }

        public Point Position { get { return Source.Position; } set { Source.Position = value; } }

        // the only member not passed through to the source node
        public IRange Range { get { return mRange; } set { mRange = value; } }

        /// <summary>
        /// As with Parent, the root comes from the source's tree and knows nothing of the trimmed
        /// range.
        /// </summary>
        public ISyntaxNode Root { get { return (ISyntaxNode)Source.Root; } }

        public Size Size { get { return Source.Size; } set { Source.Size = value; } }

        /// <summary>
        /// Every forwarding member goes through this property, which makes the stored node the
        /// single target of all reads and writes except Range.
        /// </summary>
        protected ISyntaxNode Source { get { return m_source; } }

        public int AddAttribute(ISyntaxAttribute attr)
        {
            return Source.AddAttribute(attr);
        }

        public ISyntaxAttribute AddAttribute()
        {
            return (ISyntaxAttribute)Source.AddAttribute();
        }

        public void AddAttributes(ISyntaxAttributes attrs)
        {
            Source.AddAttributes(attrs);
        }

        /// <summary>
        /// The child is added to the source node's children, so it appears in the real tree and not
        /// in a separate trimmed copy.
        /// </summary>
        public int AddChild(ISyntaxNode node)
        {
            return Source.AddChild(node);
        }

        public ISyntaxNode AddChild()
        {
            return (ISyntaxNode)Source.AddChild();
        }

        public void AddChildren(ISyntaxNodes nodes)
        {
            Source.AddChildren(nodes);
        }

        public int AddError(ISyntaxError err)
        {
            return Source.AddError(err);
        }

        public ISyntaxError AddError()
        {
            return Source.AddError();
        }

        public void AddErrors(ISyntaxErrors errs)
        {
            Source.AddErrors(errs);
        }

        /// <summary>
        /// Copies into the wrapped node, not into the wrapper, so the trimmed range stays as it
        /// was.
        /// </summary>
        public void Assign(ISyntaxNode source)
        {
            Source.Assign(source);
        }

        public bool BlockDeleting(Rectangle rect, IComparer<ISyntaxNode> comparer)
        {
            return Source.BlockDeleting(rect, comparer);
        }

        public void Clear()
        {
            Source.Clear();
        }

        public void ClearAfter(Point position)
        {
            Source.ClearAfter(position);
        }

        /// <summary>
        /// Returns the source's own clone rather than a new wrapper, so the copy does not carry the
        /// trimmed range set on this object.
        /// </summary>
        public object Clone()
        {
            return ((ICloneable)Source).Clone();
        }

        public bool ContainsErrors()
        {
            return Source.ContainsErrors();
        }

        public ISyntaxAttribute FindAttribute(string name)
        {
            return (ISyntaxAttribute)Source.FindAttribute(name);
        }

        public ISyntaxAttribute[] FindAttributes(string name)
        {
            return (ISyntaxAttribute[])Source.FindAttributes(name);
        }

        public ISyntaxNode FindNode(string name)
        {
            return Source.FindNode(name);
        }

        public ISyntaxNode FindNode(int nodeType)
        {
            return Source.FindNode(nodeType);
        }

        public ISyntaxNode FindNode(ISyntaxNode obj, IComparer<ISyntaxNode> comparer)
        {
            return Source.FindNode(obj, comparer);
        }

        public void FindNodes(ISyntaxNode obj, IComparer<ISyntaxNode> comparer, ISyntaxNodes nodes)
        {
            Source.FindNodes(obj, comparer, nodes);
        }

        public int GetIndent(int index, int indent)
        {
            return Source.GetIndent(index, indent);
        }

        public int GetIndent(int index, int indent, out bool actualPosition)
        {
            return Source.GetIndent(index, indent, out actualPosition);
        }

        public bool HasAsParent(ISyntaxNode node)
        {
            return Source.HasAsParent(node);
        }

        public int InsertChild(ISyntaxNode node, IComparer<ISyntaxNode> comparer)
        {
            return Source.InsertChild(node, comparer);
        }

        /// <summary>
        /// Position updates are applied to the source only; the stored trimmed range is not shifted
        /// by the deltas.
        /// </summary>
        public bool PositionChanged(int x, int y, int deltaX, int deltaY, IComparer<ISyntaxNode> comparer)
        {
            return Source.PositionChanged(x, y, deltaX, deltaY, comparer);
        }

        public void Sort(IComparer<ISyntaxNode> comparer)
        {
            Source.Sort(comparer);
        }

        #endregion Interface ISyntaxNode
    }
}
