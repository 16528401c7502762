namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for RestoreDeviceWindow.
    /// </summary>
    public partial class RestoreDeviceWindow : BaseViewModelWindow, IViewFor<RestoreViewModel>
    {
    }
}
