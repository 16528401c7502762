using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    public partial class FirmwareUpdateWindow : BaseViewModelWindow, IViewFor<FirmwareUpdateViewModel>
    {
    }
}
