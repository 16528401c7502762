/*
 * Settings section for remote subnets: an observable, replaceable list of subnet entries with
 * commands to add one and to edit or remove the selected one, and a flag telling whether a
 * selection exists.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Cognex.Explorer.ViewModels.Settings
{
    public interface IRemoteSubnetSettingsViewModel :
        ISettingsViewModel
    {
        ICommand AddRemoteSubnetCommand
        {
            get;
        }
        ICommand EditSelectedRemoteSubnetCommand
        {
            get;
        }
        bool RemoteSubnetIsSelected
        {
            get;
        }
        ICommand RemoveSelectedRemoteSubnetCommand
        {
            get;
        }
        ObservableCollection<IManageRemoteSubnetViewModel> RemoteSubnets
        {
            get;
            set;
        }
    }
}
