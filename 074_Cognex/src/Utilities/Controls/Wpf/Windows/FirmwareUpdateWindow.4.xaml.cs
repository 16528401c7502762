/*
 * Keeps the firmware update window from closing while its view model's reject command cannot run,
 * and fills the static ...Aid values from the Strings resources once per type.
 */
using System.ComponentModel;
using Cognex.Utilities.Controls.Wpf.Resources;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for FirmwareUpdateWindow.xaml
    /// </summary>
    public partial class FirmwareUpdateWindow : BaseViewModelWindow, IViewFor<FirmwareUpdateViewModel>
    {
        /// <inheritdoc />
        protected override void OnClosing(CancelEventArgs e)
        {
            // The pattern match also guards against a missing or different DataContext; in that
            // case closing proceeds normally.
            if (this.DataContext is FirmwareUpdateViewModel fwvm && !fwvm.RejectCommand.CanInvoke())
            {
                // Cancelling here also skips base.OnClosing, so Closing event subscribers are not
                // notified of a blocked close.
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }
        }

        static FirmwareUpdateWindow()
        {
            MainWindowAid = Strings.FirmwareUpdateWindowAid;
            DescriptionTextAid = Strings.FirmwareUpdateWindowDescriptionTextAid;
            AvailableFirmwareAid = Strings.FirmwareUpdateAvailableFirmwareAid;
            BackupAid = Strings.BackupFirmwareUpdateAid;
            ForceUpdateAid = Strings.FirmwareUpdateForceAid;
            DevicesListAid = Strings.FirmwareUpdateDevicesListAid;
        }
    }
}
