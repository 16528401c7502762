/*
 * Code-behind for a dialog window that shows a BackupConfirmationViewModel. The constructor builds
 * the window from its markup, and ViewModelInstance casts the base window's ViewModel to that
 * type, returning null when it holds any other type.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows;

using System.Deployment.Internal;
using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

/// <summary>
/// Interaction logic for BackupConfirmationWindow.xaml
/// </summary>
public partial class BackupConfirmationWindow: BaseViewModelWindow, IViewFor<BackupConfirmationViewModel> {
    public BackupConfirmationWindow() {
        // Must run in the constructor before any named element in the markup is used, since this
        // call creates and connects those elements.
        this.InitializeComponent();
    }

    /// <summary>
    /// ViewModel for the dialog.
    /// </summary>
    protected BackupConfirmationViewModel ViewModelInstance =>
        this.ViewModel as BackupConfirmationViewModel;
}
