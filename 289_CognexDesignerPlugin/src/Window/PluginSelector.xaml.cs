/*
 * Window that closes when the view model set as its DataContext raises RequestClose. On every
 * DataContext change the handler moves from the old view model to the new one, and a value that
 * does not implement IRequestClose is not subscribed.
 */
using System.Windows;

namespace Cognex.Designer.Plugin.Window
{
    /// <summary>
    /// Interaction logic for PluginSelectorWindow.xaml
    /// </summary>
    public partial class PluginSelectorWindow : System.Windows.Window
    {
        #region --- ctor ---

        /// <summary>Constructor of PluginSelectorWindow</summary>
        public PluginSelectorWindow ()
        {
            InitializeComponent ();
            DataContextChanged += PluginSelectorWindow_DataContextChanged;
        }

        #endregion

        #region --- methods ---

        /// <summary>
        /// Called when the data context has been changed.
        /// </summary>
        private void PluginSelectorWindow_DataContextChanged ( object sender, DependencyPropertyChangedEventArgs e )
        {
            if ( e.OldValue is UI.Utils.IRequestClose oldRequestCloseVM )
                oldRequestCloseVM.RequestClose -= ViewModel_RequestClose;

            // Setting DataContext to null only detaches the handler, so no view model can then
            // close the window.
            if ( e.NewValue is UI.Utils.IRequestClose newRequestCloseVM )
                newRequestCloseVM.RequestClose += ViewModel_RequestClose;
        }

        /// <summary>Close the window</summary>
        private void ViewModel_RequestClose ( object sender, UI.Utils.RequestCloseEventArgs e )
        {
            Close ();
        }

        #endregion
    }
}
