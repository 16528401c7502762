/*
 * Shows project selection and is exported through MEF as an IView. Supports claims only
 * SelectProjectViewModel.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    /// <summary>
    /// Interaction logic for SelectProjectView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class SelectProjectView : IView
    {
        public SelectProjectView()
        {
            InitializeComponent();
        }

        public bool Supports(Type viewModelType)
        {
            // Comparing with == excludes subclasses of SelectProjectViewModel.
            return typeof(ViewModel.SelectProjectViewModel) == viewModelType;
        }
    }
}
