// Stands in for the code editor's JavaScript parser (QWhale.Syntax.Parsers.JavaScriptParser) and its declaration lookup
// (QWhale.Syntax.CodeCompletion.JavaScriptRepository): a lexer over the lines and a small recursive-descent parser that
// builds the syntax tree the scripting parts walk. Functions, var/const declarations and their names, and every name
// (a dotted chain such as a.b.c is one node) used in the code become nodes with their ranges; expressions are not
// parsed further. The protected steps (ParseStatement, ParseVariableDeclaration, ...) are the ones derived parsers
// override or call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QWhale.Common;
using QWhale.Syntax.Lexer;
using QWhale.Syntax.Parsers;

namespace QWhale.Syntax.Parsers
{
    /// <summary>The kinds of the nodes the parser builds (Reference is the value derived parsers write as 115).</summary>
    public enum NetNodeType
    {
        None = 0,
        Field = 1,
        Method = 2,
        Property = 3,
        Events = 4,
        Constructor = 5,
        ScriptFunction = 6,
        Variable = 14,
        Constant = 15,
        Declaration = 16,
        Reference = 115,
    }

    /// <summary>The tokens of the JavaScript lexer.</summary>
    public enum JavaScriptLexerToken
    {
        Eof = 0,
        Identifier,
        Number,
        String,
        Var,
        Const,
        Function,
        Keyword,
        Colon,
        Semicolon,
        Comma,
        Dot,
        OpenParen,
        CloseParen,
        OpenBrace,
        CloseBrace,
        OpenBracket,
        CloseBracket,
        Assign,
        Operator,
    }

    public class JavaScriptParser : ILexer, IDisposable
    {
        private static readonly HashSet<string> Keywords = new HashSet<string>
        {
            "break", "case", "catch", "class", "continue", "debugger", "default", "delete", "do", "else", "export",
            "extends", "false", "finally", "for", "if", "import", "in", "instanceof", "let", "new", "null", "return",
            "super", "switch", "this", "throw", "true", "try", "typeof", "undefined", "void", "while", "with", "yield",
        };

        private readonly Stack<KeyValuePair<int, int>> mStates = new Stack<KeyValuePair<int, int>>();
        private List<Tok> mTokens = new List<Tok>();
        private int mIndex;

        /// <summary>The end of the token read last.</summary>
        protected Point prevPosition;

        public string[] Lines { get; set; } = new string[0];

        public QWhale.Syntax.SyntaxOptions Options { get; set; }

        /// <summary>The characters after which the editor offers completion.</summary>
        public char[] CodeCompletionChars { get; set; } = new char[0];

        /// <summary>The lexer state the text starts in.</summary>
        public int DefaultState { get; set; }

        /// <summary>The colour scheme (XML) of the lexer's styles; the stand-in colours nothing.</summary>
        public string XmlScheme { get; set; }

        public SyntaxTree SyntaxTree { get; } = new SyntaxTree();

        /// <summary>What the parser tells its editor (the references to highlight).</summary>
        public event EventHandler<EventArgs> Notification;

        /// <summary>The current token, a JavaScriptLexerToken.</summary>
        protected int Token => (int)Current.Kind;

        protected Point TokenPosition => Current.Start;

        private Tok Current => mIndex < mTokens.Count ? mTokens[mIndex] : Tok.EndOfText(prevPosition);

        /// <summary>Parses the lines anew into SyntaxTree.</summary>
        public virtual void ReparseText()
        {
            mTokens = Lex(Lines ?? new string[0]);
            mIndex = 0;
            mStates.Clear();
            prevPosition = Point.Empty;
            SyntaxTree.Clear();
            while (Current.Kind != JavaScriptLexerToken.Eof)
            {
                int before = mIndex;
                ParseStatement(false);
                if (mIndex == before)
                    Next();
            }
            int last = Math.Max(0, (Lines ?? new string[0]).Length - 1);
            SyntaxTree.Root.Range.EndPoint = new Point(Lines != null && Lines.Length > 0 ? Lines[last].Length : 0, last);
        }

