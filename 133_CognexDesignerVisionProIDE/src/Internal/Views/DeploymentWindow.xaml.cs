/*
 * Dialog that shows the view the view manager creates for its data context and reports OK or
 * Cancel through DialogResult. Each DataContext change rebuilds the placeholder content. Loading
 * brings the window to the foreground.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    using Cognex.Designer.IDE.Views;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Interaction logic for DeploymentWindow.xaml
    /// </summary>
    public partial class DeploymentWindow
    {
        public DeploymentWindow()
        {
            this.InitializeComponent();
            this.Loaded += this.ParametersWindow_Loaded;
            this.DataContextChanged += this.DeploymentWindow_DataContextChanged;
        }

        private void OK_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void CancelBttn_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void DeploymentWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A data context that is not a ViewModelBase, including null, leaves the previous
            // placeholder content in place.
            if (this.DataContext is ViewModelBase vm)
            {
                View view = ViewManager.CreateViewFromViewModel(vm);

                this.PlaceHolder.Content = view;
            }
        }

        private void ParametersWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs when the window is loaded, raising it in front of other windows.
            WindowHelper.SetWindowToForeground(this);
        }
    }
}
