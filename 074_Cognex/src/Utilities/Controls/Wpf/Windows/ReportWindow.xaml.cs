using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    public partial class ReportWindow : Cognex.Mvvm.Wpf.BaseViewModelWindow, Cognex.Mvvm.Wpf.Views.IViewFor<ReportViewModel>
    {

    }
}
