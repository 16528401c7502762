/*
 * Hosts a dialog window that closes whenever a content page is removed, marshalling the close onto
 * the UI thread if needed. Closing it, by any path, closes the DocumentViewModel in DataContext.
 */
namespace Cognex.Explorer
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;

    using Cognex.Explorer.ViewModels;

    /// <summary>
    /// Interaction logic for DialogHost.xaml
    /// </summary>
    internal partial class DialogHost : Window, IContentPageHost
    {
        public DialogHost()
        {
            this.InitializeComponent();

            // Hooked here so the title bar close button also reaches the view model.
            this.Closing += this.DialogHost_Closing;
        }

        public ObservableCollection<IContentPageViewModel> ContentPages
        {
            get
            {
                // Each get returns a new empty collection.
                return new ObservableCollection<IContentPageViewModel>();
            }
        }

        public void Remove(IContentPageViewModel contentPage)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(this.Close));

                return;
            }

            this.Close();
        }

        /// <summary>
        /// DataContext must be a DocumentViewModel, or the cast throws.
        /// </summary>
        private void DialogHost_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((DocumentViewModel)this.DataContext).Close();
        }
    }
}
