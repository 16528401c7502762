/*
 * Turns a caret position into either a word-completion list or a parameter-info tooltip for the
 * QWhale syntax framework, with an IJavaScriptCompletionEngine supplying the candidates.
 * CodeCompletion asks GetModifiedCompletionContext for a context. That method reparses or looks up
 * the syntax node under the caret, then chooses word completion or argument completion. Argument
 * completion walks back from the caret over separators to find the enclosing call and the argument
 * index, queries the engine, and parses each matching signature string into a MethodOverload. The
 * static TokenSeparators table marks where identifiers end, both for the word start position and
 * for the backward walk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;
using CodeCompletionImages = Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.Helpers.CodeCompletionImages;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion
{
    /// <summary>
    /// Parser for ECMA Script 6th Edition Code Completion and Syntax Highlighting
    /// </summary>
    internal partial class ExtendedJavaScriptParserWithCodeCompletion : Designer.Scripting.JavaScript.Internal.ExtendedJavaScriptParser
    {
        /// <summary>
        /// Optional; every path that reaches the engine first passes the null check in
        /// GetModifiedCompletionContext, and Dispose disposes whatever engine was assigned, so the
        /// parser takes over its disposal.
        /// </summary>
        private IJavaScriptCompletionEngine codeCompletionEngine;

        /// <summary>
        /// Fills TokenSeparators with every char value below char.MaxValue that is not a letter, a
        /// number, '_' or '$'; this runs once, before the type is first used.
        /// </summary>
        static ExtendedJavaScriptParserWithCodeCompletion()
        {
            var separators = new List<char>();

            for (var c = char.MinValue; c < char.MaxValue; c++)
            {
                if (char.IsLetter(c))
                {
                    continue;
                }

                if (char.IsNumber(c))
                {
                    continue;
                }

                if (c == '_')
                {
                    continue;
                }

                if (c == '$')
                {
                    continue;
                }

                separators.Add(c);
            }
            // Only this constructor sets the table, because the setter is private.
            TokenSeparators = separators.ToArray();
        }

        /// <summary>
        /// Gets the code completion engine.
        /// </summary>
        /// <value>The code completion engine.</value>
        public IJavaScriptCompletionEngine CodeCompletionEngine
        {
            get { return codeCompletionEngine; }
            set { codeCompletionEngine = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="JavaScriptParser"/> supports threading.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance supports threading; otherwise, <c>false</c>.
        /// </value>
        public override bool SupportsThread
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the token separators.
        /// </summary>
        /// <value>The token separators.</value>
        internal static char[] TokenSeparators { get; private set; }

        /// <summary>
        /// This method will be invoked if Thread-Synchronization is disabled.<br></br>
        /// It allows code completion - if code completion returns true
        /// </summary>
        /// <param name="text">whole text of the document</param>
        /// <param name="textData">Array of StringItemInfo Objects with the Strings of the document splitted</param>
        /// <param name="position">position in the document where the code completion should be made</param>
        /// <param name="e">CodeCompletionArgs</param>
        public override void CodeCompletion(string text, StringItemInfo[] textData, Point position, CodeCompletionArgs e)
        {
            // The context decides which branch below runs; any other type, such as None,
            // CodeSnippets or QuickInfo, leaves provider null, so NeedShow ends up false and
            // nothing is shown.
            var ctx = GetModifiedCompletionContext(text, position, e);

            ListMembers provider = null;

            if (ctx.CompletionType == CodeCompletionType.CompleteWord)
            {
                provider = new ListMembers { Images = CodeCompletionImages.Icons };

                provider.AddRange(ctx.CompletionList.Completions.Select(item => new JavaScriptCompletionItem(item)));

                e.ToolTip = false;

                Point startPosition;

                // At column 0 nothing lies to the left on this line, so the replaced range is
                // empty and starts at the caret.
                if (position.X <= 0)
                {
                    startPosition = position;
                }
                else
                {
                    // The word start is one past the position GetCharacterBeforeCaret reports for
                    // the caret's line, so the chosen item replaces the characters between that
                    // separator and the caret.
                    startPosition = new Point(GetCharacterBeforeCaret(this.Lines[position.Y], TokenSeparators, position.X) + 1, position.Y);
                }

                e.StartPosition = startPosition;
                e.EndPosition = position;
                e.DisplayPosition = startPosition;
            }
            else if (ctx.CompletionType == CodeCompletionType.ParameterInfo)
            {
                var trigger = new ParameterInfo();
                // Only the parameter list is shown; qualifiers, return types and descriptions are
                // switched off.
                trigger.ShowParams = true;
                trigger.ShowQualifiers = false;
                trigger.ShowResults = false;
                trigger.ShowDescriptions = false;
                provider = trigger;

                // Fills the provider from the overloads and parameter index that
                // GetCompletionContextIfActive stored in the context.
                ctx.CreateOverLoadMembers(provider);

                e.ToolTip = true;
            }

            e.Provider = provider;
            e.NeedShow = provider != null;
        }

        /// <summary>
        /// Gets the single line comment.
        /// </summary>
        /// <returns>The single line comment.</returns>
        public override string GetSingleLineComment()
        {
            return "//";
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Object" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The base is disposed first, then the engine, and the engine only when disposing is
            // true.
            base.Dispose(disposing);

            if (disposing)
            {
                if (CodeCompletionEngine != null)
                    CodeCompletionEngine.Dispose();
            }
        }

        private string GetRawPartialCode(string[] textData, Point caretPosition)
        {
            int charsTolook;
            return GetRawPartialCode(textData, caretPosition, out charsTolook);
        }

        private string GetRawPartialCode(string[] textData, Point caretPosition, out int charsTolook)
        {
            charsTolook = 0;

            // A null or empty array yields an empty string with offset 0.
            if (textData == null)
                return string.Empty;

            if (textData.Length == 0)
                return string.Empty;

            var partialCode = new StringBuilder();
            var lastLine = 0;

            foreach (var currentString in textData)
            {
                if (currentString == null)
                {
                    // A single null line aborts the whole request with an ArgumentException
                    // instead of being skipped.
                    throw new System.ArgumentException(@"string array containes a null element");
                }

                partialCode.AppendLine(currentString);

                // Only lines above the caret row count toward the offset; later lines are appended
                // but add nothing to it.
                if (caretPosition.Y > lastLine)
                {
                    charsTolook = charsTolook + (currentString.Length + Environment.NewLine.Length);
                }

                lastLine++;
            }

            charsTolook = charsTolook + caretPosition.X;

            return partialCode.ToString();
        }

        private int GetCharacterBeforeCaret(string codePart, char[] tokenSeparators, int startingPoint)
        {
            char? tmpChar;
            return GetCharacterBeforeCaret(codePart, tokenSeparators, startingPoint, out tmpChar);
        }

        /// <summary>
        /// Walks backward from the character just before startingPoint and returns the first
        /// non-whitespace character it meets, or null if the scan finds none.
        /// </summary>
        private char? GetLastNonWhitespace(string codePart, int startingPoint)
        {
            for (int i = startingPoint - 1; i > 0; i--)
            {
                var cr2 = codePart[i];

                if (!char.IsWhiteSpace(cr2))
                {
                    return cr2;
                }
            }
            return null;
        }

        /// <summary>
        /// Decides whether the caret sits inside a call's arguments: it returns false unless the
        /// nearest separator before the caret is '(' or ','. bracketlevel becomes the zero-based
        /// argument index: 0 right after '(', and one more for each comma met on the way back. For
        /// example, if the separators met going back are ',', ',' and then '(', as in foo(a,b, the
        /// index is 2.
        /// </summary>
        private bool GetArgumentsStart(Point position, out string codePart, out string methodName, out int bracketlevel)
        {
            codePart = null;
            methodName = null;
            bracketlevel = -1;

            // The offset lets the backward walk start at the caret's place inside the joined text.
            var partial = GetRawPartialCode(this.Lines, position, out var charsTolook);

            char? cr;
            var characterBeforeCaret = GetCharacterBeforeCaret(partial, TokenSeparators, charsTolook, out cr);

            if (cr == '(')
            {
                bracketlevel = 0;
                return DoFirstSimpleMethodNameCheck(partial, characterBeforeCaret, out methodName, out codePart);
            }

            if (cr != ',')
            {
                return false;
            }

            bracketlevel = 1;

            //Move one character further which is the Token-Separator
            characterBeforeCaret = GetCharacterBeforeCaret(partial, TokenSeparators, characterBeforeCaret, out cr);

            // Each further comma moves the index one argument to the right; the loop stops at the
            // first separator that is not a comma.
            while (cr == ',')
            {
                bracketlevel++;

                characterBeforeCaret = GetCharacterBeforeCaret(partial, TokenSeparators, characterBeforeCaret, out cr);
            }

            if (cr == '(')
            {
                return DoFirstSimpleMethodNameCheck(partial, characterBeforeCaret, out methodName, out codePart);
            }

            // Ending on a separator other than '(' still returns true, but methodName and codePart
            // stay null because only the '(' case fills them.
            return true;
        }

        /// <summary>
        /// Gets the completion context for the arguments of a method call.
        /// </summary>
        /// <param name="caretposition">The caretposition.</param>
        /// <returns>Returns a context of type <see cref="CodeCompletionType.ParameterInfo"/> if overloads of the called method are found, otherwise: <see cref="CodeCompletionType.None"/>.</returns>
        private CodeCompletionContext GetCompletionContextIfActive(Point caretposition)
        {
            string codePart;
            string fqMethodName;
            int rOuterLevel;
            if (!GetArgumentsStart(caretposition, out codePart, out fqMethodName, out rOuterLevel))
            {
                return new CodeCompletionContext(CodeCompletionType.None);
            }

            // The engine is queried with the full text plus, on a new line, codePart (or nothing
            // when it is null), passing 0 and the composed text's length as the position
            // arguments.
            var wholePartialCode = GetRawPartialCode(this.Lines, caretposition);
            var methodCall = codePart != null ? codePart + "" : string.Empty;
            wholePartialCode = wholePartialCode + Environment.NewLine + methodCall;

            // Only items named exactly like the method and whose MemberType contains '(' are kept,
            // so every kept item has a signature that ParseMethodOverload can split.
            var completions = CodeCompletionEngine.Request(wholePartialCode, 0, wholePartialCode.Length).Completions.Where(item => item.Name == fqMethodName && item.MemberType != null && item.MemberType.Contains("(")).ToList();

            if (!completions.Any())
                return new CodeCompletionContext(CodeCompletionType.None);

            return new CodeCompletionContext(CodeCompletionType.ParameterInfo)
            {
                MethodFullName = fqMethodName,
                ParameterIndex = rOuterLevel,
                Overloads = completions.Select(item => ParseMethodOverload(item)).ToList()
            };
        }

        private CodeCompletionContext GetCompletionContext(Point caretPosition)
        {
            CodeCompletionResult completionResult;

            // The whole document text is sent with the caret row and column, unlike the argument
            // path, which sends a composed text.
            completionResult = this.CodeCompletionEngine.Request(ScriptUtilities.LinesToText(this.Lines), caretPosition.Y, caretPosition.X);

            if (!completionResult.Completions.Any())
                return new CodeCompletionContext(CodeCompletionType.None);

            return new CodeCompletionContext(CodeCompletionType.CompleteWord)
            {
                CompletionList = completionResult
            };
        }

        private CodeCompletionContext GetModifiedCompletionContext(string text, Point caretPosition, CodeCompletionArgs e)
        {
            // Snippets and quick info return at once, before any reparse or engine check.
            var completionType = this.GetCompletionType(e);


            ISyntaxNode nodeUnderCaret;

            if (completionType == CodeCompletionType.CodeSnippets)
            {
                return new CodeCompletionContext(completionType);
            }

            if (completionType == CodeCompletionType.QuickInfo)
            {
                return new CodeCompletionContext(completionType);
            }

            // A copy, because ReparseBlock and GetNodeForCodeCompletion take it by ref; the
            // caretPosition passed on later keeps its original value.
            Point lastPart = new Point(caretPosition.X, caretPosition.Y);

            // Both paths run before the engine null check, so reparsing still happens when no
            // engine is set.
            if (e.NeedReparse)
            {
                this.ReparseBlock(ref lastPart, text, out nodeUnderCaret, completionType);
            }
            else
            {
                nodeUnderCaret = this.GetNodeForCodeCompletion(ref lastPart);
            }

            if (this.CodeCompletionEngine == null)
            {
                return new CodeCompletionContext(CodeCompletionType.None);
            }

            if (nodeUnderCaret == null)
            {
                return new CodeCompletionContext(CodeCompletionType.None);
            }

            if (completionType == CodeCompletionType.ParameterInfo)
            {
                return this.GetCompletionContextIfActive(caretPosition);
            }

            // A typed comma also opens argument completion when the node under the caret has a
            // parent named ADD_EVENT_HANDLERMETHOD_NAME, even though the requested type was not
            // ParameterInfo.
            if (e.KeyChar == ',' && nodeUnderCaret.Parent != null && nodeUnderCaret.Parent.Name == ADD_EVENT_HANDLERMETHOD_NAME)
            {
                return this.GetCompletionContextIfActive(caretPosition);
            }

            return this.GetCompletionContext(caretPosition);
        }

        /// <summary>
        /// Splits the signature held in MemberType. The text between the first '(' and the last ')'
        /// is the argument list. The return type is the trimmed text starting two characters after
        /// the first occurrence of DefaultPrefix, or "undefined" when DefaultPrefix does not occur.
        /// Callers only pass items whose MemberType contains '('.
        /// </summary>
        private MethodOverload ParseMethodOverload(CodeCompletionItem item)
        {
            var openIndex = item.MemberType.IndexOf('(');
            var closingIndex = item.MemberType.LastIndexOf(')');
            var arguments = item.MemberType.Substring(openIndex + 1, closingIndex - openIndex - 1);

            var overload = new MethodOverload();

            int returnTypeIndex = item.MemberType.IndexOf(DefaultPrefix, StringComparison.Ordinal);
            overload.ReturnType = returnTypeIndex >= 0 ? item.MemberType.Substring(returnTypeIndex + 2).Trim() : "undefined";

            // An empty or blank argument list gives an overload with no parameters.
            if (string.IsNullOrWhiteSpace(arguments))
            {
                return overload;
            }

            // Each comma-separated piece becomes one parameter, kept in signature order.
            var parameters = arguments.Split(',');

            overload.Parameters.AddRange(parameters.Select(this.ParseMethodArgument));

            return overload;
        }

        /// <summary>
        /// With one part, as in "x", the trimmed text becomes both Name and DataType. With two or
        /// more, as in " x : number", Name is "x" and DataType is "number", and any parts after the
        /// second are ignored.
        /// </summary>
        private ParameterMember ParseMethodArgument(string name)
        {
            var parts = name.Split(':');

            if (parts.Length < 1)
            {
                var lastChanceParameter = new ParameterMember { DataType = string.Empty };
                lastChanceParameter.Name = string.Empty;

                return lastChanceParameter;
            }
            else if (parts.Length == 1)
            {
                var parameter = new ParameterMember();
                parameter.DataType = parts[0].Trim();
                parameter.Name = parts[0].Trim();

                return parameter;
            }

            var m = new ParameterMember();
            m.DataType = parts[1].Trim();
            m.Name = parts[0].Trim();

            return m;
        }
    }
}
