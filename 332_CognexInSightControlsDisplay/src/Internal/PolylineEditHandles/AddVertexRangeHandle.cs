using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Extensions;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	/// <summary>
	/// Adds a range of vertices to an edit polyline.  The range is formed between two vertices clicked on the polyline.
	/// </summary>
	public class AddVertexRangeHandle<TRangeValue> : PolylineHandle<IPolylineShape>
	{
		#region public methods

		/// <summary>
		/// Constructor
		/// </summary>
		public AddVertexRangeHandle(IEditablePolylineRange<TRangeValue> polyline, TRangeValue value)
			: base(polyline)
		{
			mPolyline = polyline;
			mValue = value;
		}

		/// <summary>
		/// Indicate the tentative range that could be formed with the given
		/// point and current pick point.
		/// </summary>
		public bool InNewRange(int index)
		{
			// Returns false whenever no second-point preview is in progress or no range could be
			// formed.
			var range = GetNewRange();
			return range != null && range.InRange(index);
		}

		/// <summary>
		/// Get the new range (or null when no valid range has been created).
		/// </summary>
		public PolylineRange GetNewRange()
		{
			var range = default(PolylineRange);
			var state = CurrentState;
			if ( state.State == State.SelectingSecondPoint )
			{
				range = CreateSelectionRange(HighlightIndex);
				// Remembering the last valid preview lets later previews adjust it through
				// UpdateEnd, keeping the sweep direction stable as the mouse crosses the wrap
				// point; a null result keeps the earlier range.
				mPreviousRange = range ?? mPreviousRange;
			}

			return range;
		}

		#endregion

		#region SolmetorEditHandle overrides
		/// <summary>
		/// Begins tracking point selection.
		/// </summary>
		public override void MouseAdjustStart()
		{
			base.MouseAdjustStart();
			CurrentState = CurrentState.Start();
		}

		/// <summary>
		/// Off-load hit test results
		/// </summary>
		public override void MouseDown(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
		{
			base.MouseDown(mouse, context);

			// A press that is not near an eligible vertex resets the state machine to the
			// beginning.
			CurrentState = CurrentState.Click(mouse, FindNearestIndex(context, mouse));
		}

		/// <summary>
		/// Ends tracking point selection, and creates the range if successful.
		/// </summary>
		public override void MouseAdjustStop()
		{
			base.MouseAdjustStop();
			// Stop turns a first-point click into waiting for the second point, keeps a completed
			// second point, and resets everything else.
			CurrentState = CurrentState.Stop();
			switch (CurrentState.State)
			{
				case State.SecondPointSelected:
					// The final range reuses the preview history, so its direction matches what
					// the user saw while hovering.
					var newRange = CreateSelectionRange(CurrentState.SecondPointIndex);
					if (newRange != null)
					{
						mPolyline.AddRange(newRange, mValue);
					}
					// After a range is added the handle is ready to start a new one.
					CurrentState = HandleState.Initial();
					break;
				case State.FirstPointSelected:
				case State.SelectingSecondPoint:
					// do nothing.
					break;
				default:
					CurrentState = HandleState.Initial();
					break;
			}
		}

		/// <summary>
		/// Update the selection cursor.
		/// </summary>
		public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
		{
			// Any drag outside the first-selection state cancels the selection in progress.
			CurrentState = CurrentState.Adjust(mouse);
		}

		/// <summary>
		/// Draw a handle at the closest point of the line.
		/// </summary>
		public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
		{
			base.Paint(buffer, context);

			switch (CurrentState.State)
			{
				case State.SelectingFirstPoint:
					PaintHandle(buffer, context, HighlightIndex);
					break;
				case State.FirstPointSelected:
					PaintHandle(buffer, context, CurrentState.FirstPointIndex);
					break;
				case State.SelectingSecondPoint:
					PaintHandle(buffer, context, CurrentState.FirstPointIndex);
					PaintHandle(buffer, context, HighlightIndex);
					break;
				case State.SecondPointSelected:
					PaintHandle(buffer, context, CurrentState.FirstPointIndex);
					PaintHandle(buffer, context, CurrentState.SecondPointIndex);
					break;
				default:
					break;
			}
		}

		public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
		{
			Cursor cursor = Cursors.Default;
			switch (CurrentState.State)
			{
				case State.SelectingFirstPoint:
					if (HighlightIndex.HasValue)
					{
						cursor = SolmetorEditHandle.AddPointCursor;
					}
					break;
				case State.FirstPointSelected:
				case State.SelectingSecondPoint:
					cursor = SolmetorEditHandle.AddPointCursor;
					break;
				case State.SecondPointSelected:
					cursor = Cursors.Default;
					break;
			}
			return cursor;
		}

		/// <summary>
		/// Hit test result to help transmit vertex index back to movement handle.
		/// </summary>
		private class AddVertexHitTestInfo : HitTestResult
		{
			public AddVertexHitTestInfo() { }

			public static AddVertexHitTestInfo Create(ISolmetorEditHandle handle, SolmetorImageLocation mouse, double distance, int nearestVertexIndex)
			{
				var instance = HitTestResult.Create<AddVertexHitTestInfo>(
					handle, mouse, distance, SolmetorHitTestClassification.Edge);
				instance.NearestVertexIndex = nearestVertexIndex;
				return instance;
			}
			public int NearestVertexIndex { get; private set; }
		}

		/// <summary>
		/// Unary hit test against a polyline shape.
		/// </summary>
		/// <param name="mouse">sensor location near the shape.</param>
		/// <param name="context">buffer containing the shape.</param>
		/// <returns>on way interaction with handle of interest.</returns>
		public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
		{
			AddVertexHitTestInfo info = null;
			float distance;
			var nearestVertexIndex = FindNearestIndex(context, mouse, out distance);
			if ( nearestVertexIndex.HasValue )
			{
				info = AddVertexHitTestInfo.Create(this, mouse, distance, nearestVertexIndex.Value);
			}
			return info;
		}

		/// <summary>
		/// Get the current adjustment string
		/// </summary>
		public override string CurrentAdjustmentString
		{
			get
			{
				string result = null;
				switch (CurrentState.State)
				{
					case State.FirstPointSelected:
						result = String.Format(
							InSightDisplay.BeadInspectCaliperRange,
							CurrentState.FirstPointIndex, "");
						break;
					case State.SelectingSecondPoint:
						result = String.Format(
							InSightDisplay.BeadInspectCaliperRange,
							CurrentState.FirstPointIndex, HighlightIndex);
						break;
					case State.SecondPointSelected:
						result = String.Format(
							InSightDisplay.BeadInspectCaliperRange,
							CurrentState.FirstPointIndex, CurrentState.SecondPointIndex);
						break;
				}

				return result;
			}
		}

		/// <summary>
		/// The mode of editing for the Edit Keyboard.
		/// </summary>
		public override SolmetorEditFlags KeyboardEditMode
		{
			get { return SolmetorEditFlags.None; }
		}

		#endregion

		#region Internal methods and functions

		/// <summary>
		/// Create a range between two nominated point indices.
		/// </summary>
		private PolylineRange CreateSelectionRange(int? secondPointIndex)
		{
			var range = default(PolylineRange);
			if (secondPointIndex.HasValue)
			{
				// Once a preview exists, only its end is moved so the chosen direction persists.
				if (mPreviousRange != null)
				{
					range = PolylineRange.UpdateEnd(mPreviousRange, secondPointIndex.Value);
				}
				else
				{
					if (CurrentState.FirstPointIndex.HasValue)
					{
						// The first range is oriented by index order alone, ascending when first
						// <= second.
						range = PolylineRange.FromStartAndEndIndex(mPolyline, CurrentState.FirstPointIndex.Value, secondPointIndex.Value);
					}
				}
			}
			return range;
		}

		/// <summary>
		/// Get or set the current state.
		/// </summary>
		private HandleState CurrentState
		{
			get
			{
				return mState;
			}
			set 
			{
				mState = value;
				// Entering either of these states discards the preview history so a new selection
				// does not inherit an old sweep direction.
				switch (value.State)
				{
					case State.SelectingFirstPoint:
					case State.FirstPointSelected:
						mPreviousRange = null;
						break;
				}
			}
		}

		/// <summary>
		/// Get the index of the point under the mouse.
		/// </summary>
		private int? HighlightIndex
		{
			get
			{
				var result = default(int?);
				var match = HighlightInfo as AddVertexHitTestInfo;
				if ( match != null )
				{
					result = match.NearestVertexIndex;
				}
				return result;
			}
		}

		/// <summary>
		/// Find the nearest index in a polyline that might contain the index.
		/// Performs an additional test to determine whether the index is already
		/// in the polyline editor.
		/// </summary>
		/// <param name="context">display context (to provide units)</param>
		/// <param name="location">screen position around which to search.</param>
		/// <param name="distance">distance around sensor location to search for point.</param>
		/// <returns>Index of the nearest point in the polyline.</returns>
		private int? FindNearestIndex(ISolmetorDisplayContext context, SolmetorImageLocation location, out float distance)
		{
			var result = default(int?);
			// The pixel tolerance is converted to sensor units so picking feels the same at every
			// zoom.
			var tolerance = context.HitTestToleranceToSensor(HandleTolerance);
			var index = mPolyline.FindNearestVertex(location, tolerance, out distance);
			// A negative index means no vertex lies within tolerance.
			if ( index >= 0 )
			{
				var info = mPolyline.RangeFromIndex(index, mValue);
				// Vertices already belonging to a range with this value cannot be picked, so
				// ranges with the same value do not overlap at their picked ends.
				if ( info == null )
				{
					result = index;
				}
			}
			return result;
		}

		/// <summary>
		/// Convenience method to discard unnecessary distance parameter.
		/// </summary>
		private int? FindNearestIndex(ISolmetorDisplayContext context, SolmetorImageLocation location)
		{
			float distance;
			return FindNearestIndex(context, location, out distance);
		}

		/// <summary>
		/// Paint a handle at the specified point.
		/// </summary>
		/// <param name="buffer">graphic to draw into.</param>
		/// <param name="context">display context to perform unit conversion.</param>
		/// <param name="vertexIndex">index of the point to paint.</param>
		/// <param name="color">custom reader control color for caliper line.</param>
		private void PaintHandle(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, int? vertexIndex, Color? color = null)
		{
			if ( vertexIndex.HasValue )
			{
				var screen = context.SensorToClient(mPolyline.GetPoint(vertexIndex.Value));
				DrawNewPointHandle(buffer, screen, color);
			}
		}

		#endregion

		#region state machine to implement two-point polygon range selection.

		/// <summary>
		/// State to describe the progress through the selection of a range
		/// between two points on a polyline.
		/// </summary>
		private enum State
		{
			/// <summary>
			/// Waiting for mouse down.
			/// </summary>
			SelectingFirstPoint,

			/// <summary>
			/// Awaiting stop, to determine whether this is a click or drag.
			/// </summary>
			StartedFirstPoint,
			
			/// <summary>
			/// Waiting for mouse down on second point.
			/// </summary>
			FirstPointSelected,
			
			/// <summary>
			/// Awaiting stop, to determine whether this is a click or drag.
			/// </summary>
			SelectingSecondPoint,

			/// <summary>
			/// Selection process completed.  
			/// </summary>
			SecondPointSelected,
		}

		/// <summary>
		/// State holder to track the transition between distinct moments of the handle operation.
		/// Creates a new, minimal state information size.
		/// </summary>
		private struct HandleState
		{
			public State State { get; private set; }
			public int? FirstPointIndex { get; private set; }
			public int? SecondPointIndex { get; private set; }
			public int? FlyOverIndex { get; private set; }

			/// <summary>
			/// Create a new, empty state instance.
			/// </summary>
			public static HandleState Initial()
			{
				return new HandleState()
				{
					State = State.SelectingFirstPoint,
				};
			}

			/// <summary>
			/// Mouse button down happened on a vertex.
			/// </summary>
			/// <returns>new state instance.</returns>
			public HandleState Start()
			{
				// Start is driven by MouseAdjustStart, Click by MouseDown, and Stop by
				// MouseAdjustStop; each returns a new value and never alters the current one.
				switch (State)
				{
					case State.SelectingFirstPoint:
						return ToStartedFirstPointState();
					case State.FirstPointSelected:
					case State.SelectingSecondPoint:
						return ToSelectingSecondPointState();
					default:
						// can't start a selection while we are completing the previous one
						// and can't start a selection while we're already doing it.
						return Initial();
				}
			}

			/// <summary>
			/// A mouse button was depressed over the current highlight point.
			/// </summary>
			/// <param name="mouseLocation">mouse location.</param>
			/// <param name="nearestPointIndex">index of the nearest vertex, if any.</param>
			/// <returns>new state instance.</returns>
			public HandleState Click(SolmetorImageLocation mouseLocation, int? nearestPointIndex)
			{
				if (nearestPointIndex.HasValue)
				{
					// A vertex press only advances the state right after Start; in any other
					// state, or with no vertex, it resets.
					if (State == State.StartedFirstPoint)
					{
						return ToFirstPointSelectedState(nearestPointIndex.Value);
					}
					else if (State == State.SelectingSecondPoint)
					{
						return ToSecondPointSelectedState(mouseLocation, nearestPointIndex.Value);
					}
				}
				// Missing the polyline or clicking out of sequence cancels the whole selection.
				return Initial();
			}

			/// <summary>
			/// The mouse moved while a button was held.
			/// </summary>
			/// <param name="mouseLocation">mouse location.</param>
			/// <returns>new state instance.</returns>
			public HandleState Adjust(SolmetorImageLocation mouseLocation)
			{
				switch (State)
				{
					case State.SelectingFirstPoint:
						// still waiting for the first point.
						return this;
					default:
						return Initial();
				}
			}

			/// <summary>
			/// A mouse interaction finished.
			/// </summary>
			/// <returns>new state instance.</returns>
			public HandleState Stop()
			{
				switch (State)
				{
					case State.FirstPointSelected:
						return ToSelectingSecondPointState();
					case State.SecondPointSelected:
						// A completed selection is kept so MouseAdjustStop can read both indices
						// before resetting.
						return this;
					default:
						return Initial();
				}
			}

			private HandleState ToStartedFirstPointState()
			{
				return new HandleState()
				{
					State = State.StartedFirstPoint,
				};
			}

			private HandleState ToFirstPointSelectedState(int nearestPointIndex)
			{
				return new HandleState()
				{
					State = State.FirstPointSelected,
					FirstPointIndex = nearestPointIndex,
				};
			}

			private HandleState ToSelectingSecondPointState()
			{
				return new HandleState()
				{
					State = State.SelectingSecondPoint,
					FirstPointIndex = FirstPointIndex,
				};
			}

			/// <param name="mouseLocation">mouse location.</param>
			/// <param name="nearestPointIndex">index of nearest hit.</param>
			/// <returns>new handle state.</returns>
			private HandleState ToSecondPointSelectedState(SolmetorImageLocation mouseLocation, int nearestPointIndex)
			{
				return new HandleState()
				{
					State = State.SecondPointSelected,
					FirstPointIndex = FirstPointIndex,
					SecondPointIndex = nearestPointIndex,
				};
			}
		}

		/// <summary>
		/// Current state of the add-range handle.
		/// </summary>
		private HandleState mState = HandleState.Initial();

		#endregion

		/// <summary>
		/// The value to insert into the range collection.
		/// </summary>
		private readonly TRangeValue mValue;
		private readonly IEditablePolylineRange<TRangeValue> mPolyline;

		/// <summary>
		/// The most recently created range, if any.
		/// </summary>
		private PolylineRange mPreviousRange;
	}
}