        /// <summary>The innermost node whose range holds the position (the root if none).</summary>
        public virtual ISyntaxNode GetNodeAt(Point position)
        {
            ISyntaxNode node = SyntaxTree.Root;
            for (bool deeper = true; deeper;)
            {
                deeper = false;
                foreach (var child in node.Childs)
                {
                    if (QWhale.Common.Range.Contains(child.Range, position))
                    {
                        node = child;
                        deeper = true;
                        break;
                    }
                }
            }
            return node;
        }

        /// <summary>Highlights the references of the name at the position.</summary>
        public virtual void FindReferences(Point position)
        {
            var ranges = new RangeList();
            FindReferences(position, ranges);
            Notify(new HighlightReferencesEventArgs(ranges));
        }

        /// <summary>Collects the nodes that bear the node's name; gives their count.</summary>
        public virtual int FindReferences(ISyntaxNode node, ISyntaxNodes references)
        {
            Walk(SyntaxTree.Root, n =>
            {
                if (n != SyntaxTree.Root && n.Name == node.Name)
                    references.Add(n);
            });
            return references.Count;
        }

        public virtual int FindReferences(Point position, IRangeList references)
        {
            var nodes = new SyntaxNodes();
            int count = FindReferences(GetNodeAt(position), nodes);
            foreach (var n in nodes)
                references.Add(n.Range);
            return count;
        }

        protected void Notify(EventArgs args)
        {
            Notification?.Invoke(this, args);
        }

        /// <summary>Whether the editor may parse on a background thread.</summary>
        public virtual bool SupportsThread => true;

        /// <summary>Fills the request's answer; the plain parser offers no completion.</summary>
        public virtual void CodeCompletion(string text, QWhale.Syntax.StringItemInfo[] textData, Point position, QWhale.Syntax.CodeCompletion.CodeCompletionArgs e)
        {
            if (e != null)
            {
                e.Provider = null;
                e.NeedShow = false;
            }
        }

        /// <summary>What starts a line comment in the language; null when it has none.</summary>
        public virtual string GetSingleLineComment()
        {
            return null;
        }

        /// <summary>
        /// The kind of completion asked for at the request's start position (the caret): inside a // or a /* */
        /// comment, that comment's kind; an opening bracket asks for the overloads of the call (Member); anything
        /// else for the names in scope (Local).
        /// </summary>
        protected virtual QWhale.Syntax.CodeCompletionType GetCompletionType(QWhale.Syntax.CodeCompletion.CodeCompletionArgs e)
        {
            var lines = Lines ?? new string[0];
            Point caret = e != null ? e.StartPosition : Point.Empty;
            bool inBlockComment = false;
            for (int y = 0; y <= caret.Y && y < lines.Length; y++)
            {
                string line = lines[y] ?? string.Empty;
                int end = y == caret.Y ? Math.Min(caret.X, line.Length) : line.Length;
                char quote = '\0';
                for (int x = 0; x < end; x++)
                {
                    char c = line[x];
                    char next = x + 1 < line.Length ? line[x + 1] : '\0';
                    if (inBlockComment)
                    {
                        if (c == '*' && next == '/')
                        {
                            inBlockComment = false;
                            x++;
                        }
                    }
                    else if (quote != '\0')
                    {
                        if (c == '\\')
                            x++;
                        else if (c == quote)
                            quote = '\0';
                    }
                    else if (c == '"' || c == '\'' || c == '`')
                        quote = c;
                    else if (c == '/' && next == '/')
                    {
                        if (y == caret.Y)
                            return QWhale.Syntax.CodeCompletionType.SingleLineComment;
                        break;
                    }
                    else if (c == '/' && next == '*')
                    {
                        inBlockComment = true;
                        x++;
                    }
                }
            }
            if (inBlockComment)
                return QWhale.Syntax.CodeCompletionType.MultiLineComment;
            return e != null && e.KeyChar == '(' ? QWhale.Syntax.CodeCompletionType.Member : QWhale.Syntax.CodeCompletionType.Local;
        }

