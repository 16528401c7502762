using Cognex.Mvvm.Wpf;
using Cognex.Utilities.Controls.ViewModels;


namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for AuditLogWindow.xaml
    /// </summary>
    public partial class AuditLogWindow : global::Cognex.Mvvm.Wpf.BaseViewModelWindow,
        global::Cognex.Mvvm.Wpf.Views.IViewFor<AuditLogViewModel>
    {
    }
}
