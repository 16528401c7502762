/*
 * A pluggable strategy; each implementation decides the order of the component metadata it
 * returns.
 */
using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.ComponentMetadataOrdering
{
    public interface IComponentMetadataOrderingStrategy
    {
        IEnumerable<ComponentMetadata> Order(IEnumerable<ComponentMetadata> elements);
    }
}
