/*
 * Shows sample projects and is exported through MEF as an IView for SampleProjectsProvider. A
 * double-click asks that provider to open its selected project.
 */
using System;
using System.Composition;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    /// <summary>
    /// Interaction logic for SampleProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class SampleProjectsView : IView
    {
        public SampleProjectsView()
        {
            InitializeComponent();
        }

        public bool Supports(Type viewModelType)
        {
            // Exact type comparison, so subclasses are not supported.
            return viewModelType == typeof(ViewModel.SampleProjectsProvider);
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks are ignored unless the DataContext is a SampleProjectsProvider,
            // narrower than ProjectListView, which accepts any IProjectsProvider.
            if (!(DataContext is ViewModel.SampleProjectsProvider model))
                return;

            model.RequestOpen(model.SelectedProject);
        }
    }
}
