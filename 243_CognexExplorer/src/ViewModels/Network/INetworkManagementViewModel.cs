/*
 * Exposes the network adapters as an observable collection for binding, plus a command that opens
 * network settings.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Cognex.Explorer.ViewModels.Network
{
    /// <summary>
    /// Controls for network settings
    /// </summary>
    interface INetworkManagementViewModel
    {
        ObservableCollection<NetworkAdapterViewModel> NetworkAdapters
        {
            get;
        }
        ICommand OpenNetworkSettings
        {
            get;
        }
    }
}
