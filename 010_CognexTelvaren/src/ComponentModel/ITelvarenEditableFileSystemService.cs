/*
 * Extends the file system service with creating, deleting and renaming directories on the remote
 * side.
 */
namespace Cognex.Telvaren.ComponentModel
{

  public interface ITelvarenEditableFileSystemService : ITelvarenFileSystemService
  {
    void CreateDirectory(string remotePath);
    void DeleteDirectory(string remotePath);
    void RenameDirectory(string remotePath, string newRemotePath);
  }
}
