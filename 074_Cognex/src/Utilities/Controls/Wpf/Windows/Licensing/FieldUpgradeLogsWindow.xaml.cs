/*
 * Window bound to FieldUpgradeLogsViewModel that scrolls its log text box to the end.
 */
using System;
using System.Threading.Tasks;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels.LicenseUpdate;

namespace Cognex.Utilities.Controls.Wpf.Windows.Licensing
{
    public partial class FieldUpgradeLogsWindow : BaseViewModelWindow, IViewFor<FieldUpgradeLogsViewModel>
    {
        private async void ScrollToEndOfTextBoxBase()
        {
            // Resumes on a later dispatcher turn, so the caller's current work finishes before
            // scrolling.
            await Task.Yield();
            TextBoxLogs.ScrollToEnd();
        }
    }
}
