/*
 * Wraps one action for the currently selected discovered targets, exposing the action's display
 * data and an async command that runs it through the action host, enabled only when the action's
 * multi-target mode, enabled state and the host's reservations allow.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Threading.Tasks;
using Cognex.Explorer.Internal;
using Cognex.Explorer.Common;
using Cognex.Explorer.Adapters;

namespace Cognex.Explorer.ViewModels
{
    internal class TargetActionViewModel : ViewModelBase
    {
        private readonly IActionHost actionHost;
        private readonly IDiscoveredTarget[] selectedTargets;
        private readonly ITargetAction action;
        private AsyncCommand _executecommand;

        /// <summary>
        /// One action offered for the selected targets; Execute runs it through the action host.
        /// </summary>
        public TargetActionViewModel(IActionHost actionHost, IDiscoveredTarget[] selectedTargets, ITargetAction action)
        {
            this.actionHost = actionHost;
            this.selectedTargets = selectedTargets;
            this.action = action;
            // The command pairs ExecuteAsync as the work with CanExecute as the enable check.
            ExecuteCommand = new AsyncCommand(ExecuteAsync, CanExecute);
        }

        public string DisplayName { get { return action.DisplayName; } }
        public string Description { get { return action.Description; } }
        public ImageSource Icon { get { return action.Icon; } }
        public bool IsDefault { get { return action.IsDefault; } }
        public string Name { get { return action.Name; } }

        public AsyncCommand ExecuteCommand
        {
            get { return _executecommand; }
            private set { _executecommand = value; }
        }
        private async Task ExecuteAsync()
        {
            try
            {
                await actionHost.ExecuteAction(action, selectedTargets);
            }
            catch (Exception ex)
            {
                // Any failure from the host is caught and shown to the user, so it does not escape
                // the command.
                MessageBox.Show(ex.Message);
            }
        }

        private bool CanExecute()
        {
            // A per-device action is refused for multiple targets; with two targets selected this
            // returns false even if the action is enabled.
            if (action.MultiTargetMode == MultiTargetMode.ExecutePerDevice && selectedTargets.Length > 1)
            {
                return false;
            }
            // Otherwise the targets are checked against the host by their identifiers under the
            // action's access mode.
            return action.IsEnabled && !actionHost.IsTargetsReserved(action.AccessMode, selectedTargets.Select(t => t.Identifier).ToArray());
        }
    }
}
