/*
 * Manages a dialog for choosing project plugins, with apply, cancel and double-click commands
 * acting on the inherited plugin collection. RefreshFromModel gathers the required plugins that
 * are not installed or not compatible, and it keeps HasBehaviorSelected in step with the view's
 * current item. Apply asks for confirmation when such plugins exist. It writes edits back to the
 * model only if some plugin changed, then raises RequestClose with true. Cancel reverts each
 * plugin from its own model and raises RequestClose with false.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Plugin.ViewModel
{
    public class PluginSelectorViewModel : PluginListViewModel, IApplyCancelCommands, IRequestClose
    {
        private RelayCommand _applyCommand;
        private RelayCommand _cancelCommand;
        private RelayCommand _selectedItemDoubleClickCommand;
        public event RequestCloseEventHandler RequestClose;

        /// <summary>
        /// Clears the inherited required-only filter flag, so the selector starts without that
        /// filter.
        /// </summary>
        public PluginSelectorViewModel() => _filterShowRequiredOnly = false;

        /// <summary>
        /// Each command is built on first access and reused afterwards.
        /// </summary>
        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(ApplyExecute, CanApplyExecute));
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelExecute));

        public List<PluginViewModel> ErroneousPlugins { get; private set; }
        public bool HasChangedOccured { get; set; }
        /// <summary>Whether a plugin is the current item of the plugins view.</summary>
        public bool HasBehaviorSelected => PluginsView?.CurrentItem != null;
        public RelayCommand SelectedItemDoubleClickCommand => _selectedItemDoubleClickCommand ?? (_selectedItemDoubleClickCommand = new RelayCommand(SelectedItemDoubleClickExecute, obj => obj is PluginViewModel));

        public override ProjectPluginSettings CreateModel()
        {
            return new ProjectPluginSettings
            {
                Plugins = PluginCollection.Select(vm => vm.Model).ToList()
            };
        }
        public override void RefreshFromModel()
        {
            base.RefreshFromModel();

            ErroneousPlugins = new List<PluginViewModel>();

            //find the required plugins, which are not installed or not compatible
            foreach (var plugin in PluginCollection)
                if (plugin.IsRequired && (!plugin.IsInstalled || !plugin.IsCompatible))
                    ErroneousPlugins.Add(plugin);

            // Raised whenever the current item moves so that bindings re-read HasBehaviorSelected;
            // the next line raises it once for the state right after refresh.
            PluginsView.CurrentChanged += (sender, args) => OnPropertyChanged(nameof(HasBehaviorSelected));
            OnPropertyChanged(nameof(HasBehaviorSelected));
        }
        public override ProjectPluginSettings UpdateModel(bool updateOrCreate = true)
        {
            // With no model, updateOrCreate chooses between creating empty settings and throwing.
            if (Model == null)
            {
                if (!updateOrCreate)
                    throw new NullReferenceException("Model is null!");

                SetModel(new ProjectPluginSettings());
            }

            Model.Plugins = PluginCollection.Select(vm => vm.UpdateModel()).ToList();

            // Update the historic plugin list
            Model.HistoryPlugins = PluginCollection.Select(vm => vm.UpdateModel()).ToArray();

            return Model;
        }

        protected virtual void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        private void ApplyExecute(object obj)
        {
            // The check is re-evaluated here rather than reading ErroneousPlugins, because
            // IsRequired can change after refresh through double-click.
            if (PluginCollection.Any(vm => vm.IsRequired && (!vm.IsInstalled || !vm.IsCompatible)))
            {
                if (MessageBoxHelper.ShowQuestion(Properties.Resources.SomePluginsHaveBeenEnabledButArentInstalledOr__2, Properties.Resources.IncompatiblePluginsDetected) != MessageBoxResult.Yes)
                {
                    // If the user declines, the filter text is cleared and the dialog stays open.
                    FilterText = string.Empty;
                    return;
                }
            }

            // When nothing changed, the model is left untouched, but the dialog still closes with
            // true.
            if (PluginCollection.Any(vm => vm.HasChanged()))
                UpdateModel();

            OnRequestClose(true);
        }
        private void CancelExecute(object obj)
        {
            foreach(PluginViewModel vm in PluginCollection)
            {
                vm.RefreshFromModel();
            }

            OnRequestClose(false);
        }
        private void SelectedItemDoubleClickExecute(object obj)
        {
            if (obj is PluginViewModel vm)
            {
                // The command's CanExecute accepts only a PluginViewModel, so this toggle runs
                // only for plugin rows.
                vm.IsRequired = !vm.IsRequired;
            }
        }

        /// <summary>
        /// Apply stays disabled while the inherited HasError is true.
        /// </summary>
        bool CanApplyExecute(object obj) => !HasError;
    }
}
