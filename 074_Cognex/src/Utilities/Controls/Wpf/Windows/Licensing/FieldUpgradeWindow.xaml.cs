/*
 * Window bound to FieldUpgradeViewModel whose hyperlink handler passes the link's target URI to
 * Process.Start.
 */
using System.Windows;
using System.Windows.Documents;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels.LicenseUpdate;

namespace Cognex.Utilities.Controls.Wpf.Windows.Licensing
{
    public partial class FieldUpgradeWindow : BaseViewModelWindow, IViewFor<FieldUpgradeViewModel>
    {
        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            // Does nothing when the sender isn't a Hyperlink or has no target URI.
            if (sender is Hyperlink hyperlink && 
                hyperlink.NavigateUri != null)
            {
                System.Diagnostics.Process.Start(hyperlink.NavigateUri.ToString());
            }
        }
    }
}
