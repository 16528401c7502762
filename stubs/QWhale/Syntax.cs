// Stands in for the code editor's syntax tree (QWhale.Common ranges, QWhale.Syntax nodes): the nodes that its parsers
// build, each with a name, a node type, the range of text it spans, children, attributes and errors. Only the members
// that the scripting parts call or implement; each does what its name says on the tree it holds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace QWhale.Common
{
    /// <summary>A stretch of text from StartPoint to EndPoint (X the column, Y the line).</summary>
    public interface IRange
    {
        Point StartPoint { get; set; }

        Point EndPoint { get; set; }

        /// <summary>Width: the columns from start to end; Height: the lines from start to end.</summary>
        Size Size { get; }
    }

    public class Range : IRange
    {
        public Range()
        {
        }

        public Range(Point startPoint, Point endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Range(int startX, int startY, int endX, int endY)
            : this(new Point(startX, startY), new Point(endX, endY))
        {
        }

        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }

        public Size Size
        {
            get { return new Size(EndPoint.X - StartPoint.X, EndPoint.Y - StartPoint.Y); }
        }

        /// <summary>Whether the position lies within the range (its end included).</summary>
        public static bool Contains(IRange range, Point position)
        {
            return Compare(range.StartPoint, position) <= 0 && Compare(position, range.EndPoint) <= 0;
        }

        /// <summary>Orders positions by line, then by column.</summary>
        public static int Compare(Point a, Point b)
        {
            return a.Y != b.Y ? a.Y.CompareTo(b.Y) : a.X.CompareTo(b.X);
        }
    }

    public interface IRangeList : IList<IRange>
    {
    }

    public class RangeList : List<IRange>, IRangeList
    {
    }
}

namespace QWhale.Syntax
{
    using QWhale.Common;

    [Flags]
    public enum SyntaxNodeOptions
    {
        None = 0,
    }

    /// <summary>What a parser does besides colouring (here stored only: the stand-in colours nothing).</summary>
    [Flags]
    public enum SyntaxOptions
    {
        None = 0,
        Outline = 1,
        SyntaxErrors = 2,
        CodeCompletionTabs = 4,
        ReparseOnLineChange = 8,
        EvaluateConditionals = 16,
        ErrorHelper = 32,
        ErrorInfoInTooltip = 64,
    }

    public interface ISyntaxAttribute
    {
        string Name { get; set; }

        object Value { get; set; }
    }

    public interface ISyntaxAttributes : IList<ISyntaxAttribute>
    {
    }

    public interface ISyntaxError
    {
        Point Position { get; set; }

        string Description { get; set; }
    }

    public interface ISyntaxErrors : IList<ISyntaxError>
    {
    }

    public interface ISyntaxNodes : IList<ISyntaxNode>
    {
    }

    public class SyntaxAttribute : ISyntaxAttribute
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class SyntaxAttributes : List<ISyntaxAttribute>, ISyntaxAttributes
    {
    }

    public class SyntaxError : ISyntaxError
    {
        public SyntaxError()
        {
        }

        public SyntaxError(Point position, string description)
        {
            Position = position;
            Description = description;
        }

        public Point Position { get; set; }

        public string Description { get; set; }
    }

    public class SyntaxErrors : List<ISyntaxError>, ISyntaxErrors
    {
    }

    public class SyntaxNodes : List<ISyntaxNode>, ISyntaxNodes
    {
    }

