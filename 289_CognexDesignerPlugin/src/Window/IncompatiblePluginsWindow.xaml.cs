/*
 * Closes the window when the view model in its DataContext raises RequestClose, and brings the
 * window to the foreground once it has loaded.
 */
using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.UI.Utils;
using System.Windows;

namespace Cognex.Designer.Plugin.Window
{
    public partial class IncompatiblePluginsWindow
    {
        public IncompatiblePluginsWindow()
        {
            InitializeComponent();

            this.DataContextChanged += OnDataContextChanged;
            Loaded += OnWindowLoaded;
        }

        /// <summary>
        /// The handler moves from the old DataContext to the new one, so a replaced view model can
        /// no longer close this window and a repeated assignment does not add a second handler. A
        /// context that does not implement IRequestClose gets no handler.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldRequestCloseContext = e.OldValue as IRequestClose;
            if (oldRequestCloseContext != null)
            {
                oldRequestCloseContext.RequestClose -= OnViewModelRequestClose;
            }

            var newRequestCloseContext = e.NewValue as IRequestClose;
            if (newRequestCloseContext != null)
            {
                newRequestCloseContext.RequestClose += OnViewModelRequestClose;
            }
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }

        private void OnViewModelRequestClose(object sender, RequestCloseEventArgs e)
        {
            this.Close();
        }

    }
}
