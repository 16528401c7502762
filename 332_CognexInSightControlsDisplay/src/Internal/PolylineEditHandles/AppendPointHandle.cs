/*
 * Lets the user append a vertex to the end of an editable polyline by pressing the mouse on open
 * space, by default only while Shift is held. MouseAdjustStart opens a session, MouseDown records
 * the pressed location if appending is active, and MouseAdjustStop inserts that location after the
 * last vertex and resets the state. Dragging and keyboard adjustment change nothing, so the new
 * vertex lands where the mouse went down.
 */
namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	using Cognex.InSight;
	using Cognex.InSight.Graphic;
	using Cognex.InSight.Internal;

	public class AppendPointHandle : PolylineHandle<IEditablePolylineShape>
	{
		/// <summary>
		/// Location captured at mouse-down; null means MouseAdjustStop will append nothing.
		/// </summary>
		private SolmetorImageLocation? mNewLocation;
		/// <summary>
		/// Set by MouseAdjustStart and cleared by MouseAdjustStop, so a MouseDown outside an adjust
		/// session records nothing.
		/// </summary>
		private bool mStarted;

		public AppendPointHandle( IEditablePolylineShape polyline )
			: base( polyline )
		{
			RequireShiftKey = true;
		}

		public bool RequireShiftKey { get; set; }

		public override void MouseAdjustStart()
		{
			base.MouseAdjustStart();

			mNewLocation = null;
			mStarted = true;
		}

		public override void MouseDown( SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			base.MouseDown( mouse, context );

			if (mStarted && AppendActive( context ))
			{
				mNewLocation = mouse;
			}
			else
			{
				mNewLocation = null;
			}
		}

		public override void Adjust( SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			// don't allow keyboard adjust because it's really hard to adjust keyboard moment vectors by very fine fractional amounts
		}

		public override void MouseAdjustStop()
		{
			base.MouseAdjustStop();

			try
			{
				if (mNewLocation.HasValue)
				{
					// Index PointCount places the point after the final vertex.
					Polyline.InsertPoint( Polyline.PointCount, mNewLocation.Value );
				}
			}
			finally
			{
				// Reset in finally so the session ends even when InsertPoint throws.
				mNewLocation = null;
				mStarted = false;
			}
		}

		public override SolmetorEditFlags KeyboardEditMode
		{
			get
			{
				return 0;
			}
		}

		public override ISolmetorHitTestResult HitTest( SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			// The handle only claims the mouse while appending is active, so with RequireShiftKey
			// set and Shift released it returns no hit.
			if (AppendActive( context ))
			{
				return HitTestResult.OpenSpace.Create( this, mouse );
			}

			return null;
		}

		public override System.Windows.Forms.Cursor GetMouseCursor( ISolmetorDisplayContext context )
		{
			return AddPointCursor;
		}

		public override string CurrentAdjustmentString
		{
			get
			{
				// don't support keyboard adjustment since it is really hard to adjust vector placement by small fractional amounts.
				return null;
			}
		}

		private bool AppendActive( ISolmetorDisplayContext context )
		{
			return context.KeyboardState.Shift || !RequireShiftKey;
		}
	}
}
