/*
 * Draws a horizontal calibration-error bar graph onto a host control each time that control
 * paints. The constructor hooks the control's Paint event and stores the frame rectangle. It also
 * sets up five labelled error ranges, four scale ticks and a bar spanning 0 to 5. Each paint
 * recomputes the bar geometry from the frame, builds pens and brushes to match, draws the bar,
 * tick numbers, average-error marker and range labels, then releases the pens and brushes. The
 * position and size setters rebuild the frame and invalidate the control, and Dispose unhooks the
 * paint handler.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal;


namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
	public class CalibrateGridError : IDisposable
	{
		private Pen						mBorderPen;
		private SolidBrush				mFontBrush;
		private LinearGradientBrush		mGoodBrush;			// Brush to fill primary bar.
		private LinearGradientBrush		mBadBrush;			// Brush to fill expanded section.

		/// <summary>
		/// The ranges are contiguous and ordered from low to high error. Label placement depends on
		/// this order: it treats the first and last entries specially and checks each label against
		/// the next one for overlap.
		/// </summary>
		private ScaleRange[]			mRangeValue;		// Array of range material.

		private double[]				mScale;				// Scale values drawn on the bar graph.
        /// <summary>
        /// Device DPI divided by 96, set in the constructor; at 144 DPI both ratios are 1.5.
        /// </summary>
        private double mScaleX = 1;
		private double mScaleY = 1;
		private Marker					mMarker;
		private ErrorBarGraph			mBar;
		private Font					mBarFont;

		private Rectangle				mBarFrame;


		private double mX;
		public double X
		{
			get { return mX;  }
			// The value is multiplied by the DPI ratio before it is stored, so the getter returns
			// the scaled value; setting 100 at 1.5 reads back 150.
			set { mX = value * mScaleX; CreateFrame(); }
		}
		private double mY;
		public double Y
		{
			get { return mY; }
			set { mY = value * mScaleY; CreateFrame(); }
		}

		private double mHeight;
		public double Height
		{
			get { return mHeight; }
			set { mHeight = value; CreateFrame(); }
		}
		private double mWidth;
		public double Width
		{
			get	{ return mWidth; }
			set	{ mWidth = value; CreateFrame(); }
		}
		private double mAverageError;
		public double AverageError
		{
			get { return mAverageError; }
			// The value is kept here and passed on to the marker.
			set { mAverageError = value; mMarker.AvgError = value; }
		}
		private System.Drawing.Color mBackColor;
		public System.Drawing.Color BackColor
		{
			get	{ return mBackColor; }
			set	{ mBackColor = value; } 
		}
		private Control mBarCtrl;
		private Control mGraphCtrl;
		public Control GraphCtrl
		{
			get	{ return mGraphCtrl; }
			set	{ mGraphCtrl = value; }
		}

		public CalibrateGridError(Rectangle location, Control ctrl)
		{
			mAverageError = 0.0;
			mBarCtrl = ctrl;
			mBarCtrl.Paint += new PaintEventHandler(mBarCtrl_Paint);
            Graphics displayGraphics = ctrl.CreateGraphics();
            mScaleX = displayGraphics.DpiX / 96.0;
            mScaleY = displayGraphics.DpiY / 96.0;
			mX = location.Left;
			mY = location.Top;
			mWidth= location.Width;
			mHeight= location.Height;
			CreateFrame();
			mBarFont = new Font(Strings.NL("Arial"), 9);
			mRangeValue = new ScaleRange[5];
			mRangeValue[0] = new ScaleRange(0.0,    .25, Strings.CalibGridExcellent());
			mRangeValue[1] = new ScaleRange(0.25,   .50, Strings.CalibGridGood());
			mRangeValue[2] = new ScaleRange(0.50,   2.0, Strings.CalibGridMarginal());
			mRangeValue[3] = new ScaleRange(2.0,    5.0, Strings.CalibGridPoor());
			mRangeValue[4] = new ScaleRange(5,   10000.0, Strings.CalibGridVeryPoor());
			mScale    = new double[4];
			mScale[0] = 0.0;
			mScale[1] = 0.50;
			mScale[2] = 2.0;
			mScale[3] = 5.0;

			mBar		= new ErrorBarGraph();
			mBar.Min	= 0.0;
			mBar.Max	= 5.0;
			// The midpoint of the marginal range, 0.5 + (2.0 - 0.5) / 2 = 1.25, marks where the
			// bar changes from the good fill to the bad fill.
			mBar.MarginalValue = mRangeValue[2].Low + ((mRangeValue[2].High - mRangeValue[2].Low)/2.0);
			// The marker receives the same range array and bar object whose geometry is recomputed
			// at paint time.
			mMarker = new Marker(mAverageError, mRangeValue, ctrl.CreateGraphics(), mBar, mBarFont, 
								 System.Drawing.Color.Black, this.BackColor  );
			displayGraphics.Dispose();
		}


		/// <summary>
		/// Rounds the stored doubles to a pixel rectangle and invalidates the host control so the
		/// next paint uses it; each geometry setter calls this.
		/// </summary>
		private void CreateFrame()
		{
			int left	= Convert.ToInt32(mX);
			int right	= Convert.ToInt32(mY);
			int width	= Convert.ToInt32(mWidth);
			int height	= Convert.ToInt32(mHeight);

			mBarFrame = new Rectangle(left, right, width, height);
			mBarCtrl.Invalidate();
		}


		/// <summary>
		/// Places the bar inside the frame: 80% of the width with a 10% margin on each side, 10% of
		/// the height, with its top a quarter of the way down. A 200x100 frame at (0,0) gives a
		/// 160x10 bar at (20,25), split at MarginalX into the good and bad sections.
		/// </summary>
		private void UpdateBarGraph()
		{
			mBar.Width	= Convert.ToInt32(mBarFrame.Width  * 0.80);
			mBar.Height = Convert.ToInt32(mBarFrame.Height * 0.10);
			mBar.X		= mBarFrame.X + Convert.ToInt32(mBarFrame.Width  * 0.10);
			mBar.Y		= mBarFrame.Y + Convert.ToInt32(mBarFrame.Height * 0.25);

			mBar.MarginalX		= mBar.X + mBar.ConvertValue(mBar.MarginalValue);
			mBar.MarginalWidth	= mBar.MarginalX - mBar.X;

			mBar.BadWidth = Convert.ToInt32(mBar.Width - mBar.MarginalWidth - 1);
		}


		/// <summary>
		/// Centres each label under its range midpoint, except the first under its low end and the
		/// last under its high end; the marginal label centres on 1.25. When a label overlaps the
		/// next one, it and every earlier label move to their leader point and drop 1.5 heights of
		/// the last measured text, with leader lines shown.
		/// </summary>
		private void UpdateRangeTextPlacement()
		{
			int tmpX;
			double tmp;
			SizeF size = new SizeF();
			Graphics g = mBarCtrl.CreateGraphics();
			for (int i=0; i<mRangeValue.GetLength(0); i++)
			{

				size   = g.MeasureString(mRangeValue[i].Text, mBarFont);
				tmp    = ((mRangeValue[i].High + mRangeValue[i].Low)/2.0);
				if (i==0) tmp = mRangeValue[i].Low;
				if (i==mRangeValue.GetLength(0)-1) tmp = mRangeValue[i].High;
				tmpX   = mBar.X + mBar.ConvertValue(tmp);
				mRangeValue[i].X = tmpX - ((int)(size.Width/2));
				// Two text heights below the bar, which leaves room for the tick numbers.
				mRangeValue[i].Y = mBar.Y + mBar.Height + 2*((int)size.Height);
				mRangeValue[i].Leader = new Point(tmpX, mRangeValue[i].Y);
				mRangeValue[i].Width = (int)size.Width;
			}

			foreach(ScaleRange range in mRangeValue)
			{
				if (range.X < mBarFrame.X) range.X = mBarFrame.X;
				if (range.Right > mBarFrame.Right) range.X = mBarFrame.Right - range.Width;
			}

			for (int i=0; i<mRangeValue.GetLength(0)-1; i++)
			{
				if (mRangeValue[i].Right > mRangeValue[i+1].Left)
				{
					for (int j=i; j>=0; j--)
					{
						mRangeValue[j].X = mRangeValue[j].Leader.X;
						mRangeValue[j].Y = mRangeValue[j].Y + Convert.ToInt32(1.5* size.Height);
						mRangeValue[j].ShowLeader = true;
					}
				}
			}


			g.Dispose();
		}

		//-----------------------------------------------------------------------------------------
		/// <summary>
		///	Create Pens and Brushes for drawing.
		/// </summary>
		private void SetPensAndBrushes() 
		{
			try 
			{
				mBorderPen = new Pen(Color.Black);
				mFontBrush = new SolidBrush(Color.Black);
				// The good gradient runs green to yellow and the bad one yellow to red, both
				// meeting at MarginalX. Each runs a few pixels past its section, so the brushes
				// depend on the bar geometry computed just before.
				mGoodBrush = new LinearGradientBrush(new Point(mBar.X, mBar.Y), 
													 new Point(mBar.MarginalX+3, mBar.Y), 
													 Color.Green, Color.Yellow);

				mBadBrush  = new LinearGradientBrush(new Point(mBar.MarginalX, mBar.Y), 
													 new Point(mBar.MarginalX+1+mBar.BadWidth+3, mBar.Y), 
													 Color.Yellow, Color.Red);
			} 
			catch 
			{
				// Cannot safely fail, so fail silently (and gracefully).
			}
		}


		//-----------------------------------------------------------------------------------------
		/// <summary>
		///	Release the Pens and Brushes to return the resources to Windows.
		/// </summary>
		private void ReleasePensAndBrushes() 
		{
			try 
			{
				if (mBorderPen != null) mBorderPen.Dispose();
				   mBorderPen = null;

				if (mFontBrush != null) mFontBrush.Dispose();
				   mFontBrush = null;

				if (mGoodBrush != null) mGoodBrush.Dispose();
				   mGoodBrush = null;

				if (mBadBrush  != null) mBadBrush.Dispose();
				   mBadBrush  = null;
			} 
			catch 
			{
				// Ignore releaseing errors.
			}
		}

		//-----------------------------------------------------------------------------------------
		/// Draws the numbers below the location marks on the scale.
		/// 
		private void DrawBarScale(Graphics gBar)
		{
			int x;
			string strTmp;
			SizeF size = new SizeF();
			double tmp;
			// For each scale value, draws a tick 2 to 6 pixels below the bar and centres the
			// number under it.
			foreach(double scale in mScale)
			{
				tmp   = (double)scale;
				x = mBar.X + mBar.ConvertValue(tmp);
				gBar.DrawLine(mBorderPen, x,  mBar.Y + mBar.Height+2 , x, mBar.Y + mBar.Height+6);
				strTmp = tmp.ToString();
				size = gBar.MeasureString(strTmp, mBarFont);
				x = x - Convert.ToInt32(size.Width/2);
				gBar.DrawString(tmp.ToString(), mBarFont, mFontBrush, (float)(x), (float)(mBar.Y + mBar.Height+6));
			}
		}

		private void DrawScaleRegions(Graphics gBar)
		{
			foreach (ScaleRange range in mRangeValue)
			{
				if (range.ShowLeader)
				{
					gBar.DrawLine(mBorderPen, range.Leader.X, range.Leader.Y, range.Leader.X, range.Y);
				}

				gBar.DrawString(range.Text, mBarFont, mFontBrush, (float)range.X, (float)range.Y);
			}
		}

		//-----------------------------------------------------------------------------------------
		/// <summary>
		/// Draw the error bar which displays the average error for the line devitation.
		/// </summary>
		private void DrawErrorBar(Graphics gBar)
		{
			gBar.DrawRectangle(mBorderPen, mBar.X, mBar.Y, mBar.Width, mBar.Height);
			// The fills start one pixel inside the border, and the bad fill begins one pixel past
			// MarginalX.
			gBar.FillRectangle(mGoodBrush, mBar.X+1, mBar.Y+1, mBar.MarginalWidth, mBar.Height-1);
			gBar.FillRectangle(mBadBrush, mBar.MarginalX+1, mBar.Y+1, mBar.BadWidth, mBar.Height-1);
		}

		/// <summary>
		/// Geometry is computed first because the brushes, ticks, marker and labels all depend on
		/// it. Pens and brushes are created per paint and released afterwards, so the gradients
		/// match the current size.
		/// </summary>
		private void mBarCtrl_Paint(object sender, PaintEventArgs e)
		{
			UpdateBarGraph();
			SetPensAndBrushes();
			DrawErrorBar(e.Graphics);
			DrawBarScale(e.Graphics);
			mMarker.Update();
			mMarker.Draw(e.Graphics);
			UpdateRangeTextPlacement();
			DrawScaleRegions(e.Graphics);
			ReleasePensAndBrushes();
		}

		public void Dispose()
		{
			// Removing a new delegate works because delegate removal matches on target and method.
			if (mBarCtrl != null) mBarCtrl.Paint -= new PaintEventHandler(mBarCtrl_Paint);
			if (mBarFont != null) mBarFont.Dispose();
			if (mBorderPen != null) mBorderPen.Dispose();
			if (mFontBrush != null) mFontBrush.Dispose();
			if (mGoodBrush != null) mGoodBrush.Dispose();
			if (mBadBrush != null) mBadBrush.Dispose();
			if (mMarker != null) mMarker = null;
		}
 	}
}
