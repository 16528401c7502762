namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using Cognex.Launcher.Controls.ViewModels;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;

    /// <summary>
    /// Interaction logic for ConfigureCameraWindow.xaml
    /// </summary>
    public partial class ConfigureCameraWindow : BaseViewModelWindow, IViewFor<ConfigureCamerasViewModel>
    {
        /// <summary>
        /// Readonly, so this can only be assigned in the constructor; it holds the view model this
        /// window is tied to.
        /// </summary>
        private readonly ConfigureCamerasViewModel configureCamerasViewModel;
        /// <summary>
        /// Readonly as well, so any collection view this window uses must be created in the
        /// constructor.
        /// </summary>
        private readonly CollectionViewSource cvc;

        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ConfigureCameraWindow" /> class.
        /// </summary>
        public ConfigureCameraWindow()
        {
        }
    }
}
