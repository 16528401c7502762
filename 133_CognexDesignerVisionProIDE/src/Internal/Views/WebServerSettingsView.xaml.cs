/*
 * Passes the server certificate password from its PasswordBox to the WebHmiServerSettingsViewModel
 * as a SecureString, and clears that box on request.
 */
using System.Windows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for WebServerSettingsView.xaml
    /// </summary>
    internal partial class WebServerSettingsView
    {
        public WebServerSettingsView()
        {
            this.InitializeComponent();
        }

        private void OnServerCertificatePasswordChanged(object sender, RoutedEventArgs e)
        {
            // With no view model, the change is dropped.
            if (this.DataContext == null)
            {
                return;
            }

            ((Internal.ViewModels.WebHmiServerSettingsViewModel)this.DataContext).CertificatePassword = ((System.Windows.Controls.PasswordBox)sender).SecurePassword;
        }

        private void OnResetPassword(object sender, RoutedEventArgs e)
        {
            // Setting Password to null empties the box.
            this.pbServerCertPw.Password = null;
        }
    }
}
