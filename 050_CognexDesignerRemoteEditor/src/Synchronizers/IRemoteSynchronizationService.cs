using System;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote.Editor.Synchronizers
{
    /// <summary>
    /// Runs all remote synchronizers, to or from the controller.
    /// </summary>
    public interface IRemoteSynchronizationService
    {
        event EventHandler Done;

        void CopyFilesFromController();

        Task CopyFilesToController();
    }
}
