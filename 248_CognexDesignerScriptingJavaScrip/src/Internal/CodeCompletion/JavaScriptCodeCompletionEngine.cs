/*
 * Answers code-completion requests for JavaScript text by running a completion script in a V8
 * engine and then trimming the results for Designer. Request passes the project's descriptors to
 * the script's Init function on every call. It then calls the function that Init returns with the
 * caret position and the text, and deserializes the JSON string that comes back. The static
 * helpers turn the caret line and column into a string offset and check whether the caret follows
 * a '$'. In that case, items defined in the script are removed.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
using Cognex.ServiceLocator;
using Microsoft.ClearScript;
using Microsoft.ClearScript.V8;
using Newtonsoft.Json;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion
{
	/// <summary>
	/// [Shared] makes the composition container hand out one instance, so one V8 engine serves
	/// every request until Dispose releases it.
	/// </summary>
	[Export(typeof(IJavaScriptCompletionEngine))]
	[Shared]
	internal class JavaScriptCodeCompletionEngine : IJavaScriptCompletionEngine, IDisposable
	{
		private readonly IJavaScriptProjectService _javaScriptProjectService;
		private readonly V8ScriptEngine _v8ScriptEngine;

		private CompletionFunction _initCompletionEngine;

		public CodeCompletionResult Request(string text, int lineNumber, int charNumber)
		{
			var allDescriptors = _javaScriptProjectService.GetAllDescriptors();
			try
			{
				// Init runs again with fresh descriptors on each request, so project changes
				// appear in the next completion list.
				_initCompletionEngine =
					(CompletionFunction)_v8ScriptEngine.Script.Init(allDescriptors);

				var completionResult = _initCompletionEngine(lineNumber, charNumber, text);
				// Any result other than undefined is treated as a JSON string; a non-string result
				// or bad JSON throws and ends up in the catch below.
				if (completionResult is Undefined)
					return CodeCompletionResult.Empty;

				var result = JsonConvert.DeserializeObject<CodeCompletionResult>((string)completionResult);
				FilterCompletionItems(result, text, lineNumber, charNumber);
				return result;
			}
			catch
			{
				return CodeCompletionResult.Empty;
			}
		}

		// Filter out items that the Javascripts completion engine thinks are valid, but Designer doesn't
		// consider valid
		private static void FilterCompletionItems(CodeCompletionResult result, string text, int lineNumber, int charNumber)
		{
			if (!IsInParameterSupplierContext(text, lineNumber, charNumber))
				return;

			result.Completions = result.Completions
				.Where(item => !item.IsInScript).ToList();
		}

		#region ** Determining if input text is in a parameter supplier context **

		private static bool IsInParameterSupplierContext(string text, int lineNumber, int charNumber)
		{
			var offset = GetOffset(lineNumber, charNumber, text);
			// Zero covers both a caret at the very start and a line index beyond the text's last
			// line break.
			if (offset == 0)
				return false;

			// Searches backward from the character just before the caret. '.' is not a separator
			// here, so in "$a.b" with the caret at the end the search passes the dot and finds '$'
			// at index 0.
			var lastTokenIndex = text.LastIndexOfAny(_tokenSeparators, offset - 1);
			if (lastTokenIndex == -1)
				return false;
			return text[lastTokenIndex] == FunctionPrefix;
		}

		private static readonly char[] _tokenSeparators = ExtendedJavaScriptParserWithCodeCompletion.TokenSeparators.Except(new[] { '.' }).Concat(new[] { FunctionPrefix }).ToArray();
		private const char FunctionPrefix = '$';

		#endregion

		private static int GetOffset(int caretLineIndex, int caretColumnIndex, string text)
		{
			var offset = 0;
			if (caretLineIndex > 0)
			{
				var lineBreak = IndexOf(text, Environment.NewLine, caretLineIndex);
				if (lineBreak == -1)
					return 0;
				offset = lineBreak + Environment.NewLine.Length;
			}

			return offset + caretColumnIndex;
		}

		private static int IndexOf(string str, string searchString, int which = 1)
		{
			var searchIndex = str.IndexOf(searchString, StringComparison.Ordinal);

			// Each pass moves to the next occurrence after the previous one; a which of 1 or less
			// returns the first match, and too few matches give -1.
			for (var i = 1; i < which; i++)
			{
				if (searchIndex == -1)
					return -1;

				searchIndex = str.IndexOf(searchString, searchIndex + 1, StringComparison.Ordinal);
			}

			return searchIndex;
		}

		public void Dispose()
		{
			_v8ScriptEngine.Dispose();
		}

		private delegate object CompletionFunction(int lineNumber, int charNumber, string text);
	}
}
