// The wafer GUI's own image resources (plus, minus, blank), which its project's resource file held and the
// sources do not: the filter grid's expand/collapse/no-parameter icons, drawn here by name.
using System.Drawing;

namespace Cognex.Telvaren.WaferID.Properties
{
    internal static class Resources
    {
        internal static Bitmap plus
        {
            get { return Draw(true, true); }
        }

        internal static Bitmap minus
        {
            get { return Draw(true, false); }
        }

        internal static Bitmap blank
        {
            get { return Draw(false, false); }
        }

        // A 9x9 box with a horizontal bar, and a vertical bar for plus; blank stays transparent.
        private static Bitmap Draw(bool box, bool vertical)
        {
            Bitmap bitmap = new Bitmap(9, 9);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                if (box)
                {
                    g.FillRectangle(Brushes.White, 0, 0, 8, 8);
                    g.DrawRectangle(Pens.Gray, 0, 0, 8, 8);
                    g.DrawLine(Pens.Black, 2, 4, 6, 4);
                    if (vertical)
                    {
                        g.DrawLine(Pens.Black, 4, 2, 4, 6);
                    }
                }
            }
            return bitmap;
        }
    }
}
