// The interfaces of the MivaNix.Implementation namespace that the callers of these parts name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.Implementation
{
    public interface ITrackingCollectionTrackedItem
    {
        string Name { get; set; }
    }

    public interface ILinkManager
    {
    }
}
