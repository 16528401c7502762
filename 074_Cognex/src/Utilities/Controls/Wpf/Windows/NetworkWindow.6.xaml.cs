using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows;

/// <summary>
///     Interaction logic for NetworkWindow.xaml.
/// </summary>
public partial class NetworkWindow : BaseViewModelWindow, IViewFor<NetworkViewModel>
{
}
