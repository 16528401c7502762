using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for the HmiSettingsWindow.
    /// </summary>
    public partial class HmiSettingsWindow : BaseViewModelWindow, IViewFor<HmiSettingsViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HmiSettingsWindow"/> class.
        /// </summary>
        public HmiSettingsWindow()
        {
            // Builds the controls declared in the XAML. This window has no code-behind logic
            // beyond loading them.
            InitializeComponent();
        }
    }
}
