/*
 * Adds code completion to the JavaScript parser for the editor: CodeCompletion sorts each request
 * and either lists members from the completion engine at the cursor or shows parameter info for
 * the call around the cursor. Call detection flattens the whole document into one string and walks
 * backwards over separator characters to count commas and find the opening bracket. It then splits
 * the dotted name before that bracket into qualifier and method name. Overloads come from asking
 * the engine again with the qualifier appended and parsing each signature string. The engine is
 * assigned from outside and is disposed with the parser.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.Internal;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;
using CodeCompletionImages = Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.Helpers.CodeCompletionImages;
using ScriptUtilities = Cognex.Designer.Scripting.ScriptUtilities;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion
{
    internal class ExtendedJavaScriptParserWithCodeCompletion : ExtendedJavaScriptParser
    {
        /// <summary>
        /// Builds the separator set once per type: every character from '\0' up to but excluding
        /// char.MaxValue that is not a letter, digit, '$' or '_'. This makes '.', '(', ',' and
        /// whitespace all separators.
        /// </summary>
        static ExtendedJavaScriptParserWithCodeCompletion()
        {
            List<char> separators = new List<char>();

            for (char c = '\0'; c < char.MaxValue; c++)
            {
                if (char.IsLetter(c) || char.IsNumber(c) || c == '$' || c == '_')
                {
                    continue;
                }

                separators.Add(c);
            }

            TokenSeparators = separators.ToArray();
        }

        internal static char[] TokenSeparators { get; private set; }

        /// <summary>
        /// Stays null until assigned; while it is null every request ends as
        /// CodeCompletionType.None, and Dispose releases whatever engine is set here.
        /// </summary>
        private IJavaScriptCompletionEngine mCodeCompletionEngine;

        public IJavaScriptCompletionEngine CodeCompletionEngine
        {
            get => mCodeCompletionEngine;
            set => mCodeCompletionEngine = value;
        }

        public override bool SupportsThread => false;

        public override void CodeCompletion(string text, StringItemInfo[] textData, Point position, CodeCompletionArgs e)
        {
            CodeCompletionContext context = GetCodeCompletionContext(text, position, e);

            // Stays null for the None and comment types, so NeedShow below turns off the popup for
            // them.
            ListMembers provider = null;

            CodeCompletionType completionType = context.CompletionType;

            if (completionType == CodeCompletionType.Local)
            {
                provider = new ListMembers
                           {
                               Images = CodeCompletionImages.Icons
                           };

                provider.AddRange(context.CompletionList.Completions.Select(item => new JavaScriptCompletionItem(item)));

                e.ToolTip = false;

                // point in middle of token, changing beginning of word
                Point endPos;

                if (position.X > 0)
                {
                    endPos = new Point(GetLastIndexOfAny(Lines[position.Y], TokenSeparators, position.X) + 1, position.Y);
                }
                else
                {
                    endPos = position;
                }

                e.StartPosition   = endPos;
                e.EndPosition     = position;
                e.DisplayPosition = endPos;
            }
            else if (completionType == CodeCompletionType.Member)
            {
                // Shows parameter names only. The engine signatures carry no descriptions, and
                // return types are parsed but hidden.
                provider = new ParameterInfo
                           {
                               ShowParams     = true,
                               ShowQualifiers = false,
                               ShowResults    = false,
                               ShowDescriptions = false
                           };

                context.CreateOverLoadMembers(provider);

                e.ToolTip = true;
            }

            e.Provider = provider;
            e.NeedShow = provider != null;
        }

        public override string GetSingleLineComment()
        {
            return "//";
        }

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first; the engine is released only on an explicit dispose and
            // when one is set.
            base.Dispose(disposing);

            if (!disposing || CodeCompletionEngine == null)
            {
                return;
            }

            CodeCompletionEngine.Dispose();
        }

        private static string GetTextFromLines(string[] lines, Point pos)
        {
            int offset;

            return GetTextFromLines(lines, pos, out offset);
        }

        /// <summary>
        /// Joins every line with a trailing newline, including the last line, and turns pos into an
        /// offset in the joined text. The lengths plus newline of the lines above pos.Y are summed,
        /// then pos.X is added. A null or empty array gives an empty string and offset 0, while a
        /// null line throws.
        /// </summary>
        private static string GetTextFromLines(string[] lines, Point pos, out int newXPostion)
        {
            newXPostion = 0;

            if (lines == null)
            {
                return string.Empty;
            }

            if (lines.Length == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();

            int cnt = 0;

            foreach (string line in lines)
            {
                if (line == null)
                {
                    throw new ArgumentException("Invalid lines input. One of the items is null.");
                }

                sb.AppendLine(line);

                if (pos.Y > cnt)
                {
                    newXPostion += line.Length + Environment.NewLine.Length;
                }

                cnt++;
            }

            newXPostion += pos.X;

            return sb.ToString();
        }

        private int GetLastIndexOfAny(string text, char[] data, int x)
        {
            char? item;

            return GetLastIndexOfAny(text, data, x, out item);
        }

        /// <summary>
        /// Searches only the characters before x, so a separator at x itself is never found.
        /// Returns -1 and a null item when x &lt; 1 or nothing matches, otherwise the index and the
        /// character found there.
        /// </summary>
        private int GetLastIndexOfAny(string text, char[] data, int x, out char? item)
        {
            if (x < 1)
            {
                item = null;

                return -1;
            }

            int index = text.LastIndexOfAny(data, x - 1);

            if (index == -1)
            {
                item = null;

                return index;
            }

            item = text[index];

            return index;
        }

        /// <summary>
        /// Returns the nearest non-whitespace character before position, scanning down to index 1,
        /// or null if only whitespace lies between.
        /// </summary>
        private char? FindSeparator(string text, int position)
        {
            for (int i = position - 1; i > 0; i--)
            {
                char c = text[i];

                if (char.IsWhiteSpace(c))
                {
                    continue;
                }

                return c;
            }

            return null;
        }

        /// <summary>
        /// index becomes the zero-based argument being typed. Example "foo(a,b," with the cursor at
        /// the end: ',' at 7 gives 1, ',' at 5 gives 2, then '(' at 3 ends the walk with index 2.
        /// Any other separator, such as a space after a comma, stops the walk.
        /// </summary>
        private bool GetCompletionContext(Point position, out string qualifier, out string methodName, out int index)
        {
            qualifier  = null;
            methodName = null;
            index      = -1;

            string text = GetTextFromLines(Lines, position, out int valueX);
            int x       = GetLastIndexOfAny(text, TokenSeparators, valueX, out char? item);

            if (item == '(')
            {
                index = 0;

                return FoundDotOrBracket(text, x, out methodName, out qualifier);
            }

            if (item != ',')
            {
                return false;
            }

            index = 1;
            x     = GetLastIndexOfAny(text, TokenSeparators, x, out item);

            while (item == ',')
            {
                index++;
                x = GetLastIndexOfAny(text, TokenSeparators, x, out item);
            }

            // When the commas are not preceded by '(', the method still returns true, but
            // methodName and qualifier stay null.
            if (item != '(')
            {
                return true;
            }

            return FoundDotOrBracket(text, x, out methodName, out qualifier);
        }

        /// <summary>
        /// x is the bracket index. If the nearest non-blank character before it is itself a
        /// separator, as in "= (" or "((", the bracket does not follow a name and false is
        /// returned. Example "a.b.foo(" with x=7: offset finds '.' at 3, and start finds -1 because
        /// dots are excluded, so qualifier is "a.b" and methodName is "foo".
        /// </summary>
        private bool FoundDotOrBracket(string text, int x, out string methodName, out string qualifier)
        {
            qualifier  = null;
            methodName = null;

            char? item = FindSeparator(text, x);

            if (item.HasValue && TokenSeparators.Contains(item.Value))
            {
                return false;
            }

            int start  = GetLastIndexOfAny(text, TokenSeparators.Except(new[] { '.' }).ToArray(), x);
            int offset = GetLastIndexOfAny(text, TokenSeparators, x);

            if (start != offset)
            {
                qualifier = text.Substring(start + 1, offset - start - 1);
            }

            methodName = text.Substring(offset + 1, x - offset - 1);

            return true;
        }

        private CodeCompletionContext GetGlobalCodeCompletion(Point position)
        {
            if (GetCompletionContext(position, out string qualifier, out string methodName, out int paramCount) == false)
            {
                return new CodeCompletionContext(CodeCompletionType.None);
            }

            // Appends "qualifier." on a new line after the document and requests completions at
            // row 0 with column equal to the full length. Only exact-name matches whose MemberType
            // contains '(' are kept as call signatures.
            string subStringLeft  = GetTextFromLines(Lines, position);
            string subStringRight = qualifier != null ? qualifier + "." : string.Empty;

            subStringLeft += $"{Environment.NewLine}{subStringRight}";

            List<CodeCompletionItem> overloadList = CodeCompletionEngine.Request(subStringLeft, 0, subStringLeft.Length).Completions.Where(c => c.Name == methodName && c.MemberType != null && c.MemberType.Contains('(')).ToList();

            if (!overloadList.Any())
            {
                return new CodeCompletionContext(CodeCompletionType.None);
            }

            CodeCompletionContext overloadContext = new CodeCompletionContext(CodeCompletionType.Member)
                                                    {
                                                        MethodFullName = methodName,
                                                        ParameterIndex = paramCount,
                                                        Overloads      = overloadList.Select(ToOverload).ToList()
                                                    };

            return overloadContext;
        }

        private CodeCompletionContext GetLocalCompletion(Point position)
        {
            // Uses the real cursor row and column, unlike the overload query, so the engine
            // completes the word being typed.
            CodeCompletionResult result = CodeCompletionEngine.Request(
                                                                       ScriptUtilities.LinesToText(Lines),
                                                                       position.Y,
                                                                       position.X);

            if (result.Completions.Any() == false)
            {
                return new CodeCompletionContext(CodeCompletionType.None);
            }

            CodeCompletionContext resultContext = new CodeCompletionContext(CodeCompletionType.Local);

            resultContext.CompletionList = result;

            return resultContext;
        }

        private CodeCompletionContext GetCodeCompletionContext(string text, Point position, CodeCompletionArgs e)
        {
            CodeCompletionType completionType = GetCompletionType(e);

            if (completionType == CodeCompletionType.SingleLineComment
                || completionType == CodeCompletionType.MultiLineComment)
            {
                return new CodeCompletionContext(completionType);
            }

            ISyntaxNode node;

            // Both branches work on copies of position, so any position adjusted by the parser is
            // dropped and the original cursor is used below.
            if (e.NeedReparse)
            {
                Point reparsePosition = position;

                ReparseBlock(ref reparsePosition, text, out node, completionType);
            }
            else
            {
                Point newPosition = position;

                node = GetNodeForCodeCompletion(ref newPosition);
            }

            if (CodeCompletionEngine == null || node == null)
            {
                return new CodeCompletionContext(CodeCompletionType.None);
            }

            if (completionType == CodeCompletionType.Member)
            {
                return GetGlobalCodeCompletion(position);
            }

            // A comma typed inside a member expression, such as an argument list of obj.method,
            // also gets parameter info instead of a member list.
            if (e.KeyChar == ',' && node.Parent != null &&
                node.Parent.Name == "MemberExpression")
            {
                return GetGlobalCodeCompletion(position);
            }

            return GetLocalCompletion(position);
        }

        /// <summary>
        /// Expects a MemberType like "(x: number, y) =&gt; string". The parameters lie between the
        /// first '(' and the last ')', and the return type is the trimmed text after "=&gt;", or
        /// "&lt;void&gt;" when there is no arrow. A blank parameter list adds no parameters.
        /// </summary>
        private MethodOverload ToOverload(CodeCompletionItem item)
        {
            int startParameterIndex = item.MemberType.IndexOf('(');
            int endParameterIndex = item.MemberType.LastIndexOf(')');
            string parameters = item.MemberType.Substring(startParameterIndex + 1, endParameterIndex - startParameterIndex - 1);

            MethodOverload result = new MethodOverload();

            int index = item.MemberType.IndexOf("=>", StringComparison.Ordinal);
            result.ReturnType = (index >= 0 ? item.MemberType.Substring(index + 2).Trim() : "<void>");
            if (!string.IsNullOrWhiteSpace(parameters))
            {
                string[] items = parameters.Split(',');

                result.Parameters.AddRange(items.Select(ToParameter));
            }

            return result;
        }

        /// <summary>
        /// "x: number" gives Name "x" and DataType "number". A piece without a colon, such as " y",
        /// uses the trimmed text for both. Pieces after a second colon are ignored.
        /// </summary>
        private ParameterMember ToParameter(string args)
        {
            var items = args.Split(':');

            if (items.Length == 0)
            {
                return new ParameterMember() { DataType = string.Empty, Name = string.Empty };
            }

            if (items.Length == 1)
            {
                ParameterMember result = new ParameterMember();
                result.DataType = items[0].Trim();
                result.Name = items[0].Trim();
                return result;
            }
            else
            {
                ParameterMember result = new ParameterMember();
                result.DataType = items[1].Trim();
                result.Name = items[0].Trim();
                return result;
            }
        }
    }
}
