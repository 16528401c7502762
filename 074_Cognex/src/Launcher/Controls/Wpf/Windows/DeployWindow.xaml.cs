namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using System.Windows;
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for DeployWindow.xaml
    /// </summary>
    public partial class DeployWindow : BaseViewModelWindow, IViewFor<DeployViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:DeployWindow" /> class.
        /// </summary>
        public DeployWindow()
        {
        }
    }
}
