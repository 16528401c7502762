/*
 * Exported through composition as an IView, this control is the view chosen for a
 * SelectProjectViewModel.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    using System;
    using System.Composition;
    using System.Windows.Controls;
    using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

    /// <summary>
    /// Interaction logic for SelectProjectView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class SelectProjectView : UserControl, IView
    {
        public SelectProjectView()
        {
            InitializeComponent();
        }

        public bool Supports(Type viewModelType)
        { 
            // Only the exact SelectProjectViewModel type matches; derived types return false.
            return typeof(SelectProjectViewModel) == viewModelType; 
        }
    }
}
