namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	using System;
	using System.Drawing;
	using Cognex.InSight;
	using Cognex.InSight.Graphic;
	using Cognex.InSight.Internal;

	/// <summary>
	/// Moves the whole shape; hit-testing anywhere inside the bounding box counts as a hit.
	/// </summary>
	public class MovePolylineHandle : PolylineHandle<IEditablePolylineShape>
	{
		// the drawing commands are likely operating in fractional pixel space. We don't want to discard
		// any change due to rounding error, so keep a floating point accumulator
		private float mAccDeltaX;
		private float mAccDeltaY;

		public MovePolylineHandle( IEditablePolylineShape polyline )
			: base( polyline )
		{
		}

		public override void MouseAdjustStart()
		{
			base.MouseAdjustStart();

			mAccDeltaX = mAccDeltaY = 0;

			Polyline.UpdateAdjustmentString( CurrentAdjustmentString );
		}

		public override void MouseAdjustStop()
		{
			base.MouseAdjustStop();

			Polyline.UpdateAdjustmentString( null );
		}

		public override ISolmetorHitTestResult HitTest( SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			if (Polyline.BoundingBox.Contains( mouse ))
			{
				return HitTestResult.Interior.Create( this, mouse );
			}
			else
			{
				return null;
			}
		}

		public override SolmetorImageLocation GetLocation( ISolmetorDisplayContext context )
		{
			return Location;
		}

		public override void Adjust( SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			// The delta is measured from where the drag started, not from the last event, so the
			// total movement is taken each time.
			float deltaX = mouse.Column - originalMouse.Column;
			float deltaY = mouse.Row - originalMouse.Row;

			// Only the part not yet applied is passed to Translate. Example: a total of 3.5 with
			// 2.0 already applied gives 1.5, so no fraction is lost or applied twice.
			deltaX -= mAccDeltaX;
			deltaY -= mAccDeltaY;

			Polyline.Translate( deltaX, deltaY );

			mAccDeltaX += deltaX;
			mAccDeltaY += deltaY;
		}

		public override string CurrentAdjustmentString
		{
			get
			{
				string location = SolmetorEditableDisplayGraphic.FormatPoint( Location );
				return string.Format( Resources.InSightDisplay.EditableGraphicLocationAdjustmentFormat, location );
			}
		}

		public override SolmetorEditFlags KeyboardEditMode
		{
			get
			{
				return SolmetorEditFlags.AdjustmentX;
			}
		}

		public override System.Windows.Forms.Cursor GetMouseCursor( ISolmetorDisplayContext context )
		{
			return System.Windows.Forms.Cursors.SizeAll;
		}

		protected SolmetorImageLocation Location
		{
			get
			{
				RectangleF rect = Polyline.BoundingBox;
				// The reported location is the top-left of the bounding box, rounded down to whole
				// pixels; SolmetorImageLocation takes row (Y) first, then column (X).
				return new SolmetorImageLocation( Math.Floor( rect.Y ), Math.Floor( rect.X ) );
			}
		}
	}
}
