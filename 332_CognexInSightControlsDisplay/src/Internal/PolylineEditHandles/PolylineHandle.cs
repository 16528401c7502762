namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	using System.Drawing;
	using Cognex.InSight;
    using Cognex.InSight.Internal;

	/// <summary>
	/// Represents an editable handle for a polyline.
	/// </summary>
	/// <typeparam name="TPolylineShape">The type of polyline the handle can edit.</typeparam>
	public abstract class PolylineHandle<TPolylineShape> : SolmetorEditHandle where TPolylineShape : IPolylineShape
	{
		/// <summary>
		/// Every handle of one shape shares this model, so a change made through one handle is seen
		/// by the others.
		/// </summary>
		private readonly TPolylineShape mPolyline;

		protected PolylineHandle( TPolylineShape polyline )
		{
			mPolyline = polyline;
		}

		/// <summary>
		/// Gets the reference to the polyline model this handle edits.
		/// </summary>
		protected TPolylineShape Polyline
		{
			get
			{
				return mPolyline;
			}
		}

		/// <summary>
		/// Gets the half size of the bounding box of the visual representation of this handle.
		/// For example, a vertex drawn as a small circle would have a radius of about 5.
		/// </summary>
		protected virtual int HandleTolerance
		{
			get
			{
				// arbitrary value between 2 (easy precise) and 12 (not precise)
				return 5;
			}
		}

		protected void DrawNewPointHandle( ISolmetorImageBuffer buffer, Point pt, Color? color = null )
		{
			// Draws a full circle with radius 3 and line width 2 at the client point, falling back
			// to SelectedColor when no color is given.
			buffer.DrawArc( color ?? SelectedColor, pt.X, pt.Y, 3, 0f, 360f, 2 );
		}

		protected void DrawNewPointHandle( ISolmetorImageBuffer buffer, PointF pt, Color? color = null )
		{
			// Rounds fractional client coordinates to the nearest pixel before drawing.
			DrawNewPointHandle( buffer, GraphicMath.RoundPoint( pt ), color );
		}
	}
}
