/*
 * Each time PluginConfig is set, the window wraps it in a new PluginUpdateViewModel and binds that
 * view model as the DataContext. The window closes with a true dialog result on Accepted and a
 * false one on Cancelled, and it comes to the foreground when loaded.
 */
using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.UI.Utils;
using System.Windows;

namespace Cognex.Designer.Plugin.Window
{
    public partial class PluginUpdateWindow
    {
        public PluginUpdateWindow()
        {
            InitializeComponent();
            Loaded += OnWindowLoaded;
        }

        public PluginConfig PluginConfig
        {
            get { return _pluginConfig; }
            set
            {
                _pluginConfig = value;

                // Unhooking the previous view model stops it from still closing the window after a
                // second assignment.
                if (ViewModel != null)
                {
                    ViewModel.Accepted -= ViewModel_OnAccepted;
                    ViewModel.Cancelled -= ViewModel_OnCancelled;
                }

                ViewModel = new PluginUpdateViewModel();
                ViewModel.SetModel(PluginConfig);

                ViewModel.Accepted += ViewModel_OnAccepted;
                ViewModel.Cancelled += ViewModel_OnCancelled;

                // The view model is assigned last, after its model and events are set, so the UI
                // binds to a view model that is already set up.
                this.DataContext = this.ViewModel;
            }
        }

        public Designer.Plugin.ViewModel.PluginUpdateViewModel ViewModel { get; private set; }

        void ViewModel_OnAccepted()
        {
            this.DialogResult = true;
            this.Close();
        }

        void ViewModel_OnCancelled()
        {
            this.DialogResult = false;
            this.Close();
        }
        private PluginConfig _pluginConfig;

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }
    }
}
