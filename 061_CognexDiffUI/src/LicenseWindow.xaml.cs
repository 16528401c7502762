/*
 * Code-behind for a license window that opens centred on the screen, passes each clicked
 * hyperlink's URI to Process.Start, and closes when OK is clicked.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace Cognex.Diff.UI
{
    public partial class LicenseWindow : Window
    {
        public LicenseWindow()
        {
            InitializeComponent();
            base.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(e.Uri.ToString());
        }
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }
    }
}
