/*
 * Window code-behind that declares itself the view for ConfigureSmbViewModel and adds nothing
 * beyond loading its markup.
 */
using System.Windows;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Controls.Wpf.Controls;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for ConfigureSmbWindow.xaml
    /// </summary>
    public partial class ConfigureSmbWindow : BaseViewModelWindow, IViewFor<ConfigureSmbViewModel>
    {
        public ConfigureSmbWindow()
        {
            // Loads the window's XAML layout, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
