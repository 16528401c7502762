/*
 * Dialog that hosts a view built from whatever ViewModelBase is assigned as its DataContext and
 * brings itself to the foreground once loaded. Deploy closes it with DialogResult true and Cancel
 * closes it with false.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    public partial class DeploymentWindow : Window
    {
        public DeploymentWindow()
        {
            InitializeComponent();
            Loaded += DeploymentWindow_Loaded;
            DataContextChanged += OnDataContextChanged;
        }

        private void DeploymentWindow_Loaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }

        private void DeployButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = DataContext as ViewModelBase;
            if (viewModel != null)
            {
                // The created view replaces the placeholder's content. A DataContext that is null
                // or not a ViewModelBase leaves the previous content in place.
                var vm = Cognex.Designer.IDE.Views.ViewManager.CreateViewFromViewModel(viewModel);
                PlaceHolder.Content = vm;
            }
        }
    }
}
