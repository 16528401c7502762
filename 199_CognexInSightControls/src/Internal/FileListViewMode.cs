/*
 * The two modes a file list runs in: view or browser.
 */
namespace Cognex.InSight.Controls.Internal
{
  public enum FileListViewMode
  {
    FileView,
    FileBrowser
  }
}
