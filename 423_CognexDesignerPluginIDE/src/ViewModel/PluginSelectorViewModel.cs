using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    public class PluginSelectorViewModel : PluginListViewModel, IApplyCancelCommands
    {
        private RelayCommand applyCommand;

        private RelayCommand cancelCommand;

        private RelayCommand selectedItemDoubleClickCommand;

        /// <summary>
        /// Gets the apply command.
        /// </summary>
        /// <value>The apply command.</value>
        public ICommand ApplyCommand
        {
            get
            {
                return this.applyCommand ?? (this.applyCommand = new RelayCommand(o =>
                {
                    // Ask for confirmation when a required plugin is not installed or not compatible
                    var configChanged = this.PluginCollection.Any(plugin => plugin.IsRequired && (!plugin.IsInstalled || !plugin.IsCompatible));
                    // Required plugins that are missing or incompatible cannot be loaded, so the
                    // user confirms a restart first. The same condition drives ErroneousPlugins
                    // and ValidateAll.
                    if (configChanged)
                    {
                        var answer = MessageBoxHelper.ShowQuestion(Translations.RestartIDEWarning, Translations.Restart);
                        // On any answer but Yes the filter is cleared and nothing is stored. The
                        // dialog stays open because neither Accepted nor Cancelled is raised.
                        if (answer != MessageBoxResult.Yes)
                        {
                            this.FilterText = string.Empty;
                            return;
                        }
                    }

                    // The model is written and a restart offered only when at least one plugin
                    // differs from its model. Otherwise Apply just closes the dialog.
                    var hasChangedPlugins = this.PluginCollection.Any(plugin => plugin.HasChanged());
                    if (hasChangedPlugins)
                    {
                        // Update the project plugin collection
                        this.UpdateModel(true);

                        // Restart IDE
                        if (Host.IsInitialized)
                        {
                            var result = MessageBoxHelper.ShowQuestion(Translations.RemoveInstalledPluginsWarning + Environment.NewLine + Translations.RestartIDEWarning, Translations.Restart);
                            if (result == MessageBoxResult.Yes)
                            {
                                // The project is saved first so that the restarted editor reads
                                // the new plugin selection. The restart is then requested before
                                // the host shuts down.
                                Project.Save();
                                Project.Restart();
                                Host.Shutdown(true);
                            }
                        }
                    }

                    // Close the windows
                    this.RaiseAccepted();
                },
                o => !this.HasError));
            }
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(o =>
                {
                    // Each plugin reloads its state from its model, which discards toggles made
                    // since the last apply before the dialog closes.
                    foreach (var plugin in this.PluginCollection)
                    {
                        plugin.RefreshFromModel();
                    }

                    this.RaiseCancelled();
                }));
            }
        }

        /// <summary>
        /// Gets the command toggling the required state of the double clicked plugin.
        /// </summary>
        public RelayCommand SelectedItemDoubleClickCommand
        {
            get
            {
                // The command can execute only for a PluginViewModel parameter. Double-clicking
                // any other item does nothing.
                return this.selectedItemDoubleClickCommand ?? (this.selectedItemDoubleClickCommand = new RelayCommand(this.SelectedItemDoubleClickCommand_Execute, o => o is PluginViewModel));
            }
        }

        /// <summary>
        /// Occurs when [accepted].
        /// </summary>
        public event Action Accepted;

        /// <summary>
        /// Occurs when [cancelled].
        /// </summary>
        public event Action Cancelled;

        /// <summary>
        /// Gets the erroneous plugins.
        /// </summary>
        /// <value>The erroneous plugins.</value>
        public List<PluginViewModel> ErroneousPlugins
        {
            get;
            private set;
        }

        /// <summary>
        /// Has any change occured on the plugins?
        /// </summary>
        public bool HasChangedOccured
        {
            get;
            set;
        }

        /// <summary>
        /// Create model
        /// </summary>
        /// <returns>A new instance of the model.</returns>
        public override ProjectPluginSettings CreateModel()
        {
            // This builds a fresh settings object from the current plugin models. HistoryPlugins
            // is left unset.
            return new ProjectPluginSettings() { Plugins = this.PluginCollection.Select(o => o.Model).ToList() };
        }

        /// <summary>
        /// Update model
        /// </summary>
        /// <param name="updateOrCreate">Indicates whether a new model may be created when none exists yet.</param>
        /// <returns>The current model instance.</returns>
        /// <exception cref="System.NullReferenceException">Failed to update model.</exception>
        public override ProjectPluginSettings UpdateModel(bool updateOrCreate = true)
        {
            // If no model exists, one is created when updateOrCreate is true. Otherwise a
            // NullReferenceException is thrown.
            if (this.Model == null)
            {
                if (!updateOrCreate)
                {
                    throw new System.NullReferenceException(Translations.FailedToUpdateModel);
                }

                this.SetModel(new ProjectPluginSettings());
            }

            // Each plugin's UpdateModel(true) is called once for Plugins and again for
            // HistoryPlugins, so both come from the same view model state.
            this.Model.Plugins = this.PluginCollection.Select(o => o.UpdateModel(true)).ToList();

            // for each plugin create version history
            this.Model.HistoryPlugins = this.PluginCollection.Select(o => o.UpdateModel(true)).ToArray();

            return this.Model;
        }

        /// <summary>
        /// Refresh view model properties from the model.
        /// </summary>
        public override void RefreshFromModel()
        {
            base.RefreshFromModel();

            // The error list is rebuilt on every refresh. A required plugin is listed when it is
            // not installed or not compatible, so an optional broken plugin never appears here.
            this.ErroneousPlugins = new List<PluginViewModel>();

            // Error list
            foreach (var plugin in this.PluginCollection)
            {
                if (plugin.IsRequired && (plugin.IsInstalled == false || plugin.IsCompatible == false))
                {
                    this.ErroneousPlugins.Add(plugin);
                }
            }

            // CanRemove depends on the current item of the view, so bindings are told to re-read
            // it whenever the selection moves.
            this.PluginsView.CurrentChanged += (o, s) => this.OnPropertyChanged("CanRemove");

            // The list is replaced rather than modified, so bindings must be notified to pick up
            // the new instance.
            this.OnPropertyChanged("ErroneousPlugins");
        }

        /// <summary>
        /// Raises the accepted.
        /// </summary>
        protected virtual void RaiseAccepted()
        {
            // When there are no subscribers the event is null, and the check avoids invoking it.
            if (this.Accepted != null)
            {
                this.Accepted();
            }
        }

        /// <summary>
        /// Raises the cancelled.
        /// </summary>
        protected virtual void RaiseCancelled()
        {
            if (this.Cancelled != null)
            {
                this.Cancelled();
            }
        }

        /// <summary>
        /// Validates the property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns><c>true</c> if the property is valid; otherwise, <c>false</c>.</returns>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;
            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Validates all properties.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <returns><c>true</c> if all properties are valid; otherwise, <c>false</c>.</returns>
        protected override bool ValidateAll(out string errorMessage)
        {
            errorMessage = string.Empty;
            // Any required plugin that is missing or incompatible blocks the selection, and
            // CannotApplySelection is reported.
            if (this.PluginCollection.Any(o => o.IsRequired && (o.IsCompatible == false || o.IsInstalled == false)))
            {
                errorMessage = Translations.CannotApplySelection;
            }

            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Handles the DoubleClickCommand event of the SelectedItem control.
        /// </summary>
        /// <param name="o">Expected type is a PluginViewModel instance</param>
        private void SelectedItemDoubleClickCommand_Execute(object o)
        {
            if (o is PluginViewModel plugin)
            {
                // A double click toggles whether the plugin is required. The change only reaches
                // the model on Apply.
                plugin.IsRequired = !plugin.IsRequired;
            }
        }
    }
}
