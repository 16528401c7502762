/*
 * Draws a calibration pattern of dots or checkerboard squares into a GDI+ Graphics or a new white
 * Bitmap, centered in DrawingBounds. Draw first runs CalculateGrid, which turns Spacing in Unit
 * into a pixel pitch and half counts of rows and columns. DrawGrid then lays out the cells and
 * adds a fiducial mark for the two fiducial grid types. The protected helpers read mSpacingToDraw,
 * mHalfColumns and mHalfRows, so they give current values only after Draw has run with the present
 * settings.
 */
using Cognex.InSight.Internal;
using System;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    /// <summary>
    /// Spacing, Unit and DrawingUnitsPerInch together set the on-screen pitch, and DrawingBounds
    /// sets how many cells fit around the center.
    /// </summary>
    internal class SolmetorCalibrateGridGenerator
    {
        /// <summary>
        /// Inch factors for each metric unit, used both to scale the drawing and to convert between
        /// units; for example 10 mm is 0.3937008 inches.
        /// </summary>
        private const double InchesPerCentimeter = 0.3937008;
        private const double InchesPerMillimeter = 0.03937008;
        private const double InchesPerMicron = 0.00003937008;

        /// <summary>
        /// Rejects zero and negative values before storing them, so a negative pitch never reaches
        /// the drawing code.
        /// </summary>
        public double Spacing
        {
            get { return mSpacing; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Spacing", value, "Grid spacing must be positive");
                }

                mSpacing = value;
            }
        }

        /// <summary>
        /// Scales inches to drawing units and is not validated here; CalculateGrid's clamp to a
        /// pitch of 1 covers zero or negative values when drawing.
        /// </summary>
        public double DrawingUnitsPerInch
        {
            get { return mDrawingUnitsPerInch; }
            set { mDrawingUnitsPerInch = value; }
        }

        public SolmetorCalibrateGridUnit Unit
        {
            get { return mUnit; }
            set { mUnit = value; }
        }

        public SolmetorCalibrateGridType GridType
        {
            get { return mGridType; }
            set { mGridType = value; }
        }

        public RectangleF DrawingBounds
        {
            get { return mDrawingBounds; }
            set { mDrawingBounds = value; }
        }

        /// <summary>
        /// Pixel pitch and half counts written by CalculateGrid and read by every drawing and
        /// geometry helper below.
        /// </summary>
        protected double mSpacingToDraw;
        protected int mHalfColumns;
        protected int mHalfRows;

        /// <summary>
        /// Recomputes the layout on every call, so changes to the properties take effect on the
        /// next draw.
        /// </summary>
        public void Draw(Graphics gr)
        {
            CalculateGrid();
            DrawGrid(gr);
        }

        public Bitmap CreateBitmap()
        {
            // Width and height are truncated to whole pixels.
            var bitmap = new Bitmap((int)DrawingBounds.Width, (int)DrawingBounds.Height);

            using (var gr = Graphics.FromImage(bitmap))
            {
                // Cells are drawn only in black, so the white fill supplies the background and the
                // checkerboard's light squares.
                gr.FillRectangle(Brushes.White, 0, 0, DrawingBounds.Width, DrawingBounds.Height);
                Draw(gr);
            }

            return bitmap;
        }

        /// <summary>
        /// Tile values are returned unchanged, so one tile counts as one inch.
        /// </summary>
        protected double CalibrationUnitsToInches(double value)
        {
            switch (this.Unit)
            {
                case SolmetorCalibrateGridUnit.Centimeter: return value * InchesPerCentimeter;
                case SolmetorCalibrateGridUnit.Millimeter: return value * InchesPerMillimeter;
                case SolmetorCalibrateGridUnit.Micron: return value * InchesPerMicron;
                case SolmetorCalibrateGridUnit.Tile: return value;
                default:
                    throw new InvalidOperationException("Unsupported grid unit " + this.Unit.ToString());
            }
        }

        /// <summary>
        /// Inverse of CalibrationUnitsToInches; 1 inch in Millimeter mode gives 1 / 0.03937008,
        /// about 25.4.
        /// </summary>
        protected double InchesToCalibrationUnits(double value)
        {
            switch (this.Unit)
            {
                case SolmetorCalibrateGridUnit.Centimeter: return value / InchesPerCentimeter;
                case SolmetorCalibrateGridUnit.Millimeter: return value / InchesPerMillimeter;
                case SolmetorCalibrateGridUnit.Micron: return value / InchesPerMicron;
                case SolmetorCalibrateGridUnit.Tile: return value;
                default:
                    throw new InvalidOperationException("Unsupported grid unit " + this.Unit.ToString());
            }
        }

        /// <summary>
        /// At 100 drawing units per inch, 100 units is 1 inch, which in Millimeter mode is about
        /// 25.4.
        /// </summary>
        protected double DrawingUnitsToCalibrationUnits(double value)
        {
            return InchesToCalibrationUnits(value / DrawingUnitsPerInch);
        }

        /// <summary>
        /// Example: 10 mm at 100 units per inch gives a pitch of 10 * 0.03937008 * 100 = 3.937, and
        /// a 400-unit width gives (int)(400 / 3.937 / 2) = 50 half columns.
        /// </summary>
        private void CalculateGrid()
        {
            switch (this.Unit)
            {
                case SolmetorCalibrateGridUnit.Centimeter:
                    mSpacingToDraw = mSpacing * InchesPerCentimeter * mDrawingUnitsPerInch;
                    break;
                case SolmetorCalibrateGridUnit.Millimeter:
                    mSpacingToDraw = mSpacing * InchesPerMillimeter * mDrawingUnitsPerInch;
                    break;
                case SolmetorCalibrateGridUnit.Micron:
                    mSpacingToDraw = mSpacing * InchesPerMicron * mDrawingUnitsPerInch;
                    break;
                case SolmetorCalibrateGridUnit.Tile:
                    mSpacingToDraw = mSpacing * mDrawingUnitsPerInch;
                    break;
                default:
                    throw new InvalidOperationException("Unsupported grid unit " + this.Unit.ToString());
            }
            // Keeps the pitch at 1 or more so tiny spacings, or a zero or negative
            // DrawingUnitsPerInch, do not produce zero-size cells or a division by zero below.
            if (mSpacingToDraw < 1) { mSpacingToDraw = 1; }
            // Truncation keeps the grid inside the bounds on each side of the center.
            mHalfColumns = (int)(mDrawingBounds.Width / mSpacingToDraw / 2);
            mHalfRows = (int)(mDrawingBounds.Height / mSpacingToDraw / 2);
        }

        // Use spacing to determine which dot code to display
        private byte GetDotCode()
        {
            // Only exact matches give a nonzero code, and code 0 adds no corner dots; Tile
            // spacings map to codes 8 to 15.
            if (this.mUnit == SolmetorCalibrateGridUnit.Tile)
            {
                if (mSpacing == 1) { return 8; }
                if (mSpacing == 0.5) { return 9; }
                if (mSpacing == 0.25) { return 10; }
                if (mSpacing == 0.125) { return 11; }
                if (mSpacing == 0.1) { return 12; }
                if (mSpacing == 2) { return 13; }
                if (mSpacing == 4) { return 14; }
                if (mSpacing == 12) { return 15; }
                return 0;
            }

            // Convert everything to a common unit, millimeters
            double spacingmm;
            // Example: 1000 micron gives 1000 / 1000.0 = 1 mm, so code 5.
            switch (this.mUnit)
            {
                case SolmetorCalibrateGridUnit.Millimeter:
                    spacingmm = mSpacing;
                    break;
                case SolmetorCalibrateGridUnit.Micron:
                    spacingmm = mSpacing / 1000.0;
                    break;
                case SolmetorCalibrateGridUnit.Centimeter:
                    spacingmm = mSpacing * 10.0;
                    break;
                default:
                    return 0;
            }
            if (spacingmm == 20) { return 1; }
            if (spacingmm == 10) { return 2; }
            if (spacingmm == 5) { return 3; }
            if (spacingmm == 2) { return 4; }
            if (spacingmm == 1) { return 5; }
            if (spacingmm == 50) { return 6; }
            if (spacingmm == 100) { return 7; }
            return 0;
        }

        private void DrawGrid(Graphics gr)
        {
            PointF origin = OriginLocation;
            int rows;
            int columns;
            // Dots loop from -half to +half inclusive (2 * half + 1 per axis), while squares loop
            // from -half to half - 1 (2 * half per axis).
            if ((mGridType == SolmetorCalibrateGridType.Dot) || (mGridType == SolmetorCalibrateGridType.DotFiducial))
            {
                rows = mHalfRows + 1;
                columns = mHalfColumns + 1;
            }
            else
            {
                rows = mHalfRows;
                columns = mHalfColumns;
            }
            // Skips drawing when the bounds hold no more than one cell in each direction.
            if ((rows <= 1) && (columns <= 1)) { return; }
            for (int row = -mHalfRows; row < rows; row++)
            {
                for (int column = -mHalfColumns; column < columns; column++)
                {
                    if ((mGridType == SolmetorCalibrateGridType.Checkerboard) ||
                        (mGridType == SolmetorCalibrateGridType.CheckerboardFiducial))
                    {
                        // Comparing low bits also works for negative indices in two's complement,
                        // so the square at (0,0) is black and the colors alternate across the
                        // center.
                        if ((column & 1) == (row & 1))
                        {
                            // Rows grow downward here, while GetDotCenter flips rows upward.
                            gr.FillRectangle(Brushes.Black, (float)(origin.X + column * mSpacingToDraw),
                                             (float)(origin.Y + row * mSpacingToDraw),
                                             (float)mSpacingToDraw, (float)mSpacingToDraw);
                        }
                    }
                    else
                    {
                        DrawDot(gr, column, row);
                    }
                }
            }
            // Requires at least three dots on each side of the center before adding the fiducial.
            if ((mGridType == SolmetorCalibrateGridType.DotFiducial) && (rows >= 3) && (columns >= 3))
            {
                DrawDotFiducial(gr);
            }
            // Requires half counts of at least 4 rows and 5 columns, because the mark covers five
            // squares left of and four squares below the origin.
            if ((mGridType == SolmetorCalibrateGridType.CheckerboardFiducial) &&
                (rows >= 4) && (columns >= 5))
            {
                DrawCheckerboardFiducial(gr);
            }
        }

        /// <summary>
        /// Gets the drawing location of the grid origin.
        /// </summary>
        public PointF OriginLocation
        {
            // Center of DrawingBounds, which is also the center of the dot at (0,0) and the
            // top-left corner of square (0,0).
            get
            {
                return new PointF(this.mDrawingBounds.Left + this.mDrawingBounds.Width / 2.0f,
                                  this.mDrawingBounds.Top + this.mDrawingBounds.Height / 2.0f);
            }
        }

        protected PointF GetDotCenter(float column, float row)
        {
            // Positive rows move up the screen, because Y is subtracted.
            var origin = OriginLocation;
            return new PointF((float)(origin.X + column * mSpacingToDraw),
                              (float)(origin.Y - row * mSpacingToDraw));
        }

        /// <summary>
        /// Get axis extremities
        /// </summary>
        /// <returns></returns>
        protected PointF[] GetAxisExtremities()
        {
            var origin = OriginLocation;
            // Returns the end of the X axis first and the end of the Y axis second, with the Y end
            // above the origin.
            if ((GridType == SolmetorCalibrateGridType.DotFiducial) ||
                (GridType == SolmetorCalibrateGridType.Dot))
            {
                // Adds half a dot diameter beyond the last dot center; for example, 50 half
                // columns at pitch 3.937 and mDotSize 0.25 give origin.X + 50.125 * 3.937.
                return new PointF[]{new PointF((float)(origin.X + (mHalfColumns + mDotSize / 2.0) * mSpacingToDraw), 
                                    origin.Y), new PointF(origin.X, 
                                    (float)(origin.Y - (mHalfRows + mDotSize / 2.0) * mSpacingToDraw))};
                                    // Center of dot
            }
            else
            {
                // The last square ends exactly half columns pitches from the origin.
                return new PointF[]{new PointF((float)(origin.X + mHalfColumns * mSpacingToDraw), 
                                    origin.Y), new PointF(origin.X, 
                                    (float)(origin.Y - mHalfRows * mSpacingToDraw))};
                                    // Center of checkerboard horizontal/vertical grid line
            }
        }

        /// <summary>
        /// Dot diameter is mDotSize times the pitch, so fractional column and row values place dots
        /// between grid positions.
        /// </summary>
        private void DrawDot(Graphics gr, float column, float row)
        {
            var location = GetDotCenter(column, row);
            gr.FillEllipse(Brushes.Black, (float)(location.X - (mDotSize / 2.0) * mSpacingToDraw),
                           (float)(location.Y - (mDotSize / 2.0) * mSpacingToDraw),
                           (float)(mDotSize * mSpacingToDraw), (float)(mDotSize * mSpacingToDraw));
        }

        private void DrawDotFiducial(Graphics gr)
        {
            // Adds dots halfway between the grid dots along the X axis, leaving out the one at
            // 1.5.
            for (int column = -mHalfColumns; column < mHalfColumns; column++)
            {
                if (column != 1) { DrawDot(gr, column + 0.5f, 0); }
            }
            for (int row = -mHalfRows; row < mHalfRows; row++)
            {
                // Adds half-step dots along the Y axis, leaving out the one at 0.5.
                if (row != 0) { DrawDot(gr, 0, row + 0.5f); }
            }
            var code = GetDotCode();
            // Each code bit adds one diagonal dot; for example, 10 mm gives code 2, which draws
            // only the dot at (-1.5, 1.5), up and to the left of the origin.
            if ((code & 0x1) != 0) { DrawDot(gr, 1.5f, 1.5f); }
            if ((code & 0x2) != 0) { DrawDot(gr, -1.5f, 1.5f); }
            if ((code & 0x4) != 0) { DrawDot(gr, -1.5f, -1.5f); }
            if ((code & 0x8) != 0) { DrawDot(gr, 1.5f, -1.5f); }
        }

        private void DrawCheckerboardFiducial(Graphics gr)
        {
            // Repeats the caller's grid-type check, so a direct call with another grid type draws
            // nothing.
            if (mGridType != SolmetorCalibrateGridType.CheckerboardFiducial)
            {
                return;
            }
            var origin = OriginLocation;
            // Black bar five squares wide and one square tall, between three and four squares
            // below the origin and ending at its X.
            gr.FillRectangle(Brushes.Black, (float)(origin.X - 5 * mSpacingToDraw),
                             (float)(origin.Y + 3 * mSpacingToDraw), (float)(mSpacingToDraw * 5), (float)(mSpacingToDraw));
            // Black bar one square wide and four squares tall, just left of the bar's end, joining
            // the horizontal bar.
            gr.FillRectangle(Brushes.Black, (float)(origin.X - 4 * mSpacingToDraw),
                origin.Y, (float)(mSpacingToDraw), (float)(mSpacingToDraw * 4));
            // The white insets leave a quarter-square black border around each bar.
            gr.FillRectangle(Brushes.White, (float)(origin.X - 4.75 * mSpacingToDraw),
                             (float)(origin.Y + 3.25 * mSpacingToDraw), (float)(mSpacingToDraw * 4.5), (float)(mSpacingToDraw * 0.5));
            gr.FillRectangle(Brushes.White, (float)(origin.X - 3.75 * mSpacingToDraw),
                             (float)(origin.Y + 0.25 * mSpacingToDraw), (float)(mSpacingToDraw * 0.5), (float)(mSpacingToDraw * 2.5));
        }

        private SolmetorCalibrateGridType mGridType;
        private RectangleF mDrawingBounds;
        /// <summary>
        /// Defaults: 10 mm spacing at 100 drawing units per inch.
        /// </summary>
        private double mSpacing = 10;
        private SolmetorCalibrateGridUnit mUnit = SolmetorCalibrateGridUnit.Millimeter;
        protected double mDrawingUnitsPerInch = 100;
        /// <summary>
        /// Dot diameter as a fraction of the pitch; 0.25 makes each dot a quarter of the grid step.
        /// </summary>
        protected double mDotSize = 0.25;
    }
}
