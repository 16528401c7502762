using System.Drawing;
using System.Drawing.Imaging;

namespace Cognex.InSight.Internal
{
    public partial class SolmetorCogSocket
    {
        /// <summary>
        /// Writes an image the socket received to a file (PNG) for debugging; without a file name
        /// or an image nothing is written.
        /// </summary>
        public static void SaveDebugImage(string filename, Bitmap image)
        {
            if (string.IsNullOrEmpty(filename) || image == null)
            {
                return;
            }
            image.Save(filename, ImageFormat.Png);
        }
    }
}
