/*
 * Turns a relative image path into a WPF BitmapImage by prefixing a Strings.StringLookup string to
 * form an absolute URI, and can wrap that bitmap in an XImage.
 */
namespace ImageResources
{
    using System;
    using System.Windows.Media.Imaging;
    using Cognex.Explorer.Common;

    internal abstract class ImageLoader
    {
        public static BitmapImage LoadBitmap(string imagePath)
        {
            return new BitmapImage(new Uri(Strings.StringLookup.nlV5E23d9(22) + imagePath, UriKind.Absolute));
        }

        public static XImage CreateXImage(string imagePath)
        {
            return new XImage((BitmapSource)LoadBitmap(imagePath));
        }
    }
}
