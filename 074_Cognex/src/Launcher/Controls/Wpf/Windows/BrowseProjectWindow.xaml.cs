namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for BrowseProjectOrJobsWindow.xaml
    /// </summary>
    public partial class BrowseProjectOrJobsWindow : BaseViewModelWindow, IViewFor<BrowseProjectOrJobsViewModel>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="T:BrowseProjectOrJobsWindow" /> class.
        /// </summary>
        public BrowseProjectOrJobsWindow()
        {
        }

    }
}
