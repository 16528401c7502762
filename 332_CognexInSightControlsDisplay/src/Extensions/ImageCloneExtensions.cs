using System.Drawing;

namespace Cognex.Extensions
{
    /// <summary>
    /// A copy of an image as an Image (the user dialog copies its toolbar's image list with it).
    /// </summary>
    public static class ImageCloneExtensions
    {
        public static Image CloneImage(this Image image)
        {
            return (Image)image.Clone();
        }
    }
}
