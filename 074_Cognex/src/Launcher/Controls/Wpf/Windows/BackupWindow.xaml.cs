namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using System.Windows;
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for BackupWindow.xaml
    /// </summary>
    public partial class BackupWindow : BaseViewModelWindow, IViewFor<BackupViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:BackupWindow" /> class.
        /// </summary>
        public BackupWindow()
        {
        }
    }
}
