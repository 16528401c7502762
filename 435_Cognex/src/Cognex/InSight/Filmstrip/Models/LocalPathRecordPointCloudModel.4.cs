using Model = Cognex.Filmstrip.Acquisition.Model;
using System.IO;
using System.Threading.Tasks;

namespace Cognex.InSight.Filmstrip.Models
{
    /// <summary>
    /// A Filmstrip record that is stored locally and has a PointCloud.
    /// </summary>
    public class LocalPathRecordPointCloudModel : LocalPathRecordModel
    {
        private Task _thumbnailTask;

        /// <summary>
        /// Constructs a local path record with a PointCloud.
        /// </summary>
        /// <param name="pointcloudPath">Local path to the PointCloud file.</param>
        public LocalPathRecordPointCloudModel(string pointcloudPath)
            : base(pointcloudPath)
        { }

        /// <summary>
        /// Gets the full path of the thumbnail associated with the PointCloud.
        /// </summary>
        /// <returns>A <see cref="string"/> containing the path.</returns>
        public override string GenerateThumbPath()
        {
            // The thumbnail path is derived from FilePath, so it changes whenever the record's
            // file path changes.
            return FileTypes.FileClassifier.GetThumbPath(FilePath);
        }

        /// <summary>
        /// Gets or sets a task to generate the thumbnail.
        /// </summary>
        public Task ThumbnailTask 
        { 
            get => _thumbnailTask;
            set 
            { 
                // Listeners are notified only when a different task instance is assigned.
                // Assigning the same task again raises nothing.
                if(_thumbnailTask != value)
                {
                    _thumbnailTask = value; 
                    OnPropertyChanged(nameof(ThumbnailTask));
                }
            }
        }

        /// <summary>
        /// Plays the record on the player.
        /// </summary>
        /// <param name="ImagePlayer">The player to use.</param>
        /// <returns>A <see cref="Task"/> for when the playback is completed.</returns>
        public async override Task PlayAsync(IFilmstripPlayer ImagePlayer)
        {
            // The stream stays open until PlayPointCloudAsync completes, because the await sits
            // inside the using block. Source is cast with "as", so a non-string Source passes null
            // to FileStream. The file is opened read-only.
            using (var stream = new FileStream(this.Source as string, FileMode.Open, FileAccess.Read))
            {
                await ImagePlayer.PlayPointCloudAsync(stream);
            }
        }
    }
}
