/*
 * Fills a display's bounds with an opaque dark gray and, when an image is available and showing is
 * enabled, draws the transposed image buffer scaled into the sensor map's acquired client bounds.
 * The four dependencies passed to the constructor are also handed to the DynamicValueComputed
 * base, and Draw reads their current values on every call. Update computes nothing, so this type
 * has no cached state of its own.
 */
using System;
using System.Drawing;

using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// A SolmetorImageBuffer drawn by SolmetorDisplay.
    /// </summary>
    /// <exclude />
    internal class DisplayDrawingImage : DynamicValueComputed
    {
        /// <summary>
        /// Opaque dark gray used for every area of the display the image does not cover.
        /// </summary>
        private static readonly Color FILL_COLOR = Color.FromArgb(255, 64, 64, 64);

        private readonly DisplayBounds mBounds;
        private readonly DisplayShowImageNow mShowImageNow;
        private readonly DisplaySensorClientMap mSensorClientMap;
        private readonly DisplayTransposedImageBuffer mTransposedImageBuffer;

        public DisplayDrawingImage(
            DisplayBounds bounds,
            DisplayShowImageNow imageNow,
            DisplaySensorClientMap sensorClientMap,
            DisplayTransposedImageBuffer transposeImageBuffer)
            : base(bounds, imageNow, sensorClientMap, transposeImageBuffer)
        {
            mBounds = bounds;
            mShowImageNow = imageNow;
            mSensorClientMap = sensorClientMap;
            mTransposedImageBuffer = transposeImageBuffer;
        }

        /// <summary>
        /// Draws the image into a buffer.
        /// </summary>
        /// <param name="buffer">Image buffer.</param>
        public void Draw(ISolmetorImageBuffer buffer)
        {
            // With no image, or showing turned off, the whole display bounds is filled and nothing
            // else is drawn.
            if (mTransposedImageBuffer.Value == null || mShowImageNow.Value == false)
            {
                buffer.FillRectangle(FILL_COLOR, mBounds.Value);
            }
            else
            {
                // X and Y get 0.5 added before Convert.ToInt32 rounds them, so 10.3 becomes 10.8
                // and then 11; width and height are converted without the offset.
                Rectangle destRect = new Rectangle(
                    Convert.ToInt32(mSensorClientMap.AcquiredClientBounds.X + 0.5f),
                    Convert.ToInt32(mSensorClientMap.AcquiredClientBounds.Y + 0.5f),
                    Convert.ToInt32(mSensorClientMap.AcquiredClientBounds.Width),
                    Convert.ToInt32(mSensorClientMap.AcquiredClientBounds.Height));

                Rectangle alreadyRenderedClientRect = destRect;
                // Shrinking by one pixel per side, for example 10,10,20x20 to 11,11,18x18, makes
                // the fill reach one pixel into destRect; the image drawn afterwards covers that
                // edge, so fill and image overlap instead of leaving a gap.
                alreadyRenderedClientRect.Inflate(-1, -1);

                // Only the parts of the bounds outside the shrunken rectangle are filled, so the
                // image area is not painted twice; a null result means nothing is filled.
                Rectangle[] subtractions = SubtractRectangles(mBounds.Value, alreadyRenderedClientRect);
                if (subtractions != null)
                {
                    for (int i = 0; i < subtractions.Length; ++i)
                    {
                        buffer.FillRectangle(FILL_COLOR, subtractions[i]);
                    }
                }

                ISolmetorImageBuffer imageBuffer = mTransposedImageBuffer.Value;
                // The whole source buffer, from the origin to its full size, is scaled into
                // destRect.
                Rectangle sourceRectangle = new Rectangle(Point.Empty.X, Point.Empty.Y, imageBuffer.Size.Width, imageBuffer.Size.Height);
                buffer.DrawImage(imageBuffer, destRect, sourceRectangle);
            }
        }

        /// <summary>
        /// Returns the pieces of a that b does not cover, as computed by
        /// SolmetorCellRange.Subtract, or null when that call returns null.
        /// </summary>
        private static Rectangle[] SubtractRectangles(Rectangle a, Rectangle b)
        {
            // SolmetorCellRange takes row, column, rows and columns, so the rectangle's Y and X come
            // before X and Y here.
            SolmetorCellRange cellRangeA = new SolmetorCellRange(a.Y, a.X, a.Height, a.Width);
            SolmetorCellRange cellRangeB = new SolmetorCellRange(b.Y, b.X, b.Height, b.Width);
            SolmetorCellRange[] cellRanges = SolmetorCellRange.Subtract(cellRangeA, cellRangeB);
            if (cellRanges == null)
            {
                return null;
            }

            Rectangle[] rects = new Rectangle[cellRanges.Length];
            for (int i = 0; i < cellRanges.Length; ++i)
            {
                // Maps back with Column to X, Row to Y, Columns to Width and Rows to Height,
                // undoing the swap made above.
                rects[i] = new Rectangle(cellRanges[i].Column, cellRanges[i].Row, cellRanges[i].Columns, cellRanges[i].Rows);
            }

            return rects;
        }

        /// <summary>
        /// Nothing to compute here.
        /// </summary>
        protected override void Update()
        {
        }
    }
}
