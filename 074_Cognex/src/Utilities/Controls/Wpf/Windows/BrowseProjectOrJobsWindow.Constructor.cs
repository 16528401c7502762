/*
 * Code-behind for a dialog window that shows a BrowseProjectOrJobsViewModel. The constructor loads
 * the window's markup, and ViewModelInstance uses an "as" cast on the base ViewModel, so it
 * returns null rather than throwing when the types differ.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows;

using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

/// <summary>
/// Interaction logic for BrowseProjectOrJobsWindow.xaml
/// </summary>
public partial class BrowseProjectOrJobsWindow: BaseViewModelWindow, IViewFor<BrowseProjectOrJobsViewModel> {
    public BrowseProjectOrJobsWindow() {
        // Loads the markup and connects its named elements, so this call must come before any code
        // that touches them.
        this.InitializeComponent();
    }

    /// <summary>
    /// ViewModel for the dialog.
    /// </summary>
    protected BrowseProjectOrJobsViewModel ViewModelInstance =>
        this.ViewModel as BrowseProjectOrJobsViewModel;
}
