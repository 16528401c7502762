namespace Cognex.Designer.Remote.Editor.ProjectSelection
{
    using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;
    using System.Composition;

    /// <summary>
    /// A view model factory for starting a new project. Calling Create will return a view model
    /// that can begin a new project.
    /// </summary>
    [Export(typeof(INewProjectViewModelFactory))]
    public class NewProjectViewModelFactory : INewProjectViewModelFactory
    {
        private readonly INewProjectViewModelProvider newProjectViewModelProvider;
        private readonly IActiveController controller;
        private readonly IRemoteConnectionServiceController remoteConnectionController;
        private readonly IRemoteAuthentication remoteAuthentication;

        /// <inheritdoc/>
        public INewProjectViewModel Create()
        {
            // A provider, when present, fully replaces the built-in view model, so the controller
            // and connection services are not used.
            if (this.newProjectViewModelProvider != null)
            {
                return this.newProjectViewModelProvider.GetViewModel();
            }
            else
            {
                // Reads controller.Info at creation time, so each call picks up the controller
                // that is active right then.
                return new NewProjectViewModel(this.controller.Info, this.remoteConnectionController, this.remoteAuthentication);
            }
        }
    }
}
