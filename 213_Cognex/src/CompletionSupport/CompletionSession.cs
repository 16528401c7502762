/*
 * Holds the state of one code-completion popup: the candidate items, an overload provider, the
 * typed text and the selected index.
 */
using System.Collections.Generic;
using System.Reactive;
using ICSharpCode.AvalonEdit.CodeCompletion;

namespace CompletionSupport
{
    class CompletionSession
    {
        public List<ICompletionData> CompletionItems;
        public IOverloadProvider OverloadProvider;
        public string Text;
        public int SelectedIndex;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CompletionSession()
        {
            // Only the item list starts non-null; the other fields keep their default values.
            CompletionItems = new List<ICompletionData>();
        }
    }
}
