/*
 * Scales a polyline along one axis by dragging one side of its rounded bounding box.
 * MouseAdjustStart copies the vertices and the box. Each Adjust measures how far the mouse is from
 * the original position of the dragged side and passes that offset, the side and the copies to the
 * shape's Scale. Because of this, each step starts from the same copy instead of building on the
 * last one. MouseAdjustStop drops the copies, and the readout gives the current width or height as
 * a percentage of the original.
 */
namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.InSight;
    using Cognex.InSight.Controls.Display.Extensions;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;

	public class ScaleHandle : PolylineHandle<IEditablePolylineShape>
	{
		private readonly ScaleHandleSide mSide;
		/// <summary>
		/// Copies taken at MouseAdjustStart and read by Adjust and CurrentAdjustmentString; null
		/// and Empty outside a drag.
		/// </summary>
		private SolmetorImageLocation[] mOriginalPoints;
		private Rectangle mOriginalBoundingBox;

		public ScaleHandle( IEditablePolylineShape polyline, ScaleHandleSide side )
			: base( polyline )
		{
			mSide = side;
		}

		public override void MouseAdjustStart()
		{
			base.MouseAdjustStart();

			// This string is built before the copies below exist, so it is null; the copies must
			// still be taken before any Adjust, which reads them.
			Polyline.UpdateAdjustmentString( CurrentAdjustmentString );
			mOriginalPoints = ((IScalablePolylineShape)Polyline).CloneVertices();
			mOriginalBoundingBox = BoundingBox;
		}

		public override void MouseAdjustStop()
		{
			base.MouseAdjustStop();

			Polyline.UpdateAdjustmentString( null );
			mOriginalPoints = null;
			mOriginalBoundingBox = Rectangle.Empty;
		}

		public override ISolmetorHitTestResult HitTest( SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			Rectangle extents = BoundingBox;
			PointF p0, p1;
			// Each side hit-tests the matching edge of the current rounded box; an unrecognised
			// side never hits.
			switch (mSide)
			{
				case ScaleHandleSide.ScaleTop:
					p0 = new PointF( extents.Left, extents.Top );
					p1 = new PointF( extents.Right, extents.Top );
					break;

				case ScaleHandleSide.ScaleBottom:
					p0 = new PointF( extents.Left, extents.Bottom );
					p1 = new PointF( extents.Right, extents.Bottom );
					break;

				case ScaleHandleSide.ScaleLeft:
					p0 = new PointF( extents.Left, extents.Top );
					p1 = new PointF( extents.Left, extents.Bottom );
					break;

				case ScaleHandleSide.ScaleRight:
					p0 = new Point( extents.Right, extents.Top );
					p1 = new Point( extents.Right, extents.Bottom );
					break;

				default:
					return null;
			}

			return HitTestLine( mouse, p0, p1, HandleTolerance, context );
		}

		public override void Adjust( SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			float deltaX = 0;
			float deltaY = 0;
			// Only the dragged side's axis changes. For the right side with original Right 110 and
			// mouse column 130, deltaX is 20 and deltaY stays 0.
			switch (mSide)
			{
				case ScaleHandleSide.ScaleLeft:
					deltaX = mouse.Column - mOriginalBoundingBox.Left;
					break;

				case ScaleHandleSide.ScaleTop:
					deltaY = mouse.Row - mOriginalBoundingBox.Top;
					break;

				case ScaleHandleSide.ScaleRight:
					deltaX = mouse.Column - mOriginalBoundingBox.Right;
					break;

				case ScaleHandleSide.ScaleBottom:
					deltaY = mouse.Row - mOriginalBoundingBox.Bottom;
					break;
			}

			((IScalablePolylineShape)Polyline).Scale( deltaX, deltaY, mSide, mOriginalBoundingBox, mOriginalPoints );
		}

		public override string CurrentAdjustmentString
		{
			get
			{
				if (mOriginalPoints == null || mOriginalBoundingBox.IsEmpty)
				{
					return null;
				}

				float percent;
				switch (mSide)
				{
					case ScaleHandleSide.ScaleTop:
					case ScaleHandleSide.ScaleBottom:
						{
							var newBoundingBox = (RectangleF)BoundingBox;
							// Example: an original height of 50 and a current height of 75 give
							// 150 percent.
							percent = newBoundingBox.Height / mOriginalBoundingBox.Height * 100;
							break;
						}
					case ScaleHandleSide.ScaleRight:
					case ScaleHandleSide.ScaleLeft:
						{
							var newBoundingBox = (RectangleF)BoundingBox;
							percent = newBoundingBox.Width / mOriginalBoundingBox.Width * 100;
							break;
						}
					default:
						return string.Empty;
				}

				return string.Format( Resources.InSightDisplay.PolygonScaleAdjustment, percent );
			}
		}

		public override SolmetorEditFlags KeyboardEditMode
		{
			get
			{
				return SolmetorEditFlags.AdjustmentY;
			}
		}

		public override Cursor GetMouseCursor( ISolmetorDisplayContext context )
		{
			bool isVert = (mSide == ScaleHandleSide.ScaleLeft || mSide == ScaleHandleSide.ScaleRight);
			// Left and right sides use the cursor for angle 0, top and bottom the one for 90.
			Cursor cursor = GetAngleCursor( isVert ? 0 : 90 /*degrees*/, context );
			return cursor;
		}

		protected override int HandleTolerance
		{
			get
			{
				return 5;
			}
		}

		private Rectangle BoundingBox
		{
			get
			{
				// The integer box used for hit testing, for the original copy and for the
				// percentage all comes from here.
				return ((RectangleF)Polyline.BoundingBox).ToRectangle();
			}
		}
	}
}
