/*
 * Dialog for editing a plugin configuration through a view model; it closes with a dialog result
 * when the view model raises Accepted or Cancelled. Assigning PluginConfig builds a new view
 * model, binds it as DataContext and moves the close handlers to it. On load, the window is
 * brought to the foreground.
 */
using System.Windows;
using Cognex.Designer.Plugin.IDE.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.IDE.Window
{
    public partial class PluginUpdateWindow
    {
        private PluginConfig pluginConfig;

        public PluginUpdateWindow()
        {
            InitializeComponent();
            Loaded += HandleLoaded;
        }

        /// <summary>
        /// Stays null until PluginConfig is first assigned.
        /// </summary>
        public PluginUpdateViewModel ViewModel { get; private set; }

        public PluginConfig PluginConfig
        {
            get { return this.pluginConfig; }
            set
            {
                // Unregister events from old configuration
                this.pluginConfig = value;
                // Null on the first assignment, so only a replaced view model is detached and can
                // no longer close this window.
                if (this.ViewModel != null)
                {
                    this.ViewModel.Accepted -= this.HandleAccepted;
                    this.ViewModel.Cancelled -= this.HandleCancelled;
                }

                this.ViewModel = new PluginUpdateViewModel();
                this.ViewModel.SetModel(this.PluginConfig);
                this.ViewModel.Accepted += this.HandleAccepted;
                this.ViewModel.Cancelled += this.HandleCancelled;
                this.DataContext = this.ViewModel;
            }
        }

        private void HandleAccepted()
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog, which
            // then returns this value.
            this.DialogResult = true;
            this.Close();
        }

        private void HandleCancelled()
        {
            this.DialogResult = false;
            this.Close();
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }
    }
}
