// Stands in for NRefactory's type system namespaces (ICSharpCode.NRefactory.TypeSystem, ….CSharp.TypeSystem,
// ….CSharp.Resolver) as far as the parts name them: the type of the type system, the parsed file (its name and its
// parse errors) and the resolver. No type system stands behind them.
namespace ICSharpCode.NRefactory.TypeSystem
{
    using System.Collections.Generic;

    public interface IType
    {
    }

    public enum ErrorType
    {
        Unknown,
        Error,
        Warning,
    }

    /// <summary>A parsed file as the type system holds it: its name and the errors its parse gave.</summary>
    public interface IUnresolvedFile
    {
        string FileName { get; }

        IList<ICSharpCode.NRefactory.CSharp.Error> Errors { get; }
    }
}

namespace ICSharpCode.NRefactory.CSharp.TypeSystem
{
    public class CSharpUnresolvedFile : ICSharpCode.NRefactory.TypeSystem.IUnresolvedFile
    {
        public string FileName { get; set; }

        public System.Collections.Generic.IList<ICSharpCode.NRefactory.CSharp.Error> Errors { get; } = new System.Collections.Generic.List<ICSharpCode.NRefactory.CSharp.Error>();
    }
}

namespace ICSharpCode.NRefactory.CSharp.Resolver
{
    public class CSharpResolver
    {
    }
}
