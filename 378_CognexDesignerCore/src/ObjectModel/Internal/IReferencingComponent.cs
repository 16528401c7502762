using System.Collections.Generic;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// A component that refers to other components by name.
    /// </summary>
    public interface IReferencingComponent
    {
        IEnumerable<ReferencedComponent> References { get; }
    }
}
