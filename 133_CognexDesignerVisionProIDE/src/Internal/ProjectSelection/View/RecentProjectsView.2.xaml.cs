/*
 * Shows recent projects and is exported through MEF as an IView. Supports claims only
 * RecentProjectsProvider.
 */
using System;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    /// <summary>
    /// Interaction logic for RecentProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class RecentProjectsView : IView
    {
        public RecentProjectsView()
        {
            InitializeComponent();
        }

        public bool Supports(Type viewModelType)
        {
            // Exact type equality, so a subclass of the provider is not matched.
            return viewModelType == typeof(ProjectSelection.ViewModel.RecentProjectsProvider);
        }
    }
}
