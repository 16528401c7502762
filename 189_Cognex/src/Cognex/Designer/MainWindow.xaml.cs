using System;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Windows.Input;
using System.Windows.Controls;

namespace Cognex.Designer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        private bool isClosing;

        /// <summary>
        /// Gets or sets whether the window is closing.
        /// </summary>
        public bool IsClosing { get; set; }

        public MainWindow()
        {
            this.InitializeComponent();

            this.Closing += this.OnClosing;

            this.Loaded += this.WindowLoaded;

            this.DataContextChanged += this.OnDataContextChanged;
            this.Closed += this.OnClosed;
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            // Close still raises Closing, which can cancel this request.
            this.isClosing = true;
            this.Close();
        }

        /// <summary>
        /// Called when the window is closed.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            // Save user settings
            if (this.Width > 0 && this.Height > 0 && this.Top >= 0 && this.Left >= 0)
            {
                // Skipped when the window has no positive size or its top-left is negative, such
                // as on a monitor left of the primary one.
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Called when the data context changes.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            { // unsubscribe from old view model
                // Detaching stops a replaced view model from closing this window or keeping it
                // referenced.
                var ocvm = e.OldValue as IRequestClose;
                if (ocvm != null)
                {
                    ocvm.RequestClose -= this.OnRequestClose;
                }
            }
            { // subscribe to new view model
                var cvm = e.NewValue as IRequestClose;
                if (cvm != null)
                {
                    cvm.RequestClose += this.OnRequestClose;
                }
            }
        }

        /// <summary>
        /// Returns whether the close operation has to be aborted.
        /// </summary>
        private bool Cancel(Func<ApplicationClosingDialog, bool> show)
        {
            if (show(new ApplicationClosingDialog()))
            {
                // cancel shutdown if there are modified changes and the user does not want to save them and does not want to discard them
                return true;
            }

            // Closing is also refused while the host application reports busy, whatever the dialog
            // result.
            if (Locator.Current.Resolve<IHostApplication>().IsBusy)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Cancel closing on "Cancel" option.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            if (Cancel(dlg => dlg.Result == SaveDialogResult.Cancel)) 
            {               
                e.Cancel = true;                
                return;
            }            
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Focuses the content once loaded so keyboard input reaches it without a click.
            if (this.Content is FrameworkElement content) 
                Keyboard.Focus(content);
        }
    }
}
