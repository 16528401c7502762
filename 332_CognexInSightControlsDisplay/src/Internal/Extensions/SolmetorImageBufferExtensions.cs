using System.Drawing;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.Extensions
{
    /// <summary>
    /// SolmetorImageBuffer extensions.
    /// </summary>
    public static class SolmetorImageBufferExtensions
    {
        /// <summary>
        /// Draws a selection area in the form of a blue rectangle onto the image buffer.
        /// </summary>
        /// <param name="buffer">The image buffer.</param>
        /// <param name="selectionArea">The selection area.</param>
        public static void DrawSelectionArea(this ISolmetorImageBuffer buffer, Rectangle selectionArea)
        {
            // A rectangle with one non-zero dimension is still drawn, so a degenerate drag shows
            // as a line.
            if (selectionArea.Width > 0 || selectionArea.Height > 0)
            {
                // Alpha 100 keeps the image visible through the fill; the border uses 200 so that
                // it stands out.
                Color fillColor = Color.FromArgb(100, SystemColors.Highlight);
                Color borderColor = Color.FromArgb(200, SystemColors.Highlight);
                Graphics graphics = buffer.GetGraphics();
                try
                {
                    using (Brush brush = new SolidBrush(fillColor))
                    {
                        graphics.FillRectangle(brush, selectionArea);
                    }
                    using (Pen pen = new Pen(borderColor))
                    {
                        graphics.DrawRectangle(pen, selectionArea);
                    }
                }
                finally
                {
                    // The buffer's Graphics is released even if drawing throws, so the buffer is
                    // never left locked.
                    buffer.ReleaseGraphics();
                }
            }
        }
    }
}
