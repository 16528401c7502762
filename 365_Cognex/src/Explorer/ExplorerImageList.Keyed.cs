using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Explorer
{
    /// <summary>
    /// The members of ExplorerImageList that its callers reach besides those of ExplorerImageList.7.cs: the icon of
    /// the In-Sight style, and adding an image under a key.
    /// </summary>
    public partial class ExplorerImageList
    {
        /// <summary>
        /// Gets the specified icon. The icons of this image list are those of the In-Sight style, so the icon is the
        /// same whichever style is asked for.
        /// </summary>
        /// <param name="icon">One of ExplorerIcons</param>
        /// <param name="largeIcon">True for large (32x32) icons</param>
        /// <param name="inSightStyleIcon">True for the icon of the In-Sight style</param>
        public static Bitmap GetIcon(ExplorerIcons icon, bool largeIcon, bool inSightStyleIcon)
        {
            return GetIcon(icon, largeIcon);
        }

        /// <summary>
        /// Adds an icon or bitmap to an image list under a key, so that tree and list nodes can name it by its key.
        /// A null image (an icon that has no image) adds nothing.
        /// </summary>
        /// <param name="img">Icon or Bitmap to add.</param>
        /// <param name="imageList">Image list to add to.</param>
        /// <param name="key">The key of the image in the list.</param>
        public static void AddToImageList(object img, ImageList imageList, string key)
        {
            Icon icon = img as Icon;
            if (icon != null)
            {
                imageList.Images.Add(key, icon);
                return;
            }

            Image image = img as Image;
            if (image != null)
            {
                imageList.Images.Add(key, image);
            }
        }
    }
}
