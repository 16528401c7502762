/*
 * Supplies a System.Composition export of IView for the project location step: the constructor
 * loads the XAML markup, and Supports matches this view only to ProjectLocationViewModel by exact
 * type, so derived view model types are not accepted.
 */
using System.Composition;
using System;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels;
using Cognex.Designer.Remote.Editor.ProjectSelection;
using Cognex.Designer.Remote.Editor.ProjectSelection.View;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Views
{
    /// <summary>
    /// Interaction logic for ProjectLocationView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class ProjectLocationView : IView
    {
        public ProjectLocationView() => this.InitializeComponent();

        public bool Supports(Type viewModelType) => viewModelType == typeof(ProjectLocationViewModel);
    }
}
