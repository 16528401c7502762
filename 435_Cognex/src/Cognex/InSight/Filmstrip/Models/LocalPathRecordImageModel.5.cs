/*
 * Plays a local image record by loading the file at its path into a bitmap and handing it, with
 * that path, to the player. The bitmap is disposed only after the player's asynchronous playback
 * has completed.
 */
namespace Cognex.InSight.Filmstrip.Models
{
    using Cognex.InSight.Filmstrip.Models;
    using System.Drawing;
    using System.Threading.Tasks;

    public class LocalPathRecordImageModel : LocalPathRecordModel
    {
        #region Init/Shutdown

        public LocalPathRecordImageModel( string imagePath ) : base( imagePath )
        {
        }

        #endregion

        #region Public

        public override async Task PlayAsync( IFilmstripPlayer player )
        {
            using ( var bitmap = new Bitmap( FilePath ) )
            {
                await player.PlayImageAsync( bitmap, FilePath );
            }
        }

        #endregion Public
    }
}
