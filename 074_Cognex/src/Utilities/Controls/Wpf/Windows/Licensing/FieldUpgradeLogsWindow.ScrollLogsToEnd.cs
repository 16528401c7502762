/*
 * Scrolls the window's log text box to its end, letting already-queued UI work run first.
 */
using System;
using System.Threading.Tasks;
using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels.LicenseUpdate;

namespace Cognex.Utilities.Controls.Wpf.Windows.Licensing
{
    /// <summary>
    /// Interaction logic for FieldUpgradeLogsWindow.xaml
    /// </summary>
    public partial class FieldUpgradeLogsWindow : BaseViewModelWindow, IViewFor<FieldUpgradeLogsViewModel>
    {
        private async void ScrollLogsToEnd()
        {
            // Posts the rest of the method back to the current context, so text that was just
            // added can be laid out before scrolling.
            await Task.Yield();
            TextBoxLogs.ScrollToEnd();
        }
    }
}
