/*
 * Handles one edge of an editable polyline, the segment from vertex mEdgeIndex to the next one,
 * wrapping to vertex 0 on a closed shape. While hovering it previews a new vertex at the mouse
 * projected onto that edge. Pressing the mouse inserts a vertex there and hands the rest of the
 * drag to a VertexHandle for it. A context-menu command inserts the same projected point without
 * starting a drag. The vertex handle lives only for one adjust session and decides which cursor,
 * paint and readout are used.
 */
namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	using Cognex.InSight;
	using Cognex.InSight.Graphic;
	using Cognex.InSight.Internal;

	public class EdgeHandle : PolylineHandle<IEditablePolylineShape>, ISolmetorEditableGraphicMenuItemProvider
	{
		/// <summary>
		/// The vertex inserted for the current drag; Paint, GetMouseCursor and
		/// CurrentAdjustmentString all test it for null to tell hovering from dragging.
		/// </summary>
		private VertexHandle mVertexHandle;
		private readonly int mEdgeIndex;
		/// <summary>
		/// True only between MouseAdjustStart and MouseAdjustStop, so MouseDown inserts at most one
		/// vertex per session.
		/// </summary>
		private bool mAdjustActive;

		public EdgeHandle( IEditablePolylineShape polyline, int edgeIndex )
			: base( polyline )
		{
			mEdgeIndex = edgeIndex;
		}

		public override void MouseAdjustStart()
		{
			mVertexHandle = null;
			mAdjustActive = true;
			Polyline.UpdateAdjustmentString( CurrentAdjustmentString );
		}

		public override void MouseDown( SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			base.MouseDown( mouse, context );

			if (mAdjustActive && mVertexHandle == null)
			{
				// Inserts at the projected highlight point; without a highlight nothing is
				// inserted here and Adjust inserts at the raw mouse instead.
				mVertexHandle = GetNewPointLocation() is var newPoint && newPoint.HasValue
								? InsertNewPoint( newPoint.Value )
								: null;
			}
		}

		public override void Adjust( SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			// Fallback insertion when MouseDown did not insert; after that every drag step is
			// forwarded to the new vertex.
			mVertexHandle = mVertexHandle ?? InsertNewPoint( mouse );
			mVertexHandle?.Adjust( originalMouse, mouse, context );
		}

		public override void MouseAdjustStop()
		{
			base.MouseAdjustStop();

			mAdjustActive = false;
			// Ends the vertex handle's own session, which InsertNewPoint started.
			mVertexHandle?.MouseAdjustStop();
			mVertexHandle = null;
			Polyline.UpdateAdjustmentString( null );
		}

		public override ISolmetorHitTestResult HitTest( SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			ISolmetorHitTestResult result = null;
			SolmetorImageLocation p0, p1;
			if (GetEdgeEndPoints( out p0, out p1 ))
			{
				result = HitTestLine( mouse, p0, p1, HandleTolerance, context );
			}

			return result;
		}

		public override void Paint( ISolmetorImageBuffer buffer, ISolmetorDisplayContext context )
		{
			if (mVertexHandle != null)
			{
				mVertexHandle.Paint( buffer, context );
			}
			else
			{
				// hovering mode - draw a preview point on the line
				if (HighlightInfo != null && mEdgeIndex < Polyline.PointCount)
				{
					// The mEdgeIndex < PointCount test above keeps a preview from being drawn for
					// an edge whose starting vertex no longer exists.
					var newPoint = GetNewPointLocation();
					if (newPoint.HasValue)
					{
						var sensorPt = context.SensorToClient( newPoint.Value );
						DrawNewPointHandle( buffer, sensorPt );
					}
				}
			}
		}

		public override string CurrentAdjustmentString
		{
			get
			{
				return mVertexHandle == null ? string.Empty : mVertexHandle.CurrentAdjustmentString;
			}
		}

		public override SolmetorEditFlags KeyboardEditMode
		{
			get
			{
				return 0;
			}
		}

		public override System.Windows.Forms.Cursor GetMouseCursor( ISolmetorDisplayContext context )
		{
			if (mVertexHandle == null)
			{
				// hover mode - we're just waiting for the user to mouse down and make a new point
				return AddPointCursor;
			}
			else
			{
				// if mVertexHandle is not null, we're adjusting the newly inserted point
				return mVertexHandle.GetMouseCursor( context );
			}
		}

		public ISolmetorEditableGraphicMenuItemCollection GetCommands( SolmetorInSightDisplayInteractiveGraphics ig )
		{
			var text = Resources.InSightDisplay.PolylineInsertPoint;
			var command = new SolmetorEditableGraphicMenuCommand( Polyline.Graphic, text, InsertPoint, CanInsertPoint );
			var commandMenu = new SolmetorEditableGraphicMenuItemCollection( command );
			return commandMenu;
		}

		private VertexHandle InsertNewPoint( SolmetorImageLocation mouse )
		{
			// Index mEdgeIndex + 1 puts the vertex between the edge's endpoints; for a closed
			// shape's last edge that equals PointCount, after the final vertex. The new handle is
			// started at once so the drag that follows moves it.
			Polyline.InsertPoint( mEdgeIndex + 1, mouse );
			var handle = new VertexHandle( Polyline, mEdgeIndex + 1 ) {
				DeleteSupported = false,
			};

			handle.MouseAdjustStart();
			return handle;
		}

		private SolmetorImageLocation? GetNewPointLocation()
		{
			SolmetorImageLocation? newLocation = null;
			if (HighlightInfo != null && GetEdgeEndPoints( out var p0, out var p1 ))
			{
				var sensorLocation = HighlightInfo.MouseLocation;
				// Projecting the highlighted mouse location onto the segment keeps both the
				// preview and the inserted vertex on the edge.
				newLocation = (SolmetorImageLocation)GraphicMath.PointToLineSegIntersection( sensorLocation, p0, p1 );
			}
			return newLocation;
		}

		private void InsertPoint( object param )
		{
			// Menu path: inserts at the projected point and starts no drag, so no vertex handle is
			// created.
			var newLocation = GetNewPointLocation();
			if (newLocation.HasValue)
			{
				Polyline.InsertPoint( mEdgeIndex + 1, newLocation.Value );
			}
		}

		private bool CanInsertPoint( object param )
		{
			return Polyline.CanInsertPoint( mEdgeIndex + 1 ) && HighlightInfo != null;
		}

		private bool GetEdgeEndPoints( out SolmetorImageLocation point0, out SolmetorImageLocation point1 )
		{
			point0 = point1 = SolmetorImageLocation.NaN;
			// Closed shapes wrap. With 4 points, edge 3 joins points 3 and 0, and edge 4 or above
			// returns false.
			if (Polyline.IsClosed)
			{
				int index0 = mEdgeIndex;
				int index1 = mEdgeIndex + 1;
				if (index1 == Polyline.PointCount)
				{
					index1 = 0;
				}
				else if (index1 > Polyline.PointCount)
				{
					return false;
				}

				point0 = Polyline.GetPoint( index0 );
				point1 = Polyline.GetPoint( index1 );
			}
			else
			{
				int index0 = mEdgeIndex;
				int index1 = mEdgeIndex + 1;
				// Open shapes have PointCount - 1 edges. With 4 points, edge 3 would need point 4,
				// so it returns false with both outputs left NaN.
				if (index1 >= Polyline.PointCount)
				{
					return false;
				}

				point0 = Polyline.GetPoint( index0 );
				point1 = Polyline.GetPoint( index1 );
			}

			return true;
		}
	}
}
