using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for RestartWindow.xaml
    /// </summary>
    /// <remarks>
    ///
    /// Command Behavior
    ///
    /// Any Button object in the WPF visual tree that has the RoutedEventHandler
    /// (for "Click"), the DependencyProperty named "Command" attached, and a
    /// non-null value assigned to that property of type ICommand, typically a
    /// RelayCommand instance, will have that command invoked upon that type
    /// of event being fired by the Button.
    ///
    /// Query Status Behavior
    ///
    /// When registered for Cognex.Mvvm.Wpf.Behaviors.QueryStatus, a command's
    /// status is queried when the command window is needed and every time
    /// PreviewKeyDown is fired on the window (or any of the items in the window).
    /// </remarks>
    public partial class RestartWindow : BaseViewModelWindow, IViewFor<RestartViewModel>
    {
        /// <summary>
        /// The automation identifier of the restart window.
        /// </summary>
        public static readonly string RestartWindowAid;

        /// <summary>
        /// The automation identifier is fixed once per type before any window exists, so every
        /// instance and any UI test looking it up see the same value.
        /// </summary>
        static RestartWindow()
        {
            RestartWindowAid = "RestartWindowAid";
        }
    }
}
