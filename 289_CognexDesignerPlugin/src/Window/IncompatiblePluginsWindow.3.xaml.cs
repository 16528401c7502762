/*
 * Window that closes itself when its view model raises RequestClose and is brought to the
 * foreground once loaded. The subscription follows the DataContext: each change detaches the
 * handler from the previous view model and attaches it to the new one.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.Window
{
    /// <summary>
    /// Interaction logic for IncompatiblePluginsWindow.xaml
    /// </summary>
    public partial class IncompatiblePluginsWindow : System.Windows.Window
    {
        #region --- ctor ---

        /// <summary>Constructor of IncompatiblePluginsWindow</summary>
        public IncompatiblePluginsWindow ()
        {
            InitializeComponent ();
            DataContextChanged += MessageBoxWindow_DataContextChanged;
            Loaded += ( sender, args ) => WindowHelper.SetWindowToForeground ( this );
        }

        #endregion


        #region --- methods ---

        /// <summary>Called when the data context has been changed.</summary>
        private void MessageBoxWindow_DataContextChanged ( object sender, DependencyPropertyChangedEventArgs e )
        {
            // Detaching first stops a replaced view model from closing this window and from
            // keeping a reference to it.
            if ( e.OldValue is IRequestClose oldRequestCloseVM )
                oldRequestCloseVM.RequestClose -= ViewModel_RequestClose;

            if ( e.NewValue is IRequestClose newRequestCloseVM )
                newRequestCloseVM.RequestClose += ViewModel_RequestClose;
        }

        /// <summary>Close the window</summary>
        private void ViewModel_RequestClose ( object sender, RequestCloseEventArgs e )
        {
            Close ();
        }

        #endregion
    }
}
