/*
 * Window code-behind that declares itself the view for NetworkViewModel and adds nothing beyond
 * loading its markup.
 */
using System.Windows;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Controls.Wpf.Controls;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for NetworkWindow.xaml
    /// </summary>
    public partial class NetworkWindow : BaseViewModelWindow, IViewFor<NetworkViewModel>
    {
        public NetworkWindow()
            : base()
        {
            // Runs after the base window constructor and loads the XAML layout.
            InitializeComponent();
        }

    }
}
