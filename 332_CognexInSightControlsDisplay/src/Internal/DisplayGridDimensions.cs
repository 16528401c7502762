/*
 * Computes three client-space rectangles for the grid, its border and the chart area. The inputs
 * are the display bounds, whether the custom view is shown, the current view, chart visibility and
 * whether the property sheet is open. The results are cached, and the class also converts points
 * and rectangles between client and grid-relative coordinates. Every accessor and conversion
 * validates first, so results match the current inputs. Update delegates to the static
 * ComputeDrawingAreas and raises Changed once if any of the three rectangles differs.
 */
using System.Drawing;
using InSightSolmetorView = Cognex.InSight.SolmetorView;

using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Computed rectangles for the display area, borders and chart area.
	/// </summary>
	sealed class DisplayGridDimensions : DynamicValueComputed
	{
		private readonly DisplayBounds mBounds;
		private readonly DisplayShowCustomViewNow mShowCustomViewNow;
		private readonly DisplayChartGraphicsVisible mChartGraphicsVisible;
		private readonly DisplayView mView;
		private readonly DisplayPropertySheetOpen mPropertySheetOpen;

		/// <summary>
		/// Default values are Rectangle.Empty until the first Update.
		/// </summary>
		private Rectangle mGridBounds;
		private Rectangle mBorderBounds;
		private Rectangle mChartBounds;

		public DisplayGridDimensions( DisplayBounds bounds, DisplayShowCustomViewNow showCustomViewNow, DisplayChartGraphicsVisible chartGraphicsVisible, DisplayView view, DisplayPropertySheetOpen propertySheetOpen )
			: base( bounds, showCustomViewNow, chartGraphicsVisible, view, propertySheetOpen )
		{
			mBounds = bounds;
			mShowCustomViewNow = showCustomViewNow;
			mChartGraphicsVisible = chartGraphicsVisible;
			mView = view;
			mPropertySheetOpen = propertySheetOpen;
		}

		public Rectangle GridBounds
		{
			get
			{
				Validate( );
				return mGridBounds;
			}
		}

		public Rectangle BorderBounds
		{
			get
			{
				Validate( );
				return mBorderBounds;
			}
		}

		public Rectangle ChartBounds
		{
			get
			{
				Validate( );
				return mChartBounds;
			}
		}

		/// <summary>
		/// True when the grid is at least 32000 wide or high.
		/// </summary>
		public bool Unbounded
		{
			get
			{
				Validate( );
				return ( mGridBounds.Width >= 32000 ) || ( mGridBounds.Height >= 32000 );
			}
		}

		/// <summary>
		/// Subtracts the grid origin: with the grid at (10,20), client point (15,25) becomes (5,5).
		/// </summary>
		public Point ClientToGrid( Point pt )
		{
			Validate( );
			return new Point( pt.X - mGridBounds.X, pt.Y - mGridBounds.Y );
		}

		/// <summary>
		/// The two corners are converted separately, and a non-positive width or height gives Empty
		/// instead of an inverted rectangle.
		/// </summary>
		public Rectangle ClientToGrid( Rectangle rect )
		{
			Validate( );

			Point upperLeft = ClientToGrid( rect.Location );
			Point lowerRight = ClientToGrid( new Point( rect.Right, rect.Bottom ) );
			Rectangle transformed = new Rectangle( upperLeft, new Size( lowerRight.X - upperLeft.X, lowerRight.Y - upperLeft.Y ) );

			if( transformed.Width <= 0 || transformed.Height <= 0 )
				return Rectangle.Empty;

			return transformed;
		}

		/// <summary>
		/// Inverse of ClientToGrid: adds the grid origin back.
		/// </summary>
		public Point GridToClient( Point pt )
		{
			Validate( );
			return new Point( mGridBounds.X + pt.X, mGridBounds.Y + pt.Y );
		}

		public Rectangle GridToClient( Rectangle rect )
		{
			Validate( );
			Point upperLeft = GridToClient( rect.Location );
			Point lowerRight = GridToClient( new Point( rect.Right, rect.Bottom ) );
			Rectangle transformed = new Rectangle( upperLeft, new Size( lowerRight.X - upperLeft.X, lowerRight.Y - upperLeft.Y ) );

			if( transformed.Width <= 0 || transformed.Height <= 0 )
				return Rectangle.Empty;

			return transformed;
		}

		protected override void Update( )
		{
			Rectangle gridBounds, borderBounds, chartBounds;
			ComputeDrawingAreas( mBounds.Value, mShowCustomViewNow.Value, mView.Value,
				mChartGraphicsVisible.Value, mPropertySheetOpen.Value,
				out gridBounds, out borderBounds, out chartBounds );

			// A change to any one of the three rectangles raises a single Changed.
			if( mGridBounds != gridBounds || mBorderBounds != borderBounds || mChartBounds != chartBounds )
			{
				mGridBounds = gridBounds;
				mBorderBounds = borderBounds;
				mChartBounds = chartBounds;
				OnChanged( );
			}
		}

		/// <summary>
		/// Pure layout helper that reads no instance state. Every output starts Empty, and
		/// chartBounds stays Empty unless chart graphics are visible.
		/// </summary>
		public static void ComputeDrawingAreas( Rectangle maxBounds, bool showCustomViewNow, InSightSolmetorView view, bool chartGraphicsVisible, bool propertySheetOpen, out Rectangle gridBounds, out Rectangle borderBounds, out Rectangle chartBounds )
		{
			gridBounds = Rectangle.Empty;
			borderBounds = Rectangle.Empty;
			chartBounds = Rectangle.Empty;

			// Custom view path, taken only when the custom view is shown and the view has
			// non-empty bounds. The border is the view's bounds offset by the maxBounds origin,
			// and the grid is that border clipped to maxBounds. Example: maxBounds (0,0,800,600)
			// with view bounds (100,50,400,300) gives a border and grid of (100,50,400,300). The
			// property sheet state is ignored here.
			if( showCustomViewNow && view != null )
			{
				Rectangle viewBounds = view.Bounds;
				if( !viewBounds.IsEmpty )
				{
					borderBounds = new Rectangle( new Point( maxBounds.X + viewBounds.X, maxBounds.Y + viewBounds.Y ), viewBounds.Size );
					gridBounds = borderBounds;
					
					gridBounds.Intersect( maxBounds );

					if( chartGraphicsVisible )
					{
						// On this path the chart overlays the bottom of maxBounds without
						// shrinking the grid. Below 660 high, it starts at two-thirds of the
						// height (600 gives a top of 400 when Top is 0); otherwise it covers the
						// bottom 220.
						if( maxBounds.Height < 660 )
							chartBounds = Rectangle.FromLTRB( maxBounds.Left, maxBounds.Height * 2 / 3, maxBounds.Right, maxBounds.Bottom );
						else
							chartBounds = Rectangle.FromLTRB( maxBounds.Left, maxBounds.Bottom - 220, maxBounds.Right, maxBounds.Bottom );
					}

					// Returning skips the normal layout below.
					return;
				}
			}

			// Normal path, also reached when the custom view is wanted but the view is null or its
			// bounds are empty.
			borderBounds = gridBounds = maxBounds;

			if( chartGraphicsVisible )
			{															
				// With the property sheet open, the grid shrinks and the chart fills the space
				// beneath it. For a height of 900 at Top 0, the grid height becomes 680 and the
				// chart spans 680 to 900; for a height of 600, the grid height becomes 400.
				if( propertySheetOpen )
				{
					if( maxBounds.Height < 660 )
						gridBounds.Height = maxBounds.Height * 2 / 3;
					else
						gridBounds.Height -= 220;
					
					chartBounds = Rectangle.FromLTRB( maxBounds.Left, gridBounds.Bottom, maxBounds.Right, maxBounds.Bottom );

				}
				else
				{
					// With the property sheet closed, the grid and border keep the full bounds and
					// the chart overlaps their bottom, inset from the left by the border width.
					if( maxBounds.Height < 660 )
					{
						chartBounds = Rectangle.FromLTRB( maxBounds.Left + SolmetorInSightDisplayController.BorderWidth, maxBounds.Height * 2 / 3, maxBounds.Right, maxBounds.Bottom );
					}
					else
					{
						chartBounds = Rectangle.FromLTRB( maxBounds.Left + SolmetorInSightDisplayController.BorderWidth, maxBounds.Bottom - 220, maxBounds.Right, maxBounds.Bottom );
					}
				}
			}
		}
	}
}
