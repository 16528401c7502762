/*
 * Mirrors the target manager's collection of managed targets into an observable list of
 * TargetViewModel objects for the browser view, and exposes commands that open the
 * manual-configuration and system-report dialogs, refresh, or toggle discovery of misconfigured
 * targets. Collection-change notifications are marshalled onto the dispatcher thread and applied
 * under a lock, so the list is changed only on that thread. An auto-select identifier remembers a
 * target to reselect once it reappears in the list. The m_needAutoSelect flag holds off that
 * reselection between AutoSelectView and ResetAutoSelect.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Dependency;
using Cognex.Explorer.ViewModels.Network;
using Cognex.Explorer.Common;
using Cognex.Explorer.Internal;
using Cognex.Explorer.CogNamer;
using Cognex.Explorer.Views;

namespace Cognex.Explorer.ViewModels
{
    internal class TargetBrowserViewModel : ViewModelBase, ITargetBrowserViewModel
    {
        private readonly ITargetManagement m_targetManage;
        private readonly IActionHost m_actionHost;
	  private readonly IDispatcher m_dispatcher;
        private readonly INetworkDiscovery m_networkDiscovery;
	  private readonly ObservableCollection<TargetViewModel> m_targets;
        /// <summary>
        /// Identifier of the target to reselect; ApplyAutoSelect sets it to null once a matching
        /// target is found.
        /// </summary>
        private string m_autoSelectIdentifier;
        /// <summary>
        /// True between AutoSelectView and ResetAutoSelect; while set, collection updates skip the
        /// auto-select.
        /// </summary>
        private bool m_needAutoSelect;
	  private readonly object m_targetSync;
        private readonly INetworkManagementViewModel m_networkSettings;

        private readonly ICommand m_configureManualTargets;
	  private readonly ICommand m_createReport;
	  private readonly ICommand m_refresh;
        private readonly ICommand m_toggleDiscoverMisconfiguredTargets;

        public INetworkManagementViewModel NetworkSettings => m_networkSettings;

        public bool DiscoverMisconfiguredTargets 
            => m_networkDiscovery.DiscoverMisconfiguredTargets;

        public ICommand ConfigureManualTargets => m_configureManualTargets;
	  public ICommand CreateReport => m_createReport;

        public ICommand Refresh => m_refresh;
        public ICommand ToggleDiscoverMisconfiguredTargets => m_toggleDiscoverMisconfiguredTargets;
        public IEnumerable<TargetViewModel> Targets => m_targets;
        public bool HasTargets => m_targets.Any();
        public bool HasSelectedTarget =>  m_targets.Any(t => t.IsSelected);

        private void DatacontextChanged(object sender, EventArgs e)
        {
            // Posting InvalidateRequerySuggested makes WPF query CanExecute again, such as
            // EnabledWhenAnySelected, after the current dispatcher work finishes.
            m_dispatcher.BeginInvoke(CommandManager.InvalidateRequerySuggested);
        }

        private void ConfigureManualClicked(object obj)
        {
            var view = new ManualTargetConfigurationView();
		  view.DataContext = new ManualTargetConfigurationViewModel(m_networkDiscovery);
		  view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
        }

	  private void CreateReportClicked(object obj)
	  {
            // Only the targets selected at click time go into the report.
            var vm = new SystemReportViewModel(m_targetManage,
                Targets.Where(x => x.IsSelected).Select(x => x.Target));
            var view = new SystemReportView { DataContext = vm };
            view.Owner = Application.Current.MainWindow;
            view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            view.ShowDialog();
        }

	  private void ToggleDiscoverMisconfiguredTargetsClicked(object obj)
	  {
            // The flag is flipped and the change raised before the Reset call, which is the same
            // call RefreshClicked makes.
            m_networkDiscovery.DiscoverMisconfiguredTargets = !m_networkDiscovery.DiscoverMisconfiguredTargets;
		  OnPropertyChanged(nameof(DiscoverMisconfiguredTargets));
		  m_targetManage.Reset();
        }

	  private void RefreshClicked(object obj)
	  {
		  m_targetManage.Reset();
	  }

        private void TargetCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            HandleTargetCollectionChanged(e);
        }

        private void HandleTargetCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Calls from other threads re-post themselves to the dispatcher and return, so
            // m_targets is only touched on the dispatcher thread.
            if (!m_dispatcher.CheckAccess())
            {
                m_dispatcher.BeginInvoke(() => HandleTargetCollectionChanged(e));
                return;
            }

            lock (m_targetSync)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (IManagedTarget item in e.NewItems)
                    {
                        m_targets.Add(new TargetViewModel(item, m_actionHost, m_networkDiscovery));
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (object item in e.OldItems)
                    {
                        // Matched by reference to the underlying target; if none matches,
                        // FirstOrDefault yields null and Remove(null) removes nothing.
                        m_targets.Remove(m_targets.FirstOrDefault(tv => tv.Target == item));
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    // Reset events carry no item lists, so the list is emptied from a snapshot,
                    // because removing while enumerating m_targets itself would throw, and then
                    // refilled from CurrentTargets.
                    TargetViewModel[] oldTargets = m_targets.ToArray();
                    for (int i = 0; i < oldTargets.Length; ++i)
                    {
                        TargetViewModel itemToRemove = oldTargets[i];
                        m_targets.Remove(m_targets.FirstOrDefault(tv => tv == itemToRemove));
                    }
                    var newTargets = m_targetManage.CurrentTargets.ToArray();
                    foreach (IManagedTarget newItem in newTargets)
                    {
                        m_targets.Add(new TargetViewModel(newItem, m_actionHost, m_networkDiscovery));
                    }
                }

                // Reselection is attempted after every change while an identifier is pending,
                // unless AutoSelectView has set m_needAutoSelect.
                if (!string.IsNullOrEmpty(m_autoSelectIdentifier) && !m_needAutoSelect)
                {
                    ApplyAutoSelect();
                }
            }

            // Raised outside the lock after each handled change on the dispatcher thread.
            OnPropertyChanged(nameof(HasTargets));
        }

	  private void AutoSelectView(object sender, EventArgs e)
	  {
            m_needAutoSelect = true;
		  // Keeps a pending identifier; otherwise it captures the first selected target's
		  // identifier, which stays null if nothing is selected.
		  if (string.IsNullOrEmpty(m_autoSelectIdentifier))
		  {
			  m_autoSelectIdentifier =
				  Targets.Where(t => t.IsSelected).Select(t => t.Identifier)
                        .FirstOrDefault();
		  }
        }

	  private void ResetAutoSelect(object sender, EventArgs e)
	  {
		  // Reselection runs before the flag clears, so it happens even though collection updates
		  // skipped it.
		  ApplyAutoSelect();
		  m_needAutoSelect = false;
        }

        private void ApplyAutoSelect()
        {
            string identifier = m_autoSelectIdentifier;
            foreach (TargetViewModel target in m_targets)
            {
                // Compares with the local copy, so clearing the field on the first match does not
                // stop later matches; with identifiers A, B, A and A pending, both A targets are
                // selected.
                if (target.Identifier != identifier)
                {
                    continue;
                }

                target.IsSelected = true;
                m_autoSelectIdentifier = null;
            }
        }

        #region CommandImplementation
        /// <summary>
        /// CanExecute predicate that is true when at least one target is selected; WPF evaluates it
        /// again on each requery.
        /// </summary>
        private bool EnabledWhenAnySelected(object obj)
        {
            return HasSelectedTarget;
        }

        #endregion
    }
}
