/*
 * Declares a completion provider that exposes a load priority, returns a specification string, and
 * accepts a new script context.
 */
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;

public interface ICodeCompletionProvider
{
	int LoadPriority { get; }

	string RetrieveSpecification();

	void Update(ScriptContext newContext);
}
