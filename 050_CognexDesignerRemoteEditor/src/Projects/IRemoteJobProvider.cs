using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;

namespace Cognex.Designer.Remote.Editor.Projects
{
    /// <summary>
    /// Gives the one file system of the active controller that the job dialogs share (as RemoteJobProvider exports it).
    /// </summary>
    public interface IRemoteJobProvider
    {
        /// <summary>Gets the controller's file system.</summary>
        IFileSystemViewModel FileSystem { get; }
    }
}
