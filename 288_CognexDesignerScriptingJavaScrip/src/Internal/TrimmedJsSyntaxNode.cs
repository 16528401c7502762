/*
 * Wraps an existing syntax node so that it reports a different text range while behaving as that
 * node in every other way. The constructor stores the wrapped node and the replacement range.
 * Range is the only member with state of its own. Every other property and method forwards to the
 * wrapped node, so reads, writes and tree edits all act on that shared node. Changes made through
 * the wrapper are therefore visible to anyone else holding the original node, and the reverse is
 * also true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QWhale.Common;
using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.Internal
{
    public class TrimmedJsSyntaxNode : ISyntaxNode, ICloneable
    {
        /// <summary>
        /// Holds the range this wrapper reports instead of the wrapped node's own range. It starts
        /// as whatever was passed to the constructor, which may be null.
        /// </summary>
        private IRange m_range;
        /// <summary>
        /// The wrapped node, which receives every call except those for Range. It is set once and
        /// never replaced, and it is not checked for null, so a null node fails on the first
        /// forwarded call.
        /// </summary>
        private readonly ISyntaxNode m_source;

        /// <summary>
        /// Keeps the node and the range exactly as given, with no copying and no checks that the
        /// range lies inside the node's own extent.
        /// </summary>
        public TrimmedJsSyntaxNode(ISyntaxNode node, IRange trimmedRange)
        {
            Range = trimmedRange;
            m_source = node;
        }

        public int AttributeCount
        {
            get { return Source.AttributeCount; }
        }

        public ISyntaxAttributes AttributeList
        {
            get { return Source.AttributeList; }
        }

        public ISyntaxAttribute[] Attributes
        {
            get { return Source.Attributes; }
            // Setters forward too, so assigning through the wrapper changes the wrapped node
            // itself, not a private copy.
            set { Source.Attributes = value; }
        }

        public int ChildCount
        {
            get { return Source.ChildCount; }
        }

        public ISyntaxNodes ChildList
        {
            get { return Source.ChildList; }
        }

        public ISyntaxNode[] Childs
        {
            get { return Source.Childs; }
            set { Source.Childs = value; }
        }

        public int ErrorCount
        {
            get { return Source.ErrorCount; }
        }

        public ISyntaxErrors ErrorList
        {
            get { return Source.ErrorList; }
        }

        public ISyntaxError[] Errors
        {
            get { return Source.Errors; }
            set { Source.Errors = value; }
        }

        public bool HasAttributes
        {
            get { return Source.HasAttributes; }
        }

        public bool HasChildren
        {
            get { return Source.HasChildren; }
        }

        public bool HasErrors
        {
            get { return Source.HasErrors; }
        }

        public int Index
        {
            get { return Source.Index; }
        }

        public int Level
        {
            get { return Source.Level; }
        }

        public string Name
        {
            get { return Source.Name; }
            set { Source.Name = value; }
        }

        public int NodeType
        {
            get { return Source.NodeType; }
            set { Source.NodeType = value; }
        }

        public SyntaxNodeOptions Options
        {
            get { return Source.Options; }
            set { Source.Options = value; }
        }

        public ISyntaxNode Parent
        {
            get { return Source.Parent; }
            set { Source.Parent = value; }
        }

        /// <summary>
        /// Position and Size come from the wrapped node and are not derived from the trimmed Range,
        /// so the two can disagree.
        /// </summary>
        public Point Position
        {
            get { return Source.Position; }
            set { Source.Position = value; }
        }

        /// <summary>
        /// Reading or assigning Range touches only the wrapper; the wrapped node's own range is
        /// left as it was.
        /// </summary>
        public IRange Range
        {
            get { return m_range; }
            set { m_range = value; }
        }

        public ISyntaxNode Root
        {
            get { return Source.Root; }
        }

        public Size Size
        {
            get { return Source.Size; }
            set { Source.Size = value; }
        }

        /// <summary>
        /// Gives subclasses access to the wrapped node so they can forward calls or override
        /// members.
        /// </summary>
        protected ISyntaxNode Source
        {
            get { return m_source; }
        }

        /// <summary>
        /// This method and the other Add methods below insert into the wrapped node's collections
        /// and return that node's results unchanged.
        /// </summary>
        public int AddAttribute(ISyntaxAttribute attr)
        {
            return Source.AddAttribute(attr);
        }

        public ISyntaxAttribute AddAttribute()
        {
            return Source.AddAttribute();
        }

        public void AddAttributes(ISyntaxAttributes attrs)
        {
            Source.AddAttributes(attrs);
        }

        public int AddChild(ISyntaxNode node)
        {
            return Source.AddChild(node);
        }

        public ISyntaxNode AddChild()
        {
            return Source.AddChild();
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
        /// Copies the given node's contents into the wrapped node; the wrapper's trimmed Range is
        /// not touched.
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
        /// Returns a clone of the wrapped node, not a new wrapper. The copy therefore carries the
        /// wrapped node's own range rather than the trimmed one.
        /// </summary>
        public object Clone()
        {
            return Source.Clone();
        }

        public bool ContainsErrors()
        {
            return Source.ContainsErrors();
        }

        public ISyntaxAttribute FindAttribute(string name)
        {
            return Source.FindAttribute(name);
        }

        public ISyntaxAttribute[] FindAttributes(string name)
        {
            return Source.FindAttributes(name);
        }

        /// <summary>
        /// Searches run over the wrapped node's subtree and return those nodes as they are, without
        /// wrapping them.
        /// </summary>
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
        /// Shifts positions inside the wrapped node's tree; the stored trimmed Range is not moved
        /// along with them.
        /// </summary>
        public bool PositionChanged(int x, int y, int deltaX, int deltaY, IComparer<ISyntaxNode> comparer)
        {
            return Source.PositionChanged(x, y, deltaX, deltaY, comparer);
        }

        /// <summary>
        /// Reorders the wrapped node's children in place using the given comparer.
        /// </summary>
        public void Sort(IComparer<ISyntaxNode> comparer)
        {
            Source.Sort(comparer);
        }
    }
}
