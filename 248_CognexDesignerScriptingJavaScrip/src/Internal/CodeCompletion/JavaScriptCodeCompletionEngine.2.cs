/*
 * Provides JavaScript code completion by running script-based analysis inside one embedded V8
 * engine and then filtering its answer. The constructor loads a fixed series of script resources
 * once and registers host bindings. Each Request passes the project's descriptors to a script
 * factory, calls the function it returns with the cursor position and source text, and
 * deserializes the JSON string it gets back. The static helpers turn the line and column into a
 * text offset and check whether the cursor follows a '$'; if it does, in-script completions are
 * dropped.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Microsoft.ClearScript;
using Microsoft.ClearScript.V8;
using Newtonsoft.Json;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion
{
    /// <summary>
    /// With Shared, the composition container hands out one instance, so the script loading in the
    /// constructor runs once per container.
    /// </summary>
    [Shared]
    [Export(typeof(IJavaScriptCompletionEngine))]
    internal class JavaScriptCodeCompletionEngine : IJavaScriptCompletionEngine, IDisposable
    {
        /// <summary>
        /// Shape of the script function returned per request; exposed to scripts as the host type
        /// ClrObject so the returned function can be cast to it.
        /// </summary>
        private delegate object DoneFn(int lineNumber, int charNumber, string text);

        private readonly IJavaScriptProjectService _projectService;

        /// <summary>
        /// Owned by this instance and released in Dispose.
        /// </summary>
        private readonly V8ScriptEngine _v8ScriptEngine = new V8ScriptEngine();
        /// <summary>
        /// Replaced on every Request, so it holds only the function from the latest call.
        /// </summary>
        private DoneFn _requestCompletion;
        /// <summary>
        /// Built in the static constructor.
        /// </summary>
        private static readonly char[] TokenSeparators;

        [ImportingConstructor]
        public JavaScriptCodeCompletionEngine(IJavaScriptProjectService projectService)
        {
            _projectService = projectService;


            // load acorn -> js parser
            _v8ScriptEngine.Evaluate(Properties.Resources.acorn);

            _v8ScriptEngine.Evaluate(Properties.Resources.acorn_loose);

            _v8ScriptEngine.Evaluate(Properties.Resources.walk);

            _v8ScriptEngine.Evaluate(Properties.Resources.signal);

            //// load code completion local service
            _v8ScriptEngine.Evaluate(Properties.Resources.tern);

            _v8ScriptEngine.Evaluate(Properties.Resources.def);

            // load comment handling
            _v8ScriptEngine.Evaluate(Properties.Resources.comment);

            // load ecma infer
            _v8ScriptEngine.Evaluate(Properties.Resources.infer);


            _v8ScriptEngine.Evaluate(Properties.Resources.plugin_doc_comment);

            _v8ScriptEngine.Evaluate(Properties.Resources.CodeCompletion);
            // These bindings are registered before CreateQuery is evaluated, so the names "host"
            // and "ClrObject" already exist while that script runs.
            _v8ScriptEngine.AddHostObject("host", new HostFunctions());
            _v8ScriptEngine.AddHostType("ClrObject", typeof(DoneFn));

            _v8ScriptEngine.Evaluate(Properties.Resources.CreateQuery);


        }

        public CodeCompletionResult Request(string text, int lineNumber, int charNumber)
        {
            string[] allDescriptors = _projectService.GetAllDescriptors();
            try
            {
                // Arguments go in the order lineNumber, charNumber, text, matching DoneFn.
                _requestCompletion = (DoneFn) _v8ScriptEngine.Script.CreateDoneTaskFunctionPromise(allDescriptors);
                object evaluate = _requestCompletion(lineNumber, charNumber, text);
                // An Undefined result means the script produced nothing; it is reported as an
                // empty result rather than passed to the JSON parser.
                if (evaluate is Undefined)
                {
                    return CodeCompletionResult.Empty;
                }

                var result = JsonConvert.DeserializeObject<CodeCompletionResult>((string) evaluate);

                FilterResult(result, text, lineNumber, charNumber);
                return result;
            }
            catch
            {
                return CodeCompletionResult.Empty;
            }
        }

        public void Dispose()
        {
            _v8ScriptEngine.Dispose();
        }

        private static void FilterResult(CodeCompletionResult result, string text, int lineNumber, int charNumber)
        {
            if (IsColonVariableScope(text, lineNumber, charNumber))
            {
                result.Completions = result.Completions
                    .Where(m => !m.IsInScript)
                    .ToList();
            }
        }

        private static bool IsColonVariableScope(string text, int lineNumber, int charNumber)
        {
            int num = GetLineColonVariableScript(text, lineNumber, charNumber);
            // An offset of 0 covers both the very start of the text and a line number beyond the
            // last newline.
            if (num == 0)
            {
                return false;
            }
            // The scan runs backward from just before the cursor. Because '.' is not a separator,
            // in "$a.b" with the cursor at offset 4 it passes 'b', '.' and 'a' and stops on the
            // '$' at index 0, provided letters are not separators.
            int num2 = text.LastIndexOfAny(TokenSeparators, num - 1);
            if (num2 == -1)
            {
                return false;
            }
            return text[num2] == '$';
        }

        private static int GetLineColonVariableScript(string text, int lineNumber, int charNumber)
        {
            int lineStart = 0;
            // Lines are zero-based; line n starts right after the n-th newline. Only
            // Environment.NewLine counts as a line break, so other line endings are not matched.
            if (lineNumber > 0)
            {
                int position = GetPositionInString(text, Environment.NewLine, lineNumber);
                if (position == -1)
                {
                    return 0;
                }
                lineStart = position + Environment.NewLine.Length;
            }
            return lineStart + charNumber;
        }

        private static int GetPositionInString(string text, string value, int occurrence = 1)
        {
            int num = text.IndexOf(value, StringComparison.Ordinal);
            int num2 = 1;
            // Each pass searches from one past the previous hit. In "a\r\nb\r\nc", occurrence 2
            // finds index 1 and then index 4, and returns 4. An occurrence of 1 or less returns
            // the first match.
            while (num2 < occurrence)
            {
                if (num == -1)
                {
                    return -1;
                }
                num = text.IndexOf(value, num + 1, StringComparison.Ordinal);
                num2++;
            }
            return num;
        }

        static JavaScriptCodeCompletionEngine()
        {
            // The parser's separators, minus '.' and plus '$', let the backward scan move through
            // member access and stop on a '$'.
            TokenSeparators = ExtendedJavaScriptParserWithCodeCompletion.TokenSeparators
                .Except(new[]
                {
                    '.'
                })
                .Concat(new[]
                {
                    '$'
                })
                .ToArray();
        }
    }
}