        /// <summary>Parses the text anew and gives the node at the position.</summary>
        protected virtual void ReparseBlock(ref Point position, string text, out ISyntaxNode node, QWhale.Syntax.CodeCompletionType completionType)
        {
            Lines = (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            ReparseText();
            node = GetNodeAt(position);
        }

        /// <summary>The node at the position in the text parsed last.</summary>
        protected virtual ISyntaxNode GetNodeForCodeCompletion(ref Point position)
        {
            return GetNodeAt(position);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>One statement; false where it is not well formed.</summary>
        protected virtual bool ParseStatement(bool block)
        {
            ISyntaxNode declaration = null;
            switch ((JavaScriptLexerToken)Token)
            {
                case JavaScriptLexerToken.Var:
                case JavaScriptLexerToken.Const:
                    bool ret = ParseVariableDeclaration(null, (JavaScriptLexerToken)Token == JavaScriptLexerToken.Const
                        ? (int)NetNodeType.Constant : block ? (int)NetNodeType.Declaration : (int)NetNodeType.Variable, ref declaration);
                    if (!SemicolonNeeded())
                        ret = false;
                    if (declaration != null)
                        declaration.Range.EndPoint = prevPosition;
                    return ret;
                default:
                    return ParseEmbeddedStatement();
            }
        }

        /// <summary>
        /// "var a = 1, b" or "const c = 2" at the keyword: a node of the node type for each name declared (under the
        /// parent given, else under the current node), its initialiser's names under it; the first node is returned.
        /// </summary>
        protected bool ParseVariableDeclaration(ISyntaxNode parent, int nodeType, ref ISyntaxNode node)
        {
            Next();
            bool ok = true;
            do
            {
                string name;
                Point at = TokenPosition;
                if (!ParseIdentifier(out name))
                {
                    AddError(TokenPosition, "Identifier expected");
                    return false;
                }
                var declared = new SyntaxNode(at, name, nodeType);
                declared.Range.EndPoint = prevPosition;
                if (parent != null)
                    parent.AddChild(declared);
                else
                    AddNode(declared);
                if (node == null)
                    node = declared;
                if (Expected(JavaScriptLexerToken.Assign))
                {
                    SyntaxTree.Push(declared);
                    try
                    {
                        ok &= ParseExpression(true);
                    }
                    finally
                    {
                        SyntaxTree.Pop();
                    }
                    declared.Range.EndPoint = prevPosition;
                }
            }
            while (Expected(JavaScriptLexerToken.Comma));
            return ok;
        }

        /// <summary>The end of a statement: a semicolon, or a line break, a closing brace or the end before the next token.</summary>
        protected bool SemicolonNeeded()
        {
            if (Expected(JavaScriptLexerToken.Semicolon))
                return true;
            var kind = (JavaScriptLexerToken)Token;
            if (kind == JavaScriptLexerToken.Eof || kind == JavaScriptLexerToken.CloseBrace || TokenPosition.Y > prevPosition.Y)
                return true;
            AddError(TokenPosition, "';' expected");
            return false;
        }

        protected bool IsIdentifierToken(int token)
        {
            return token == (int)JavaScriptLexerToken.Identifier;
        }

        /// <summary>A block, a function, a control statement or an expression statement.</summary>
        protected bool ParseEmbeddedStatement()
        {
            switch ((JavaScriptLexerToken)Token)
            {
                case JavaScriptLexerToken.Eof:
                    return false;
                case JavaScriptLexerToken.Semicolon:
                    Next();
                    return true;
                case JavaScriptLexerToken.OpenBrace:
                    return ParseBlock();
                case JavaScriptLexerToken.Function:
                    return ParseFunction();
                case JavaScriptLexerToken.Keyword:
                    string word = Current.Text;
                    Next();
                    if (word == "else" || word == "do" || word == "try" || word == "finally")
                        return ParseStatement(true);
                    if ((word == "if" || word == "while" || word == "for" || word == "with" || word == "switch" || word == "catch")
                        && (JavaScriptLexerToken)Token == JavaScriptLexerToken.OpenParen)
                    {
                        bool ok = ParseExpression(false);
                        return ParseStatement(true) && ok;
                    }
                    if (word == "case" || word == "default")
                    {
                        bool ok = word == "default" || ParseExpression(true);
                        return Expected(JavaScriptLexerToken.Colon) && ok;
                    }
                    if (word == "break" || word == "continue")
                    {
                        if (IsIdentifierToken(Token) && TokenPosition.Y == prevPosition.Y)
                            Next();
                        return SemicolonNeeded();
                    }
                    return ParseExpression(true) & SemicolonNeeded();
                default:
                    return ParseExpression(true) & SemicolonNeeded();
            }
        }

        /// <summary>A name at the current token.</summary>
        protected bool ParseIdentifier(out string name)
        {
            name = null;
            if (!IsIdentifierToken(Token))
                return false;
            name = Current.Text;
            Next();
            return true;
        }

        /// <summary>Reads the token if it is the one expected.</summary>
        protected bool Expected(JavaScriptLexerToken token)
        {
            if ((JavaScriptLexerToken)Token != token)
                return false;
            Next();
            return true;
        }

        /// <summary>Remembers where the parser is, to try a reading and go back.</summary>
        protected void SaveState()
        {
            mStates.Push(new KeyValuePair<int, int>(mIndex, SyntaxTree.Current.ChildCount));
        }

        /// <summary>Forgets the state saved last; with restore, goes back to it and drops the nodes added since.</summary>
        protected void RestoreState(bool restore)
        {
            var state = mStates.Pop();
            if (!restore)
                return;
            mIndex = state.Key;
            prevPosition = mIndex > 0 ? mTokens[mIndex - 1].End : Point.Empty;
            var children = SyntaxTree.Current.ChildList;
            while (children.Count > state.Value)
                children.RemoveAt(children.Count - 1);
        }

        /// <summary>Adds the node under the current node.</summary>
        protected void AddNode(ISyntaxNode node)
        {
            SyntaxTree.Current.AddChild(node);
        }

        private void AddError(Point position, string description)
        {
            SyntaxTree.Current.AddError(new SyntaxError(position, description));
        }

        private void Next()
        {
            if (mIndex < mTokens.Count)
            {
                prevPosition = mTokens[mIndex].End;
                mIndex++;
            }
        }

        private bool ParseBlock()
        {
            Next();
            bool ok = true;
            while ((JavaScriptLexerToken)Token != JavaScriptLexerToken.CloseBrace && (JavaScriptLexerToken)Token != JavaScriptLexerToken.Eof)
            {
                int before = mIndex;
                ok &= ParseStatement(true);
                if (mIndex == before)
                    Next();
            }
            return Expected(JavaScriptLexerToken.CloseBrace) && ok;
        }

        /// <summary>"function name(a, b) { ... }": a ScriptFunction node, its parameters and body under it.</summary>
        private bool ParseFunction()
        {
            Point start = TokenPosition;
            Next();
            string name;
            Point at = TokenPosition;
            if (!ParseIdentifier(out name))
            {
                name = string.Empty;
                at = start;
            }
            var function = new SyntaxNode(at, name, (int)NetNodeType.ScriptFunction);
            AddNode(function);
            SyntaxTree.Push(function);
            try
            {
                bool ok = Expected(JavaScriptLexerToken.OpenParen);
                while (ok && (JavaScriptLexerToken)Token != JavaScriptLexerToken.CloseParen)
                {
                    string parameter;
                    Point p = TokenPosition;
                    if (!ParseIdentifier(out parameter))
                    {
                        ok = false;
                        break;
                    }
                    var node = new SyntaxNode(p, parameter, (int)NetNodeType.Declaration);
                    node.Range.EndPoint = prevPosition;
                    AddNode(node);
                    Expected(JavaScriptLexerToken.Comma);
                }
                ok = ok && Expected(JavaScriptLexerToken.CloseParen);
                if (ok && (JavaScriptLexerToken)Token == JavaScriptLexerToken.OpenBrace)
                    ok = ParseBlock();
                else
                    AddError(TokenPosition, "Function body expected");
                function.Range.EndPoint = prevPosition;
                return ok;
            }
            finally
            {
                SyntaxTree.Pop();
            }
        }

        /// <summary>
        /// Reads an expression (or a bracketed one at an opening parenthesis when not a statement) up to its end,
        /// adding a Reference node for each name or dotted chain of names used and a node for each function in it.
        /// </summary>
        private bool ParseExpression(bool statement)
        {
            int depth = 0, conditionals = 0, first = mIndex;
            bool ok = true;
            do
            {
                var kind = (JavaScriptLexerToken)Token;
                if (kind == JavaScriptLexerToken.Eof)
                    return depth == 0 && ok;
                if (depth == 0 && statement && (kind == JavaScriptLexerToken.Semicolon || kind == JavaScriptLexerToken.CloseBrace
                    || kind == JavaScriptLexerToken.Comma || kind == JavaScriptLexerToken.CloseParen || kind == JavaScriptLexerToken.CloseBracket
                    || (kind == JavaScriptLexerToken.Colon && conditionals == 0) || (TokenPosition.Y > prevPosition.Y && mIndex > first && EndsOperand(mTokens[mIndex - 1]) && StartsOperand(Current))))
                    return ok;
                switch (kind)
                {
                    case JavaScriptLexerToken.Function:
                        ok &= ParseFunction();
                        continue;
                    case JavaScriptLexerToken.OpenParen:
                    case JavaScriptLexerToken.OpenBracket:
                    case JavaScriptLexerToken.OpenBrace:
                        depth++;
                        break;
                    case JavaScriptLexerToken.CloseParen:
                    case JavaScriptLexerToken.CloseBracket:
                    case JavaScriptLexerToken.CloseBrace:
                        depth--;
                        break;
                    case JavaScriptLexerToken.Identifier:
                        ParseReference(conditionals == 0);
                        continue;
                    case JavaScriptLexerToken.Operator:
                        if (Current.Text == "?")
                            conditionals++;
                        break;
                    case JavaScriptLexerToken.Colon:
                        if (depth == 0 && conditionals > 0)
                            conditionals--;
                        break;
                    case JavaScriptLexerToken.Var:
                    case JavaScriptLexerToken.Const:
                        ISyntaxNode declaration = null;
                        ok &= ParseVariableDeclaration(null, (int)NetNodeType.Declaration, ref declaration);
                        continue;
                }
                Next();
            }
            while (depth > 0 || statement);
            return ok;
        }

        /// <summary>A name or a chain a.b.c: one Reference node spanning it (object keys "a:" and members after "x()." are not names).</summary>
        private void ParseReference(bool keyAllowed)
        {
            bool member = mIndex > 0 && mTokens[mIndex - 1].Kind == JavaScriptLexerToken.Dot;
            Point start = TokenPosition;
            var names = new List<string> { Current.Text };
            Next();
            while ((JavaScriptLexerToken)Token == JavaScriptLexerToken.Dot && mIndex + 1 < mTokens.Count
                && mTokens[mIndex + 1].Kind == JavaScriptLexerToken.Identifier)
            {
                Next();
                names.Add(Current.Text);
                Next();
            }
            if (member || (keyAllowed && names.Count == 1 && (JavaScriptLexerToken)Token == JavaScriptLexerToken.Colon))
                return;
            var node = new SyntaxNode(start, string.Join(".", names), (int)NetNodeType.Reference);
            node.Range.EndPoint = prevPosition;
            AddNode(node);
        }

        private static bool EndsOperand(Tok t)
        {
            return t.Kind == JavaScriptLexerToken.Identifier || t.Kind == JavaScriptLexerToken.Number || t.Kind == JavaScriptLexerToken.String
                || t.Kind == JavaScriptLexerToken.CloseParen || t.Kind == JavaScriptLexerToken.CloseBracket || t.Kind == JavaScriptLexerToken.CloseBrace
                || (t.Kind == JavaScriptLexerToken.Keyword && (t.Text == "this" || t.Text == "true" || t.Text == "false" || t.Text == "null"));
        }

        private static bool StartsOperand(Tok t)
        {
            return t.Kind == JavaScriptLexerToken.Identifier || t.Kind == JavaScriptLexerToken.Keyword || t.Kind == JavaScriptLexerToken.Var
                || t.Kind == JavaScriptLexerToken.Const || t.Kind == JavaScriptLexerToken.Function;
        }

        private static void Walk(ISyntaxNode node, Action<ISyntaxNode> action)
        {
            action(node);
            foreach (var child in node.Childs)
                Walk(child, action);
        }

        private struct Tok
        {
            public JavaScriptLexerToken Kind;
            public string Text;
            public Point Start;
            public Point End;

            public static Tok EndOfText(Point at)
            {
                return new Tok { Kind = JavaScriptLexerToken.Eof, Text = string.Empty, Start = at, End = at };
            }
        }

        /// <summary>Splits the lines into tokens; comments and blanks are skipped, strings may not span lines except in templates.</summary>
        private static List<Tok> Lex(string[] lines)
        {
            var tokens = new List<Tok>();
            bool inComment = false;
            char template = '\0';
            for (int y = 0; y < lines.Length; y++)
            {
                string line = lines[y] ?? string.Empty;
                int x = 0;
                while (x < line.Length)
                {
                    if (inComment)
                    {
                        int close = line.IndexOf("*/", x, StringComparison.Ordinal);
                        if (close < 0)
                            break;
                        inComment = false;
                        x = close + 2;
                        continue;
                    }
                    if (template != '\0')
                    {
                        int close = line.IndexOf(template, x);
                        if (close < 0)
                            break;
                        template = '\0';
                        x = close + 1;
                        continue;
                    }
                    char c = line[x];
                    if (char.IsWhiteSpace(c))
                    {
                        x++;
                        continue;
                    }
                    if (c == '/' && x + 1 < line.Length && line[x + 1] == '/')
                        break;
                    if (c == '/' && x + 1 < line.Length && line[x + 1] == '*')
                    {
                        inComment = true;
                        x += 2;
                        continue;
                    }
                    int start = x;
                    JavaScriptLexerToken kind;
                    if (char.IsLetter(c) || c == '_' || c == '$')
                    {
                        while (x < line.Length && (char.IsLetterOrDigit(line[x]) || line[x] == '_' || line[x] == '$'))
                            x++;
                        string word = line.Substring(start, x - start);
                        kind = word == "var" || word == "let" ? JavaScriptLexerToken.Var
                            : word == "const" ? JavaScriptLexerToken.Const
                            : word == "function" ? JavaScriptLexerToken.Function
                            : Keywords.Contains(word) ? JavaScriptLexerToken.Keyword
                            : JavaScriptLexerToken.Identifier;
                    }
                    else if (char.IsDigit(c))
                    {
                        while (x < line.Length && (char.IsLetterOrDigit(line[x]) || line[x] == '.'))
                            x++;
                        kind = JavaScriptLexerToken.Number;
                    }
                    else if (c == '"' || c == '\'' || c == '`')
                    {
                        x++;
                        while (x < line.Length && line[x] != c)
                            x += line[x] == '\\' ? 2 : 1;
                        if (x >= line.Length && c == '`')
                            template = c;
                        x = Math.Min(x + 1, line.Length);
                        kind = JavaScriptLexerToken.String;
                    }
                    else
                    {
                        x++;
                        kind = c == ':' ? JavaScriptLexerToken.Colon
                            : c == ';' ? JavaScriptLexerToken.Semicolon
                            : c == ',' ? JavaScriptLexerToken.Comma
                            : c == '.' ? JavaScriptLexerToken.Dot
                            : c == '(' ? JavaScriptLexerToken.OpenParen
                            : c == ')' ? JavaScriptLexerToken.CloseParen
                            : c == '{' ? JavaScriptLexerToken.OpenBrace
                            : c == '}' ? JavaScriptLexerToken.CloseBrace
                            : c == '[' ? JavaScriptLexerToken.OpenBracket
                            : c == ']' ? JavaScriptLexerToken.CloseBracket
                            : c == '=' && (x >= line.Length || (line[x] != '=' && line[x] != '>')) ? JavaScriptLexerToken.Assign
                            : JavaScriptLexerToken.Operator;
                        if (kind == JavaScriptLexerToken.Operator || (c == '=' && kind != JavaScriptLexerToken.Assign))
                            while (x < line.Length && "=<>!&|+-*/%^?".IndexOf(line[x]) >= 0 && "=<>!&|+-*/%^?".IndexOf(c) >= 0)
                                x++;
                    }
                    tokens.Add(new Tok { Kind = kind, Text = line.Substring(start, x - start), Start = new Point(start, y), End = new Point(x, y) });
                }
            }
            return tokens;
        }
    }
}

namespace QWhale.Syntax.CodeCompletion
{
    /// <summary>Looks up the declarations of a parsed text.</summary>
    public interface ICodeCompletionRepository
    {
        object FindDeclaration(string name, ISyntaxNode node, Point position);
    }

