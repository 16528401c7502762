namespace Cognex.Utilities.Controls.Wpf.Windows;

using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

/// <summary>
/// Interaction logic for RestoreDeviceWindow.xaml
/// </summary>
public partial class RestoreDeviceWindow: BaseViewModelWindow, IViewFor<RestoreViewModel> {
    public RestoreDeviceWindow() {
        // Creates the controls declared in the XAML, so it stays the first statement of the
        // constructor.
        this.InitializeComponent();
    }

    /// <summary>
    /// ViewModel for the dialog.
    /// </summary>
    protected RestoreViewModel ViewModelInstance =>
        this.ViewModel as RestoreViewModel;
}
