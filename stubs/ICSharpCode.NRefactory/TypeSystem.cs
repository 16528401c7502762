// Stands in for NRefactory's type system namespaces (ICSharpCode.NRefactory.TypeSystem, ….CSharp.TypeSystem,
// ….CSharp.Resolver) as far as the parts name them: the type of the type system, the parsed file and the resolver.
// No type system stands behind them.
namespace ICSharpCode.NRefactory.TypeSystem
{
    public interface IType
    {
    }
}

namespace ICSharpCode.NRefactory.CSharp.TypeSystem
{
    public class CSharpUnresolvedFile
    {
    }
}

namespace ICSharpCode.NRefactory.CSharp.Resolver
{
    public class CSharpResolver
    {
    }
}
