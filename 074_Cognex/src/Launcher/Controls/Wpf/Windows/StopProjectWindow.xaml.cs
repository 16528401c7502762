namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using System.Windows;
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for StopProjectWindow.xaml
    /// </summary>
    public partial class StopProjectWindow : BaseViewModelWindow, IViewFor<StopProjectViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:StopProjectWindow" /> class.
        /// </summary>
        public StopProjectWindow()
        {
        }
    }
}
