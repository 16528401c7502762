namespace Cognex.Utilities.Controls.Wpf.Windows.Licensing;

using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels.LicenseUpdate;

/// <summary>
/// Interaction logic for FieldUpgradeLogsWindow.xaml
/// </summary>
public partial class FieldUpgradeLogsWindow: BaseViewModelWindow, IViewFor<FieldUpgradeLogsViewModel> {
    /// <summary>
    /// Scrolls the log text box to its end once the UI has had a chance to update.
    /// </summary>
    private async void RefreshUI() {
        // Yielding hands control back to the dispatcher so queued updates, such as the new log
        // text, are applied first. Without it the scroll could stop short of the newest lines.
        await Task.Yield();
        this.TextBoxLogs.ScrollToEnd();
    }

    public FieldUpgradeLogsWindow() {
        this.InitializeComponent();
    }

    protected FieldUpgradeLogsViewModel ViewModelInstance =>
        this.ViewModel as FieldUpgradeLogsViewModel;
}
