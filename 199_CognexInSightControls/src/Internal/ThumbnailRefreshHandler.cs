/*
 * Callback that hands one file list item its newly made thumbnail image.
 */
namespace Cognex.InSight.Controls.Internal
{
  internal delegate void ThumbnailRefreshHandler(FileListViewItem item, System.Drawing.Image thumbnail);
}
