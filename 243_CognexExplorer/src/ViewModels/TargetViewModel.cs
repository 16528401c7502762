/*
 * Wraps one managed target for display in a bound list. The constructor copies the identifier,
 * builds the open command, subscribes to the target's change notifications when it offers them,
 * and fills the view fields once. UpdateTargetProperties copies the icon content, display type,
 * first three user-visible attributes and description into properties that raise change events
 * only when a value differs. DisplayName and Target read straight through to the target. The open
 * command looks up the target's first default action, both to decide whether it can run and to run
 * it through the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using NLog;
using Cognex.Explorer.Internal;
using Cognex.Explorer.Common;
using Cognex.Explorer.CogNamer;
using Cognex.Themes;
namespace Cognex.Explorer.ViewModels
{
    internal class TargetViewModel : ViewModelBase
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly IManagedTarget _target;
        private readonly IActionHost _host;
        private readonly INetworkDiscovery _networkDiscovery;
        private IEnumerable<KeyValuePair<string, string>> _details;
        private System.Windows.Media.ImageSource _icon;
        /// <summary>
        /// Captured once here, so Identifier does not follow later changes to target.Identifier.
        /// </summary>
        private readonly string _id;
        private string _tooltip;
        private bool _isSelected;
        private ICommand _openCommand;
        private string _displayType;

        /// <summary>
        /// One target of the target browser: its view fields follow the target (when it tells of
        /// property changes), and Open runs its default action through the host.
        /// </summary>
        public TargetViewModel(IManagedTarget target, IActionHost host, INetworkDiscovery networkDiscovery)
        {
            _target = target;
            _host = host;
            _networkDiscovery = networkDiscovery;
            _id = target.Identifier;
            OpenCommand = new RelayCommand<object>(OpenCommand_Execute, OpenCommand_CanExecute);
            // Targets without INotifyPropertyChanged get their view fields only once, from the
            // call at the end of the constructor.
            if (target is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += target_PropertyChanged;
            }
            UpdateTargetProperties();
        }
        public IEnumerable<KeyValuePair<string, string>> Details
        {
            get { return _details; }
            set { RaiseAndSetIfChanged(ref _details, value, "Details"); }
        }
        public string DisplayName
        {
            // Read live from the target; UpdateTargetProperties raises no change for this name, so
            // a binding sees a new value only when it re-reads.
            get { return _target.DisplayName; }
        }
        public System.Windows.Media.ImageSource Icon
        {
            get { return _icon; }
            set { RaiseAndSetIfChanged(ref _icon, value, "Icon"); }
        }
        public string Identifier
        {
            get { return _id; }
        }
        public string ToolTip
        {
            get { return _tooltip; }
            set { RaiseAndSetIfChanged(ref _tooltip, value, "ToolTip"); }
        }
        public IManagedTarget Target
        {
            get { return _target; }
        }
        public bool IsSelected
        {
            get { return _isSelected; }
            set { RaiseAndSetIfChanged(ref _isSelected, value, "IsSelected"); }
        }
        public ICommand OpenCommand
        {
            get { return _openCommand; }
            private set { _openCommand = value; }
        }

        private void OpenCommand_Execute(object sender)
        {
            try
            {
                // Get the default action of the target and execute it, if there is one
                var action = _target.Actions.FirstOrDefault(a => a.IsDefault);
                if (action != null)
                {
                    // Utilize the host to execute the action to get pre and post processing of the action by the UI
                    _host.ExecuteAction(action, new[] { _target.Target });
                }
            }
            catch (Exception ex)
            {
                // Any failure of the lookup or the action surfaces as a message box instead of
                // propagating to the command source.
                MessageBox.Show(ex.Message);
            }
        }

        private bool OpenCommand_CanExecute(object sender)
        {
            // Same default-action rule as OpenCommand_Execute, so a target with no default action
            // gives a disabled command.
            return _target.Actions.FirstOrDefault(a => a.IsDefault) != null;
        }
        private void target_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change on the target, whatever e.PropertyName is, refreshes all four view
            // fields.
            UpdateTargetProperties();
        }
        /// <summary>
        /// Update values based on the target
        /// </summary>
        private void UpdateTargetProperties()
        {
            try
            {
                // Update core properties
                Icon = _target.Icon == null ? null : _target.Icon.Content;
                DisplayType = _target.DisplayType;
                // Update properties to show by default (only show the first three)
                Details = _target.UserVisibleAttributes.Take(3);
                ToolTip = _target.Description;
            }
            catch (Exception ex)
            {
                // A throw here leaves the fields after the failing step with their previous
                // values.
                Log.Debug(ex, "Exception updating target properties");
            }
        }
        public string DisplayType
        {
            get { return _displayType; }
            set { RaiseAndSetIfChanged(ref _displayType, value, "DisplayType"); }
        }
    }
}
