using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels.MultiSystemSync;


namespace Cognex.Utilities.Controls.Wpf.Windows.MultiSystemSync
{
    public partial class MultiSystemSyncWindow : BaseViewModelWindow, IViewFor<MultiSystemSyncViewModel>
    {
    }
}
