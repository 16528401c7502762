/*
 * Supplies the project providers for a dialog. System.Composition builds this exported part and
 * injects the controller, connection, authentication, directory and file-system services, which
 * are stored unchanged. Each CreateProviders call then pairs a controller-backed provider made
 * from those services with a local provider bound to the given dialog.
 */
using System.Collections.Generic;
using System.Composition;
using System.Windows;

using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor;
using Cognex.Designer.Remote.Editor.ProjectSelection;
using Cognex.Designer.Remote.Editor.ProjectSelection.View;
using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;
using Cognex.Designer.Remote.FileSystem;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectSelection
{
  [Export( typeof( IProjectsProviderFactory ) )]
  internal class ProjectsProviderFactory : IProjectsProviderFactory
  {
    [ImportingConstructor]
    public ProjectsProviderFactory( IActiveController controller, IRemoteConnectionServiceController connection, IRemoteAuthentication authentication, ProjectDirectoryFactoryProvider factoryProvider, IFileSystemManagerFactory fileSystemManagerFactory )
    {
      this.m_active = controller;
      this.m_connection = connection;
      this.m_authentication = authentication;
      this.m_factoryProvider = factoryProvider;
      this.m_fileSystemManagerFactory = fileSystemManagerFactory;
    }

    public IEnumerable<IProjectsProvider> CreateProviders( ViewDialog viewDialog )
    {
      // Returns a new list on every call, with the controller provider first and the local
      // provider second; m_active.Info is read now, not at construction.
      return new List<IProjectsProvider>
             {
               new ControllerProjectsProvider( this.m_active.Info, this.m_connection, this.m_authentication, this.m_factoryProvider, this.m_fileSystemManagerFactory ),
               new LocalProjectsProvider(viewDialog)
             };
    }

    /// <summary>
    /// Used only for its Info, which is passed to the controller provider.
    /// </summary>
    private readonly IActiveController m_active;
    private readonly IRemoteConnectionServiceController m_connection;
    private readonly IRemoteAuthentication m_authentication;
    private readonly IFileSystemManagerFactory m_fileSystemManagerFactory;
    private readonly ProjectDirectoryFactoryProvider m_factoryProvider;
  }
}
