namespace CompletionResults
{
   using System.Collections.Generic;
   using ICSharpCode.AvalonEdit.CodeCompletion;

   /// <summary>
   /// Result of a code completion request.
   /// </summary>
   internal class CompletionResult
   {
      /// <summary>
      /// Candidates offered to the user for this request.
      /// </summary>
      public List<ICompletionData> Items;

      /// <summary>
      /// Supplies overload signatures for a method call.
      /// </summary>
      public IOverloadProvider OverloadProvider;

      public string Text;

      public int Priority;
   }
}
