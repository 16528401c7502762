using System;
using System.Collections.Generic;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Core
{
    /// <summary>
    /// An object whose browsable data (the data a browser lists for it) can change.
    /// </summary>
    public interface IBrowsableObject
    {
        event EventHandler<BrowsableDataChangedEventArgs> BrowsableDataChanged;

        /// <summary>The addresses directly below <paramref name="parent"/> (the top level for null).</summary>
        IEnumerable<TagAddress> GetChildren(TagAddress parent);

        bool HasChildren(TagAddress parent);
    }
}
