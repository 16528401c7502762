using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    /// <summary>
    /// Contract for keeping workspaces held on a remote device in step with the local runtime
    /// workspace path, so the local ViDi engine can load them. Queries and transfers are
    /// asynchronous; save, copy and remove complete before returning.
    /// </summary>
    public partial interface IViDiWorkspaceSynchronizer
    {
        /// <summary>
        ///     Transfers any out of date workspaces to the local machine.
        /// </summary>
        Task TransferAllWorkspaces();

        /// <summary>
        ///     Queries whether the specified workspace name needs transferring
        ///     in order to be used with the local machine's ViDi engine.
        /// </summary>
        Task<bool> DoesWorkspaceNeedTransferring(string workspaceName);

        /// <summary>
        ///     Performs the transfer of the specified remote workspace into
        ///     the local runtime workspace path.
        /// </summary>
        Task TransferWorkspace(string workspaceName);

        /// <summary>
        ///     Saves the specified remote workspace to disk.
        /// </summary>
        /// <param name="workspaceName"></param>
        void SaveWorkspace(string workspaceName);

        /// <summary>
        ///     Queries the remote's list of workspace names.
        /// </summary>
        /// <returns>A list of workspace names.</returns>
        Task<IEnumerable<string>> GetKnownRemoteWorkspaces();

        /// <summary>
        ///     Copies a remote runtime workspace to the new name.
        /// </summary>
        /// <param name="originalWorkspace">The original workspace to copy.</param>
        /// <param name="newWorkspaceName">The new name of the duplicated workspace.</param>
        /// <returns><c>true</c> if the operation succeeded.</returns>
        bool CopyRemoteRuntimeWorkspace(string originalWorkspace, string newWorkspaceName);

        /// <summary>
        ///     Removes a runtime workspace from the remote.
        /// </summary>
        /// <param name="workspaceName"></param>
        void RemoveRemoteRuntimeWorkspace(string workspaceName);
    }
}
