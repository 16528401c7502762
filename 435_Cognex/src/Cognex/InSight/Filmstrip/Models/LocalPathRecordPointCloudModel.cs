using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cognex.InSight.Filmstrip.Models
{
    /// <summary>
    /// Represents a point cloud image
    /// </summary>
    public class LocalPathRecordPointCloudModel : LocalPathRecordModel
    {
        /// <inheritdoc/>
        protected override void UpdateThumbPath(string filePath)
        {
            // The current thumbnail is deleted before the path is replaced, so the old file is not
            // left behind once ThumbPath points elsewhere.
            ThumbFileHelper.Delete(ThumbPath, false);
            ThumbPath = ThumbFileHelper.CreateThumbPath(filePath);
        }

        /// <inheritdoc/>
        public override IEnumerable<string> GetThumbsPathToDelete()
        {
            // A point cloud record has exactly one thumbnail to clean up.
            return new List<string> { ThumbPath };
        }

        private Task _thumbnailTask;

        public Task ThumbnailTask
        {
            get => _thumbnailTask;
            set
            {
                // Notify only on an actual change, so listeners see no repeated events for the
                // same task.
                if (_thumbnailTask != value)
                {
                    _thumbnailTask = value;
                    OnPropertyChanged(nameof(ThumbnailTask));
                }
            }
        }
        /// <inheritdoc/>
        public override async Task PlayAsync(IFilmstripPlayer ImagePlayer)
        {
            // If Source is not a string, the path is null and FileStream throws
            // ArgumentNullException.
            // The stream is disposed once the player returns.
            using (FileStream fileStream = new FileStream(Source as string, FileMode.Open, FileAccess.Read))
            {
                await ImagePlayer.PlayPointCloudAsync(fileStream);
            }
        }
    }
}
