using System;
using System.Drawing;
using System.Drawing.Imaging;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Paints the display: the image (or the gray fill), the results' graphics with the host's
    /// graphics under and over them, the temporary and the interactive graphics, the grid at its
    /// opacity, then the dependency arrows. Painting goes through an off-screen buffer the size of
    /// the display's bounds.
    /// </summary>
    internal sealed class DisplayDrawing : IDisposable
    {
        private readonly SolmetorInSightDisplay mDisplay;
        private readonly DisplayActiveResultSet mActiveResultSet;
        private readonly DisplayBounds mBounds;
        private readonly DisplayShowGridNow mShowGridNow;
        private readonly DisplayGridOpacityNow mGridOpacityNow;
        private readonly DisplayGridDimensions mGridDimensions;
        private readonly DisplayColors mColors;
        private readonly DisplayShowGraphicsNow mShowGraphicsNow;
        private readonly DisplayGridBufferContents mGridBufferContents;
        private readonly DisplayGraphics mGraphics;
        private readonly DisplayTemporaryGraphics mTemporaryGraphics;
        private readonly DisplayChartGraphics mChartGraphics;
        private readonly DisplayDependencyDrawing mDependencyDrawing;
        private readonly DisplayDrawingImage mDrawingImage;
        private ISolmetorImageBuffer mBuffer;

        public DisplayDrawing(SolmetorInSightDisplay display, DisplaySheet sheet, DisplayActiveResultSet activeResultSet,
            DisplayActiveCellTags activeCellTags, DisplayBounds bounds, DisplayShowGridNow showGridNow,
            DisplayGridOpacityNow gridOpacityNow, DisplayGridDimensions gridDimensions, DisplayShowImageNow showImageNow,
            DisplayColors colors, DisplayStateStack stateStack, DisplayShowGraphicsNow showGraphicsNow,
            DisplayGridBufferContents gridBufferContents, DisplayGraphics graphics, DisplayTemporaryGraphics temporaryGraphics,
            DisplayChartGraphics chartGraphics, DisplaySensorClientMap sensorClientMap, DisplayImageScale imageScale,
            DisplayImageOffset imageOffset, DisplayShowSelectionBackgroundNow showSelectionBackgroundNow,
            DisplayShowSelection showSelection, DisplayPropertySheetOpen propertySheetOpen,
            DisplayPropertySheetHighlightGraphicID propertySheetHighlightGraphicID, DisplaySelectedRange selectedRange,
            DisplayCellDimensions cellDimensions, DisplayCellsRectangle cellsRectangle, DisplayCurrentCellNow currentCellNow,
            DisplayGridControls gridControls, DisplayCutCopyRange cutCopyRange, DisplayTransposedImageBuffer transposedImageBuffer,
            DisplayMouseMagnifyRectangle mouseMagnifyRectangle, DisplayDependencyDrawing dependencyDrawing,
            DisplayHighlightRanges highlightRanges, DisplayImageDrawingRectangle imageDrawingRectangle,
            DisplayClientSensorTransformInput clientSensorTransformInput)
        {
            mDisplay = display;
            mActiveResultSet = activeResultSet;
            mBounds = bounds;
            mShowGridNow = showGridNow;
            mGridOpacityNow = gridOpacityNow;
            mGridDimensions = gridDimensions;
            mColors = colors;
            mShowGraphicsNow = showGraphicsNow;
            mGridBufferContents = gridBufferContents;
            mGraphics = graphics;
            mTemporaryGraphics = temporaryGraphics;
            mChartGraphics = chartGraphics;
            mDependencyDrawing = dependencyDrawing;
            mDrawingImage = new DisplayDrawingImage(bounds, showImageNow, sensorClientMap, transposedImageBuffer);
        }

        public void Draw(Graphics g, Rectangle clip)
        {
            Rectangle bounds = mBounds.Value;
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            if (mBuffer == null || mBuffer.Size.Width != bounds.Width || mBuffer.Size.Height != bounds.Height)
            {
                DisposeBuffer();
                mBuffer = SolmetorImageBuffer.CreateNew(bounds.Size, SolmetorPixelFormat.Format32bppRgb);
            }

            mDrawingImage.Draw(mBuffer);

            if (mShowGraphicsNow.Value)
            {
                ISolmetorDisplayContext context = mDisplay.Controller;
                PaintGraphics(mDisplay.PreApplicationGraphics, context);
                PaintGraphics(mGraphics.Value, context);
                PaintGraphics(mChartGraphics.Value, context);
                PaintGraphics(mDisplay.ApplicationGraphics, context);
                SolmetorDisplayableGraphic[] temporary = mTemporaryGraphics.Value;
                if (temporary != null)
                {
                    foreach (SolmetorDisplayableGraphic graphic in temporary)
                    {
                        if (graphic != null && graphic.Visible)
                            graphic.Paint(mBuffer, context);
                    }
                }
                mDisplay.InteractiveGraphics.Draw(mBuffer);
            }

            if (mShowGridNow.Value && !mGridBufferContents.IsDegenerate)
                DrawGrid();

            using (Bitmap bitmap = mBuffer.ToBitmap())
            {
                g.DrawImage(bitmap, bounds.Location);
            }

            mDependencyDrawing.Draw(g);
        }

        private void PaintGraphics(SolmetorGraphic[] graphics, ISolmetorDisplayContext context)
        {
            if (graphics == null)
                return;
            SolmetorResultSet results = mActiveResultSet.Value;
            foreach (SolmetorGraphic graphic in graphics)
            {
                if (graphic == null)
                    continue;
                SolmetorCell cell = results != null ? results.Cells[graphic.CellLocation] : null;
                SolmetorDisplayableGraphic displayable = mDisplay.InteractiveGraphics.GetDisplayableGraphic(graphic, cell);
                if (displayable != null && displayable.Visible)
                    displayable.Paint(mBuffer, context);
            }
        }

        /// <summary>
        /// The grid is laid over the image with its transparent color keyed out, at the grid
        /// opacity.
        /// </summary>
        private void DrawGrid()
        {
            ISolmetorImageBuffer contents = mGridBufferContents.Value;
            Rectangle gridBounds = mGridDimensions.GridBounds;
            float opacity = (float)Math.Max(0.0, Math.Min(1.0, mGridOpacityNow.Value));
            if (opacity <= 0.0f)
                return;

            using (Bitmap gridBitmap = contents.ToBitmap())
            using (ImageAttributes attributes = new ImageAttributes())
            {
                Color key = mColors.TransparentColor;
                attributes.SetColorKey(key, key);
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = opacity;
                attributes.SetColorMatrix(matrix);
                Graphics g = mBuffer.GetGraphics();
                try
                {
                    g.DrawImage(gridBitmap, gridBounds, 0, 0, gridBitmap.Width, gridBitmap.Height, GraphicsUnit.Pixel, attributes);
                }
                finally
                {
                    mBuffer.ReleaseGraphics();
                }
            }
        }

        private void DisposeBuffer()
        {
            IDisposable disposable = mBuffer as IDisposable;
            if (disposable != null)
                disposable.Dispose();
            mBuffer = null;
        }

        public void Dispose()
        {
            DisposeBuffer();
            mDrawingImage.Dispose();
        }
    }
}
