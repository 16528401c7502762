/*
 * Closes the window when the view model in its DataContext raises RequestClose.
 */
using System.Windows;

using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.Window
{
    /// <summary>
    /// Interaction logic for PluginSelectorWindow.xaml
    /// </summary>
    public partial class PluginSelectorWindow
    {
        public PluginSelectorWindow()
        {
            InitializeComponent();
            this.DataContextChanged += OnPluginSelectorWindowDataContextChanged;
        }

        /// <summary>
        /// A view model that does not implement IRequestClose gets no handler and cannot close the
        /// window through this path. Unhooking the old context stops a replaced view model from
        /// closing the window.
        /// </summary>
        private void OnPluginSelectorWindowDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detatch from old view model (if needed)
            var oldRequestCloseContext = e.OldValue as IRequestClose;
            if (oldRequestCloseContext != null)
                oldRequestCloseContext.RequestClose -= OnViewModelRequestClose;

            // Attach to new view model (if needed)
            var newRequestCloseContext = e.NewValue as IRequestClose;
            if (newRequestCloseContext != null)
                newRequestCloseContext.RequestClose += OnViewModelRequestClose;
        }

        private void OnViewModelRequestClose(object sender, RequestCloseEventArgs e)
        {
            Close();
        }
    }
}
