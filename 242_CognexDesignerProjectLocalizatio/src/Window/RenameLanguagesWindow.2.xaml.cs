/*
 * Code-behind for a rename dialog that the view model in its data context can close. Whenever the
 * data context changes, the window moves its RequestClose subscription to the new context. A
 * context that does not implement IRequestClose gets no subscription and cannot close the window.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.ProjectLocalization.IDE.Window
{
    /// <summary>
    /// Interaction logic for RenameLanguagesWindow.xaml
    /// </summary>
    internal partial class RenameLanguagesWindow
    {
        public RenameLanguagesWindow()
        {
            InitializeComponent();
            this.DataContextChanged += this.OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IRequestClose oldValue = e.OldValue as IRequestClose;
            if( oldValue != null )
            {
                // Unsubscribing the previous context prevents duplicate or stray close requests.
                oldValue.RequestClose -= this.OnRequestClose;
            }
            
            IRequestClose newValue = e.NewValue as IRequestClose;
            if (newValue != null)
            {
                newValue.RequestClose += this.OnRequestClose;
            }
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            this.DialogResult = e.DialogResult;
            this.Close();
        }
    }
}
