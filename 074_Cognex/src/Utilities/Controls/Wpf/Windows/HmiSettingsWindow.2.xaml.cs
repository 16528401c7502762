using System.Windows.Controls;
using Cognex.Foundations.Mvvm;
using Cognex.Foundations.Wpf.DependencyInjection;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Sdk.DependencyInjection;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// HmiSettingsWindow
    /// </summary>
    public partial class HmiSettingsWindow : BaseViewModelWindow, IViewFor<HmiSettingsViewModel>
    { }
}
