/*
 * Partial code-behind for the restart window, declared as the view for RestartViewModel, holding
 * one static identifier string shared by every instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for RestartWindow.xaml
    /// </summary>
    public partial class RestartWindow : BaseViewModelWindow, IViewFor<RestartViewModel>
    {
        public static readonly string RestartWindowAid = "";
    }
}
