using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    public partial class DeviceStatusWindow : BaseViewModelWindow, IViewFor<DeviceStatusViewModel>
    {
    }
}
