/*
 * Adds extension helpers for Graphics and Size. BeginEdit saves the current graphics state and
 * returns a disposable object whose Dispose restores it, so callers can wrap temporary changes,
 * such as those made by ConfigureForHighQuality, in a using block. IsZero tests a size for an
 * empty dimension.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Cognex.Common
{
    public static class DrawingExtensions
    {
        /// <summary>
        /// Disposing the result restores the state saved at this call, undoing any quality,
        /// transform or clip changes made in between.
        /// </summary>
        public static IDisposable BeginEdit(this Graphics graphics)
        {
            return new GraphicsStateEditor(graphics);
        }

        /// <summary>
        /// Configures a graphics object to have the highest level of quality in all areas, but potentially
        /// at the cost of speed and performance.
        /// </summary>
        public static void ConfigureForHighQuality(this Graphics graphics)
        {
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        }

        public static bool IsZero(this Size size)
        {
            // True when either dimension is zero. For example, 0x50 gives true, while a negative
            // size such as -5x10 gives false.
            return (size.Width == 0) || (size.Height == 0);
        }

        private class GraphicsStateEditor : IDisposable
        {
            private Graphics mGraphics;
            private GraphicsState mState;

            public GraphicsStateEditor(Graphics graphics)
            {
                mGraphics = graphics;
                mState = graphics.Save();
            }

            /// <summary>
            /// The null check makes a second Dispose a no-op, because the first one clears both
            /// fields after restoring.
            /// </summary>
            void IDisposable.Dispose()
            {
                if (mGraphics != null)
                {
                    mGraphics.Restore(mState);
                    mGraphics = null;
                    mState = null;
                }
            }
        }
    } // class DrawingExtensions
} // namespace Cognex.Common
