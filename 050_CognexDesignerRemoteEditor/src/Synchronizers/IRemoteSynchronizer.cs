using System;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote
{
    /// <summary>
    /// Copies one kind of project file between the project and the controller; the
    /// remote synchronization service runs every exported one.
    /// </summary>
    public interface IRemoteSynchronizer
    {
        TimeSpan GetEstimatedCopyFromControllerTime();

        TimeSpan GetEstimatedCopyToControllerTime();

        void CopyFilesFromController(IRemoteConnection connection);

        Task CopyFilesToController(IRemoteConnection connection);

        void OnStart();
    }
}
