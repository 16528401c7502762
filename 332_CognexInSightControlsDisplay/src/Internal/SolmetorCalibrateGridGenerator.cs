/*
 * Turns a spacing, a unit and a grid type into a dot or checkerboard calibration pattern, drawn
 * around the center of a rectangle onto any Graphics or into a new bitmap. Draw first converts the
 * spacing into drawing units and works out how many cells fit on each side of the center. It
 * stores these in fields that the grid drawing, the fiducial drawing and GetAxisExtremities read,
 * so those values are current only after a Draw call. Clipped dot grids get a dot fiducial whose
 * corner dots depend on the spacing, and Checkerboard grids get a bar-shaped fiducial.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Cognex.InSight.Controls.Display.Internal
{
	// Generates calibration grids based on a set of properties of desired 
	// grid. Keeps the parameters of the desired calibration grid.
	internal class SolmetorCalibrateGridGenerator
	{
		// The distance of the edges of cells from each other.  This distance
		// is generally expressed in calibration units, except for those that
		// are expressed in pixels.
		public double Spacing
		{
			get { return mSpacing; }
			set
			{
				// Zero or negative spacing is rejected here, so every later conversion starts from
				// a positive value.
				if (value <= 0)
					throw new ArgumentOutOfRangeException(Strings.NL("Spacing"), value, Strings.NL("Grid spacing must be positive"));
				mSpacing = value;
			}
		}
		
		// The scale of the drawing, in units per inch
		public double DrawingUnitsPerInch
		{
			get { return mDrawingUnitsPerInch; }
			set { mDrawingUnitsPerInch = value; }
		}
		
		// The unit in which the spacing property is expressed. 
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

		// Draws the dots using the parameters of the object. Initializes
		// some private member variables that are needed when drawing the
		// default origin.
		public void Draw(Graphics gr)
		{
			CalculateGrid();
			DrawGrid(gr);	
		}
		
		// Creates a bitmap that contains the grid.
		public Bitmap CreateBitmap()
		{
			Bitmap bmp;

			RectangleF clipRect = DrawingBounds;
			// Width and height are truncated to whole pixels. The grid is drawn around the center
			// of DrawingBounds, so it is centered in the bitmap only when the bounds start at 0,0.
			bmp = new Bitmap((int)clipRect.Width, (int)DrawingBounds.Height);
			Graphics gr = Graphics.FromImage(bmp);
			try
			{
				gr.FillRectangle(Brushes.White, 0,0,DrawingBounds.Width, DrawingBounds.Height);
				Draw(gr);
			}
			finally
			{
				if (gr!=null)
					gr.Dispose();
			}
			return bmp;
		}
		
		protected double CalibrationUnitsToInches(double value)
		{
			switch (Unit)
			{
				case SolmetorCalibrateGridUnit.Cm :
					return value * InchesPerCentimeter;

				case SolmetorCalibrateGridUnit.Micron :
					return value * InchesPerMicron;

				case SolmetorCalibrateGridUnit.Mm :
					return value * InchesPerMillimeter;
				
				case SolmetorCalibrateGridUnit.Pixels :
					return value;

				default :
					throw new InvalidOperationException(Strings.NL("Unsupported grid unit ") + Unit);
			}
		}

		protected double InchesToCalibrationUnits(double value)
		{
			switch (Unit)
			{
				case SolmetorCalibrateGridUnit.Cm :
					return value / InchesPerCentimeter;

				case SolmetorCalibrateGridUnit.Micron :
					return value / InchesPerMicron;

				case SolmetorCalibrateGridUnit.Mm :
					return value / InchesPerMillimeter;

				case SolmetorCalibrateGridUnit.Pixels :
					return value;

				default :
					throw new InvalidOperationException(Strings.NL("Unsupported grid unit ") + Unit);
			}
		}

		protected double DrawingUnitsToCalibrationUnits(double value)
		{
			// Example: 39.37 drawing units at 100 per inch is 0.3937 inch, which in Mm is 0.3937 /
			// 0.03937008 = 10 mm.
			return InchesToCalibrationUnits(value / DrawingUnitsPerInch);
		}
		


		// Calculates the distance in drawing units between each dot.
		private void CalculateGrid()
		{
			// Example: 10 mm at 100 units per inch gives 10 * 0.03937008 * 100 = 39.37 drawing
			// units between cells.
			switch (Unit)
			{
				case SolmetorCalibrateGridUnit.Cm:	
					mSpacingToDraw = Spacing * InchesPerCentimeter * DrawingUnitsPerInch;
					break;
				case SolmetorCalibrateGridUnit.Mm:	
					mSpacingToDraw = Spacing * InchesPerMillimeter *DrawingUnitsPerInch;
					break;
				case SolmetorCalibrateGridUnit.Micron: 
					mSpacingToDraw = Spacing * InchesPerMicron * DrawingUnitsPerInch;
					break;
				case SolmetorCalibrateGridUnit.Pixels:
					mSpacingToDraw = Spacing * DrawingUnitsPerInch;
					break;
				default:
					throw new InvalidOperationException(Strings.NL("Unsupported grid unit ") + Unit);
			}

			// The floor of one drawing unit stops tiny spacings from producing huge cell counts;
			// for example, 1 micron at 100 units per inch comes to about 0.004.
			if (mSpacingToDraw < 1)
				mSpacingToDraw = 1;

			// Half counts are truncated: a width of 1000 with spacing 39.37 gives 1000 / 39.37 / 2
			// = 12.7, so 12 cells on each side of the center.
			mHalfColumns = (int)(DrawingBounds.Width/mSpacingToDraw/2);
			mHalfRows = (int)(DrawingBounds.Height/mSpacingToDraw/2);
			
		}

		// Returns an indicator of which of the four corner dots that the
		// grid will contain. The indicator is a byte with bit 0, or 1, 
		// indicating the upper left corner, bit 1, or 2, indicating the
		// uppper right corner, bit 2, or 4, indicating the lower right 
		// corner, and bit 3, or 8, indicating the lower left corner.
		private byte GetDotCode()
		{
			// Listed pixel spacings map to codes 8 to 15, and all of these have bit 3 set; for
			// example, 0.5 gives 9, which is bits 0 and 3. Any other pixel spacing gives 0, so no
			// corner dots are drawn.
			if (mUnit==SolmetorCalibrateGridUnit.Pixels)
			{
				if (mSpacing==1)
					return 8;
				if (mSpacing==.5)
					return 9;
				if (mSpacing==.25)
					return 10;
				if (mSpacing==.125)
					return 11;
				if (mSpacing==.1)
					return 12;
				if (mSpacing==2)
					return 13;
				if (mSpacing==4)
					return 14;
				if (mSpacing==12)
					return 15;
				return 0;
			}

			// Fig out in mm
			double mmValue;
			// Metric spacings are first normalized to millimeters, so 1 cm and 10 mm both give
			// code 2, and 1000 microns gives code 5; values that match none of the listed sizes
			// exactly return 0.
			if (mUnit==SolmetorCalibrateGridUnit.Mm)
				mmValue = mSpacing;
			else if (mUnit==SolmetorCalibrateGridUnit.Micron)
				mmValue = mSpacing / 1000;
			else if (mUnit==SolmetorCalibrateGridUnit.Cm)
				mmValue = mSpacing * 10;
			else
				return 0;

			if (mmValue == 20)
				return 1;
			if (mmValue == 10)
				return 2;
			if ((mmValue==5.0f))
				return 3;
			if (mmValue==2.0f)
				return 4;
			if (mmValue==1.0f)
				return 5;
			if (mmValue==50)
				return 6;
			if (mmValue==100)
				return 7;
			return 0;
		}


		// Draws dots using in the grid.
		private void DrawGrid(Graphics gr)
		{
			PointF ptfOrigCtr = OriginLocation;
			int maxRow;
			int maxCol;

			// Dot grids loop to the half count inclusive, which places dots symmetrically from -h
			// to h; checkerboards stop at h - 1, giving 2h squares per axis.
			if( (mGridType==SolmetorCalibrateGridType.Clipped) || 
				(mGridType==SolmetorCalibrateGridType.FullDots) )
			{
				maxRow = mHalfRows+1;
				maxCol = mHalfColumns+1;
			}
			else
			{
				maxRow = mHalfRows;
				maxCol = mHalfColumns;
			}
			
			// check for edge conditions
			if((maxRow<=1)&&(maxCol<=1))
			{
				return;
			}

			for( int row = -mHalfRows; row < maxRow; row ++ ) 
			{
				for( int col = -mHalfColumns; col < maxCol; col++ ) 
				{
					if ((mGridType==SolmetorCalibrateGridType.Checkerboard) ||
						(mGridType==SolmetorCalibrateGridType.Checkerboard7x8))
					{
						// Matching column and row parity picks the black squares. In two's
						// complement, -1 & 1 is 1, so the alternation continues across negative
						// indices, and the square at 0,0 is black.
						if ( ((col&1)==(row&1)) )
						{
							gr.FillRectangle(Brushes.Black, 
								(float)(ptfOrigCtr.X+col * mSpacingToDraw), 
								(float)(ptfOrigCtr.Y+row * mSpacingToDraw), 
								(float)mSpacingToDraw, 
								(float)mSpacingToDraw);
						}
					}
					else
					{					
						DrawDot(gr, col, row);
					}
				}
			}
			// Fiducials need enough grid around them. The checkerboard one reaches 5 spacings left
			// of the origin and 4 below it, so it needs at least 4 half rows and 5 half columns to
			// stay inside the drawn squares.
			if (mGridType==SolmetorCalibrateGridType.Clipped)
			{
				if (maxRow>=3 && maxCol>=3)
				{
					DrawDotFiducial(gr);
				}

			}
			else if (mGridType==SolmetorCalibrateGridType.Checkerboard)
			{
				// draw fiducial
				if (maxRow>=4 && maxCol>=5)
				{
					DrawCheckerboardFiducial(gr);
				}
			}
		}

		
		public PointF OriginLocation
		{
			get
			{
				return new PointF( DrawingBounds.Left+DrawingBounds.Width/2, 
					DrawingBounds.Top+DrawingBounds.Height/2);
			}
		}		
		protected PointF GetDotCenter(float column, float row)
		{
			PointF ptfOrigCtr = OriginLocation;
			
			// Rows are subtracted, so positive rows go up the page, the opposite of screen y.
			return new PointF((float)(ptfOrigCtr.X + column * mSpacingToDraw), 
				(float)(ptfOrigCtr.Y - row * mSpacingToDraw));
		}

		protected PointF[] GetAxisExtremities()
		{
			PointF ptfOrigCtr = OriginLocation;

			// Dot grids extend the axis ends by half a dot diameter. With 12 half columns, spacing
			// 39.37 and dot size 0.25, the X end is (12 + 0.125) * 39.37, about 477 units right of
			// the origin.
			if (GridType==SolmetorCalibrateGridType.Clipped || GridType==SolmetorCalibrateGridType.FullDots)
			{
				return new PointF[]
				{
					new PointF((float)(ptfOrigCtr.X + ((mHalfColumns + mDotSize /2)* mSpacingToDraw)), ptfOrigCtr.Y),
					new PointF(ptfOrigCtr.X, (float)(ptfOrigCtr.Y - ((mHalfRows + mDotSize/2)* mSpacingToDraw)))
				};
			}
			else
			{
				return new PointF[]
				{
					new PointF((float)(ptfOrigCtr.X + mHalfColumns * mSpacingToDraw), ptfOrigCtr.Y),
					new PointF(ptfOrigCtr.X, (float)(ptfOrigCtr.Y - mHalfRows * mSpacingToDraw))
				};
			}			
		}

		private void DrawDot(Graphics gr, float column, float row)
		{
			PointF ptfOrigCtr = GetDotCenter(column, row);

			// The diameter is mDotSize times the spacing, so 0.25 * 39.37 gives dots about 9.8
			// units across, centered on the grid point.
			gr.FillEllipse(Brushes.Black, (float)(ptfOrigCtr.X - ((mDotSize / 2) * mSpacingToDraw)), 
				(float)(ptfOrigCtr.Y - ((mDotSize / 2) *  mSpacingToDraw)), 
				(float)(mDotSize * mSpacingToDraw), 
				(float)(mDotSize * mSpacingToDraw));
		}
		
		private void DrawDotFiducial(Graphics gr)
		{
			int col, row;

			// Dots at half-step positions form a line along the X axis with a gap at column 1.5,
			// and a line along the Y axis with a gap at row 0.5.
			for( col = -mHalfColumns; col < mHalfColumns; col++ ) 
			{
				if( col == 1)
					continue;
				DrawDot(gr, col + 0.5f, 0);
			}
			for( row = -mHalfRows; row < mHalfRows; row ++ ) 
			{
				if (row == 0)
					continue;
				DrawDot(gr, 0, row + 0.5f);
			}
			// Each set bit in the code adds one dot diagonally off the origin, 1.5 spacings along
			// each axis.
			byte dot = GetDotCode();
		
			if( (dot & 0x01) != 0)	// Upper left
				DrawDot(gr, 1.5f, 1.5f);

			if( (dot & 0x02) != 0)	// Upper right
				DrawDot(gr, -1.5f, 1.5f);

			if( (dot & 0x04) != 0)	// Lower right
				DrawDot(gr, -1.5f, -1.5f);

			if( (dot & 0x08) != 0)	// Lower Left
				DrawDot(gr, 1.5f, -1.5f);
		}

		private void DrawCheckerboardFiducial(Graphics gr)
		{
			if (mGridType!=SolmetorCalibrateGridType.Checkerboard)
				return;
			PointF ptfOrigCtr = OriginLocation;

			// Two black bars are drawn: one 5 by 1 spacings at 3 to 4 spacings below the origin
			// and ending at its x, and one 1 by 4 spacings at column -4. White rectangles inset by
			// a quarter spacing then hollow both bars into outlines.
			gr.FillRectangle(Brushes.Black, 
				(float)(ptfOrigCtr.X-5*mSpacingToDraw), 
				(float)(ptfOrigCtr.Y+3*mSpacingToDraw), 
				(float)(mSpacingToDraw*5f), 
				(float)(mSpacingToDraw));

			gr.FillRectangle(Brushes.Black, 
				(float)(ptfOrigCtr.X-4f*mSpacingToDraw), 
				(float)(ptfOrigCtr.Y), 
				(float)(mSpacingToDraw), 
				(float)(mSpacingToDraw*4f));

			gr.FillRectangle(Brushes.White, 
				(float)(ptfOrigCtr.X-4.75f*mSpacingToDraw), 
				(float)(ptfOrigCtr.Y+3.25f*mSpacingToDraw), 
				(float)(mSpacingToDraw*4.5f), 
				(float)(mSpacingToDraw*0.5f));

			gr.FillRectangle(Brushes.White, 
				(float)(ptfOrigCtr.X-3.75f*mSpacingToDraw), 
				(float)(ptfOrigCtr.Y+.25f*mSpacingToDraw), 
				(float)(mSpacingToDraw*0.5f), 
				(float)(mSpacingToDraw*2.5f));
		}
		
		/// <summary>
		/// Conversion factors from each metric unit to inches, based on 2.54 cm per inch.
		/// </summary>
		const double InchesPerCentimeter = .3937008;
		const double InchesPerMillimeter = 0.03937008;
		const double InchesPerMicron     = 0.00003937008;
		private double mSpacing = 10;

		private SolmetorCalibrateGridUnit mUnit = SolmetorCalibrateGridUnit.Mm;
		private RectangleF mDrawingBounds;
		
		private SolmetorCalibrateGridType mGridType;

		/// <summary>
		/// The default of 100 units per inch matches hundredths of an inch.
		/// </summary>
		protected double mDrawingUnitsPerInch = 100;
		/// <summary>
		/// Set by CalculateGrid during Draw and read by the drawing and extremity methods
		/// afterward; mDotSize below is the dot diameter as a fraction of this spacing.
		/// </summary>
		protected double mSpacingToDraw;
		protected int mHalfColumns;
		protected int mHalfRows;

		protected double mDotSize =  .25;
		
	}
}
