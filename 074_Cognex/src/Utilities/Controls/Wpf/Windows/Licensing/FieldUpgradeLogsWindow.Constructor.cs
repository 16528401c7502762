/*
 * Code-behind for a WPF window tied to FieldUpgradeLogsViewModel; it builds its XAML content and
 * then scrolls the TextBoxLogs text box to its end so the latest log lines are in view.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows.Licensing
{
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels.LicenseUpdate;

    /// <summary>
    /// Interaction logic for FieldUpgradeLogsWindow.xaml.
    /// </summary>
    /// <seealso cref="Cognex.Mvvm.Wpf.BaseViewModelWindow" />
    /// <seealso cref="System.Windows.Window" />
    /// <seealso cref="System.Windows.Markup.IComponentConnector" />
    public partial class FieldUpgradeLogsWindow : BaseViewModelWindow, IViewFor<FieldUpgradeLogsViewModel>
    {
        public FieldUpgradeLogsWindow()
        {
            this.InitializeComponent();
            // Not awaited: the method returns to the constructor at its first await, so
            // construction finishes before the scroll runs.
            this.AfterContentInitialized();
        }

        private async void AfterContentInitialized()
        {
            await Task.Yield();
            this.TextBoxLogs.ScrollToEnd();
        }
    }
}
