using System;
using System.Collections.Generic;

namespace Cognex.Designer.Core
{
    public interface IComponentLocator
    {
        /// <summary>The components of the application's catalogue that are of <paramref name="type"/> (the toolboxes and component browsers list them).</summary>
        IEnumerable<ComponentMetadata> FindComponents(Type type);
    }
}
