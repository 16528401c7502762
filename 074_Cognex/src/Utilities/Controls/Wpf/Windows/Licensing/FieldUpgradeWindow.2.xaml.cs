/*
 * Code-behind for a WPF window tied to FieldUpgradeViewModel; apart from building its XAML
 * content, its only logic is a hyperlink click handler that hands the link's address to
 * Process.Start.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows.Licensing
{
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using Cognex.Foundations.Mvvm.Common;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels.LicenseUpdate;

    /// <summary>
    /// Interaction logic for FieldUpgradeWindow.xaml
    /// </summary>
    /// <seealso cref="Cognex.Mvvm.Wpf.BaseViewModelWindow" />
    /// <seealso cref="System.Windows.Window" />
    /// <seealso cref="System.Windows.Markup.IComponentConnector" />
    public partial class FieldUpgradeWindow : BaseViewModelWindow, IViewFor<FieldUpgradeViewModel>
    {
        public FieldUpgradeWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Acts only when the sender is a Hyperlink that has a NavigateUri; any other sender, or a
        /// null URI, returns without doing anything.
        /// </summary>
        private void LearnMoreButton_Click(object sender, RoutedEventArgs e)
        {
            var hyperlink = sender as Hyperlink;
            if (hyperlink == null)
            {
                return;
            }

            var toolUpdateUriPath = hyperlink.NavigateUri;
            if (toolUpdateUriPath == null)
            {
                return;
            }

            // The URI's string form is launched as an external process rather than being navigated
            // to inside this window.
            Process.Start(toolUpdateUriPath.ToString());
        }
    }
}
