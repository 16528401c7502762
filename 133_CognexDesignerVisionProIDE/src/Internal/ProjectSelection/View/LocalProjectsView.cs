/*
 * A view exported as an IView so that ViewLocator can choose it for a LocalProjectsProvider view
 * model. Double-clicking a project path asks the provider bound as DataContext to open its
 * selected project. With any other DataContext, the double-click does nothing.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Composition;
using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    /// <summary>
    /// Interaction logic for LocalProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class LocalProjectsView : UserControl, IView
    {
        public LocalProjectsView()
        {
            InitializeComponent();
        }

        private void projectPath_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ViewModel.LocalProjectsProvider provider = this.DataContext as ViewModel.LocalProjectsProvider;

            if (provider != null)
            {
                provider.RequestOpen(provider.SelectedProject);
            }
        }

        public bool Supports(Type viewModelType)
        {
            return viewModelType == typeof(ViewModel.LocalProjectsProvider);
        }
    }
}
