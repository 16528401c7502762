/*
 * Backs a dialog that offers three choices when some plugins cannot be loaded: continue anyway,
 * edit the plugin selection, or exit. Each choice ends by raising RequestClose with a dialog
 * result: true to continue, false to exit, and for edit, whatever result the plugin selector
 * closed with. Editing opens a modal selector window bound to SelectorVm, and captures that
 * model's own close result. SelectorVm must be set before the edit command runs, because the
 * selector's RequestClose event is subscribed through it.
 */
namespace Cognex.Designer.Plugin.ViewModel
{
    using Resources = Cognex.Designer.Plugin.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using Cognex.Designer.Plugin.Properties;
    using Cognex.Designer.Plugin.Window;
    using Cognex.Designer.UI.Utils;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;

    public class IncompatiblePluginsViewModel
      : INotifyPropertyChanged,
        IRequestClose
    {
        private PluginSelectorViewModel _viewModel;

        /// <summary>
        /// Each command ignores its parameter and forwards to a parameterless handler.
        /// </summary>
        public IncompatiblePluginsViewModel()
        {
            this.ContinueCommand = new RelayCommand(new Action<object>(o => this.OnContinue()));
            this.EditCommand = new RelayCommand(new Action<object>(o => this.OnEdit()));
            this.ExitCommand = new RelayCommand(new Action<object>(o => this.OnExit()));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event RequestCloseEventHandler RequestClose;

        public RelayCommand ContinueCommand { get; }

        public RelayCommand EditCommand { get; }

        public RelayCommand ExitCommand { get; }

        public PluginSelectorViewModel SelectorVm
        {
            get => this._viewModel;
            set
            {
                this._viewModel = value;
                this.OnPropertyChanged(nameof(SelectorVm));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local means the invocation uses the same handler list that
            // passed the null check.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged == null)
                return;
            propertyChanged((object)this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnRequestClose(bool? result)
        {
            // With no subscriber, the close request is dropped and the dialog stays open.
            RequestCloseEventHandler requestClose = this.RequestClose;
            if (requestClose == null)
                return;
            requestClose((object)this, new RequestCloseEventArgs(result));
        }

        private void OnContinue()
        {
            // Only a Yes answer closes the dialog; any other answer leaves it open so another
            // choice can be made.
            if (MessageBoxHelper.ShowWarningQuestion(Resources.OneOrMorePluginsCannotBeLoaded + PluginManager.ContinueAtOwnRisk, Resources.PluginErrorsExist) != MessageBoxResult.Yes)
                return;
            this.OnRequestClose(new bool?(true));
        }

        private void OnEdit()
        {
            PluginSelectorWindow pluginSelectorWindow = new PluginSelectorWindow();
            pluginSelectorWindow.DataContext = (object)this.SelectorVm;
            // Stays null if the selector never raises RequestClose before ShowDialog returns, and
            // that null is then passed on as this dialog's result.
            bool? nullable = new bool?();
            // The handler is removed once the selector closes, so repeated edits do not stack
            // handlers on the same selector model.
            RequestCloseEventHandler onRequestClose = (s, e) => nullable = e.DialogResult;
            this.SelectorVm.RequestClose += onRequestClose;
            pluginSelectorWindow.ShowDialog();
            this.SelectorVm.RequestClose -= onRequestClose;
            // This dialog closes after every edit session, whatever the selector returned.
            this.OnRequestClose(nullable);
        }

        /// <summary>
        /// False tells the owner to exit rather than continue.
        /// </summary>
        private void OnExit() => this.OnRequestClose(new bool?(false));
    }
}
