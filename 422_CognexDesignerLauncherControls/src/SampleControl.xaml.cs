/*
 * A user control that exposes its SampleTabViewModel through a dependency property, so the view
 * model can be supplied by binding; it starts as null.
 */
using Cognex.Designer.Launcher.Controls.ViewModel;
using NLog;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Launcher.Controls
{
    /// <summary>
    /// Interaction logic for SampleControl.xaml
    /// </summary>
    public partial class SampleControl : UserControl
    {
        /// <summary>
        /// The CLR ViewModel property below reads and writes through this registration.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register(nameof(ViewModel), typeof(SampleTabViewModel), typeof(SampleControl), new PropertyMetadata(null));

        public SampleControl()
        {
            InitializeComponent();
        }

        public SampleTabViewModel ViewModel
        {
            get { return (SampleTabViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
    }
}
