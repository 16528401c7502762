/*
 * Lists the directories and files under a path, copies files in either direction between a local
 * and a remote filename, and removes or renames remote files. Both transfer methods take the local
 * name first.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenFileSystemService
  {
    string[] GetDirectories(string path);
    string[] GetFiles(string path);
    void SendFileToSystem(string localFilename, string remoteFilename);
    void GetFileFromSystem(string localFilename, string remoteFilename);
    void RemoveFile(string remoteFilename);
    void RenameFile(string remoteFilename, string newRemoteFilename);
  }
}
