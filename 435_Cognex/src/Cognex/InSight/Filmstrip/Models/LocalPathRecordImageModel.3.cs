/*
 * Plays an image record by loading the bitmap at FilePath and handing it, with that path, to the
 * player; the bitmap is disposed once the awaited playback completes.
 */
using System.Drawing;
using System.Threading.Tasks;

namespace Cognex.InSight.Filmstrip.Models
{
    public class LocalPathRecordImageModel : LocalPathRecordModel
    {
        public LocalPathRecordImageModel(string imagePath) : base(imagePath)
        {
        }

        public override async Task PlayAsync(IFilmstripPlayer player)
        {
            using (Bitmap image = new Bitmap(this.FilePath))
            {
                await player.PlayImageAsync(image, this.FilePath);
            }
        }
    }

}
