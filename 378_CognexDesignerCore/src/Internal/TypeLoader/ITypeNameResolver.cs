using System;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// Gives the name under which a type is shown and stored.
    /// </summary>
    public interface ITypeNameResolver
    {
        string ResolveTypeName(Type type, bool resolveAlias = false);
    }
}
