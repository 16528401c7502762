/*
 * Browses folders: change to a named folder, read its files and subfolders, refresh, and read
 * ErrorMessage.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenFolderEntryListService
  {
    string ErrorMessage { get; }
    string[] Files { get; }
    string[] Folders { get; }
    void ChangeToFolder(string name);
    string CurrentFolder { get; }
    void Refresh();
  }
}
