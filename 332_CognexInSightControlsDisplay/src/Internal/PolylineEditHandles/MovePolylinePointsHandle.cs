using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using System.Linq;
using Cognex.InSight.Controls.Display.Extensions;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	/// <summary>
	/// Provides a handle for the user to drag a selection of polyline points to a new location.
	/// </summary>
	public class MovePolylinePointsHandle : PolylineHandle<IEditablePolylineShapeWithMultipleSelection>, ISolmetorEditableGraphicMenuItemProvider
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="polyline">polyline being edited (should enable multi-select)</param>
		public MovePolylinePointsHandle(IEditablePolylineShapeWithMultipleSelection polyline)
			: base(polyline)
		{
		}

		#region ISolmetorEditHandle overrides

		/// <summary>
		/// Prepare to receive a MouseAdjust event that exceeds the movement threshold.
		/// This is called only for single clicks on the graphic.
		/// </summary>
		/// <param name="mouse"></param>
		/// <param name="context"></param>
		public override void MouseDown(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
		{
			base.MouseDown(mouse, context);

			// A mouse down that is not part of an ongoing drag drops the previous multi-point
			// selection.
			if (!mStarted)
			{
				Polyline.ClearSelection();
			}
		}


		/// <summary>
		/// Prepare to receive a sequence of MouseAdjust events with respect to the specified starting point. 
		/// </summary>
		public override void MouseAdjustStart()
		{
			base.MouseAdjustStart();

			// Resets the accumulated offset so each drag measures from its own start.
			mAccDeltaX = mAccDeltaY = 0.0f;
			mStarted = true;
			Polyline.UpdateAdjustmentString(CurrentAdjustmentString);
		}

		/// <summary>
		/// Finish receiving a sequence of MouseAdjust events. 
		/// This operation can be thought of as an End of Mouse Interaction.
		/// </summary>
		public override void MouseAdjustStop()
		{
			base.MouseAdjustStop();
			mStarted = false;
			Polyline.UpdateAdjustmentString(null);
		}

		/// <summary>
		/// Perform a hit test of a location against the area of the selected points.
		/// </summary>
		/// <param name="mouse">mouse location in sensor space.</param>
		/// <param name="context">buffer in which to perform hit test.</param>
		/// <returns>hit test result or null when mouse is not captured by the polyline.</returns>
		public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
		{
			// Only the area around the selected points captures the mouse, so clicks elsewhere
			// fall through to other handles.
			if ( SelectionArea.Contains(mouse) )
			{
				return HitTestResult.Interior.Create(this, mouse);
			}
			return null;
		}


		/// <summary>
		/// Get the approximate location of the handle, e.g., for use with focus indicator.
		/// </summary>
		public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
		{
			return Center;
		}

		/// <summary>
		/// Allows the handle to adjust its own graphic resource,
		/// such as an aggregate graphic or text string.
		/// Specifies the location in sensor space the mouse was pressed down at into the handle
		/// and the new location they have moved to.
		/// </summary>
		/// <param name="originalMouse"></param>
		/// <param name="mouse"></param>
		/// <param name="context"></param>
		public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
		{
			// The delta is from the original press point, so it is total drag; subtracting the
			// accumulated offset leaves only the motion since the last Adjust. Example: cumulative
			// 5, 8 then 12 columns move the points by 5, 3 and 4.
			var deltaX = mouse.Column - originalMouse.Column;
			var deltaY = mouse.Row - originalMouse.Row;

			deltaX -= mAccDeltaX;
			deltaY -= mAccDeltaY;

			// Each selected point moves by the same incremental offset, so their relative shape is
			// preserved.
			foreach ( var pointIndex in Polyline.SelectedIndices )
			{
				var point = Polyline.GetPoint(pointIndex);
				point.Row += deltaY;
				point.Column += deltaX;
				Polyline.SetPoint(pointIndex, point);
			}

			// An explicit selection rectangle is moved with the points so the hit area keeps
			// following them; an empty one is recomputed from the points instead.
			if (!Polyline.SelectionArea.IsEmpty)
			{
				var area = Polyline.SelectionArea;
				area.Offset(deltaX, deltaY);
				Polyline.SelectionArea = area;
			}

			// Must be updated after moving the points, or the next Adjust would apply this step
			// again.
			mAccDeltaX += deltaX;
			mAccDeltaY += deltaY;
		}

		/// <summary>
		/// Format the current position of the handle.
		/// </summary>
		public override string CurrentAdjustmentString
		{
			get
			{
				var center = SolmetorEditableDisplayGraphic.FormatPoint(Center);
				return String.Format(
					InSightDisplay.EditableGraphicLocationAdjustmentFormat,
					center);
			}
		}

		/// <summary>
		/// The mode of editing for the Edit Keyboard.
		/// </summary>
		public override SolmetorEditFlags KeyboardEditMode
		{
			get { return SolmetorEditFlags.MoveHandle; }                        // just the translation; don't change the shape
		}

		public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
		{
			return Cursors.SizeAll;
		}

		/// <summary>
		/// Basic paint method for an Edit Handle.
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="context"></param>
		public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
		{
			base.Paint(buffer, context);

			var selectionArea = SelectionArea;
			if (!selectionArea.IsEmpty)
			{
				selectionArea = context.SensorToClient(selectionArea);
				buffer.DrawSelectionArea(selectionArea.ToRectangle());
			}
		}

		/// <summary>
		/// Get the region of selected points.
		/// </summary>
		private RectangleF SelectionArea
		{
			get
			{
				var area = Polyline.SelectionArea;
				if (area.IsEmpty)
				{
					// With no explicit selection rectangle the area is the bounding box of the
					// selected points, which is empty when nothing is selected.
					var points = Polyline.SelectedIndices.Select(idx => Polyline.GetPoint(idx)).ToList();
					area = GraphicMath.GetBoundingBox(points);
				}
				return area;
			}
		}

		/// <summary>
		/// Calculate the location (top-left corner) of the collection of selected points.
		/// </summary>
		private SolmetorImageLocation Center
		{
			get
			{
				var area = SelectionArea;
				// Despite the name this is the floored top-left corner of the selection area;
				// SolmetorImageLocation takes row (Y) before column (X).
				return new SolmetorImageLocation(Math.Floor(area.Y), Math.Floor(area.X));
			}
		}

		#endregion

		#region ISolmetorEditableGraphicMenuItemProvider Members
		/// <summary>
		/// Provide menu items for editing an interactive graphic.
		/// </summary>
		/// <param name="interactiveGraphics">owner of this edit handle.</param>
		/// <returns>collection of menu items to be displayed in the context menu.</returns>
		public ISolmetorEditableGraphicMenuItemCollection GetCommands(SolmetorInSightDisplayInteractiveGraphics interactiveGraphics)
		{
			var itemList = new List<ISolmetorEditableGraphicMenuItem>();

			if ( Polyline.CanDeleteSelectedPoints() )
			{
				// The delete command appears only when the polyline permits removing the current
				// selection.
				itemList.Add(new SolmetorEditableGraphicMenuCommand(
					Polyline.Graphic, InSightDisplay.PolylineDeletePoints, (object tag) => Polyline.DeleteSelectedPoints()));
			}

			return new SolmetorEditableGraphicMenuItemCollection(itemList);
		}

		#endregion

		#region private members

		/// <summary>
		/// Accumulation of deltas caused by movement of the selected localized edit points.
		/// </summary>
		private float mAccDeltaX;
		private float mAccDeltaY;

		/// <summary>
		/// Determine if we've started receiving adjust events.
		/// If this is the second time, we don't want to clear the selection or start from the top.
		/// </summary>
		private bool mStarted = false;
		#endregion
	}
}
