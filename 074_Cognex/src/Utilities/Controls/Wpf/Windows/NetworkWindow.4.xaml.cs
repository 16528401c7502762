using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// A window tha associated with the <see cref="NetworkViewModel"/>
    /// </summary>
    public partial class NetworkWindow : BaseViewModelWindow, IViewFor<NetworkViewModel>
    {
    }
}
