/*
 * Loads three embedded handle bitmaps on demand, recolors their pure white pixels to magenta and
 * caches each as a 32bpp RGB image buffer in a static field. Each Get…Bmp method calls LoadBitmap
 * only while its field is still null, so later calls return the same buffer. LoadBitmap reads the
 * manifest resource, PaintBmp recolors it in place, and then it is converted. The class also
 * builds a default indexed palette sized to a color count, and image attributes that scale
 * brightness.
 */
using Cognex.InSight.Internal;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

namespace Cognex.InSight.Controls.Display
{
    internal abstract class DisplayUtils
    {
        /// <summary>
        /// Cached handle buffer, null until its getter first runs; after that it is reused.
        /// </summary>
        private static ISolmetorImageBuffer m_bmpSizeHandle;
        private static ISolmetorImageBuffer m_bmpBendHandle;
        private static ISolmetorImageBuffer m_bmpRotateHandle;

        public static ISolmetorImageBuffer GetSizeHandleBmp()
        {
            if (DisplayUtils.m_bmpSizeHandle == null)
                DisplayUtils.m_bmpSizeHandle = DisplayUtils.LoadBitmap("Cognex.InSight.Controls.Display.SizeHandle.bmp", Color.Magenta);
            return DisplayUtils.m_bmpSizeHandle;
        }

        public static ISolmetorImageBuffer GetBendHandleBmp()
        {
            if (DisplayUtils.m_bmpBendHandle == null)
                DisplayUtils.m_bmpBendHandle = DisplayUtils.LoadBitmap("Cognex.InSight.Controls.Display.BendHandle.bmp", Color.Magenta);
            return DisplayUtils.m_bmpBendHandle;
        }

        public static ISolmetorImageBuffer GetRotateHandleBmp()
        {
            if (DisplayUtils.m_bmpRotateHandle == null)
                DisplayUtils.m_bmpRotateHandle = DisplayUtils.LoadBitmap("Cognex.InSight.Controls.Display.RotateHandle.bmp", Color.Magenta);
            return DisplayUtils.m_bmpRotateHandle;
        }

        /// <summary>
        /// Picks the smallest indexed format that holds nColors: 2 or fewer gives 1bpp, 3 to 16
        /// gives 4bpp, and 17 or more gives 8bpp; for example, 200 colors gives an 8bpp palette.
        /// </summary>
        public static ColorPalette GetColorPalette(uint nColors)
        {
            PixelFormat pixelFormat = PixelFormat.Format1bppIndexed;
            if (nColors > 2U)
                pixelFormat = PixelFormat.Format4bppIndexed;
            if (nColors > 16U)
                pixelFormat = PixelFormat.Format8bppIndexed;
            // The 1x1 bitmap exists only so its default palette can be read, and it is disposed
            // right after.
            Bitmap bitmap = new Bitmap(1, 1, pixelFormat);
            ColorPalette palette = bitmap.Palette;
            bitmap.Dispose();
            return palette;
        }

        public static ImageAttributes CreateImageAttributes(int imageBrightness)
        {
            ImageAttributes imageAttributes = new ImageAttributes();
            ColorMatrix newColorMatrix = new ColorMatrix();
            // Brightness is a percentage applied equally to red, green and blue; 100 leaves colors
            // unchanged, 50 halves each channel, and alpha is not scaled.
            newColorMatrix.Matrix00 = (float)((double)imageBrightness / 100.0);
            newColorMatrix.Matrix11 = (float)((double)imageBrightness / 100.0);
            newColorMatrix.Matrix22 = (float)((double)imageBrightness / 100.0);
            imageAttributes.SetColorMatrix(newColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            return imageAttributes;
        }

        private static ISolmetorImageBuffer LoadBitmap(string strBmp, Color clr)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            System.IO.Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(strBmp);
            Bitmap bitmap = (Bitmap)null;
            if (manifestResourceStream != null)
            {
                bitmap = new Bitmap(manifestResourceStream);
                manifestResourceStream.Close();
            }
            DisplayUtils.PaintBmp(bitmap, clr);
            return SolmetorImageBuffer.FromBitmap(bitmap, SolmetorPixelFormat.Format32bppRgb);
        }

        private static void PaintBmp(Bitmap bmp, Color clr)
        {
            // Only exact opaque white (255, 255, 255, alpha 255) is replaced; near-white pixels
            // keep their color.
            Color color = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
            for (int index1 = 0; index1 < bmp.Width; ++index1)
            {
                for (int index2 = 0; index2 < bmp.Height; ++index2)
                {
                    if (color == bmp.GetPixel(index1, index2))
                        bmp.SetPixel(index1, index2, clr);
                }
            }
        }
    }
}
