using Cognex.Foundations.Wpf.Extensions;
using Cognex.Utilities.Controls.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for IpLicensingWindow.xaml
    /// </summary>
    public partial class IpLicensingWindow : BaseViewModelWindow, IViewFor<IpLicensingViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IpLicensingWindow" /> class.
        /// </summary>
        public IpLicensingWindow() => this.InitializeComponent();
    }
}
