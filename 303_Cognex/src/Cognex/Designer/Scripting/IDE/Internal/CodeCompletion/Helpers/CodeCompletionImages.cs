/*
 * Holds a shared, replaceable image list for completion icons, an enum naming the icon slots, and
 * a helper that draws a 16-pixel icon as a filled colored circle with centered white text.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.Helpers
{
    public class CodeCompletionImages
    {
        /// <summary>
        /// Static, so every reader of Icons sees the same list, and assigning Icons replaces it for
        /// all of them.
        /// </summary>
        private static ImageList s_images = new ImageList();

        public static ImageList Icons
        {
            get => s_images;
            set => s_images = value;
        }

        /// <summary>
        /// Values run from 0 to 5 in sequence, so they match positions in an image list only if
        /// images are added in this order.
        /// </summary>
        public enum ImageIconIndex
        {
            Unknown = 0,
            Variable = 1,
            Function = 2,
            Array = 3,
            Class = 4,
            Module = 5,
        }

        /// <summary>
        /// Returns a new bitmap that the caller owns and must dispose; the graphics, brushes and
        /// font are released before it returns.
        /// </summary>
        private static System.Drawing.Bitmap CreateBitmap(System.Drawing.Color color, string text)
        {
            System.Drawing.Bitmap bitmap;

            int size = 16;
            int fontSize = 8;

            bitmap = new System.Drawing.Bitmap(size, size);

            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(color))
                {
                    using (System.Drawing.Font font = new System.Drawing.Font("Tahoma", fontSize, System.Drawing.FontStyle.Regular))
                    {
                        using (System.Drawing.Brush textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                        {
                            var stringFormat = new System.Drawing.StringFormat();
                            {
                                stringFormat.Alignment = System.Drawing.StringAlignment.Center;
                                stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                            }

                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            // Uses size - 1 so the circle's edge stays inside the 16-pixel bitmap
                            // instead of being clipped at the right and bottom.
                            graphics.FillEllipse(brush, 0, 0, size - 1, size - 1);

                            graphics.DrawString(text, font, textBrush,
                                new System.Drawing.RectangleF(0, 1, size, size),
                                stringFormat);

                            stringFormat.Dispose();
                        }
                    }
                }
            }

            return bitmap;
        }
    }
}
