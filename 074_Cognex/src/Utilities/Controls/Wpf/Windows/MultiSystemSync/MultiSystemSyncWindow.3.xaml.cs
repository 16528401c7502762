using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels.MultiSystemSync;
using Cognex.Utilities.Controls.Wpf;

namespace Cognex.Utilities.Controls.Wpf.Windows.MultiSystemSync
{
    /// <summary>
    /// Interaction logic for MultiSystemSyncWindow.xaml
    /// </summary>
    public partial class MultiSystemSyncWindow : BaseViewModelWindow, IViewFor<MultiSystemSyncViewModel>
    {
    }
}
