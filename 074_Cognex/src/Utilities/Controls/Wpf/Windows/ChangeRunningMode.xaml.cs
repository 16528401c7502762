/*
 * Declares the window for changing the running mode, bound to ChangeRunningModeViewModel, whose
 * constructor only loads its markup.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// Logica di interazione per ChangeRunningModeWindow.xaml
    /// </summary>
    public partial class ChangeRunningModeWindow : BaseViewModelWindow, IViewFor<ChangeRunningModeViewModel>
    {
        public ChangeRunningModeWindow()
        {
            InitializeComponent();
        }
    }
}
