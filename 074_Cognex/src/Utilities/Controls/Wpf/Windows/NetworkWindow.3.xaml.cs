using Cognex.Foundations.Wpf.Extensions;
using Cognex.Utilities.Controls.ViewModels;
using System.Security.Policy;
using System.Windows;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for NetworkWindow.xaml
    /// </summary>
    public partial class NetworkWindow : BaseViewModelWindow, IViewFor<NetworkViewModel>
    {
        /// <summary>Initializes a new instance of the <see cref="NetworkWindow"/> class.</summary>
        public NetworkWindow() => this.InitializeComponent();
    }
}
