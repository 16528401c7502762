/*
 * Draws a line chart of the values in one chart cell of the attached SolmetorInSight results.
 * Setting InSight or CellLocation, or a ResultsChanged event, only invalidates the control, and
 * all reading happens in OnPaint. OnPaint looks up the cell at CellLocation and writes the max and
 * min values as labels at the top and bottom left. It then draws the axes to their right and joins
 * the data points with lines.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// Summary description for SolmetorChartControl.
	/// </summary>
	public class SolmetorChartControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private SolmetorInSight mInSight = null;
		private SolmetorCellLocation mCellLocation;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Detaching here stops the InSight event from still invalidating, and holding a
				// reference to, a disposed control.
				if (mInSight != null)
				{
					mInSight.ResultsChanged -= new System.EventHandler(mInSight_ResultsChanged);
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SolmetorChartControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "SolmetorChartControl";
			this.ResumeLayout(false);

		}
		#endregion
		public SolmetorChartControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorInSight InSight
		{
			get { return mInSight; }
			set
			{
				// Listen to the results changed event of the attached
				// SolmetorInSight control since it calls us when the user
				// changes jobs and whatnot.
				if (mInSight != null)
					mInSight.ResultsChanged -= new System.EventHandler(mInSight_ResultsChanged);

				// The old object is unhooked before the swap, so only the current one repaints
				// this control; assigning null leaves it unhooked.
				mInSight = value;

				if (mInSight != null)
					mInSight.ResultsChanged += new System.EventHandler(mInSight_ResultsChanged);

				Invalidate();
			}
		}

		private void mInSight_ResultsChanged(object sender, System.EventArgs e)
		{
			Invalidate();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorCellLocation CellLocation
		{
			get { return mCellLocation; }
			set
			{
				mCellLocation = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint( e );

			SolmetorCellChart cell = null;

			if (mInSight != null)
			{
				if (CellLocation.IsValid)
				{
					// A cell of another type becomes null through the as cast, and nothing is
					// drawn.
					cell = mInSight.Results.Cells[ CellLocation ] as SolmetorCellChart;
				}
			}

			if (cell != null)
			{
				Font font = Font;
				string strMin = string.Format( System.Threading.Thread.CurrentThread.CurrentCulture, Strings.NL("{0:F3}"), cell.MinValue );
				string strMax = string.Format( System.Threading.Thread.CurrentThread.CurrentCulture, Strings.NL("{0:F3}"), cell.MaxValue );
				string strCurr = string.Empty;
				double[] data = cell.GetData();
				if (data != null && cell.NumPoints > 0)
				{
					strCurr = string.Format( System.Threading.Thread.CurrentThread.CurrentCulture, Strings.NL("{0:F3}"), data[ cell.NumPoints - 1 ] );
				}
				e.Graphics.DrawString( strMax, font, Brushes.Black, ClientRectangle.Left + 4, ClientRectangle.Top );
				e.Graphics.DrawString( strMin, font, Brushes.Black, ClientRectangle.Left + 4, ClientRectangle.Bottom - font.Height - 4 );
				// The axis starts 6 pixels right of the wider label so the labels never overlap
				// the lines. For example, labels 38.4 and 40.2 wide with Left 0 give 0 + 40 + 6 =
				// 46, and 50 after the shift below.
				int axisX = ClientRectangle.Left + (int) Math.Max( e.Graphics.MeasureString( strMin, font ).Width, e.Graphics.MeasureString( strMax, font ).Width ) + 6;
				int axisY = ClientRectangle.Top + 2;
				int x2 = ClientRectangle.Right - 2;
				int y2 = ClientRectangle.Bottom - 3;
				e.Graphics.DrawLine( Pens.Black, axisX, axisY, x2, axisY );		// Max
				e.Graphics.DrawLine( Pens.Black, axisX, y2, x2, y2 );		// Min
				axisX += 4;
				e.Graphics.DrawLine( Pens.Black, axisX, axisY, axisX, y2 );		// time
				if (data != null && cell.NumPoints > 0)
				{
					int pt_x = 0;
					int point_y = 0;
					// Points are spaced for MaxPoints slots and the series ends at the right. With
					// range_x 149, MaxPoints 10 and NumPoints 4, point_x starts at 149 - 5 * 14.9
					// = 74.5, and the loop places points at 89.4, 104.3, 119.2 and 134.1, one step
					// in from the right end.
					double range_x = x2 - axisX + 1;
					double point_x_incr = range_x / cell.MaxPoints;
					double point_x = range_x - (cell.NumPoints + 1) * point_x_incr;
					// A span below 1 is widened to 1, so the scale never divides by zero; Min 0
					// and Max 0.5 then use only the lower half of the height.
					double range_y = Math.Max( 1, cell.MaxValue - cell.MinValue );
					double pt_y;
					double point_y_incr = (y2 - axisY) / range_y;
					for(int i=0; i < cell.NumPoints; i++)
					{
						point_x += point_x_incr;
						// Values are clamped into MinValue..MaxValue before scaling, so outliers
						// sit on the max or min line rather than outside the plot.
						pt_y = Math.Min( Math.Max( data[i], cell.MinValue ), cell.MaxValue ) - cell.MinValue;
						double offset_y = pt_y * point_y_incr;
						int tmp_x = axisX + (int) point_x;
						int tmp_y = y2 - (int) offset_y;
						// The first point only seeds the previous position, so a single point
						// draws no line.
						if (i > 0)
						{
							e.Graphics.DrawLine( Pens.Black, pt_x, point_y, tmp_x, tmp_y );
						}
						pt_x = tmp_x;
						point_y = tmp_y;
					}
				}
			}
		}
	}
}
