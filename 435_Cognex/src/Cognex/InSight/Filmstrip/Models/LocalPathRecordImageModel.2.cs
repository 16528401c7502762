using Cognex.Filmstrip.Threading;
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace Cognex.InSight.Filmstrip.Models
{
    /// <summary>
    /// A model for a referenced recorded image (in a jpeg file). 
    /// </summary>
    public class LocalPathRecordImageModel : LocalPathRecordModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalPathRecordImageModel"/> class.
        /// </summary>
        /// <param name="imagePath">The image path.</param>
        public LocalPathRecordImageModel(string imagePath) : base(imagePath)
        {
        }

        /// <summary>
        /// Plays the record (in a separated thread).
        /// </summary>
        /// <returns></returns>
        public override async Task PlayAsync(IFilmstripPlayer player)
        {
            // The bitmap keeps the file open until disposed; the using block releases it once
            // playback completes, so a later rename or delete can reach it.
            using (var image = new Bitmap(FilePath))
            {
                // Awaiting inside the using keeps the image alive for the whole playback, as the
                // player may read it asynchronously.
                await player.PlayImageAsync(image, FilePath);
            }
        }
    }
}
