namespace Cognex.Utilities.Controls.Wpf.Windows;

using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

/// <summary>
/// Interaction logic for ResetPasswordWindow.xaml
/// </summary>
public partial class ResetPasswordWindow: BaseViewModelWindow, IViewFor<ResetPasswordViewModel> {
    public ResetPasswordWindow() {
        // Loads the XAML layout. No named element is available before this call completes.
        this.InitializeComponent();
    }

    /// <summary>
    /// ViewModel for the dialog.
    /// </summary>
    protected ResetPasswordViewModel ViewModelInstance =>
        this.ViewModel as ResetPasswordViewModel;
}
