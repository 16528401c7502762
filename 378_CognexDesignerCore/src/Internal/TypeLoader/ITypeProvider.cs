using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Composition;
using Diagnostics = System.Diagnostics;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// Contract for the type lookup used by the design-time tools. Only the signatures are fixed
    /// here, so implementations decide how long the history is kept, which aliases count as safe,
    /// and whether a type must be registered before it can be resolved. RegisterAlias reports
    /// success as a bool rather than throwing, so callers should check the result. ResolveTypeName
    /// returns the plain name unless resolveAlias is passed as true.
    /// </summary>
    public interface ITypeProvider
    {
        /// <summary>
        /// Gets an enumeration with a history of the last resolved types.
        /// </summary>
        IEnumerable<Type> History { get; }
        /// <summary>
        /// Get an enumeration of the classes we can load.
        /// </summary>
        IEnumerable<string> SupportedTypes { get; }
        /// <summary>
        /// Adds the input type to the history of resolved types.
        /// </summary>
        void HistoryEnque(Type type);
        /// <summary>
        /// Resolves the name of the input type.
        /// </summary>
        /// <param name="type">Input type to resolve</param>
        /// <param name="resolveAlias">Convert the type to an alias (shorter)</param>
        string ResolveTypeName(Type type, bool resolveAlias = false);
        /// <summary>
        /// Returns the safe alias name for the input type.
        /// </summary>
        /// <param name="t">The type requiring an alias.</param>
        /// <returns>The safe alias for the input type.</returns>
        string GetAliasFor(Type t);
        /// <summary>
        /// Registers an alias for the type.
        /// </summary>
        /// <param name="t">The type requiring an alias.</param>
        /// <param name="alias">The desired alias for the type.</param>
        /// <returns>True if the alias was registered.</returns>
        bool RegisterAlias(Type t, string alias);
        /// <summary>
        /// Registers the input type so it can be resolved later on simply by name.
        /// </summary>
        void RegisterType(Type t);
    }
}
