using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.Wpf.Windows;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for the ChangeRunningModeWindow.
    /// </summary>
    public partial class ChangeRunningModeWindow : BaseViewModelWindow, IViewFor<ChangeRunningModeViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeRunningModeWindow"/> class.
        /// </summary>
        public ChangeRunningModeWindow()
        {
            // Builds the controls declared in the XAML. Mode switching has no code-behind logic,
            // so this constructor only loads them.
            InitializeComponent();
        }
    }
}
