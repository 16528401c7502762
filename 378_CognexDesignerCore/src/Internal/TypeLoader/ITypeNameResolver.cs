using System;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// Gives the name under which a type is shown and stored.
    /// </summary>
    public interface ITypeNameResolver
    {
        string ResolveTypeName(Type type, bool resolveAlias = false);

        /// <summary>The alias the type is known by (a script language's keyword), or null.</summary>
        string GetAliasFor(Type type);
    }
}
