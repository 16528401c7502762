using System;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Foundations.Wpf.Controls
{
    /// <summary>
    /// Starts a drag from the element it is attached to: a left press that the start predicate accepts, then a move
    /// past the system's minimum drag distance, raises <see cref="DragDropStarted"/> once; the release ends it.
    /// The file management view (part 050) attaches it to its file grid.
    /// </summary>
    public class DragDropBehavior : System.Windows.Interactivity.Behavior<FrameworkElement>
    {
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

        private bool waitingForDrag;
        private Point downPoint;

        /// <summary>Raised with the associated element as sender when a drag begins.</summary>
        public event EventHandler DragDropStarted;

        /// <summary>Asked on each left press whether it may start a drag; with no handler every press may.</summary>
        public event EventHandler<DragDropStopPredicateArgs> DragDropStartPredicate;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleMouseDown), true);
            AssociatedObject.AddHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(HandleMouseMove), true);
            AssociatedObject.AddHandler(UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(HandleMouseUp), true);
        }

        protected override void OnDetaching()
        {
            AssociatedObject.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleMouseDown));
            AssociatedObject.RemoveHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(HandleMouseMove));
            AssociatedObject.RemoveHandler(UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(HandleMouseUp));
            base.OnDetaching();
        }

        private void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            var predicate = DragDropStartPredicate;
            var args = new DragDropStopPredicateArgs(e, predicate == null);
            predicate?.Invoke(this, args);
            waitingForDrag = args.ShouldStartDragDrop;
            downPoint = e.GetPosition(AssociatedObject);
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (!waitingForDrag || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            Point current = e.GetPosition(AssociatedObject);
            if (Math.Abs(current.X - downPoint.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(current.Y - downPoint.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            // One press starts one drag at most.
            waitingForDrag = false;
            DragDropStarted?.Invoke(AssociatedObject, EventArgs.Empty);
        }

        private void HandleMouseUp(object sender, MouseButtonEventArgs e)
        {
            waitingForDrag = false;
        }
    }
}