    /// <summary>A node of a parsed text.</summary>
    public interface ISyntaxNode
    {
        int AttributeCount { get; }
        ISyntaxAttributes AttributeList { get; }
        ISyntaxAttribute[] Attributes { get; set; }
        int ChildCount { get; }
        ISyntaxNodes ChildList { get; }
        ISyntaxNode[] Childs { get; set; }
        int ErrorCount { get; }
        ISyntaxErrors ErrorList { get; }
        ISyntaxError[] Errors { get; set; }
        bool HasAttributes { get; }
        bool HasChildren { get; }
        bool HasErrors { get; }
        int Index { get; }
        int Level { get; }
        string Name { get; set; }
        int NodeType { get; set; }
        SyntaxNodeOptions Options { get; set; }
        ISyntaxNode Parent { get; set; }
        Point Position { get; set; }
        IRange Range { get; set; }
        ISyntaxNode Root { get; }
        Size Size { get; set; }
        int AddAttribute(ISyntaxAttribute attr);
        ISyntaxAttribute AddAttribute();
        void AddAttributes(ISyntaxAttributes attrs);
        int AddChild(ISyntaxNode node);
        ISyntaxNode AddChild();
        void AddChildren(ISyntaxNodes nodes);
        int AddError(ISyntaxError err);
        ISyntaxError AddError();
        void AddErrors(ISyntaxErrors errs);
        void Assign(ISyntaxNode source);
        bool BlockDeleting(Rectangle rect, IComparer<ISyntaxNode> comparer);
        void Clear();
        void ClearAfter(Point position);
        object Clone();
        bool ContainsErrors();
        ISyntaxAttribute FindAttribute(string name);
        ISyntaxAttribute[] FindAttributes(string name);
        ISyntaxNode FindNode(string name);
        ISyntaxNode FindNode(int nodeType);
        ISyntaxNode FindNode(ISyntaxNode obj, IComparer<ISyntaxNode> comparer);
        void FindNodes(ISyntaxNode obj, IComparer<ISyntaxNode> comparer, ISyntaxNodes nodes);
        int GetIndent(int index, int indent);
        int GetIndent(int index, int indent, out bool actualPosition);
        bool HasAsParent(ISyntaxNode node);
        int InsertChild(ISyntaxNode node, IComparer<ISyntaxNode> comparer);
        bool PositionChanged(int x, int y, int deltaX, int deltaY, IComparer<ISyntaxNode> comparer);
        void Sort(IComparer<ISyntaxNode> comparer);
    }

    public class SyntaxNode : ISyntaxNode, ICloneable
    {
        private readonly SyntaxNodes mChildren = new SyntaxNodes();
        private readonly SyntaxAttributes mAttributes = new SyntaxAttributes();
        private readonly SyntaxErrors mErrors = new SyntaxErrors();

        public SyntaxNode()
        {
            Range = new QWhale.Common.Range();
        }

        public SyntaxNode(Point position, string name, int nodeType)
        {
            Range = new QWhale.Common.Range(position, position);
            Name = name;
            NodeType = nodeType;
        }

        public int AttributeCount => mAttributes.Count;
        public ISyntaxAttributes AttributeList => mAttributes;

        public ISyntaxAttribute[] Attributes
        {
            get { return mAttributes.ToArray(); }
            set { mAttributes.Clear(); if (value != null) mAttributes.AddRange(value); }
        }

        public int ChildCount => mChildren.Count;
        public ISyntaxNodes ChildList => mChildren;

        public ISyntaxNode[] Childs
        {
            get { return mChildren.ToArray(); }
            set { mChildren.Clear(); if (value != null) foreach (var n in value) AddChild(n); }
        }

        public int ErrorCount => mErrors.Count;
        public ISyntaxErrors ErrorList => mErrors;

        public ISyntaxError[] Errors
        {
            get { return mErrors.ToArray(); }
            set { mErrors.Clear(); if (value != null) mErrors.AddRange(value); }
        }

        public bool HasAttributes => mAttributes.Count > 0;
        public bool HasChildren => mChildren.Count > 0;
        public bool HasErrors => mErrors.Count > 0;
        public int Index => Parent == null ? -1 : Parent.ChildList.IndexOf(this);
        public int Level => Parent == null ? 0 : Parent.Level + 1;
        public string Name { get; set; }
        public int NodeType { get; set; }
        public SyntaxNodeOptions Options { get; set; }
        public ISyntaxNode Parent { get; set; }
        public IRange Range { get; set; }
        public ISyntaxNode Root => Parent == null ? this : Parent.Root;

