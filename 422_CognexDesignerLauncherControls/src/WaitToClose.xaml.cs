using Cognex.Designer.Launcher.Controls.ViewModel;
using Cognex.Designer.Plugin.GUI.ThemeSupport;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Launcher.Controls
{
    // Interaction logic for WaitToClose.xaml
    /// <summary>
    /// Shows information about closing different Visual Designer instances and links to the running one
    /// </summary>
    public partial class WaitToClose : UserControl
    {
        /// <summary>
        /// the dependency property for the view model
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(nameof(ViewModel), typeof(WaitToCloseViewModel), typeof(WaitToClose), new PropertyMetadata(null));

        /// <summary>
        /// Create an instance
        /// </summary>
        public WaitToClose()
        {
            // The theme is applied before InitializeComponent so its resources are in place when
            // the XAML elements are created and resolve their styles.
            ApplyTheme(this);

            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the view model
        /// </summary>
        public WaitToCloseViewModel ViewModel
        {
            // The inner grid binds its DataContext to this property, so setting a new view model
            // rebinds the whole panel; null leaves it unbound.
            get { return (WaitToCloseViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
    }
}
