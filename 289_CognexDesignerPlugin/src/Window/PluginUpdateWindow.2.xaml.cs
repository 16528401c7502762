using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.Window
{
    /// <summary>
    /// Interaction logic for PluginUpdateWindow.xaml
    /// </summary>
    public partial class PluginUpdateWindow : System.Windows.Window
    {
        #region --- data member ---

        private PluginConfig pluginConfig;

        #endregion 

        #region --- ctor ---

        /// <summary>Constructor</summary>
        public PluginUpdateWindow ()
        {
            InitializeComponent ();
            Loaded += ( sender, args ) => WindowHelper.SetWindowToForeground ( this );
        }

        #endregion

        #region --- properties ---

        /// <summary>
        /// Gets or sets the config for the Vm.
        /// </summary>
        public PluginConfig PluginConfig
        {
            get => pluginConfig;
            set
            {
                pluginConfig = value;
                // Detaching from the old view model keeps a replaced one from setting DialogResult
                // or closing this window.
                if ( ViewModel != null )
                {
                    ViewModel.Accepted -= Accepted;
                    ViewModel.Cancelled -= Cancelled;
                }
                // Each assignment builds a new view model, so state from an earlier config never
                // carries over.
                ViewModel = new PluginUpdateViewModel ();
                ViewModel.SetModel ( PluginConfig );

                // The handlers are attached only after the model is set and bound, so Accepted or
                // Cancelled raised during SetModel is not seen.
                DataContext = ViewModel;
                ViewModel.Accepted += Accepted;
                ViewModel.Cancelled += Cancelled;
            }
        }

        //VM////////////////
        /// <summary>
        /// gets the viewmodel
        /// </summary>
        public PluginUpdateViewModel ViewModel { get; private set; }
        #endregion

        #region --- methods ---
        /// <summary>
        /// sets the return value and closes the view
        /// </summary>
        private void Accepted ()
        {
            // Setting DialogResult works only when the window was opened with ShowDialog, and that
            // call then returns true.
            this.DialogResult = true;
            this.Close ();
        }

        /// <summary>
        /// sets the return value and closes the view
        /// </summary>
        private void Cancelled ()
        {
            this.DialogResult = false;
            this.Close ();
        }
        #endregion
    }
}
