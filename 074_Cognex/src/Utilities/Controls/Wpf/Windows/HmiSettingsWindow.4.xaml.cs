using System.Windows;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Xceed.Wpf.Toolkit;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction code for the HmiSettingsWindow.
    /// </summary>
    public partial class HmiSettingsWindow : BaseViewModelWindow, IViewFor<HmiSettingsViewModel>
    {
    }
}
