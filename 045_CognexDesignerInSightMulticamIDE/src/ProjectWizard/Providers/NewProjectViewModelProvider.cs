/*
 * Exported through MEF as an INewProjectViewModelProvider; each GetViewModel call builds a
 * ProjectLocationViewModel from the active controller's info, the connection service controller
 * and the authentication held in its fields.
 */
using System.Composition;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor;
using Cognex.Designer.Remote.Editor.ProjectSelection;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers
{
    [Export(typeof(INewProjectViewModelProvider))]
    internal class NewProjectViewModelProvider : INewProjectViewModelProvider
    {
        private readonly IActiveController _activeController;
        private readonly IRemoteConnectionServiceController _remoteConnectionServiceController;
        private readonly IRemoteAuthentication _remoteAuthentication;

        public INewProjectViewModel GetViewModel()
        {
            // Creates a new instance on every call instead of caching one, and passes only the
            // controller's Info rather than the controller itself.
            return new ProjectLocationViewModel(_activeController.Info, _remoteConnectionServiceController, _remoteAuthentication);
        }
    }
}