    /// <summary>Finds where a name used in a parsed JavaScript text is declared.</summary>
    public class JavaScriptRepository : ICodeCompletionRepository
    {
        private readonly SyntaxTree mTree;

        public JavaScriptRepository(bool caseSensitive, SyntaxTree tree)
        {
            CaseSensitive = caseSensitive;
            mTree = tree;
        }

        public bool CaseSensitive { get; }

        /// <summary>
        /// The declaration (function, var, const or parameter) of the name that is visible from the position: the one
        /// in the innermost function holding the position, declared before it where several are; null if none.
        /// </summary>
        public object FindDeclaration(string name, ISyntaxNode node, Point position)
        {
            var comparison = CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            ISyntaxNode best = null;
            int bestLevel = -1;
            Visit(mTree.Root, n =>
            {
                var type = (NetNodeType)n.NodeType;
                if ((type != NetNodeType.ScriptFunction && type != NetNodeType.Variable && type != NetNodeType.Constant && type != NetNodeType.Declaration)
                    || !string.Equals(n.Name, name, comparison))
                    return;
                ISyntaxNode scope = n.Parent;
                while (scope != null && scope.Parent != null && (NetNodeType)scope.NodeType != NetNodeType.ScriptFunction)
                    scope = scope.Parent;
                if (scope != null && scope.Parent != null && !QWhale.Common.Range.Contains(scope.Range, position))
                    return;
                int level = scope == null ? 0 : scope.Level;
                if (level > bestLevel || (level == bestLevel && QWhale.Common.Range.Compare(n.Range.StartPoint, position) <= 0))
                {
                    best = n;
                    bestLevel = level;
                }
            });
            return best;
        }

        private static void Visit(ISyntaxNode node, Action<ISyntaxNode> action)
        {
            action(node);
            foreach (var child in node.Childs)
                Visit(child, action);
        }
    }
}