        /// <summary>The start of the node's range; setting it moves the whole range.</summary>
        public Point Position
        {
            get { return Range.StartPoint; }
            set
            {
                Size size = Size;
                Range.StartPoint = value;
                Range.EndPoint = new Point(value.X + size.Width, value.Y + size.Height);
            }
        }

        public Size Size
        {
            get { return Range.Size; }
            set { Range.EndPoint = new Point(Range.StartPoint.X + value.Width, Range.StartPoint.Y + value.Height); }
        }

        public int AddAttribute(ISyntaxAttribute attr)
        {
            mAttributes.Add(attr);
            return mAttributes.Count - 1;
        }

        public ISyntaxAttribute AddAttribute()
        {
            var attr = new SyntaxAttribute();
            AddAttribute(attr);
            return attr;
        }

        public void AddAttributes(ISyntaxAttributes attrs)
        {
            mAttributes.AddRange(attrs);
        }

        public int AddChild(ISyntaxNode node)
        {
            node.Parent = this;
            mChildren.Add(node);
            return mChildren.Count - 1;
        }

        public ISyntaxNode AddChild()
        {
            var node = new SyntaxNode();
            AddChild(node);
            return node;
        }

        public void AddChildren(ISyntaxNodes nodes)
        {
            foreach (var node in nodes.ToList())
                AddChild(node);
        }

        public int AddError(ISyntaxError err)
        {
            mErrors.Add(err);
            return mErrors.Count - 1;
        }

        public ISyntaxError AddError()
        {
            var err = new SyntaxError();
            AddError(err);
            return err;
        }

        public void AddErrors(ISyntaxErrors errs)
        {
            mErrors.AddRange(errs);
        }

        public void Assign(ISyntaxNode source)
        {
            Name = source.Name;
            NodeType = source.NodeType;
            Options = source.Options;
            Range = new QWhale.Common.Range(source.Range.StartPoint, source.Range.EndPoint);
            Attributes = source.Attributes;
            Errors = source.Errors;
            Childs = source.Childs.Select(c => (ISyntaxNode)c.Clone()).ToArray();
        }

        /// <summary>Removes the children that lie wholly on the lines the rectangle covers; true if any went.</summary>
        public bool BlockDeleting(Rectangle rect, IComparer<ISyntaxNode> comparer)
        {
            int removed = mChildren.RemoveAll(n => n.Range.StartPoint.Y >= rect.Top && n.Range.EndPoint.Y <= rect.Bottom);
            bool any = removed > 0;
            foreach (var child in mChildren)
                any |= child.BlockDeleting(rect, comparer);
            return any;
        }

        public void Clear()
        {
            mChildren.Clear();
            mAttributes.Clear();
            mErrors.Clear();
        }

        /// <summary>Removes the children that start after the position, at every depth.</summary>
        public void ClearAfter(Point position)
        {
            mChildren.RemoveAll(n => QWhale.Common.Range.Compare(n.Range.StartPoint, position) > 0);
            foreach (var child in mChildren)
                child.ClearAfter(position);
        }

        public object Clone()
        {
            var node = new SyntaxNode();
            node.Assign(this);
            return node;
        }

        public bool ContainsErrors()
        {
            return HasErrors || mChildren.Any(c => c.ContainsErrors());
        }

        public ISyntaxAttribute FindAttribute(string name)
        {
            return mAttributes.FirstOrDefault(a => a.Name == name);
        }

        public ISyntaxAttribute[] FindAttributes(string name)
        {
            return mAttributes.Where(a => a.Name == name).ToArray();
        }

        public ISyntaxNode FindNode(string name)
        {
            return FindFirst(n => n.Name == name);
        }

        public ISyntaxNode FindNode(int nodeType)
        {
            return FindFirst(n => n.NodeType == nodeType);
        }

