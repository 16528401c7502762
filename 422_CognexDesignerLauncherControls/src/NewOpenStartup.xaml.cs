/*
 * Code-behind for a WPF user control that carries a RecentTabViewModel in a ViewModel dependency
 * property, so XAML can bind to it; the constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Launcher.Controls.ViewModel;

namespace Cognex.Designer.Launcher.Controls
{
    public partial class NewOpenStartup : UserControl
    {
        public RecentTabViewModel ViewModel
        {
            get { return (RecentTabViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Registered with a null default, so ViewModel stays null until a binding or caller
        /// assigns one.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel",
            typeof(RecentTabViewModel),
            typeof(NewOpenStartup),
            new PropertyMetadata(null));

        public NewOpenStartup()
        {
            InitializeComponent();
        }
    }
}
