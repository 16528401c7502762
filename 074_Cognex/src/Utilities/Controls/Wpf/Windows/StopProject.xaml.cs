/*
 * A stop-project window bound to StopProjectViewModel, which sets three static ...Aid values from
 * the Strings resources.
 */
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Controls.Wpf.Resources;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for StopProject.xaml
    /// </summary>
    public partial class StopProjectWindow : BaseViewModelWindow, IViewFor<StopProjectViewModel>
    {
        /// <summary>
        /// The static constructor runs once, before the first instance or static member access, so
        /// every window sees these values.
        /// </summary>
        static StopProjectWindow()
        {
            MainWindowAid = Strings.StopProjectWindowAid;
            DescriptionTextBoxAid = Strings.StopProjectWindowDescriptionTextBoxAid;
            DeviceGridAid = Strings.StopProjectWindowDevicesDataGridAid;
        }
    }

}
