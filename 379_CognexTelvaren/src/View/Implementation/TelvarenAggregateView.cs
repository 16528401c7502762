using System;
using System.Collections.Generic;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// This implementation of a view contains a list of subviews, which
    /// are drawn within the bounds of the aggregate view.
    /// </summary>
    public class TelvarenAggregateView : TelvarenView
    {
        public TelvarenAggregateView()
            : this(null)
        {
        }

        #region ViewComponentList class

        /// <summary>
        /// Keeps the component list limited to views and forwards every insert, remove and move to
        /// the owning aggregate view, so the parent can update bounds, events and drawing.
        /// </summary>
        private class ViewComponentList : TelvarenComponentList
        {
            private readonly TelvarenAggregateView _parent;

            public ViewComponentList(TelvarenAggregateView parent)
            {
                _parent = parent;
            }

            /// <summary>
            /// Each list change is wrapped in the parent's update scope, so a batch of changes ends
            /// in a single refresh.
            /// </summary>
            protected override void BeginUpdate()
            {
                _parent.BeginUpdate();
            }

            protected override void EndUpdate()
            {
                _parent.EndUpdate();
            }

            protected override void OnInserting(int index, ITelvarenComponent item)
            {
                ITelvarenView view = item as ITelvarenView;
                // Rejects non-view items before the base list or the parent sees them, so the
                // casts in the other handlers always succeed.
                if (view == null)
                {
                    throw new ArgumentException("Cannot add a non-view " +
                        "item to the components of an aggregate view.");
                }

                base.OnInserting(index, item);
                // The child's bounds are set before it joins the list, so it is never drawn or
                // hit-tested with stale bounds.
                _parent.OnInserting(index, view);
            }

            protected override void OnInserted(int index, ITelvarenComponent item)
            {
                base.OnInserted(index, item);
                _parent.OnInserted(index, (ITelvarenView) item);
            }

            protected override void OnRemoving(int index, ITelvarenComponent item)
            {
                base.OnRemoving(index, item);
                _parent.OnRemoving(index, (ITelvarenView) item);
            }

            protected override void OnRemoved(int index, ITelvarenComponent item)
            {
                // The parent runs first here, which disposes the view before the base list
                // finishes removing it.
                _parent.OnRemoved(index, (ITelvarenView) item);
                base.OnRemoved(index, item);
            }

            public override void Move(int fromIndex, int toIndex)
            {
                base.Move(fromIndex, toIndex);
                // Moving a view changes only the drawing order, not the set of views, so only a
                // redraw is needed.
                _parent.OnInvalidated();
            }
        }

        #endregion
        private bool _childViewsFill = true;

        public TelvarenAggregateView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        protected override ITelvarenComponentList CreateComponentList()
        {
            return new ViewComponentList(this);
        }

        /// <summary>
        /// Call this method to mark that a new Telvaren view is being
        /// added to this aggregate view, just before the point in
        /// time when it is added.
        /// </summary>
        protected virtual void OnInserting(int index, ITelvarenView view)
        {
            // After this subscription, disposing a child from outside removes it from this view
            // through View_Disposed.
            UpdateSubViewBounds(view);
            ((ITelvarenComponent) view).Disposed += View_Disposed;
        }

        /// <summary>
        /// Call this method to mark that a new Telvaren view was added
        /// to this aggregate view, just after the point in time
        /// when it is added.
        /// </summary>
        protected virtual void OnInserted(int index, ITelvarenView view)
        {
            OnViewsChanged();
            OnInvalidated();
        }

        /// <summary>
        /// Call this method to mark that a new Telvaren view is being
        /// removed from this aggregate view, just before the point
        /// in time when it is removed.
        /// </summary>
        protected virtual void OnRemoving(int index, ITelvarenView view)
        {
        }

        /// <summary>
        /// Call this method to mark that a new Telvaren view was removed
        /// from this aggregate view, just after the point in time
        /// when it is removed.
        /// </summary>
        protected virtual void OnRemoved(int index, ITelvarenView view)
        {
            ((ITelvarenComponent) view).Disposed -= View_Disposed;
            // Removing a view disposes it, so this aggregate owns its children. The Disposed
            // handler is unhooked first so the disposal does not call Remove again for the same
            // view.
            view.Dispose();
            OnViewsChanged();
            OnInvalidated();
        }

        /// <summary>
        /// Call this method to mark that the contents of this
        /// aggregate view have changed.  This method is called
        /// automatically when views are added or removed
        /// via the <see cref="OnInserted"/> method
        /// or the <see cref="OnRemoved"/> method.
        /// If a view is implemented without using those
        /// methods to manage the views, this method should be
        /// called explicitly each time that view collection
        /// changes.
        /// </summary>
        protected virtual void OnViewsChanged()
        {
        }

        /// <summary>
        /// Only children that are TelvarenView get the notification; other view types are skipped.
        /// </summary>
        public override void OnContainerChanged()
        {
            foreach (ITelvarenComponent component in Components)
            {
                TelvarenView view = component as TelvarenView;
                if (view != null)
                {
                    view.OnContainerChanged();
                }
            }
        }

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks,
                                         TelvarenModifierKeys modifiers)
        {
            // Works on a snapshot, so handlers that add or remove views do not break the loop.
            ITelvarenView[] views = GetViews();
            // Check first to see if any members have captured the mouse
            bool handled = false;
            // Every captured, visible child gets the event, even after another has handled it. A
            // disabled aggregate still passes input on because its own children may be enabled.
            foreach (ITelvarenView view in views)
            {
                if (view.MouseCaptured && view.Visible)
                    if (view.Enabled || view is TelvarenAggregateView)
                        handled |= view.OnMouseDown(location, buttons, clicks, modifiers);
            }
            if (handled)
                return true;

            // Hit testing walks from last to first because later views are drawn on top.
            for (int i = views.Length - 1; i >= 0; i--)
            {
                ITelvarenView view = views[i];
                if (view.Visible)
                    if (view.Enabled || view is TelvarenAggregateView)
                        if (view.ClientBounds.Contains(location) && view.OnMouseDown(location, buttons, clicks, modifiers))
                            return true;
            }

            // Click is raised only when no child handled the press, and the method still returns
            // false.
            OnClick();

            return false;
        }

        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            ITelvarenView[] views = GetViews();
            // Check first to see if any members have captured the mouse
            bool handled = false;
            // Unlike down and move, captured children get the release in reverse order.
            for (int i = views.Length - 1; i >= 0; i--)
            {
                ITelvarenView view = views[i];
                if (view.MouseCaptured && view.Visible)
                    if (view.Enabled || view is TelvarenAggregateView)
                        handled |= view.OnMouseUp(location, buttons, modifiers);
            }
            if (handled)
                return handled;

            for (int i = views.Length - 1; i >= 0; i--)
            {
                ITelvarenView view = views[i];
                if (view.Visible)
                    if (view.Enabled || view is TelvarenAggregateView)
                        if (view.ClientBounds.Contains(location) && view.OnMouseUp(location, buttons, modifiers))
                            return true;
            }

            return false;
        }

        public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            ITelvarenView[] views = GetViews();
            // Check first to see if any members have captured the mouse
            bool handled = false;
            foreach (ITelvarenView view in views)
            {
                if (view.MouseCaptured && view.Visible)
                    if (view.Enabled || view is TelvarenAggregateView)
                        handled |= view.OnMouseMove(location, buttons, modifiers);
            }
            if (handled)
                return true;

            for (int i = views.Length - 1; i >= 0; i--)
            {
                ITelvarenView view = views[i];
                if (view.Visible)
                    if (view.Enabled || view is TelvarenAggregateView)
                        if (view.ClientBounds.Contains(location) && view.OnMouseMove(location, buttons, modifiers))
                            return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the deepest visible view under the point, this view if no child is hit, or null
        /// outside the bounds. Enabled state is not checked here.
        /// </summary>
        public override ITelvarenView HitTest(TelvarenVector2F location)
        {
            if (ClientBounds.Contains(location))
            {
                ITelvarenView[] views = GetViews();
                for (int i = views.Length - 1; i >= 0; --i)
                {
                    ITelvarenView subView = views[i];
                    if (subView.Visible)
                    {
                        ITelvarenView hitView = subView.HitTest(location);
                        if (hitView != null)
                            return hitView;
                    }
                }
                return this;
            }

            return null;
        }

        public override bool OnKeystroke(TelvarenKeystroke keystroke)
        {
            // Keystrokes have no location, so the first visible, eligible view from the top that
            // accepts the keystroke takes it.
            ITelvarenView[] views = GetViews();
            for (int i = views.Length - 1; i >= 0; i--)
            {
                ITelvarenView view = views[i];
                if (view.Visible)
                    if (view.Enabled || view is TelvarenAggregateView)
                        if (view.OnKeystroke(keystroke))
                            return true;
            }
            return false;
        }

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            FillBackground(surface, ClientBounds);
            DrawViews(surface);
        }

        /// <summary>
        /// Draws each contained view.
        /// </summary>
        protected void DrawViews(ITelvarenSurface surface)
        {
            // Each child is clipped to both the current clip and its own bounds. The original clip
            // is always restored, even if a child throws while drawing.
            TelvarenRectangleF clipBounds = surface.ClipBounds;
            try
            {
                ITelvarenView[] views = GetViews();
                foreach (ITelvarenView view in views)
                {
                    if (view.Visible)
                    {
                        TelvarenRectangleF clipRect = TelvarenRectangleF.Intersect(clipBounds, view.ClientBounds);
                        // Children with no visible area are never drawn.
                        if (!clipRect.IsZeroSize)
                        {
                            surface.ClipBounds = clipRect;
                            view.Draw(surface);
                        }
                    }
                }
            }
            finally
            {
                surface.ClipBounds = clipBounds;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                // IsDisposing is set before the views are cleared, and clearing disposes every
                // child through OnRemoved.
                IsDisposing = true;
                if (disposing)
                {
                    ClearViews();
                    UpdateControl = null;
                }
                base.Dispose(disposing);
            }
        }

        protected override void OnClientBoundsChanged()
        {
            // Grouping the updates means resizing many children causes only one refresh.
            BeginUpdate();
            try
            {
                // The snapshot is taken before the base call so the same set of children is laid
                // out against the new bounds.
                ITelvarenView[] views = GetViews();
                base.OnClientBoundsChanged();
                foreach (ITelvarenView view in views)
                {
                    UpdateSubViewBounds(view);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// In fill mode each child takes the full bounds shrunk by its margin. Otherwise the child
        /// places itself, which requires it to be an TelvarenView.
        /// </summary>
        protected virtual void UpdateSubViewBounds(ITelvarenView view)
        {
            if (_childViewsFill)
                view.ClientBounds = TelvarenRectangleF.Inflate(ClientBounds, -view.Margin);
            else
                ((TelvarenView) view).PositionView(ClientBounds);
        }

        protected int ViewCount
        {
            get { return Components.Count; }
        }

        protected void InsertView(int index, ITelvarenView view)
        {
            Components.Insert(index, view);
        }

        public void AddView(ITelvarenView view)
        {
            Components.Add(view);
        }

        protected void RemoveViewAt(int index)
        {
            Components.RemoveAt(index);
        }

        protected void ReplaceViewAt(int index, ITelvarenView view)
        {
            // Replacing an item goes through the list handlers, so the old view is removed, and
            // therefore disposed, and the new one is inserted.
            Components[index] = view;
        }

        protected void RemoveView(ITelvarenView view)
        {
            Components.Remove(view);
        }

        /// <summary>
        /// Call this method to "move" an existing child view to the end of the
        /// children list.  This will result in this view being drawn on top
        /// of any overlapping child views.
        /// </summary>
        public void MoveViewToEnd(int index)
        {
            ((ViewComponentList) Components).Move(index, Components.Count - 1);
        }

        public int IndexOf(ITelvarenView view)
        {
            return Components.IndexOf(view);
        }

        protected void ClearViews()
        {
            Components.Clear();
        }

        public ITelvarenView[] GetViews()
        {
            ITelvarenView[] views = new ITelvarenView[Components.Count];
            for (int i = 0; i < views.Length; i++)
            {
                views[i] = (ITelvarenView) Components[i];
            }
            return views;
        }

        protected virtual void View_Disposed(object sender, EventArgs e)
        {
            // Removing an already disposed view triggers OnRemoved, which calls Dispose on it
            // again.
            Components.Remove((ITelvarenView) sender);
        }

        public ITelvarenView FindView(object content)
        {
            foreach (ITelvarenView view in Components)
            {
                // Content is compared by reference, and the first match in list order wins.
                if (view.Content == content)
                    return view;
            }
            return null;
        }

        /// <summary>
        /// If true, each contained child view takes the entire bounds of
        /// the aggregate view, minus its margins.
        /// </summary>
        public bool ChildViewsFill
        {
            get { return _childViewsFill; }
            set
            {
                _childViewsFill = value;
                // Turning fill off leaves the children where they are until the next layout.
                if (value)
                {
                    BeginUpdate();
                    try
                    {
                        foreach (ITelvarenView view in GetViews())
                        {
                            UpdateSubViewBounds(view);
                        }
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// For aggregate views, changing the content alignment will cause
        /// content alignments to change down the view hierarchy.
        /// </summary>
        public override TelvarenHorizontalAlignment HorizontalContentAlignment
        {
            get { return base.HorizontalContentAlignment; }
            set
            {
                BeginUpdate();
                try
                {
                    base.HorizontalContentAlignment = value;
                    foreach (ITelvarenComponent component in Components)
                    {
                        if (component is TelvarenView)
                            ((TelvarenView) component).HorizontalContentAlignment = value;
                    }
                    // The finally block still runs after this return, so EndUpdate always pairs
                    // with BeginUpdate.
                    return;
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// For aggregate views, changing the content alignment will cause
        /// content alignments to change down the view hierarchy.
        /// </summary>
        public override TelvarenVerticalAlignment VerticalContentAlignment
        {
            get { return base.VerticalContentAlignment; }
            set
            {
                BeginUpdate();
                try
                {
                    base.VerticalContentAlignment = value;
                    foreach (ITelvarenComponent component in Components)
                    {
                        if (component is TelvarenView)
                            ((TelvarenView) component).VerticalContentAlignment = value;
                    }
                    // The finally block still runs after this return, so EndUpdate always pairs
                    // with BeginUpdate.
                    return;
                }
                finally
                {
                    EndUpdate();
                }
            }
        }
    }
}
