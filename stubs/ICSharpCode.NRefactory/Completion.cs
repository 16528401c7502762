// Stands in for NRefactory's completion data (namespace ICSharpCode.NRefactory.Completion): an entry of a completion
// list with its texts, category, display flags and overloads, and the entry of a variable; and the factory interface
// (namespace ICSharpCode.NRefactory.CSharp.Completion) that the completion engine makes entries with.
using System;
using System.Collections.Generic;

namespace ICSharpCode.NRefactory.Completion
{
    [Flags]
    public enum DisplayFlags
    {
        None = 0,
        Hidden = 1,
        Obsolete = 2,
    }

    /// <summary>A group that completion entries are listed under.</summary>
    public class CompletionCategory
    {
        public string DisplayText { get; set; }
    }

    public interface ICompletionData
    {
        CompletionCategory CompletionCategory { get; set; }

        string DisplayText { get; set; }

        string Description { get; set; }

        string CompletionText { get; set; }

        DisplayFlags DisplayFlags { get; set; }

        bool HasOverloads { get; }

        IEnumerable<ICompletionData> OverloadedData { get; }

        void AddOverload(ICompletionData data);
    }

    /// <summary>A completion entry that stands for a local variable or parameter.</summary>
    public interface IVariableCompletionData : ICompletionData
    {
        ICSharpCode.NRefactory.TypeSystem.IVariable Variable { get; }
    }
}

namespace ICSharpCode.NRefactory.CSharp.Completion
{
    /// <summary>
    /// What the completion engine makes its entries with; no engine stands behind the stand-in, so nothing here calls
    /// its implementers' methods.
    /// </summary>
    public interface ICompletionDataFactory
    {
    }
}
