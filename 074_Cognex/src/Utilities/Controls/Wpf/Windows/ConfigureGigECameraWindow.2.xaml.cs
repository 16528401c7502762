namespace Cognex.Utilities.Controls.Wpf.Windows
{
    using System.Windows.Threading;
    using Cognex.Extensions;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels;

    /// <summary>
    /// Provides configuration to ConfigureGigECameraWindow.xaml.
    /// </summary>
    public partial class ConfigureGigECameraWindow : BaseViewModelWindow, IViewFor<ConfigureGigECamerasViewModel>
    {
        /// <summary>
        /// Task.Yield resumes later on the dispatcher, so the refresh runs only after pending
        /// layout and render work from the scroll; refreshing synchronously would rebuild the view
        /// mid-scroll.
        /// </summary>
        private async void Scroll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Wait for the scroller to finish rendering before refreshing the display.
            await System.Threading.Tasks.Task.Yield();
            ((System.Windows.Data.CollectionViewSource)this.TableOptions).View.Refresh();
        }
    }

}
