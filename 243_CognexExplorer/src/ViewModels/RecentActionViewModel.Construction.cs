namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// The constructor of the recent-action entry (the home page's list builds one for each action its
    /// host remembers): the names come from the action, and Execute runs it again through the host.
    /// </summary>
    internal partial class RecentActionViewModel
    {
        public RecentActionViewModel(Explorer.Internal.UserAction userAction, Explorer.Internal.IRecentActionHost recentActionHost)
        {
            _userAction = userAction;
            _recentActionHost = recentActionHost;
            _actionDisplayName = userAction.ActionDisplayName ?? userAction.ActionName;
            _targets = string.Join(", ", userAction.TargetNames ?? new string[0]);
            _execute = new RelayCommand<object>(ExecuteAction);
        }
    }
}
