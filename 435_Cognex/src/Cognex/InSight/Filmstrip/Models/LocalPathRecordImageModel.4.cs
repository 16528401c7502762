/*
 * Plays an image record by loading the file at FilePath into a Bitmap, passing it to the player,
 * and disposing it after playback ends or fails.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cognex.InSight.Filmstrip.Models
{
    public class LocalPathRecordImageModel : LocalPathRecordModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocalPathRecordImageModel(string imagePath) : base(imagePath)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override async Task PlayAsync(IFilmstripPlayer player)
        {
            Bitmap bitmap = null;

            try
            {
                bitmap = new Bitmap(FilePath);
                await player.PlayImageAsync(bitmap, FilePath);
            }
            finally
            {
                // Runs even when loading or playback throws; bitmap is still null if the
                // constructor failed, and the exception still propagates.
                bitmap?.Dispose();
                bitmap = null;
            }
        }
    }
}
