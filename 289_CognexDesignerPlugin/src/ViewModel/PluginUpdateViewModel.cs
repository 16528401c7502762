/*
 * Presents the updates available for one plugin as a version-ordered list, preselects one of them,
 * and reports the user's decision through the Accepted or Cancelled events. RefreshFromModel must
 * run after Model is set. It wraps Model as ThisPlugin, fills UpdateOptions from the model's
 * update list and marks one option selected. The apply command needs a selected option, and asks
 * for confirmation when PluginManager judges the chosen version incompatible. UpdateModel writes
 * nothing back and returns null, so the choice exists only as IsSelected on the items of
 * UpdateOptions.
 */
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Plugin.Properties;

namespace Cognex.Designer.Plugin.ViewModel
{
    public class PluginUpdateViewModel : ViewModelBase<PluginConfig>, IApplyCancelCommands
    {
        public event Action Accepted;
        public event Action Cancelled;

        private RelayCommand _applyCommand;
        private RelayCommand _cancelCommand;

        private UpdateablePluginViewModel _thisPlugin;
        private ObservableCollection<UpdateablePluginViewModel> _updateOptions;

        public PluginUpdateViewModel()
        {
            
            UpdateOptions = new ObservableCollection<UpdateablePluginViewModel>();
        }

        /// <summary>
        /// Both commands are created on first access and then reused; apply is enabled only while
        /// HasError is false.
        /// </summary>
        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(DoUpdate,CanDoUpdate));
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(DoCancel));

        public UpdateablePluginViewModel ThisPlugin
        {
            get => _thisPlugin;
            set
            {
                _thisPlugin = value;
                OnPropertyChanged(nameof(ThisPlugin));
            }
        }

        public ObservableCollection<UpdateablePluginViewModel> UpdateOptions
        {
            get => _updateOptions;
            private set => _updateOptions = value;
        }

        public override void RefreshFromModel()
        {
            ThisPlugin = new UpdateablePluginViewModel(Model);
            UpdateOptions.Clear();
            // The list is sorted ascending by Version, so the last entry is the highest version.
            // The sorted query is deferred, so it is evaluated once by Any and again by the
            // foreach.
            var updateOptions = ThisPlugin.Model.GetUpdateList().OrderBy(p => p.Version);
            // With no updates the list stays empty and nothing is selected, so applying shows the
            // "no version selected" message.
            if (updateOptions.Any())
            {
                foreach (var pluginConfig in updateOptions)
                    UpdateOptions.Add(new UpdateablePluginViewModel(pluginConfig){Parent = ThisPlugin});
                
                // Prefers the highest option with the current plugin's major number and otherwise
                // falls back to the overall highest. For example, current 2.1 with options 1.9,
                // 2.3, 2.5 and 3.0 selects 2.5, while options 3.0 and 4.0 select 4.0.
                var defaultUpdate = UpdateOptions.LastOrDefault(u => u.Model.Version.Major == ThisPlugin.Model.Version.Major);
                if (defaultUpdate != null)
                    defaultUpdate.IsSelected = true;
                else
                {
                    var last = UpdateOptions.Last();
                    last.IsSelected = true;
                }
            }
        }

        public override PluginConfig UpdateModel(bool updateOrCreate = true)
        {
            return null;
        }

        protected virtual void RaiseAccepted()
        {
            // Reads the delegate into a local once, so the same handler list is checked and
            // invoked.
            var handler = Accepted;
            handler?.Invoke();
        }

        protected virtual void RaiseCancelled()
        {
            var handler = Cancelled;
            handler?.Invoke();
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;
            // errorMessage is null at this point, so this always returns true and no property ever
            // fails validation.
            return string.IsNullOrWhiteSpace(errorMessage);
        }

        private void DoUpdate(object obj)
        {
            // If several items are flagged, only the first one in version order counts.
            var selectedPlugin = UpdateOptions.FirstOrDefault(p => p.IsSelected);
            if (selectedPlugin == null)
            {
                MessageBoxHelper.ShowInformation(Resources.PleaseSelectAVersionToUse, Resources.NoVersionSelected);
                return;
            }
            // An incompatible choice goes ahead only on an explicit Yes; any other answer returns
            // without raising Accepted.
            if (!PluginManager.IsVersionCompatible(Model.Version, selectedPlugin.Model.Version))
            {
                if (MessageBoxHelper.ShowWarningQuestion(Resources.TheVersionOfThePluginYouHaveSelectedMayNotBe, Resources.PluginMayNotBeCompatible) != MessageBoxResult.Yes)
                    return;
            }

            RaiseAccepted();
        }

        private void DoCancel(object obj)
        {
            RaiseCancelled();
        }

        private bool CanDoUpdate(object arg)
        {
            return !HasError;
        }
    }
}
