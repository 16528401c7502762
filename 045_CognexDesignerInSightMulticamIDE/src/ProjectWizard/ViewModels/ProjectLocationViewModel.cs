using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels
{
    /// <summary>
    /// The wizard's project location step: the remote editor's new-project view model (project name,
    /// location on the camera, accept and cancel) under the wizard's own type, so that the view
    /// locator picks ProjectLocationView for it.
    /// </summary>
    public class ProjectLocationViewModel : NewProjectViewModel
    {
        public ProjectLocationViewModel(ControllerInfo controllerInfo, IRemoteConnectionServiceController connection, IRemoteAuthentication authentication)
            : base(controllerInfo, connection, authentication)
        {
        }
    }
}
