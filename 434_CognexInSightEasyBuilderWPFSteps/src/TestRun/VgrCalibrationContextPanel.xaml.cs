/*
 * Code-behind for the VGR calibration test-run panel. It keeps a typed reference to its data
 * context as a VgrCalibrationStepViewModel, refreshed on each DataContextChanged. It also
 * implements INotifyPropertyChanged through a helper that raises PropertyChanged for a given
 * property name.
 */
using Cognex.InSight.EasyBuilder.ViewModels.Steps.VgrCalibration;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.InSight.EasyBuilder.WPF.Steps.TestRun
{
    /// <summary>
    /// Interaction logic for VgrCalibrationContextPanel.xaml
    /// </summary>
    public partial class VgrCalibrationContextPanel : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Null whenever the data context is not a VgrCalibrationStepViewModel.
        /// </summary>
        private VgrCalibrationStepViewModel _viewModel;

        public event PropertyChangedEventHandler PropertyChanged;

        public VgrCalibrationContextPanel()
        {
            InitializeComponent();
            
            // The handlers are attached after InitializeComponent has built the XAML content.
            Loaded += VgrCalibrationContextPanel_Loaded;
            DataContextChanged += VgrCalibrationContextPanel_DataContextChanged;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VgrCalibrationContextPanel_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VgrCalibrationContextPanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This reads DataContext itself rather than e.NewValue; inside this handler both hold
            // the new value.
            _viewModel = DataContext as VgrCalibrationStepViewModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
