// Stands in for NRefactory's C# syntax tree (namespace ICSharpCode.NRefactory.CSharp): nodes with their role, parent,
// children and locations, the expressions and types the parts build, the syntax tree with its errors, and the parser.
// No C# parser is behind it: CSharpParser.Parse gives a tree that holds no nodes and one error saying so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ICSharpCode.NRefactory.CSharp
{
    public enum NodeType
    {
        Unknown,
        TypeReference,
        TypeDeclaration,
        Member,
        Statement,
        Expression,
        Token,
        QueryClause,
        Whitespace,
        Pattern
    }

    public class Role
    {
        private readonly string name;

        public Role(string name)
        {
            this.name = name;
        }

        public override string ToString() => this.name;
    }

    public static class Roles
    {
        public static readonly Role Root = new Role("Root");
        public static readonly Role Body = new Role("Body");
        public static readonly Role Expression = new Role("Expression");
        public static readonly Role TargetExpression = new Role("Target");
        public static readonly Role Argument = new Role("Argument");
        public static readonly Role TypeArgument = new Role("TypeArgument");
        public static readonly Role Identifier = new Role("Identifier");
        public static readonly Role LPar = new Role("LPar");
        public static readonly Role RPar = new Role("RPar");
    }

    public abstract class AstNode
    {
        private readonly List<AstNode> children = new List<AstNode>();

        private bool frozen;

        public abstract NodeType NodeType { get; }

        public AstNode Parent { get; private set; }

        public Role Role { get; private set; } = Roles.Root;

        public IEnumerable<AstNode> Children => this.children;

        public AstNode FirstChild => this.children.FirstOrDefault();

        public AstNode LastChild => this.children.LastOrDefault();

        public IEnumerable<AstNode> Descendants => this.children.SelectMany(c => new[] { c }.Concat(c.Descendants));

        public virtual TextLocation StartLocation { get; set; }

        public virtual TextLocation EndLocation { get; set; }

        public bool IsFrozen => this.frozen;

        public void Freeze()
        {
            this.frozen = true;
            foreach (var child in this.children)
            {
                child.Freeze();
            }
        }

        protected internal void AddChild(AstNode child, Role role)
        {
            if (child == null)
            {
                return;
            }

            if (this.frozen)
            {
                throw new InvalidOperationException("Cannot add children to a frozen node.");
            }

            child.Parent = this;
            child.Role = role;
            this.children.Add(child);
        }

        protected T GetChildByRole<T>(Role role) where T : AstNode => this.children.OfType<T>().FirstOrDefault(c => c.Role == role);

        protected internal void RemoveChild(AstNode child)
        {
            this.children.Remove(child);
            child.Parent = null;
        }

        /// <summary>The node's C# text.</summary>
        public abstract string GetText();

        public override string ToString() => this.GetText();
    }

    public class AstNodeCollection<T> : ICollection<T> where T : AstNode
    {
        private readonly AstNode owner;

        private readonly Role role;

        private readonly List<T> items = new List<T>();

        internal AstNodeCollection(AstNode owner, Role role)
        {
            this.owner = owner;
            this.role = role;
        }

        public int Count => this.items.Count;

        public bool IsReadOnly => false;

        public void Add(T item)
        {
            this.owner.AddChild(item, this.role);
            this.items.Add(item);
        }

        public void Clear()
        {
            foreach (var item in this.items)
            {
                this.owner.RemoveChild(item);
            }

            this.items.Clear();
        }

        public bool Contains(T item) => this.items.Contains(item);

        public void CopyTo(T[] array, int arrayIndex) => this.items.CopyTo(array, arrayIndex);

        public bool Remove(T item)
        {
            if (!this.items.Remove(item))
            {
                return false;
            }

            this.owner.RemoveChild(item);
            return true;
        }

        public IEnumerator<T> GetEnumerator() => this.items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }

    public class CSharpTokenNode : AstNode
    {
        private readonly string token;

        public CSharpTokenNode(string token)
        {
            this.token = token;
        }

        public override NodeType NodeType => NodeType.Token;

        public override string GetText() => this.token;
    }

    public abstract class AstType : AstNode
    {
        public override NodeType NodeType => NodeType.TypeReference;
    }

    public class PrimitiveType : AstType
    {
        public PrimitiveType(string keyword)
        {
            this.Keyword = keyword;
        }

        public string Keyword { get; set; }

        public override string GetText() => this.Keyword;
    }

    public abstract class Expression : AstNode
    {
        public override NodeType NodeType => NodeType.Expression;
    }

    public class IdentifierExpression : Expression
    {
        public IdentifierExpression(string identifier)
        {
            this.Identifier = identifier;
            this.TypeArguments = new AstNodeCollection<AstType>(this, Roles.TypeArgument);
        }

        public string Identifier { get; set; }

        public AstNodeCollection<AstType> TypeArguments { get; }

        public override string GetText() => this.Identifier + TypeArgumentText(this.TypeArguments);

        internal static string TypeArgumentText(AstNodeCollection<AstType> typeArguments) =>
            typeArguments.Count == 0 ? string.Empty : "<" + string.Join(", ", typeArguments.Select(t => t.GetText())) + ">";
    }

    public class MemberReferenceExpression : Expression
    {
        public MemberReferenceExpression(Expression target, string memberName)
        {
            this.AddChild(target, Roles.TargetExpression);
            this.MemberName = memberName;
            this.TypeArguments = new AstNodeCollection<AstType>(this, Roles.TypeArgument);
        }

        public Expression Target => this.GetChildByRole<Expression>(Roles.TargetExpression);

        public string MemberName { get; set; }

        public AstNodeCollection<AstType> TypeArguments { get; }

        public override string GetText() => this.Target?.GetText() + "." + this.MemberName + IdentifierExpression.TypeArgumentText(this.TypeArguments);
    }

    public class IndexerExpression : Expression
    {
        public IndexerExpression(Expression target, params Expression[] arguments)
        {
            this.AddChild(target, Roles.TargetExpression);
            this.Arguments = new AstNodeCollection<Expression>(this, Roles.Argument);
            foreach (var argument in arguments)
            {
                this.Arguments.Add(argument);
            }
        }

        public Expression Target => this.GetChildByRole<Expression>(Roles.TargetExpression);

        public AstNodeCollection<Expression> Arguments { get; }

        public override string GetText() => this.Target?.GetText() + "[" + string.Join(", ", this.Arguments.Select(a => a.GetText())) + "]";
    }

    public enum UnaryOperatorType
    {
        Any,
        Not,
        BitNot,
        Minus,
        Plus,
        Increment,
        Decrement,
        PostIncrement,
        PostDecrement,
        Dereference,
        AddressOf,
        Await
    }

    public class UnaryOperatorExpression : Expression
    {
        public UnaryOperatorExpression(UnaryOperatorType op, Expression expression)
        {
            this.Operator = op;
            this.AddChild(expression, Roles.Expression);
        }

        public UnaryOperatorType Operator { get; set; }

        public Expression Expression => this.GetChildByRole<Expression>(Roles.Expression);

        public override string GetText()
        {
            var operand = this.Expression?.GetText();
            switch (this.Operator)
            {
                case UnaryOperatorType.Not: return "!" + operand;
                case UnaryOperatorType.BitNot: return "~" + operand;
                case UnaryOperatorType.Minus: return "-" + operand;
                case UnaryOperatorType.Plus: return "+" + operand;
                case UnaryOperatorType.Increment: return "++" + operand;
                case UnaryOperatorType.Decrement: return "--" + operand;
                case UnaryOperatorType.PostIncrement: return operand + "++";
                case UnaryOperatorType.PostDecrement: return operand + "--";
                case UnaryOperatorType.Dereference: return "*" + operand;
                case UnaryOperatorType.AddressOf: return "&" + operand;
                case UnaryOperatorType.Await: return "await " + operand;
                default: return operand;
            }
        }
    }

    public class InvocationExpression : Expression
    {
        public InvocationExpression(Expression target, params Expression[] arguments)
        {
            this.AddChild(target, Roles.TargetExpression);
            this.AddChild(new CSharpTokenNode("("), Roles.LPar);
            this.Arguments = new AstNodeCollection<Expression>(this, Roles.Argument);
            foreach (var argument in arguments)
            {
                this.Arguments.Add(argument);
            }
        }

        public Expression Target => this.GetChildByRole<Expression>(Roles.TargetExpression);

        public CSharpTokenNode LParToken => this.GetChildByRole<CSharpTokenNode>(Roles.LPar);

        public AstNodeCollection<Expression> Arguments { get; }

        public override string GetText() => this.Target?.GetText() + "(" + string.Join(", ", this.Arguments.Select(a => a.GetText())) + ")";
    }

    public class PrimitiveExpression : Expression
    {
        public PrimitiveExpression(object value)
        {
            this.Value = value;
        }

        public object Value { get; set; }

        public override string GetText()
        {
            switch (this.Value)
            {
                case null: return "null";
                case string s: return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
                case char c: return "'" + (c == '\'' || c == '\\' ? "\\" + c : c.ToString()) + "'";
                case bool b: return b ? "true" : "false";
                case IFormattable f: return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                default: return this.Value.ToString();
            }
        }
    }

    public class Error
    {
        public Error(string message, TextLocation location)
        {
            this.Message = message;
            this.Region = location;
        }

        /// <summary>A parse error is always of the kind Error.</summary>
        public ICSharpCode.NRefactory.TypeSystem.ErrorType ErrorType => ICSharpCode.NRefactory.TypeSystem.ErrorType.Error;

        public string Message { get; }

        public TextLocation Region { get; }
    }

    public class SyntaxTree : AstNode
    {
        public override NodeType NodeType => NodeType.Unknown;

        public string FileName { get; set; }

        public List<Error> Errors { get; } = new List<Error>();

        public override string GetText() => string.Concat(this.Children.Select(c => c.GetText()));

        /// <summary>The file as the type system holds it: the tree's file name and its errors.</summary>
        public ICSharpCode.NRefactory.CSharp.TypeSystem.CSharpUnresolvedFile ToTypeSystem()
        {
            var file = new ICSharpCode.NRefactory.CSharp.TypeSystem.CSharpUnresolvedFile { FileName = this.FileName };
            foreach (var error in this.Errors)
                file.Errors.Add(error);
            return file;
        }
    }

    public class CSharpParser
    {
        public bool HasErrors { get; private set; }

        /// <summary>
        /// No C# parser stands behind this stand-in: the tree it gives holds no nodes and one error at the text's start.
        /// </summary>
        public SyntaxTree Parse(string program, string fileName = "")
        {
            var tree = new SyntaxTree { FileName = fileName };
            tree.Errors.Add(new Error("C# parsing is not available (NRefactory stand-in).", new TextLocation(1, 1)));
            this.HasErrors = true;
            return tree;
        }

        public SyntaxTree Parse(ICSharpCode.NRefactory.Editor.IDocument document, string fileName = "")
        {
            return this.Parse(document.Text, fileName);
        }

        public SyntaxTree Parse(ICSharpCode.NRefactory.Editor.ITextSource source, string fileName = "")
        {
            return this.Parse(source.Text, fileName);
        }
    }

    public class CSharpFormattingOptions
    {
    }

    public static class FormattingOptionsFactory
    {
        public static CSharpFormattingOptions CreateAllman() => new CSharpFormattingOptions();

        public static CSharpFormattingOptions CreateSharpDevelop() => new CSharpFormattingOptions();
    }

    public class TextEditorOptions
    {
        public string EolMarker { get; set; } = Environment.NewLine;
    }
}
