/*
 * Supplies a System.Composition export of IView for the camera selector step: the constructor
 * loads the XAML markup, and Supports matches this view only to CameraSelectorViewModel by exact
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
    /// Interaction logic for CameraSelectorView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class CameraSelectorView : IView
    {
        public CameraSelectorView() => this.InitializeComponent();

        public bool Supports(Type viewModelType) => viewModelType == typeof(CameraSelectorViewModel);
    }
}
