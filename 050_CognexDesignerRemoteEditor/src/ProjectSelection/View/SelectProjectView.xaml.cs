/*
 * A WPF user control exported through System.Composition as an IView, declaring that it renders
 * only the project-selection view model.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.View
{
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

        /// <summary>
        /// Matches on the exact type, so a subclass of SelectProjectViewModel is not accepted.
        /// </summary>
        public bool Supports(Type viewModelType)
        {
            return viewModelType == typeof(SelectProjectViewModel);
        }
    }
}
