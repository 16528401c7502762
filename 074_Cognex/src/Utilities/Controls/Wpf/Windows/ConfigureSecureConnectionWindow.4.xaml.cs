using System.Security.Cryptography.X509Certificates;
using System.Windows;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction code for the ConfigureSecureConnectionWindow.
    /// </summary>
    public partial class ConfigureSecureConnectionWindow : BaseViewModelWindow, IViewFor<ConfigureSecureConnectionViewModel>
    {
    }
}
