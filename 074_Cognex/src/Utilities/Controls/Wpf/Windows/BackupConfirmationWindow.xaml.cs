/*
 * Declares the backup confirmation window, bound to BackupConfirmationViewModel, whose constructor
 * only loads the window's markup.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// Confirmation window to Backup dialog
    /// </summary>
    public partial class BackupConfirmationWindow : BaseViewModelWindow, IViewFor<BackupConfirmationViewModel>
    {
        public BackupConfirmationWindow()
        {
            // Builds the controls declared in the window's markup.
            this.InitializeComponent();
        }
    }
}
