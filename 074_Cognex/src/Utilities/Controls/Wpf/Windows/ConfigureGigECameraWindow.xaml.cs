/*
 * After the configure-IP button is clicked, refreshes the view from _cameraList so the displayed
 * camera list picks up changes made while handling that click.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Cognex.Extensions;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    public partial class ConfigureGigECameraWindow : BaseViewModelWindow, IViewFor<ConfigureGigECamerasViewModel>
    {
        private async void OnConfigureIpButtonClick(object sender, RoutedEventArgs e)
        {
            // Yielding lets the rest of the click's handling run before the refresh, so the
            // refresh sees its results.
            await Task.Yield();
            var view = _cameraList.View;
            view.Refresh();
        }
    }
}
