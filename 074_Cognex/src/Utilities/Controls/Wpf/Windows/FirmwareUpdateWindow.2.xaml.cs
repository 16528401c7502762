/*
 * Keeps the firmware update window open whenever its view model's reject command cannot currently
 * run, by cancelling the close; otherwise closing proceeds through the base window's logic.
 */
using System.ComponentModel;
using System.Windows;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction code for the FirmwareUpdateWindow.
    /// </summary>
    public partial class FirmwareUpdateWindow : BaseViewModelWindow, IViewFor<FirmwareUpdateViewModel>
    {
        public static readonly string MainWindowAid = "";
        public static readonly string DescriptionTextAid = "";
        public static readonly string AvailableFirmwareAid = "";
        public static readonly string DevicesListAid = "";
        public static readonly string BackupAid = "";
        public static readonly string ForceUpdateAid = "";

        protected override void OnClosing(CancelEventArgs e)
        {
            // A DataContext that is null or of another type gives null here, so such a window
            // closes normally.
            var viewModel = DataContext as FirmwareUpdateViewModel;
            bool cannotClose = viewModel != null && !viewModel.RejectCommand.CanInvoke();
            if (cannotClose)
            {
                // Returning right after cancelling skips base.OnClosing, so the base closing logic
                // never sees a refused close.
                e.Cancel = true;
                return;
            }

            base.OnClosing(e);
        }
    }
}
