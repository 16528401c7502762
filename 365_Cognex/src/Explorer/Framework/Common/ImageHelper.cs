/*
 * Builds new bitmaps from a source image: a greyed copy, a copy centred on a larger square or
 * framed by a solid border, a copy rotated about its centre, and a high-quality resize. Each
 * method draws into a fresh Bitmap through a Graphics that is disposed before return, and hands
 * that bitmap to the caller, who then owns it. The methods share no state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Cognex.Explorer.Framework.Common
{
    public static class ImageHelper
    {
        /// <summary>
        /// The result has the source's size, and ControlPaint paints the greyed image at the origin
        /// over a transparent background.
        /// </summary>
        public static Image CreateDisabledImage(Image image)
        {
            Bitmap bitmap = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                ControlPaint.DrawImageDisabled(g, image, 0, 0, Color.Transparent);
            }
            return bitmap;
        }
        
        /// <summary>
        /// Create a new image with Image object.
        /// The new image longer is sqrt.
        /// </summary>
        /// <param name="image">The image object.</param>
        /// <returns>The new image with suitable size.</returns>
        public static Bitmap DrawBorderToImage(Bitmap image)
        {
            // The square's side is the diagonal rounded up, so the centred image stays inside it
            // at any rotation; e.g. 30x40 gives a side of 50, with the image drawn at (10,5).
            int longer = (int)Math.Ceiling(Math.Sqrt(image.Width * image.Width + image.Height * image.Height));
            Bitmap bitmap = new Bitmap(longer, longer);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.DrawImage(image, (bitmap.Width - image.Width) / 2, (bitmap.Height - image.Height) / 2);
            }
            return bitmap;
        }

        /// <summary>
        /// Add border to the image.
        /// </summary>
        /// <param name="img">Bitmap</param>
        /// <param name="borderSize">Border size with pixel</param>
        /// <param name="borderColor">Border color</param>
        /// <returns>Bitmap with border added.</returns>
        public static Bitmap DrawBorderToImage(Bitmap img, int borderSize, Color borderColor)
        {
            // The canvas grows by borderSize on each side; e.g. a 10x8 image with border 2 gives
            // 14x12.
            Bitmap dest = new Bitmap(img.Width + 2 * borderSize, img.Height + 2 * borderSize);
            using (Graphics g = Graphics.FromImage(dest))
            {
                using (SolidBrush brushBorder = new SolidBrush(borderColor))
                {
                    // top
                    g.FillRectangle(brushBorder, 0, 0, dest.Width, borderSize);
                    // bottom
                    g.FillRectangle(brushBorder, 0, borderSize + img.Height, dest.Width, borderSize);
                    // left
                    g.FillRectangle(brushBorder, 0, borderSize, borderSize, borderSize + img.Height);
                    // right
                    g.FillRectangle(brushBorder, borderSize + img.Width, borderSize, borderSize, img.Height);
                    // The image is drawn after the strips, so it covers the inner area at
                    // (borderSize, borderSize).
                    g.DrawImage(img, borderSize, borderSize);
                }
            }
            return dest;
        }

        /// <summary>
        /// The canvas keeps the source size, so corners turned outside it are clipped; centring the
        /// image with the one-argument DrawBorderToImage first keeps them.
        /// </summary>
        public static Bitmap RotateImage(Bitmap image, float angle)
        {
            Bitmap bitmap = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Moving the centre to the origin, rotating, then moving back makes the turn, in
                // degrees, happen about the image centre instead of the top-left corner.
                g.TranslateTransform(image.Width / 2.0f, image.Height / 2.0f);

                g.RotateTransform(angle);

                g.TranslateTransform(-(float)image.Width / 2.0f, -(float)image.Height / 2.0f);

                g.DrawImage(image, new Point(0, 0));
            }
            return bitmap;
        }

        /// <summary>
        /// The whole source is stretched to width x height, so the aspect ratio changes when the
        /// proportions differ; the source DPI is copied.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy overwrites the empty canvas pixels instead of blending with them.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    // Mirroring at the edges gives the bicubic filter real pixels to sample past
                    // the border, which avoids a faint transparent fringe.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(
                        image,
                        destRect,
                        0,
                        0,
                        image.Width,
                        image.Height,
                        GraphicsUnit.Pixel,
                        wrapMode);
                }
            }

            return destImage;
        }
    }
}
