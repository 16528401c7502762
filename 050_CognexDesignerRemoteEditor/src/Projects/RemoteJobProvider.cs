/*
 * Builds a file-system view model for browsing job files on the active controller, with device
 * folders as roots. Because the export is shared, one instance serves the whole composition scope.
 * The user name and password are read from the last authentication only when the provider is
 * constructed, so later logins are not picked up by this instance.
 */
using Cognex.Designer.Remote.Editor.FileManagement.Helpers;
using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;
using Cognex.Designer.Remote.Editor.Projects.ViewModels;
using Cognex.Designer.Remote.FileSystem;
using System.Composition;
using System.Net;

namespace Cognex.Designer.Remote.Editor.Projects
{
  [Shared]
  [Export(typeof (IRemoteJobProvider))]
  public class RemoteJobProvider : IRemoteJobProvider
  {
    private readonly IFileSystemViewModel fileSystem;

    public IFileSystemViewModel FileSystem => this.fileSystem;

    [ImportingConstructor]
    public RemoteJobProvider(
      IActiveController controller,
      IRemoteConnectionServiceController connection,
      IRemoteAuthentication authentication,
      ProjectDirectoryFactoryProvider factoryProvider,
      IFileSystemManagerFactory fileSystemManagerFactory)
    {
      this.fileSystem = (IFileSystemViewModel) new ProjectFileSystemViewModel(controller.Info, connection, DeviceFolders.GetFolders(), new NetworkCredential(authentication.LastUserName, authentication.LastPassword), factoryProvider, fileSystemManagerFactory, false);
    }
  }
}
