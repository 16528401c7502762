/*
 * Presents one recorded user action to the view: its display name, its targets and a command.
 * Running it hands the stored action back to the recent-action host, and any exception is shown in
 * a message box instead of propagating.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Explorer.ViewModels
{
    internal partial class RecentActionViewModel : ViewModelBase
    {
        #region Fields
        private readonly Explorer.Internal.UserAction _userAction;
        private readonly Explorer.Internal.IRecentActionHost _recentActionHost;
        private readonly string _actionDisplayName;
        private readonly string _targets;
        private readonly ICommand _execute;
        #endregion

        #region Properties
        public string ActionDisplayName { get { return _actionDisplayName; } }
        /// <summary>
        /// Joins the action's target names with commas, so targets A and B give " for A, B"; the
        /// trailing empty string adds nothing.
        /// </summary>
        public string TargetsDisplayName { get { return " for " + string.Join(", ", _userAction.TargetNames) + ""; } }
        public string Targets { get { return _targets; } }
        public ICommand Execute { get { return _execute; } }
        #endregion

        /// <summary>
        /// The parameter is ignored; the stored action field is what always gets executed.
        /// </summary>
        private void ExecuteAction(object userAction)
        {
            try
            {
                _recentActionHost.Execute(_userAction);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
