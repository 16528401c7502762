namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows;
    using System.Windows.Markup;

    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Utilities.Controls.Wpf;

    /// <summary>
    /// Window for configuring the resolution of multiple cameras.
    /// </summary>
    public partial class ConfigureCameraResolution : BaseViewModelWindow, IViewFor<ConfigureMultipleCamerasResolutionViewModel>
    {
    }
}
