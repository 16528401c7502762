using System.Drawing;
using System.IO;
using System.Threading.Tasks;

namespace Cognex.InSight.Filmstrip
{
    /// <summary>
    /// What a filmstrip record plays into (see Acquisition.Model.PlayAsync): an image or a point
    /// cloud. Each task completes when the player is done with what it was given, so the caller may
    /// then dispose it.
    /// </summary>
    public interface IFilmstripPlayer
    {
        /// <summary>Plays <paramref name="image"/>, read from the file <paramref name="filePath"/>.</summary>
        Task PlayImageAsync(Bitmap image, string filePath);

        /// <summary>Plays the point cloud read from <paramref name="pointCloud"/>.</summary>
        Task PlayPointCloudAsync(Stream pointCloud);
    }
}
