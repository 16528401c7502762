using System;

namespace Cognex.Designer.Core
{
    public enum ItemChangedMode
    {
        Added,
        Removed,
        ADDED,
        REMOVED,
        AddOrUpdate,
        Remove,
        Deleted,
    }
}
