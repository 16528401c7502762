using System.Windows.Controls;

namespace Cognex.Designer.InSight.IDE.Views
{
    /// <summary>
    /// Interaction logic for StartupErrorView.xaml
    /// </summary>
    public partial class StartupErrorView : UserControl
    {
        public StartupErrorView()
        {
            // The bindings expect a StartupErrorViewModel as data context.
            InitializeComponent();
        }
    }
}
