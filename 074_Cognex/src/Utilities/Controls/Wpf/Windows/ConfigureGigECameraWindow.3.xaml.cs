using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <inheritdoc cref="Cognex.Mvvm.Wpf.BaseViewModelWindow" />
    /// <inheritdoc cref="IViewFor{TViewModel}" />
    public partial class ConfigureGigECameraWindow : BaseViewModelWindow, IViewFor<ConfigureGigECamerasViewModel>
    {
        /// <summary>
        /// Allows the vertical scroll bar to be seen in the grid.
        /// </summary>
        /// <param name="source">Indicates the grid view.</param>
        /// <param name="e">Indicates the call.</param>
        private async void GridControl_OnLoaded(object source, RoutedEventArgs e)
        {
            //This is where the BI WPF library and Catalyst collide in relation to the appearance of the scroll bar.  When the first dropdown
            //is initialized, only a small portion of the table has opened up.  As soon as a new column header is
            //clicked, the scroll bar and full table reappear.  To fix this, the view needs to be refreshed after the objects
            //have finished being created and exists in the visual tree.  This allows for the full view to load before the
            //table is refreshed.
            await System.Threading.Tasks.Task.Yield();

            // This runs as a dispatcher continuation after the yield, so _dataViewSource must
            // already provide its view by then.
            System.ComponentModel.ICollectionView viewSource = _dataViewSource.View;
            // Refresh rebuilds the view from its source, reapplying any sort, filter and grouping,
            // so the grid regenerates rows against the finished layout.
            viewSource.Refresh();
        }
    }
}
