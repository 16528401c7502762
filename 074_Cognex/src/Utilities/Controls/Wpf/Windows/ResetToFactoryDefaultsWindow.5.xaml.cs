using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows;

/// <summary>
///     Interaction logic for ResetToFactoryDefaultsWindow.xaml.
/// </summary>
public partial class ResetToFactoryDefaultsWindow : BaseViewModelWindow, IViewFor<ResetToFactoryDefaultsViewModel>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="ResetToFactoryDefaultsWindow" /> class.
    /// </summary>
    public ResetToFactoryDefaultsWindow()
    {
        // Loads the layout from ResetToFactoryDefaultsWindow.xaml; skipping it leaves the window
        // without any of its markup-defined controls.
        InitializeComponent();
    }
}
