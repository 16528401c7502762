/*
 * Window bound to UserConfigurationViewModel that keeps ViewModel in step with DataContext and
 * sends the selected tab index to the view model's command.
 */
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels.UserConfiguration;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Utilities.Controls.Wpf.Windows.UserConfiguration
{
    /// <summary>
    /// Interaction logic for UserConfigurationWindow.xaml
    /// </summary>
    public partial class UserConfigurationWindow : BaseViewModelWindow, IViewFor<UserConfigurationViewModel>
    {
        private void BaseViewModelWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other DataContext type, or null, leaves ViewModel null, so later tab changes run
            // no command.
            ViewModel = this.DataContext as UserConfigurationViewModel;
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors, and this check ignores those
            // whose source isn't a tab control.
            if (e.OriginalSource is TabControl)
            {
                ViewModel?.TabSelectionChangedCommand.Execute((sender as TabControl)!.SelectedIndex);
            }
        }
    }
}
