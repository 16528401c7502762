namespace Cognex.Explorer {
	using System;
	using System.Diagnostics.Contracts;
	using System.Windows.Forms;
	using Cognex.InSight;
	using Telerik.WinControls.UI;

	/// <summary>
	/// Overridden so that we can avoid mouse wheels from changing cell
	/// editor's values.
	/// </summary>
	internal class NetworkGridViewBehavior : BaseGridBehavior {
		/// <summary>
		/// Set on every wheel event, before it is used, so its value never carries from one event
		/// to the next.
		/// </summary>
		private GridTableElement tableElement;

		public NetworkGridViewBehavior(INetworkGridProvider grid) {
			Contract.Requires(grid != null);
			Grid = grid;
		}

		public INetworkGridProvider Grid { get; }

		/// <summary>
		/// Get the appropriate grid table element for the "direction" specified.  The method
		/// is recursive it will crawl the ancestor list until a definitive iGridTableElement is
		/// returned or there are no more GridTableElements to check.
		/// </summary>
		///<remarks>
		/// Parameter is true for wheel down, false for wheel up
		///</remarks>
		private GridTableElement ScrollableTableElement(bool wheelDown) {
			var result = GridViewElement.CurrentView as GridTableElement;
			while(result != null) {
				if(wheelDown) {
					// The furthest value the bar can reach is Maximum - LargeChange + 1. For
					// example, Maximum 100 and LargeChange 20 give 81, so a value of 81 cannot
					// scroll down any further.
					var maximum = result.VScrollBar.Maximum - result.VScrollBar.LargeChange + 1;
					if(result.VScrollBar.Value < maximum) {
						return result;
					}
				} else if(result.VScrollBar.Value > result.VScrollBar.Minimum) {
					return result;
				}

				// If the return value is null check the ancestors to see if we are really dealing with
				// a nested GridTableElement and "bubble" up the tree if so.
				result = result.FindAncestor<GridTableElement>();
			}

			// Reached only when no table element in the ancestor chain can scroll further, so the
			// result here is always null.
			return result;
		}

		/// <summary>
		/// Scroll the grid with the mouse wheel.
		/// </summary>
		public override bool OnMouseWheel(MouseEventArgs e) {
			// Rounds a partial notch up to one tick, so high-resolution wheels still scroll. For
			// example, a delta of 240 gives 2 ticks, and a delta of 30 gives 1. The sign of the
			// delta is dropped here and applied again on the next line.
			var ticks = Math.Max(1, Math.Abs(e.Delta) / SystemInformation.MouseWheelScrollDelta);
			// A positive delta means the wheel moved up. For example, 2 ticks at 3 lines per tick
			// gives +6, and the line below subtracts it, so the view moves up.
			var lineDelta = Math.Sign(e.Delta) * ticks * SystemInformation.MouseWheelScrollLines;

			// scroll the group panel when the mouse is over it
			var pointer = GridControl.ElementTree.GetElementAtPoint(e.Location);
			if(null != pointer) {
				var scrollView = pointer.FindAncestor<GroupPanelElement>();
				if(null != scrollView) {
					var scrollBar = scrollView.ScrollView.VScrollBar;
					var scrollVal = scrollBar.Value - (lineDelta * scrollBar.SmallChange);
					// Keeps the group panel's value between Minimum and the last reachable
					// position, so the bar never runs past its end.
					scrollVal = SolmetorMath.Clamp(scrollVal, scrollBar.Minimum, scrollBar.Maximum - scrollBar.LargeChange + 1);
					scrollBar.Value = scrollVal;
					return true;
				}
			}

			var rowUser = GetRowBehaviorAtPoint(e.Location);
			if(null != rowUser) {
				// A row behaviour that handles the wheel itself takes priority, and then the grid
				// does not scroll.
				if(rowUser.OnMouseWheel(e)) {
					return true;
				}
			}

			// try to find the scrollable table element to perform mouse wheel on
			tableElement = null;
			if(GridViewElement.UseScrollbarsInHierarchy) {
				// Looks for the table element that can still scroll in the wheel's direction. A
				// negative delta means the wheel moved down.
				tableElement = ScrollableTableElement(e.Delta < 0);
			} else if(GridViewElement.SplitMode != RadGridViewSplitMode.NoSplit) {
				// Get the table element currently under the begin dragged cell.
				tableElement = GetGridTableElementAtPoint(e.Location);
			}

			// if the scrollable table element not found -> get the original TableElement
			if(null == tableElement) {
				tableElement = GridViewElement.TableElement;
			}

			if(null != tableElement) {
				// A pending edit is committed before scrolling. If the commit fails, the wheel is
				// left unhandled and the editor keeps focus.
				if(GridViewElement.IsInEditMode && !GridViewElement.EndEdit()) {
					return false;
				}

				// Crop the value if it becomes negative or too large.
				var scrollBar = tableElement.VScrollBar;
				var value = scrollBar.Value - (lineDelta * scrollBar.SmallChange);
				if(value > scrollBar.Maximum - scrollBar.LargeChange + 1) {
					value = scrollBar.Maximum - scrollBar.LargeChange + 1;
				}

				// The upper limit was already applied above. This clamp mainly keeps the value
				// from going below zero.
				value = SolmetorMath.Clamp(value, 0, scrollBar.Maximum);
				if(value != scrollBar.Value) {
					var difference = value - scrollBar.Value;
					// This always equals value; the scroll is applied through the provider instead
					// of assigning the bar directly.
					var offset = scrollBar.Value + difference;
					Grid.SetScrollPosition(offset);
					var handledArgs = e as HandledMouseEventArgs;
					if(handledArgs != null) {
						// Marks the wheel event as handled only when the view actually moved, so a
						// wheel at the edge can still reach other handlers.
						handledArgs.Handled = true;
					}
				}
			}

			return false;
		}
	}
}
