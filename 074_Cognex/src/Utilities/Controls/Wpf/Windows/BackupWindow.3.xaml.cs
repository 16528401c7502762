using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.Wpf.Windows;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;


namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for the BackupWindow.
    /// </summary>
    public partial class BackupWindow : BaseViewModelWindow, IViewFor<BackupViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupWindow"/> class.
        /// </summary>
        public BackupWindow()
        {
            // Builds the controls declared in the XAML. This window has no code-behind logic
            // beyond loading them.
            InitializeComponent();
        }
    }
}