        public ISyntaxNode FindNode(ISyntaxNode obj, IComparer<ISyntaxNode> comparer)
        {
            return FindFirst(n => comparer.Compare(n, obj) == 0);
        }

        public void FindNodes(ISyntaxNode obj, IComparer<ISyntaxNode> comparer, ISyntaxNodes nodes)
        {
            foreach (var child in mChildren)
            {
                if (comparer.Compare(child, obj) == 0)
                    nodes.Add(child);
                child.FindNodes(obj, comparer, nodes);
            }
        }

        /// <summary>The indent of the child at the index: one step more than this node's own for each level.</summary>
        public int GetIndent(int index, int indent)
        {
            bool actual;
            return GetIndent(index, indent, out actual);
        }

        public int GetIndent(int index, int indent, out bool actualPosition)
        {
            actualPosition = index >= 0 && index < mChildren.Count;
            return (Level + 1) * indent;
        }

        public bool HasAsParent(ISyntaxNode node)
        {
            for (var p = Parent; p != null; p = p.Parent)
                if (ReferenceEquals(p, node))
                    return true;
            return false;
        }

        public int InsertChild(ISyntaxNode node, IComparer<ISyntaxNode> comparer)
        {
            int index = mChildren.BinarySearch(node, comparer);
            if (index < 0)
                index = ~index;
            node.Parent = this;
            mChildren.Insert(index, node);
            return index;
        }

        /// <summary>Text was inserted or removed at (x, y): the positions after it move by the deltas. True if any moved.</summary>
        public bool PositionChanged(int x, int y, int deltaX, int deltaY, IComparer<ISyntaxNode> comparer)
        {
            var at = new Point(x, y);
            bool moved = false;
            Func<Point, Point> shift = p => QWhale.Common.Range.Compare(p, at) < 0 ? p
                : new Point(p.Y == y ? p.X + deltaX : p.X, p.Y + deltaY);
            Point start = shift(Range.StartPoint), end = shift(Range.EndPoint);
            if (start != Range.StartPoint || end != Range.EndPoint)
            {
                Range.StartPoint = start;
                Range.EndPoint = end;
                moved = true;
            }
            foreach (var child in mChildren)
                moved |= child.PositionChanged(x, y, deltaX, deltaY, comparer);
            return moved;
        }

        public void Sort(IComparer<ISyntaxNode> comparer)
        {
            mChildren.Sort(comparer);
            foreach (var child in mChildren)
                child.Sort(comparer);
        }

        public override string ToString()
        {
            return Name;
        }

        private ISyntaxNode FindFirst(Func<ISyntaxNode, bool> match)
        {
            foreach (var child in mChildren)
            {
                if (match(child))
                    return child;
                var found = child is SyntaxNode sn ? sn.FindFirst(match) : null;
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>The tree a parser builds: the root and the stack of nodes that new nodes go under.</summary>
    public class SyntaxTree
    {
        private readonly Stack<ISyntaxNode> mStack = new Stack<ISyntaxNode>();

        public SyntaxTree()
        {
            Clear();
        }

        public ISyntaxNode Root { get; private set; }

        /// <summary>The node that new nodes are added under.</summary>
        public ISyntaxNode Current => mStack.Peek();

        public void Clear()
        {
            Root = new SyntaxNode(Point.Empty, string.Empty, 0);
            mStack.Clear();
            mStack.Push(Root);
        }

        public void Push(ISyntaxNode node)
        {
            mStack.Push(node);
        }

        public ISyntaxNode Pop()
        {
            return mStack.Count > 1 ? mStack.Pop() : mStack.Peek();
        }
    }

    /// <summary>Sent by a parser to its editor: the ranges to highlight as references of one name.</summary>
    public class HighlightReferencesEventArgs : EventArgs
    {
        public HighlightReferencesEventArgs(IRangeList references)
        {
            References = references;
        }

        public IRangeList References { get; }
    }
}
