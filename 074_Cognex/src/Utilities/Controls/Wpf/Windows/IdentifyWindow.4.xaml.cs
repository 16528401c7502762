using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// A window that associated with the <see cref="IdentifyViewModel"/>
    /// </summary>
    public partial class IdentifyWindow : BaseViewModelWindow, IViewFor<IdentifyViewModel>
    {
    }
}
