namespace Cognex.Designer.Scripting.JavaScript.Internal.TypeProvider
{
    using Cognex.Designer.Core.Internal.TypeLoader;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface to get JavaScript types exported by assembly
    /// </summary>
    public interface IJavaScriptTypeProvider : ITypeProvider
    {
        /// <summary>
        /// Returns collection of types in assembly
        /// </summary>
        IEnumerable<Type> Types { get; }
    }
}
