using Cognex.Designer.Core;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Defines a functor sequence block.
    /// </summary>
    public interface IFunctorBlock : ISimpleBlock, IApplicationComponent
    {
        /// <summary>
        /// Executes an action based on the inner data.
        /// </summary>
        /// <param name="inputs">The input variables key-value collection.</param>
        /// <returns>The output variables key-value collection.</returns>
        IReadOnlyDictionary<string, object> Execute(IReadOnlyDictionary<string, object> inputs);
    }
}
