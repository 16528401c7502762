/*
 * Declares a disposable engine that returns completions for text at a given line and character.
 */
using System;

namespace Cognex.Designer.Scripting.JavaScript.IDE;

public interface IJavaScriptCompletionEngine : IDisposable
{
	CodeCompletionResult Request(string text, int lineNumber, int charNumber);
}
