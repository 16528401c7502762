using System.Windows;
using System.Windows.Controls;
using Cognex.Launcher.Controls.Wpf.Controls;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;
using System.Windows.Data;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    public partial class ConfigureCameraWindow : BaseViewModelWindow, IViewFor<ConfigureCamerasViewModel>
    {
        ///<summary>
        /// The camera configure view model
        ///</summary>
        private readonly ConfigureCamerasViewModel _configureCameraVM;

        ///<summary>
        ///Collection view source that we reference for the grid 
        ///</summary>
        private readonly CollectionViewSource _solmetor;
        
        /// <summary>
        /// InitializeComponent loads the XAML and assigns named elements such as _gridControl.
        /// Those fields are null until it runs, so any setup that uses them must come after this
        /// call.
        /// </summary>
        public ConfigureCameraWindow()
            : base()
        {
            InitializeComponent();
        }
    }
}
