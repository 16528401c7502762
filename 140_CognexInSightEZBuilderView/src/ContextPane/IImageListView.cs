/*
 * A list of image files under a play-list path with an active image, plus file-system events for
 * path changes and showing an image.
 */
using System.Collections.Generic;
using System.IO;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal interface IImageListView
    {
        event FileSystemEventHandler PlayListPathChanged;
        event FileSystemEventHandler ShowImage;

        string ActiveImage { get; set; }
        string PlayListPath { get; set; }
        List<FileInfo> ImageFiles { get; set; }
    }
}
