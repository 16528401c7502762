using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

#nullable enable
namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    /// <summary>
    /// View model used to update a plugin to another version. All versions available for upgrade are the ones
    /// returned by the upgrade list of the targeted plugin.
    /// </summary>
    public class PluginUpdateViewModel : ViewModelBase<PluginConfig>, IApplyCancelCommands
    {
        private RelayCommand? applyCommand;
        private RelayCommand? cancelCommand;
        private UpdateablePluginViewModel? thisPlugin;

        /// <summary>
        /// Accepted event
        /// </summary>
        public event Action? Accepted;

        /// <summary>
        /// Cancelled event
        /// </summary>
        public event Action? Cancelled;

        /// <summary>
        /// Gets the upgrade options
        /// </summary>
        public ObservableCollection<UpdateablePluginViewModel> UpgradeOptions { get; private set; }

        /// <summary>
        /// Gets or sets the plugin being updated
        /// </summary>
        public UpdateablePluginViewModel? ThisPlugin
        {
            get { return thisPlugin; }
            set
            {
                thisPlugin = value;
                OnPropertyChanged(nameof(ThisPlugin));
            }
        }

        /// <summary>
        /// Gets the apply command
        /// </summary>
        public ICommand ApplyCommand => applyCommand ??= new RelayCommand(OnApply, CanApply);

        /// <summary>
        /// Gets the cancel command
        /// </summary>
        public ICommand CancelCommand => cancelCommand ??= new RelayCommand(OnCancel);

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginUpdateViewModel"/> class. Default constructor.
        /// </summary>
        public PluginUpdateViewModel()
        {
            UpgradeOptions = new ObservableCollection<UpdateablePluginViewModel>();
        }

        /// <summary>
        /// Raises the accepted event
        /// </summary>
        protected virtual void RaiseAccepted() => Accepted?.Invoke();

        /// <summary>
        /// Raises the cancelled event
        /// </summary>
        protected virtual void RaiseCancelled() => Cancelled?.Invoke();

        /// <summary>
        /// Event triggered when the Accept button is pressed.
        /// A warning message appears if the plugin is updated to a different incompatible version.
        /// </summary>
        /// <param name="o">unused.</param>
        private void OnApply(object o)
        {
            PluginConfig pluginConfig = base.Model;

            // Only the first selected option counts if several are marked.
            UpdateablePluginViewModel? selectedItem = UpgradeOptions.FirstOrDefault(o2 => o2.IsSelected);
            if (selectedItem == null)
            { MessageBoxHelper.ShowInformation("No selection", "Invalid Selection"); return; }

            // if not compatible, prompt
            if (!PluginManager.IsVersionCompatible(pluginConfig.Version, selectedItem.Model.Version))
            {
                var result = MessageBoxHelper.ShowWarningQuestion(
                    "This version is not compatible with the current one." + Environment.NewLine + "Continue anyway?",
                    "Incompatible version");
                // Anything but an explicit Yes, including closing the box, leaves the dialog open
                // without raising Accepted.
                if (result != MessageBoxResult.Yes) return;
            }

            RaiseAccepted();
        }

        /// <summary>
        /// Called when the command is cancelled
        /// </summary>
        /// <param name="o"></param>
        private void OnCancel(object? o) => RaiseCancelled();

        /// <summary>
        /// Tells whether the apply command can be executed
        /// </summary>
        /// <param name="o">unused.</param>
        private bool CanApply(object o) => !base.HasError;

        /// <summary>
        /// Returns null: this dialog only reports accept or cancel through its events and does not
        /// write a model back.
        /// </summary>
        public override PluginConfig? UpdateModel(bool updateOrCreate = true) => null;

        /// <summary>
        /// Reloads the Upgrade option list
        /// </summary>
        public override void RefreshFromModel()
        {
            ThisPlugin = new UpdateablePluginViewModel(base.Model);
            // Cleared on every refresh so repeated calls do not duplicate options; earlier
            // selections are dropped with them.
            UpgradeOptions.Clear();

            // Sorting here fixes the order of UpgradeOptions, which the default selection below
            // relies on.
            IEnumerable<PluginConfig> retVal = ThisPlugin.Model.GetUpdateList().OrderBy(o => o.Version);

            // If there are no upgrades, the list stays empty
            if (!retVal.Any())
            {
                return;
            }

            // Load the Upgrade Options
            foreach (PluginConfig v in retVal)
            {
                UpdateablePluginViewModel item = new UpdateablePluginViewModel(v);
                // Each option keeps the plugin being updated as its parent.
                item.Parent = ThisPlugin;
                UpgradeOptions.Add(item);
            }

            // set the default selection: the highest version with the same major version,
            // otherwise the one with the highest version
            UpdateablePluginViewModel? target = UpgradeOptions.LastOrDefault(o => o.Model.Version.Major == ThisPlugin.Model.Version.Major);
            // Only reached with at least one option, because an empty upgrade list returns
            // earlier, so Last() cannot throw here. Options are sorted by Version ascending, so
            // Last() is the newest overall.
            if (target == null) target = UpgradeOptions.Last();
            target.IsSelected = true;
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // No property ever reports an error, so HasError stays false through this path and
            // CanApply stays true.
            errorMessage = null;
            return string.IsNullOrWhiteSpace(errorMessage);
        }
    }
}
#nullable disable
