using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows;

/// <summary>
///     Interaction logic for ConfigureCameraResolution.xaml.
/// </summary>
public partial class ConfigureCameraResolution : BaseViewModelWindow, IViewFor<ConfigureMultipleCamerasResolutionViewModel>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="ConfigureCameraResolution" /> class.
    /// </summary>
    public ConfigureCameraResolution()
    {
        // Builds the controls declared in ConfigureCameraResolution.xaml; without this call the
        // window shows nothing from its markup.
        InitializeComponent();
    }
}
