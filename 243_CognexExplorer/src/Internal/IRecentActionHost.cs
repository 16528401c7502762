/*
 * Runs user actions and exposes an observable list of recently run ones.
 */
using System.Collections.ObjectModel;

namespace Cognex.Explorer.Internal
{
    interface IRecentActionHost
    {
        void Execute(UserAction action);

        ObservableCollection<UserAction> RecentActions
        {
            get;
        }
    }
}
