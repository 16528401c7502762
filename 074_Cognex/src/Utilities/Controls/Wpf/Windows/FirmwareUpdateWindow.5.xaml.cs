/*
 * Keeps the firmware update window open while its view model's reject command cannot run, and
 * exposes string identifiers whose values are their own field names.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <inheritdoc cref="BaseViewModelWindow" />
    /// <inheritdoc cref="IViewFor{TViewModel}" />
    public partial class FirmwareUpdateWindow : BaseViewModelWindow, IViewFor<FirmwareUpdateViewModel>
    {
        /// <summary>
        /// Each identifier's value equals its field name through nameof, so renaming a field also
        /// changes the string.
        /// </summary>
        public static readonly string MainWindowAid = nameof(MainWindowAid);
        public static readonly string DescriptionTextAid = nameof(DescriptionTextAid);
        public static readonly string AvailableFirmwareAid = nameof(AvailableFirmwareAid);
        public static readonly string DevicesListAid = nameof(DevicesListAid);
        public static readonly string BackupAid = nameof(BackupAid);
        public static readonly string ForceUpdateAid = nameof(ForceUpdateAid);

        /// <inheritdoc/>
        protected override void OnClosing(CancelEventArgs e)
        {
            var VM = this.DataContext as FirmwareUpdateViewModel;
            // When DataContext is absent or not this view model type, the comparison yields null
            // rather than false, so closing proceeds normally.
            if (VM?.RejectCommand.CanInvoke() == false)
            {
                // Returning after cancelling skips the base handler, leaving the window open.
                e.Cancel = true;
                return;
            }
            base.OnClosing(e);
        }
    }
}
