/*
 * Wraps another action host, passing documents, reservation checks and action runs through to it,
 * while keeping a bounded list of recently run actions that can be replayed by name. ExecuteAction
 * records each run under its action name and target display names, drops any earlier entry for the
 * same pair, evicts the oldest entry once QueueSize is reached, and then delegates. Execute turns
 * a stored UserAction back into live targets and an action, then runs it on the wrapped host.
 * Reservation changes from the wrapped host are raised again with this instance as sender.
 */
using Cognex.Explorer.Internal.TypeExtensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Explorer.Internal
{
    using Cognex.Explorer.Common;

    internal class AppActionHost : IActionHost, IRecentActionHost
    {
        /// <summary>
        /// Upper bound on RecentActions; index 0 is treated as the oldest entry and is the one
        /// evicted.
        /// </summary>
        public static readonly int QueueSize = 5;
        private readonly ObservableCollection<UserAction> recentActions = new ObservableCollection<UserAction>();
        private readonly IActionHost host;
        private readonly ITargetManagement targetManagement;

        public AppActionHost(IActionHost actionHost,
                             ITargetManagement targetManagement,
                             IEnumerable<UserAction> recentActions)
        {
            this.host = actionHost;
            this.host.ReservationsChanged += this.Host_ReservationsChanged;
            this.targetManagement = targetManagement;
            this.recentActions.AddRange(recentActions);
        }

        public ObservableCollection<ICloseableDocument> Documents => this.host.Documents;

        public ObservableCollection<UserAction> RecentActions => this.recentActions;

        public void Execute(UserAction action)
        {
            // Limit action executions to those with target count match. That limits possibility
            // of ambiguity because of wrong target types.
            IManagedTarget[] targets = this.targetManagement.CurrentTargets
                .Where((t) => action.TargetNames.Contains(t.DisplayName, StringComparer.CurrentCultureIgnoreCase))
                .ToArray();
            // A missing name makes the counts differ and throws, e.g. TargetNames ["A","B"] with
            // only "A" present gives 1 versus 2; two current targets with the same name also make
            // the counts differ.
            if (targets.Length != action.TargetNames.Length)
            {
                throw new InvalidOperationException(
                    string.Format(
                        Cognex.Explorer.Strings.ActionHost_Execute_UnableToFindAllTargets,
                        string.Join(", ", action.TargetNames)));
            }

            // The action is looked up only on the first matched target, and targets keep the order
            // of CurrentTargets rather than of TargetNames.
            ITargetAction targetAction = targets[0].Actions.FirstOrDefault(
                (a) => string.Equals(a.Name, action.ActionName, StringComparison.OrdinalIgnoreCase));
            if (targetAction == null)
            {
                throw new InvalidOperationException(
                    string.Format(Cognex.Explorer.Strings.AppActionHost_Execute_UnableToFindAction, action.ActionDisplayName));
            }

            if (!targetAction.IsEnabled)
            {
                throw new InvalidOperationException(Cognex.Explorer.Strings.AppActionHost_Execute_ActionIsNotEnabled);
            }

            // Calls the wrapped host directly instead of this.ExecuteAction, so replaying an entry
            // leaves RecentActions unchanged.
            this.host.ExecuteAction(targetAction, targets.Select(t => t.Target).ToArray());
        }

        public event EventHandler<EventArgs> ReservationsChanged;

        public bool IsTargetsReserved(TargetAccessMode requestedAccessMode, params string[] targetIds)
        {
            return this.host.IsTargetsReserved(requestedAccessMode, targetIds);
        }

        public Task ExecuteAction(ITargetAction action, IDiscoveredTarget[] targets)
        {
            // Loops over a snapshot because entries are removed from the collection inside the
            // loop; action names are compared ordinally, and target names must match in the same
            // order.
            UserAction[] existingActions = this.recentActions.ToArray();
            for (int i = 0; i < existingActions.Length; i++)
            {
                UserAction recentAction = existingActions[i];
                if ((recentAction.ActionName == action.Name) &&
                    (recentAction.TargetNames.SequenceEqual(targets.Select((t) => t.DisplayName))))
                {
                    this.recentActions.Remove(recentAction);
                }
            }

            // Eviction runs after duplicates are removed, e.g. five distinct entries plus a new
            // action drops the first and ends with five again, while re-running a listed action
            // frees its own slot.
            if (this.recentActions.Count >= QueueSize)
            {
                this.recentActions.RemoveAt(0);
            }

            this.recentActions.Add(new UserAction
            {
                ActionName = action.Name,
                ActionDisplayName = action.DisplayName,
                Arguments = null,
                TargetNames = targets.Select((t) => t.DisplayName).ToArray()
            });

            // The entry is recorded before the wrapped host runs, so it is listed even if that run
            // fails.
            return this.host.ExecuteAction(action, targets);
        }

        public void Stop()
        {
            // Copies the list so the loop is not disturbed if closing a document changes
            // Documents.
            List<ICloseableDocument> documents = this.Documents.ToList();
            foreach (ICloseableDocument document in documents)
            {
                try
                {
                    // Waits at most 15 seconds per document; a timeout or exception from one close
                    // is ignored so the rest are still closed.
                    document.Close().Wait(15000);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Host_ReservationsChanged(object sender, EventArgs e)
        {
            this.ReservationsChanged?.Invoke(this, e);
        }
    }
}
