/*
 * Point cloud record whose thumbnail sits at a URI derived from its file path rather than at the
 * file itself, so that thumb is listed for deletion and playback streams the raw file to the
 * player.
 */
using Cognex.InSight.Filmstrip.Services;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Cognex.InSight.Filmstrip.Models
{
    public class LocalPathRecordPointCloudModel : LocalPathRecordModel
    {
        protected override void UpdateThumbPath(string filePath)
        {
            // The FilePath setter calls this on each path change; the outgoing ThumbPath goes to
            // the directory manager before it is replaced by the URI for the new path.
            FilmstripDirectoryManager.OpenFilmstrip(this.ThumbPath, false);
            this.ThumbPath = FilmstripDirectoryManager.LocalPathToThumbUri(filePath);
        }

        public override IEnumerable<string> GetThumbsPathToDelete()
        {
            return new List<string>() { this.ThumbPath };
        }
        Task _thumbnailTask;
        public Task ThumbnailTask { get => _thumbnailTask; set { if (this._thumbnailTask != value) { _thumbnailTask = value; this.OnPropertyChanged("ThumbnailTask"); } } }
        public override async Task PlayAsync(IFilmstripPlayer ImagePlayer)
        {
            // The player receives the stream open; it is disposed once playback completes.
            using (FileStream stream = new FileStream(this.Source as string, FileMode.Open, FileAccess.Read))
            {
                await ImagePlayer.PlayPointCloudAsync(stream);
            }
        }
    }
}
