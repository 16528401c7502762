/*
 * Declares file operations on a remote system: listing, transferring, removing and renaming files,
 * with an extended interface that also creates, deletes and renames directories.
 */
namespace Cognex.Telvaren.IO
{
    public interface ITelvarenEditableFileSystemService : ITelvarenFileSystemService
    {
        void CreateDirectory(string remotePath);
        void DeleteDirectory(string remotePath);
        void RenameDirectory(string remotePath, string newRemotePath);
    }

    public interface ITelvarenFileSystemService
    {
        string[] GetDirectories(string path);
        string[] GetFiles(string path);
        void SendFileToSystem(string localFilename, string remoteFilename);
        /// <summary>
        /// The local name comes first here as in SendFileToSystem, although this copy runs from
        /// remote to local.
        /// </summary>
        void GetFileFromSystem(string localFilename, string remoteFilename);
        void RemoveFile(string remoteFilename);
        void RenameFile(string remoteFilename, string newRemoteFilename);
    }
}
