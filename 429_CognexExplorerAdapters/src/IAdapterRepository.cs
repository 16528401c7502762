/*
 * Exposes the active adapters as an observable read-only collection, activates an adapter by its
 * id, and signals when an adapter update is installed.
 */
using System;
using System.Collections.ObjectModel;

namespace Cognex.Explorer.Adapters
{
    public interface IAdapterRepository
    {
        event EventHandler<AdapterInstalledEventArgs> AdapterUpdateInstalled;
        ReadOnlyObservableCollection<IAdapter> ActiveAdapters { get; }
        void Activate(String adapterId);
    }
}
