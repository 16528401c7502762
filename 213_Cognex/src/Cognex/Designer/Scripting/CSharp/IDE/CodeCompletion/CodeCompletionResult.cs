// Written for the C# script editor's completion (EditorProjectContext.GetResults, CSharpEditor): no part holds it.
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.CodeCompletion;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
    /// <summary>
    /// What one completion request found: the entries to list, the word before the caret that they complete, and
    /// the overloads to show for the call the caret is in (null when none).
    /// </summary>
    internal class CodeCompletionResult
    {
        public CodeCompletionResult()
        {
            CompletionData = new List<CSharpCompletionData>();
            TriggerWord = string.Empty;
        }

        public IList<CSharpCompletionData> CompletionData { get; }

        public string TriggerWord { get; set; }

        public int TriggerWordLength { get; set; }

        public IOverloadProvider OverloadProvider { get; set; }
    }
}
