/*
 * Ties the firmware-update window to FirmwareUpdateViewModel and sets the window's static Aid
 * values from StringResources once per type. It also refuses to close while the view model's
 * RejectCommand cannot be invoked. OnClosing checks the DataContext on each close request, and any
 * other kind of DataContext closes normally.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Foundations.Wpf.Controls;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Controls;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Sdk;
    using System.ComponentModel;

    /// <summary>
    /// Interaction logic for FirmwareUpdateWindow.xaml
    /// </summary>
    public partial class FirmwareUpdateWindow : BaseViewModelWindow, IViewFor<FirmwareUpdateViewModel>
    {
        /// <inheritdoc />
        static FirmwareUpdateWindow()
        {
            // These assignments run once, before the first window of this type is created.
            DescriptionTextAid = StringResources.CognexUtilityFirmwareUpdateWindowFirmwareDescriptionTextBlock;
            MainWindowAid = StringResources.CognexUtilityFirmwareUpdateWindowMainWindowLabel;
            AvailableFirmwareAid = StringResources.CognexUtilityFirmwareUpdateWindowAvailableFirmwareLabel;
            DevicesListAid = StringResources.CognexUtilityFirmwareUpdateWindowDeviceLabel;
            BackupAid = StringResources.CognexUtilityFirmwareUpdateWindowBackupVisionToolsButton;
            ForceUpdateAid = StringResources.CognexUtilityFirmwareUpdateWindowForceUpdateButton;
        }
        
        /// <inheritdoc />
        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancel closing of window if update is on going, once operation is complete,
            // user controls when the dialog is closed.
            if (this.DataContext is FirmwareUpdateViewModel viewModel)
            {
                // A RejectCommand that cannot run is taken to mean the update is still in
                // progress.
                if (!viewModel.RejectCommand.CanInvoke())
                {
                    // Returning right after setting Cancel skips base.OnClosing, so the window
                    // stays open and the base class does no closing work for this attempt.
                    e.Cancel = true;
                    return;
                }
            }

            // This is reached when there is no FirmwareUpdateViewModel or RejectCommand can run,
            // so the base class handles the close as usual.
            base.OnClosing(e);
        }
    }
}
