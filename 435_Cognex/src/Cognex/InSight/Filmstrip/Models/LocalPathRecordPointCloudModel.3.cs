/*
 * Holds a locally stored point-cloud record. Its thumbnail path is derived from FilePath by the
 * FileTypeChecks helper, a replaceable thumbnail task raises change notifications, and playback
 * streams the source file to the player.
 */
using Cognex.Filmstrip;
using Cognex.Filmstrip.Acquisition;
using System;
using System.IO;
using System.Threading.Tasks;
using Thumb = FileTypes.FileTypeChecks;

namespace Cognex.InSight.Filmstrip.Models

{
    public class LocalPathRecordPointCloudModel : LocalPathRecordModel
    {
        public LocalPathRecordPointCloudModel(string pointcloudPath)
            : base(pointcloudPath)
        {

        }
        public override string GenerateThumbPath()
        {
            return Thumb.PointCloudFile(FilePath as string);
        }

        private Task thumbnailTaskValue;

        public Task ThumbnailTask
        {
            get => thumbnailTaskValue;
            set
            {
                // Because the comparison is by reference, assigning the same task instance again
                // raises no notification.
                if (ReferenceEquals(thumbnailTaskValue, value)) return;
                thumbnailTaskValue = value;
                OnPropertyChanged(nameof(ThumbnailTask));
            }
        }

        /// <summary>
        /// FileMode.Open throws if the file is missing, before the player is called.
        /// </summary>
        public override async Task PlayAsync(IFilmstripPlayer ImagePlayer)
        {
            // The stream is disposed once the player returns.
            using (var fs = new FileStream(Source as string, FileMode.Open, FileAccess.Read))
            {
                await ImagePlayer.PlayPointCloudAsync(fs);
            }
        }
    }
}
