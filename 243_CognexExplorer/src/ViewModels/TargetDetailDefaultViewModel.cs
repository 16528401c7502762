/*
 * Default target-detail panel showing the product name and version as a welcome line, plus the
 * host's recent actions wrapped as RecentActionViewModel items. The collection-changed handler
 * rebuilds the whole list from the host each time it fires, so the list mirrors the host's current
 * order.
 */
using System.Windows;
using System.Collections.ObjectModel;

namespace Cognex.Explorer.ViewModels
{
    internal class TargetDetailDefaultViewModel : ConfigurationPanelViewModel
    {
        #region Fields
        private readonly Explorer.Internal.IRecentActionHost _recentActionHost;
        private readonly ObservableCollection<RecentActionViewModel> _recentActions;
        #endregion Fields

        #region Properties
        public string WelcomeMessage
        {
            get
            {
                return Cognex.Explorer.AppInfo.GetProductNameAndVersion();
            }
        }

        public ObservableCollection<RecentActionViewModel> RecentActions
        {
            get { return _recentActions; }
        }
        #endregion

        /// <summary>
        /// Ignores the event arguments and rebuilds from scratch: clearing and refilling means
        /// bound views see a reset followed by one add per host action.
        /// </summary>
        private void OnRecentActionsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            _recentActions.Clear();
            foreach (var action in _recentActionHost.RecentActions)
            {
                _recentActions.Add(new RecentActionViewModel(action, _recentActionHost));
            }
        }
    }
}
