/*
 * Recognizes the start of a drag on the attached element with a three-state machine driven by
 * mouse down, move and up handlers. A press that passes the button, predicate and capture checks
 * records its position. A later move past the system drag distance raises DragDropStarted, or
 * shows a No cursor when CanDragDrop is false, and the release resets cursor, capture and state.
 * Changing UsePreviewEvents or AllowRightMouseToEnableDragDrop calls Resubscribe, which swaps the
 * handler set while attached.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.Common.Wpf.Utilities;

namespace Cognex.InSight.Controls.Wpf
{
	/// <summary>
	/// Detects the start of a drag operation on a FrameworkElement and raises <see cref="DragDropStarted"/>.
	/// </summary>
	/// <remarks>
	/// A drag is recognized once the mouse has moved beyond the system drag distance while the left button
	/// (or, if allowed, the right button) is held down.
	/// </remarks>

	public class DragDropBehavior : System.Windows.Interactivity.Behavior<FrameworkElement>
	{
		public DragDropBehavior()
		{
			_state = CurrentState.WaitingForMouseDown;
		}

		/// <summary>
		/// This dependency property determines whether the associated element will support drag/drop or not.
		/// </summary>
		public static readonly DependencyProperty CanDragDropProperty=
			DependencyPropertyUtils.CreateDependencyProperty<DragDropBehavior, bool>("CanDragDrop", true );

		public bool UsePreviewEvents
		{
			get { return (bool)GetValue(UsePreviewEventsProperty); }
			set { SetValue(UsePreviewEventsProperty, value); }
		}

		public bool CanDragDrop
		{
			get { return (bool)GetValue(CanDragDropProperty); }
			set { SetValue(CanDragDropProperty, value); }
		}

		public bool AllowRightMouseToEnableDragDrop
		{
			get { return (bool)GetValue(AllowRightMouseToEnableDragDropProperty); }
			set { SetValue(AllowRightMouseToEnableDragDropProperty, value); }
		}

		public static readonly DependencyProperty AllowRightMouseToEnableDragDropProperty =
			DependencyPropertyUtils.CreateDependencyProperty<DragDropBehavior, bool>(
				nameof(AllowRightMouseToEnableDragDrop),
				(b,n,o) => b.Resubscribe());

		/// <summary>
		/// Chooses between tunneling Preview events, seen before the element's children handle
		/// them, and bubbling ones; a change swaps the handlers at once.
		/// </summary>
		public static readonly DependencyProperty UsePreviewEventsProperty =
			DependencyPropertyUtils.CreateDependencyProperty<DragDropBehavior, bool>(
				nameof(UsePreviewEvents),
				(b, n, o) => b.Resubscribe());

		protected override void OnAttached()
		{
			base.OnAttached();
			Resubscribe();
		}

		/// <summary>
		/// Resetting the state keeps an element that is attached again from resuming a
		/// half-finished drag.
		/// </summary>
		protected override void OnDetaching()
		{
			RemoveHandlers();
			_state = CurrentState.WaitingForMouseDown;
			base.OnDetaching();
		}

		/// <summary>
		/// Returns early before attachment, since OnAttached calls it again. Removing the old
		/// handlers first means a change of UsePreviewEvents never leaves both sets attached with
		/// each event handled twice.
		/// </summary>
		private void Resubscribe()
		{
			if (AssociatedObject == null)
			{
				return;
			}

			RemoveHandlers();

			if (UsePreviewEvents)
			{
				// Passing true also delivers events already marked handled, so a child that
				// handles the press still lets a drag begin.
				AssociatedObject.AddHandler(UIElement.PreviewMouseDownEvent, new MouseButtonEventHandler(HandleMouseDown), true);
				AssociatedObject.AddHandler(UIElement.PreviewMouseUpEvent, new MouseButtonEventHandler(HandleMouseUp), true);
				AssociatedObject.AddHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(HandleMouseMove), true);
			}
			else
			{
				AssociatedObject.AddHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(HandleMouseDown), true);
				AssociatedObject.AddHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(HandleMouseUp), true);
				AssociatedObject.AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(HandleMouseMove), true);
			}
		}

		/// <summary>
		/// Removes both sets because either may be attached; removing a handler that was never
		/// added has no effect, and the new delegates match the attached ones by target and method.
		/// </summary>
		private void RemoveHandlers()
		{
			AssociatedObject.RemoveHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(HandleMouseDown));
			AssociatedObject.RemoveHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(HandleMouseUp));
			AssociatedObject.RemoveHandler(UIElement.MouseMoveEvent, new MouseEventHandler(HandleMouseMove));

			AssociatedObject.RemoveHandler(UIElement.PreviewMouseDownEvent, new MouseButtonEventHandler(HandleMouseDown));
			AssociatedObject.RemoveHandler(UIElement.PreviewMouseUpEvent, new MouseButtonEventHandler(HandleMouseUp));
			AssociatedObject.RemoveHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(HandleMouseMove));
		}

		public event EventHandler DragDropStarted;

		/// <summary>What a start predicate is asked about one press; it sets <see cref="ShouldStartDragDrop"/>.</summary>
		public class DragDropStopPredicateArgs : EventArgs
		{
			public DragDropStopPredicateArgs(MouseButtonEventArgs mouseButtonEventArgs, bool shouldStartDragDrop)
			{
				MouseButtonEventArgs = mouseButtonEventArgs;
				ShouldStartDragDrop = shouldStartDragDrop;
			}

			public MouseButtonEventArgs MouseButtonEventArgs { get; }

			public bool ShouldStartDragDrop { get; set; }
		}

		/// <summary>Asked on each press whether it may start a drag (part 050's file grid); with no handler every press may.</summary>
		public event EventHandler<DragDropStopPredicateArgs> DragDropStartPredicate;

		protected virtual void OnStartDragDrop()
		{
			DragDropStarted?.Invoke(AssociatedObject, EventArgs.Empty);
		}

		private bool ShouldProcessMouseDown(MouseButtonEventArgs e)
		{
			// Middle and extra buttons never start a drag.
			if (e.ChangedButton != MouseButton.Left&& e.ChangedButton != MouseButton.Right)
				return false;

			if (e.ChangedButton == MouseButton.Right && !AllowRightMouseToEnableDragDrop)
				return false;

			// The predicate starts at true, and each handler sees the value left by the one
			// before, so the last handler to set it decides.
			var args = new DragDropStopPredicateArgs(e, true);
			DragDropStartPredicate?.Invoke(this, args);
			if (!args.ShouldStartDragDrop)
				return false;

			// MouseButtonEventArgs.Handled set to True prevents marquee selection... :(
			if(!AssociatedObject.CaptureMouse())
			{
				// Without capture, moves and the release outside the element would not arrive
				// here, so the press is refused.
				return false;
			}
			return true;
		}

		private enum CurrentState
		{
			WaitingForMouseDown,
			WaitingForDragOperation,
			WaitingForMouseUp,
		}

		private Point _initalDownPoint;

		private CurrentState _state;

		private void HandleMouseDown(object sender, MouseButtonEventArgs e)
		{
			// A refused press also cancels any drag still pending from an earlier press.
			if (!ShouldProcessMouseDown(e))
			{
				_state = CurrentState.WaitingForMouseDown;
				return;
			}

			_state = CurrentState.WaitingForDragOperation;

			// Stored relative to the element so that later moves compare in the same coordinates.
			_initalDownPoint = e.GetPosition(AssociatedObject);
		}

		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			if(_state != CurrentState.WaitingForDragOperation)
			{
				return;
			}

			var currentMousePosition = e.GetPosition(AssociatedObject);

			// The drag starts once either axis reaches its minimum: with both minimums at 4, a
			// move of (3, 3) waits, while (4, 0) starts it.
			if (Math.Abs(currentMousePosition.X - _initalDownPoint.X) < SystemParameters.MinimumHorizontalDragDistance &&
				Math.Abs(currentMousePosition.Y - _initalDownPoint.Y) < SystemParameters.MinimumVerticalDragDistance)
			{
				return;
			}

			// Leaving WaitingForDragOperation makes further moves return early, so DragDropStarted
			// is raised at most once per press.
			_state = CurrentState.WaitingForMouseUp;

			if (!CanDragDrop)
			{
				AssociatedObject.Cursor = Cursors.No;
				return;
			}

			OnStartDragDrop();
		}

		private void HandleMouseUp(object sender, MouseButtonEventArgs e)
		{
			if (_state == CurrentState.WaitingForMouseUp)
			{
				// A release that ends a recognized drag is marked handled, so handlers that skip
				// handled events do not treat it as a plain click.
				e.Handled = true;
			}

			// Reset, just in case a drag operation has failed
			AssociatedObject.Cursor = null;
			AssociatedObject.ReleaseMouseCapture();
			_state = CurrentState.WaitingForMouseDown;
		}
	}
}
