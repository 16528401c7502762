using System;

namespace Cognex.Designer.Core
{
    /// <summary>
    /// An object whose browsable data (the data a browser lists for it) can change.
    /// </summary>
    public interface IBrowsableObject
    {
        event EventHandler<BrowsableDataChangedEventArgs> BrowsableDataChanged;
    }
}
