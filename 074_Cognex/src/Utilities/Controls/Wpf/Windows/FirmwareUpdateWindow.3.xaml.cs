/*
 * Declares the window that shows a FirmwareUpdateViewModel. It refuses to close while the view
 * model's RejectCommand cannot be invoked. Its static constructor assigns fixed strings to the
 * window's Aid members.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.ComponentModel;
    using System.Windows;

    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// Interaction logic for FirmwareUpdateWindow.
    /// </summary>
    public partial class FirmwareUpdateWindow : BaseViewModelWindow, IViewFor<FirmwareUpdateViewModel>
    {
        /// <inheritdoc/>
        protected override void OnClosing(CancelEventArgs e)
        {
            // If DataContext is null or of another type, the check is skipped and closing proceeds
            // normally.
            if (this.DataContext is FirmwareUpdateViewModel viewModel)
            {
                if (!viewModel.RejectCommand.CanInvoke())
                {
                    // Cancelling keeps the window open, and returning skips base.OnClosing.
                    e.Cancel = true;
                    return;
                }
            }

            base.OnClosing(e);
        }

        static FirmwareUpdateWindow()
        {
            ForceUpdateAid = "ForceUpdateAid";
            BackupAid = "BackupAid";
            AvailableFirmwareAid = "AvailableFirmware";
            DevicesListAid = "FirmwareDeviceList";
            MainWindowAid = "FirmwareUpdateAid";
            DescriptionTextAid = "InformationAid";
        }
    }
}
