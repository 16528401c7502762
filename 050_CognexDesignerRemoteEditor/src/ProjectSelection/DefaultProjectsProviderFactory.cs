namespace Cognex.Designer.Remote.Editor.ProjectSelection
{
    using System.Collections.Generic;
    using System.Composition;
    using Cognex.Designer.Remote.Editor.ProjectSelection.View;
    using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;
    using Cognex.Designer.Remote.FileSystem;

    /// <summary>
    /// Factory to create the default set of projects providers.
    /// </summary>
    [Export(typeof(DefaultProjectsProviderFactory))]
    internal class DefaultProjectsProviderFactory : IProjectsProviderFactory
    {
        private readonly IActiveController controller;
        private readonly IRemoteConnectionServiceController connectionServiceController;
        private readonly IRemoteAuthentication remoteAuthentication;
        private readonly ISampleProjectsUrlProvider sampleProjectsUrlProvider;
        private readonly ProjectDirectoryFactoryProvider factoryProvider;
        private readonly IFileSystemManagerFactory fileSystemManagerFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultProjectsProviderFactory"/> class.
        /// </summary>
        /// <param name="controller">The active controller</param>
        /// <param name="connection">Connection to the remote connection service controller</param>
        /// <param name="authentication">Remote authentication service</param>
        /// <param name="sampleProjectsUrlProvider">A provider for the default sample projects URL.</param>
        /// <param name="factoryProvider">Provides a singleton FileFactory.</param>
        /// <param name="fileSystemManagerFactory">A file system manager factory.</param>
        [ImportingConstructor]
        public DefaultProjectsProviderFactory(
            IActiveController controller,
            IRemoteConnectionServiceController connection,
            IRemoteAuthentication authentication,
            ISampleProjectsUrlProvider sampleProjectsUrlProvider,
            ProjectDirectoryFactoryProvider factoryProvider,
            IFileSystemManagerFactory fileSystemManagerFactory)
        {
            this.controller = controller;
            this.connectionServiceController = connection;
            this.remoteAuthentication = authentication;
            this.sampleProjectsUrlProvider = sampleProjectsUrlProvider;
            this.factoryProvider = factoryProvider;
            this.fileSystemManagerFactory = fileSystemManagerFactory;
        }

        /// <inheritdoc/>
        public IEnumerable<IProjectsProvider> CreateProviders(ViewDialog viewDialog)
        {
            // The list order, controller then local disk then samples, is the order the providers
            // are enumerated.
            return new List<IProjectsProvider>
            {
                new ControllerProjectsProvider(
                    this.controller.Info,
                    this.connectionServiceController,
                    this.remoteAuthentication,
                    this.factoryProvider,
                    this.fileSystemManagerFactory),
                new LocalProjectsProvider(viewDialog),
                new SampleProjectsProvider(this.sampleProjectsUrlProvider),
            };
        }
    }
}
