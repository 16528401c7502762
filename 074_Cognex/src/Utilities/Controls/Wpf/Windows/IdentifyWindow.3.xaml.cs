namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows.Controls;
    using Cognex.Foundations.Wpf;
    using Cognex.Utilities.Controls.ViewModels;
    using Cognex.Utilities.Controls.Wpf.Content;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Controls;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Sdk;
    /// <summary>
    /// Interaction logic for IdentifyWindow.xaml
    /// </summary>
    public partial class IdentifyWindow : BaseViewModelWindow, IViewFor<IdentifyViewModel>
    {
    }
}
