/*
 * Rotates a polyline by dragging a single handle point taken from a region built on the shape's
 * bounding box. MouseAdjustStart stores that region and its rotation center. Each Adjust turns the
 * shape by the change in mouse angle about that center and moves the stored region with it, so the
 * handle stays on the rotated outline. Outside a drag the region is rebuilt from the current
 * bounding box for hit testing and painting.
 */
namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.InSight;
	using Cognex.InSight.Controls.Display.Internal;
	using Cognex.InSight.Graphic;
	using Cognex.InSight.Internal;

	public class RotateHandle : PolylineHandle<IEditablePolylineShape>
	{

		/// <summary>
		/// Null outside a drag. During a drag its Rotation holds the total angle applied so far and
		/// its Location is rotated along with the shape.
		/// </summary>
		private SolmetorDisplayableRegion.RegionDimensions mDimensions;
		private PointF mRotateCenter;

		public RotateHandle( IRotatablePolylineShape polyline )
			: base( polyline )
		{
		}

		protected override int HandleTolerance
		{
			get
			{
				return 5;
			}
		}

		public override void MouseAdjustStart()
		{
			base.MouseAdjustStart();

			mDimensions = CreateRegionDimensions();
			mRotateCenter = mDimensions.GetRotationCenter();

			Polyline.UpdateAdjustmentString( CurrentAdjustmentString );
		}

		public override void MouseAdjustStop()
		{
			base.MouseAdjustStop();

			mDimensions = null;

			Polyline.UpdateAdjustmentString( null );
		}

		public override ISolmetorHitTestResult HitTest( SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			// During a drag the stored region is used, so the hit point follows the rotation
			// instead of the shape's new axis-aligned box.
			var dims = mDimensions ?? CreateRegionDimensions();
			var rotateHandle = dims.GetHandlePoint( 2 );

			var result = HitTestPoint( mouse, rotateHandle, HandleTolerance, context );
			return result;
		}

		public override void Adjust( SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			if (mDimensions != null)
			{
				double mouseAngle = GraphicMath.PointToPointAngle( mRotateCenter, mouse );
				double originalMouseAngle = GraphicMath.PointToPointAngle( mRotateCenter, originalMouse );
				double deltaAngle = mouseAngle - originalMouseAngle;

				// deltaAngle is the total turn since the drag began; subtracting what was already
				// applied gives this step. Example: deltas of 10 then 15 rotate by 10 and then by
				// 5.
				double snapAngle = deltaAngle - mDimensions.Rotation;

				// The cast holds because the constructor only accepts IRotatablePolylineShape.
				var rotImplementation = (IRotatablePolylineShape)Polyline;
				rotImplementation.Rotate( snapAngle );

				// The stored location is rotated by the same step so GetHandlePoint keeps matching
				// the rotated shape.
				mDimensions.Location = (SolmetorImageLocation)GraphicMath.RotatePoint( mRotateCenter, mDimensions.Location, snapAngle );
				mDimensions.Rotation = (float)GraphicMath.NormalizeAngle( deltaAngle );
			}
		}

		public override string CurrentAdjustmentString
		{
			get
			{
				string adjString = null;
				if (mDimensions != null)
				{
					// Shows the angle turned in this drag, rounded to a whole value, not the
					// shape's absolute orientation.
					double value = GraphicMath.NormalizeAngle( Math.Round( mDimensions.Rotation ) );
					string angle = SolmetorEditableDisplayGraphic.FormatAngle( (float)value );
					adjString = string.Format( Resources.InSightDisplay.EditableGraphicRotationAdjustmentFormat, angle );
				}
				return adjString;
			}
		}

		public override SolmetorEditFlags KeyboardEditMode
		{
			get
			{
				return SolmetorEditFlags.AdjustmentAngle;
			}
		}

		public override Cursor GetMouseCursor( ISolmetorDisplayContext context )
		{
			return Cursors.Hand;
		}

		public override void Paint( ISolmetorImageBuffer buffer, ISolmetorDisplayContext context )
		{
			var regionDims = mDimensions ?? CreateRegionDimensions();
			var rotateHandle = regionDims.GetHandlePoint( 2 );

			DrawRotateHandle( buffer, GraphicMath.RoundPoint( context.SensorToClient( rotateHandle ) ) );
		}

		private SolmetorDisplayableRegion.RegionDimensions CreateRegionDimensions()
		{
			var rect = Polyline.BoundingBox;

			var dims = new SolmetorDisplayableRegion.RegionDimensions();
			dims.Location = new SolmetorImageLocation( rect.Y, rect.X );
			dims.Height = rect.Height;
			dims.Width = rect.Width;
			dims.Rotation = 0f;
			dims.Curve = 0;

			return dims;
		}
	}
}
