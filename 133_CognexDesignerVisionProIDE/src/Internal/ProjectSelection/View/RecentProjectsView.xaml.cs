/*
 * Exported through composition as an IView, this control is the view chosen for a
 * RecentProjectsProvider view model.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    using System;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

    /// <summary>
    /// Interaction logic for RecentProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class RecentProjectsView : UserControl, IView
    {
        public RecentProjectsView()
        {
            InitializeComponent();
        }

        public bool Supports(Type viewModelType)
        {
            // Only the exact type matches, so a class derived from RecentProjectsProvider is not
            // supported.
            return typeof(RecentProjectsProvider) == viewModelType;
        }
    }
}
