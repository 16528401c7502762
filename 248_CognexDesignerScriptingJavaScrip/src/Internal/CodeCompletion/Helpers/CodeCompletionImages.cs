/*
 * Builds a shared list of small round letter icons that code completion can show next to
 * suggestions. The static constructor fills the list once, and the order in which images are added
 * gives their positions, which line up with the values of ImageIconIndex.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
    class CodeCompletionImages
    {
        /// <summary>
        /// Each value's number is the position of its image in Icons, so the enum and the Add calls
        /// must stay in the same order.
        /// </summary>
        internal enum ImageIconIndex
        {
            Unknown,
            Variable,
            Function,
            Array
        }

        public static ImageList Icons { get; set; }

        static CodeCompletionImages()
        {
            Icons = new ImageList();
            // Every image added to the list is shown at this size, 16 by 16 pixels.
            Icons.ImageSize = new Size(0x10, 0x10);
            Color varcolor = Color.FromArgb(0x35, 0x6a, 160);
            Color functioncolor = Color.FromArgb(0xff, 0x74, 0);
            Icons.Images.Add(CreateLetterIcon(varcolor, "f"));
            Icons.Images.Add(CreateLetterIcon(varcolor, "v"));
            Icons.Images.Add(CreateLetterIcon(functioncolor, "f"));
            Icons.Images.Add(CreateLetterIcon(varcolor, "a"));
        }

        /// <summary>
        /// Draws a filled circle in the given colour with the label centred on it in white 8 point
        /// Calibri, on a 16 pixel square bitmap that the caller then owns.
        /// </summary>
        private static Bitmap CreateLetterIcon(Color givencolor, string label)
        {
            int num = 0x10;
            int num2 = 8;
            Bitmap bitmap = new Bitmap(num, num);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                using (Brush brush = new SolidBrush(givencolor))
                {
                    using (Font font = new Font("Calibri", num2, FontStyle.Regular))
                    {
                        using (Brush brush2 = new SolidBrush(Color.White))
                        {
                            StringFormat format = new StringFormat();
                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Center;
                            graphics.SmoothingMode = SmoothingMode.HighQuality;
                            // The circle is 15 by 15 pixels so its right and bottom edges stay
                            // inside the 16 pixel bitmap.
                            graphics.FillEllipse(brush, 0, 0, num - 1, num - 1);
                            // The text box starts one pixel lower than the bitmap, which moves the
                            // centred label down by one pixel.
                            graphics.DrawString(label, font, brush2, new RectangleF(0f, 1f, (float)num, (float)num), format);
                            format.Dispose();
                        }
                    }
                }
            }
            return bitmap;
        }
    }
}
