using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.Plugin.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.ViewModel
{
    /// <summary>
    /// The ViewModel associated with the PluginSelectorControl.
    /// </summary>
    public class PluginSelectorViewModel : PluginListViewModel, IApplyCancelCommands, IRequestClose
    {
        private RelayCommand m_ApplyCommand;
        private RelayCommand m_CancelCommand;
        private RelayCommand m_selectedItemDoubleClickCommand;

        public event RequestCloseEventHandler RequestClose;

        public PluginSelectorViewModel()
        {
            _filterShowRequiredOnly = false;
        }

        /// <summary>
        /// Gets the ApplyCommand. Creates a new RelayCommand if the ApplyCommand is called the first time.
        /// </summary>
        public ICommand ApplyCommand
        {
            get
            {
                // Apply can run only while HasError is false.
                return m_ApplyCommand ??
                       (m_ApplyCommand =
                           new RelayCommand(m => OnApply(m), m => HasError == false));
            }
        }

        /// <summary>
        /// Raises the RequestClose Event.
        /// </summary>
        /// <param name="result">
        /// Because of an accessibility constraint in the .NET Framework,
        /// it is sometimes necessary to raise events
        /// through a protected virtual method instead of firing the event directly.
        /// </param>
        protected virtual void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        /// <summary>
        /// Gets the CancelCommand. Creates a new RelayCommand if the CancelCommand is called the first time.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return m_CancelCommand ?? (m_CancelCommand = new RelayCommand(m => OnCancel(m))); }
        }

        /// <summary>
        /// Gets the Plugins that are defined in the Model but not loaded in this program.
        /// </summary>
        public List<PluginViewModel> ErroneousPlugins { get; private set; }

        /// <summary>
        /// Gets or sets whether a change occured to this ViewModel.
        /// </summary>
        public bool HasChangedOccured { get; set; }

        /// <summary>
        /// Gets the SelectedItemDoubleClickCommand. 
        /// Creates a new RelayCommand if the SelectedItemDoubleClickCommand is called the first time.
        /// </summary>
        public RelayCommand SelectedItemDoubleClickCommand =>
            m_selectedItemDoubleClickCommand ?? (m_selectedItemDoubleClickCommand =
                new RelayCommand(
                    a =>
                    {
                        // Arguments that are not a PluginViewModel are ignored. The CanExecute
                        // check below applies the same test.
                        if (!(a is PluginViewModel pvm))
                        {
                            return;
                        }
                        pvm.IsRequired = !pvm.IsRequired;
                    },
                    o => o is PluginViewModel));

        /// <summary>
        /// Creates a new Model with the changed settings that have been made.
        /// </summary>
        /// <returns>
        /// </returns>
        public override ProjectPluginSettings CreateModel()
        {
            // Sets only Plugins, taken from each plugin's Model. The current Model is left
            // unchanged.
            return new ProjectPluginSettings
            {
                Plugins = PluginCollection.Select(vm => vm.Model).ToList()
            };
        }

        /// <summary>
        /// Refresh the UI from the Model.
        /// </summary>
        public override void RefreshFromModel()
        {
            base.RefreshFromModel();
            // Replaced on each refresh, so plugins from earlier refreshes do not remain.
            ErroneousPlugins = new List<PluginViewModel>();

            foreach (var plugin in PluginCollection)
            {
                if (plugin.IsRequired)
                {
                    // a required plugin that is not installed or incompatible is erroneous
                    if (plugin.IsInstalled == false || plugin.IsCompatible == false)
                    {
                        ErroneousPlugins.Add(plugin);
                    }
                }
            }

            // Raises a change notification for HasChangedOccured whenever the current item of
            // PluginsView moves. A new handler is attached on every call to this method.
            PluginsView.CurrentChanged += (s, e) => OnPropertyChanged(nameof(HasChangedOccured));

            OnPropertyChanged("IncompatiblePluginsDetected");
        }

        /// <summary>
        /// Updates the Model with the changed settings that have been made.
        /// </summary>
        /// <param name="updateOrCreate">
        /// True to create a new Model if none exists;
        /// False to throw an exception if the Model is null.
        /// </param>
        public override ProjectPluginSettings UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                // With no Model, updateOrCreate decides between starting from empty settings and
                // throwing.
                if (updateOrCreate)
                {
                    SetModel(new ProjectPluginSettings());
                }
                else
                {
                    throw new NullReferenceException("Model is null.");
                }
            }

            // Plugins and HistoryPlugins are both rebuilt from the current collection, in the same
            // order.
            this.Model.Plugins = PluginCollection.Select(plugin => plugin.UpdateModel(true)).ToList();
            this.Model.HistoryPlugins = PluginCollection.Select(plugin => plugin.UpdateModel(true)).ToArray();

            return Model;
        }

        /// <summary>
        /// Called when the Apply Command is called.
        /// </summary>
        private void OnApply(object a)
        {
            // This is the same rule used to fill ErroneousPlugins: a required plugin that is
            // either not installed or not compatible needs the user's confirmation before
            // applying.
            if (PluginCollection.Any(vm => vm.IsRequired && (vm.IsInstalled == false || vm.IsCompatible == false)))
            {
                var result = MessageBoxHelper.ShowQuestion(
                    Resources.SomePluginsHaveBeenEnabledButArentInstalledOr__2,
                    Resources.IncompatiblePluginsDetected);

                // Any answer other than Yes clears the filter text, leaves the dialog open and
                // saves nothing.
                if (result != System.Windows.MessageBoxResult.Yes)
                {
                    FilterText = string.Empty;
                    return;
                }
            }

            // The Model is written only if at least one plugin reports a change. Otherwise the
            // dialog still closes with a true result.
            if (PluginCollection.Any(vm => vm.HasChanged()))
            {
                UpdateModel();
            }
            OnRequestClose(true);
        }

        private void OnCancel(object a)
        {
            // Reverts each plugin to its model so unsaved edits are dropped before the dialog
            // closes with false.
            foreach (PluginViewModel plugin in PluginCollection)
            {
                plugin.RefreshFromModel();
            }
            OnRequestClose(false);
        }
    }
}
