/*
 * Exported as an IView for SampleProjectsProvider view models; double-clicking asks the provider
 * in the DataContext to open its selected project.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    using System;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

    /// <summary>
    /// Interaction logic for SampleProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class SampleProjectsView : UserControl, IView
    {
        public SampleProjectsView()
        {
            InitializeComponent();
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // This needs the concrete SampleProjectsProvider, so any other DataContext makes the
            // double-click do nothing.
            SampleProjectsProvider provider = this.DataContext as SampleProjectsProvider;

            if (provider != null)
            {
                provider.RequestOpen((ProjectDirViewModel)provider.SelectedProject);
            }
        }

        public bool Supports(Type viewModelType)
        {
            // Uses exact type comparison, so derived provider types are not matched.
            return viewModelType == typeof(SampleProjectsProvider);
        }
    }
}
