namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for ReportWindow.xaml
    /// </summary>
    public partial class ReportWindow : BaseViewModelWindow, IViewFor<ReportViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ReportWindow" /> class.
        /// </summary>
        public ReportWindow()
            : base()
        {
        }

    }
}
