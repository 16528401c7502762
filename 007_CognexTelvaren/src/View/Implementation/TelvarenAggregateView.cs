/*
 * Holds child views in its component list and acts as their container: it sizes each child, routes
 * mouse, key and hit-test calls to them, and draws them clipped to their own bounds. Every list
 * change goes through the private ViewComponentList. That list rejects non-views and reports each
 * insert and removal back to the aggregate, which sizes and subscribes to a new child and
 * unsubscribes and disposes a removed one. List order is stacking order. Children are drawn first
 * to last, while hit testing, keystrokes and uncaptured mouse events search from last to first, so
 * the child painted on top is asked first.
 */
#region

using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

#endregion

namespace Cognex.Telvaren.View.Implementation
{
    #region class TelvarenAggregateView

    public class TelvarenAggregateView : TelvarenView
    {
        #region Constructors

        public TelvarenAggregateView()
            : this(null)
        {
        }

        public TelvarenAggregateView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        #endregion
        
        #region Overridden Functions

        protected override ITelvarenComponentList CreateComponentList()
        {
            // Because of this, every change to Components reaches the hooks below, including the
            // Clear that Dispose uses.
            return new ViewComponentList(this);
        }

        #region class ViewComponentList

        /// <summary>
        /// Wraps each list change in the parent's update block and forwards inserts and removals to
        /// the parent's matching virtual hooks, typed as ITelvarenView.
        /// </summary>
        private class ViewComponentList : TelvarenComponentList
        {
            private readonly TelvarenAggregateView _parent;
            
            #region Constructors

            public ViewComponentList(TelvarenAggregateView parent)
            {
                _parent = parent;
            }

            #endregion

            #region Overridden Functions

            protected override void BeginUpdate()
            {
                _parent.BeginUpdate();
            }

            protected override void EndUpdate()
            {
                _parent.EndUpdate();
            }

            /// <summary>
            /// Rejects non-view items before the base list or the parent sees them, so every later
            /// handler can cast items to ITelvarenView without checking.
            /// </summary>
            protected override void OnInserting(int index, ITelvarenComponent item)
            {
                ITelvarenView view = item as ITelvarenView;
                if (view == null)
                {
                    throw new ArgumentException("Cannot add a non-view item to the components of an aggregate view.");
                }
                base.OnInserting(index, item);
                // At this point the parent sizes the child and hooks its Disposed event. This
                // happens ahead of OnInserted.
                _parent.OnInserting(index, view);
            }

            protected override void OnInserted(int index, ITelvarenComponent item)
            {
                base.OnInserted(index, item);
                _parent.OnInserted(index, (ITelvarenView)item);
            }

            protected override void OnRemoving(int index, ITelvarenComponent item)
            {
                base.OnRemoving(index, item);
                _parent.OnRemoving(index, (ITelvarenView)item);
            }

            protected override void OnRemoved(int index, ITelvarenComponent item)
            {
                // Here the order is reversed: the parent unsubscribes from and disposes the view
                // before the base list finishes its own removal handling.
                _parent.OnRemoved(index, (ITelvarenView)item);
                base.OnRemoved(index, item);
            }

            /// <summary>
            /// A move changes only stacking order and not size, so the parent just redraws. The
            /// insert and removal hooks do not run.
            /// </summary>
            public override void Move(int fromIndex, int toIndex)
            {
                base.Move(fromIndex, toIndex);
                _parent.OnInvalidated();
            }

            #endregion
        }

        #endregion

        #endregion

        #region Protected Functions

        /// <summary>
        /// The child is sized against the current client bounds before it joins the list. Its
        /// Disposed event is watched, so a child disposed elsewhere drops out through
        /// View_Disposed.
        /// </summary>
        protected virtual void OnInserting(int index, ITelvarenView view)
        {
            UpdateSubViewBounds(view);
            view.Disposed += View_Disposed;
        }

        protected virtual void OnInserted(int index, ITelvarenView view)
        {
            OnViewsChanged();
            OnInvalidated();
        }

        protected virtual void OnRemoving(int index, ITelvarenView view)
        {
            // nothing
        }

        /// <summary>
        /// Removal owns the child. It is unsubscribed first, so its own Dispose does not re-enter
        /// View_Disposed, and then it is disposed.
        /// </summary>
        protected virtual void OnRemoved(int index, ITelvarenView view)
        {
            view.Disposed -= View_Disposed;
            view.Dispose();
            OnViewsChanged();
            OnInvalidated();
        }

        protected virtual void OnViewsChanged()
        {
            // nothing
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Forwards only to children that derive from TelvarenView; other ITelvarenView
        /// implementations are skipped.
        /// </summary>
        public override void OnContainerChanged()
        {
            foreach (ITelvarenView view in Components)
            {
                TelvarenView telvarenView = view as TelvarenView;
                if (telvarenView != null)
                {
                    telvarenView.OnContainerChanged();
                }
            }
        }

        /// <summary>
        /// Works in two passes. First every visible child holding mouse capture gets the event, and
        /// the results are ORed so one true result does not stop the rest. Only if none handled it
        /// are the children searched from last to first; the first one whose bounds contain the
        /// point and that accepts the event wins. A disabled aggregate child still takes part so it
        /// can run the same test on its own children. When nothing handles the press, OnClick runs
        /// on this view.
        /// </summary>
        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks,
            TelvarenModifierKeys modifiers)
        {
            ITelvarenView[] views = GetViews();
            bool handled = false;

            foreach (ITelvarenView view in views)
            {
                if (view.MouseCaptured && view.Visible && (view.Enabled || view is TelvarenAggregateView))
                {
                    handled |= view.OnMouseDown(location, buttons, clicks, modifiers);
                }
            }
            
            if (handled)
            {
                return true;
            }

            // Last to first matches drawing order: the last child is painted on top, so it is
            // asked first.
            for (int i = views.Length - 1; i >= 0; i--)
            {
                ITelvarenView view = views[i];
                if (view.Visible && (view.Enabled || view is TelvarenAggregateView) && view.ClientBounds.Contains(location) &&
                    view.OnMouseDown(location, buttons, clicks, modifiers))
                {
                    return true;
                }
            }
            
            OnClick();
            return false;
        }

        /// <summary>
        /// Uses the same two passes as OnMouseDown, except that captured children are visited from
        /// last to first and no OnClick runs when the release goes unhandled.
        /// </summary>
        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            ITelvarenView[] views = GetViews();
            bool handled = false;

            for (int viewIndex = views.Length - 1; viewIndex >= 0; viewIndex--)
            {
                ITelvarenView view = views[viewIndex];
                if (view.MouseCaptured && view.Visible && (view.Enabled || view is TelvarenAggregateView))
                {
                    handled |= view.OnMouseUp(location, buttons, modifiers);
                }
            }
            
            if (handled)
            {
                return handled;
            }

            for (int viewIndex = views.Length - 1; viewIndex >= 0; viewIndex--)
            {
                ITelvarenView view = views[viewIndex];
                if (view.Visible && (view.Enabled || view is TelvarenAggregateView) && view.ClientBounds.Contains(location) &&
                    view.OnMouseUp(location, buttons, modifiers))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same two passes as OnMouseDown, without OnClick.
        /// </summary>
        public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            ITelvarenView[] views = GetViews();
            bool handled = false;

            foreach (ITelvarenView view in views)
            {
                if (view.MouseCaptured && view.Visible && (view.Enabled || view is TelvarenAggregateView))
                {
                    handled |= view.OnMouseMove(location, buttons, modifiers);
                }
            }
            
            if (handled)
            {
                return true;
            }

            for (int i = views.Length - 1; i >= 0; i--)
            {
                ITelvarenView view = views[i];
                if (view.Visible && (view.Enabled || view is TelvarenAggregateView) && view.ClientBounds.Contains(location) &&
                    view.OnMouseMove(location, buttons, modifiers))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the deepest visible view under the point. Children are tried from top to bottom
        /// and may return one of their own descendants. If none hits, this view itself is returned,
        /// and null when the point lies outside these bounds. Enabled is not checked here.
        /// </summary>
        public override ITelvarenView HitTest(TelvarenVector2F location)
        {
            if (ClientBounds.Contains(location))
            {
                ITelvarenView[] views = GetViews();
                for (int i = views.Length - 1; i >= 0; i--)
                {
                    ITelvarenView view = views[i];
                    if (view.Visible)
                    {
                        ITelvarenView viewHit = view.HitTest(location);
                        if (viewHit != null)
                        {
                            return viewHit;
                        }
                    }
                }
                return this;
            }
            return null;
        }

        /// <summary>
        /// A keystroke has no location, so there is no bounds test. The topmost visible child that
        /// is enabled, or is an aggregate, and accepts the key ends the search.
        /// </summary>
        public override bool OnKeystroke(TelvarenKeystroke keystroke)
        {
            ITelvarenView[] views = GetViews();
            for (int i = views.Length - 1; i >= 0; i--)
            {
                ITelvarenView view = views[i];
                if (view.Visible && (view.Enabled || view is TelvarenAggregateView) && view.OnKeystroke(keystroke))
                {
                    return true;
                }
            }
            
            return false;
        }

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            FillBackground(surface, ClientBounds);
            DrawViews(surface);
        }
        
        /// <summary>
        /// Each child is drawn with the clip narrowed to the overlap of the incoming clip and the
        /// child's bounds. For example, a clip of (0, 0, 100, 100) and a child at (80, 80, 50, 50)
        /// give (80, 80, 20, 20). Children with no overlap are skipped. The finally block restores
        /// the caller's clip even if a child's Draw throws.
        /// </summary>
        protected void DrawViews(ITelvarenSurface surface)
        {
            TelvarenRectangleF oldClipBounds = surface.ClipBounds;
            try
            {
                foreach (ITelvarenView view in GetViews())
                {
                    if (view.Visible)
                    {
                        TelvarenRectangleF viewClipBounds =
                            TelvarenRectangleF.Intersect(oldClipBounds, view.ClientBounds);
                        if (!viewClipBounds.IsZeroSize)
                        {
                            surface.ClipBounds = viewClipBounds;
                            view.Draw(surface);
                        }
                    }
                }
            }
            finally
            {
                surface.ClipBounds = oldClipBounds;
            }
        }

        /// <summary>
        /// The IsDisposed check makes a second call do nothing. On an explicit dispose, ClearViews
        /// removes every child, and OnRemoved disposes each one before the base class disposes this
        /// view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                IsDisposing = true;
                if (disposing)
                {
                    ClearViews();
                    UpdateControl = null;
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Children are resized after the base class has handled the new bounds, all inside one
        /// update block.
        /// </summary>
        protected override void OnClientBoundsChanged()
        {
            BeginUpdate();
            try
            {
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
        /// In fill mode each child takes the full client bounds shrunk by the child's own margin;
        /// otherwise the child places itself. That cast assumes every child derives from
        /// TelvarenView.
        /// </summary>
        protected virtual void UpdateSubViewBounds(ITelvarenView view)
        {
            if (_childViewsFill)
            {
                view.ClientBounds = TelvarenRectangleF.Inflate(ClientBounds, -view.Margin);
                return;
            }
            
            ((TelvarenView)view).PositionView(ClientBounds);
        }

        protected int ViewCount
        {
            get { return Components.Count; }
        }

        /// <summary>
        /// These helpers all go through Components, so the ViewComponentList hooks size, subscribe
        /// to and dispose children as usual.
        /// </summary>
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
            Components[index] = view;
        }

        protected void RemoveView(ITelvarenView view)
        {
            Components.Remove(view);
        }

        /// <summary>
        /// At the last index the view is drawn last and asked first by HitTest and the input
        /// handlers; Move then triggers a redraw.
        /// </summary>
        public void MoveViewToEnd(int index)
        {
            ((ViewComponentList)Components).Move(index, Components.Count - 1);
        }

        public int IndexOf(ITelvarenView view)
        {
            return Components.IndexOf(view);
        }

        protected void ClearViews()
        {
            Components.Clear();
        }

        /// <summary>
        /// Returns a fresh array, so a loop over it is not disturbed when a child is added or
        /// removed during the loop, for example a child disposed while handling an event.
        /// </summary>
        public ITelvarenView[] GetViews()
        {
            ITelvarenView[] arrayViews = new ITelvarenView[Components.Count];
            for (int i = 0; i < arrayViews.Length; i++)
            {
                arrayViews[i] = (ITelvarenView)Components[i];
            }
            return arrayViews;
        }

        /// <summary>
        /// A child disposed from outside is removed here, which runs OnRemoved for it.
        /// </summary>
        protected virtual void View_Disposed(object sender, EventArgs e)
        {
            Components.Remove((ITelvarenView)sender);
        }

        /// <summary>
        /// Searches in list order with == and returns the first child whose Content matches, or
        /// null.
        /// </summary>
        public ITelvarenView FindView(object content)
        {
            foreach (ITelvarenView view in Components)
            {
                if (view.Content == content)
                {
                    return view;
                }
            }
            return null;
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// True by default, so new children fill the client bounds unless this is turned off.
        /// </summary>
        private bool _childViewsFill = true;

        /// <summary>
        /// Turning fill on resizes all current children at once. Turning it off keeps their current
        /// bounds until the next bounds change or insert places them through PositionView.
        /// </summary>
        public bool ChildViewsFill
        {
            get { return _childViewsFill; }
            set
            {
                _childViewsFill = value;
                if (value)
                {
                    BeginUpdate();
                    try
                    {
                        ITelvarenView[] views = GetViews();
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
            }
        }

        /// <summary>
        /// Setting the alignment also pushes it down to every TelvarenView child, inside one update
        /// block.
        /// </summary>
        public override TelvarenHorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return base.HorizontalContentAlignment;
            }
            set
            {
                BeginUpdate();
                try
                {
                    base.HorizontalContentAlignment = value;
                    foreach (ITelvarenView child in Components)
                    {
                        if (child is TelvarenView)
                        {
                            ((TelvarenView)child).HorizontalContentAlignment = value;
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Mirrors HorizontalContentAlignment: it stores the value, then pushes it to every
        /// TelvarenView child in one update block.
        /// </summary>
        public override TelvarenVerticalAlignment VerticalContentAlignment
        {
            get
            {
                return base.VerticalContentAlignment;
            }
            set
            {
                BeginUpdate();
                try
                {
                    base.VerticalContentAlignment = value;
                    foreach (ITelvarenView child in Components)
                    {
                        if (child is TelvarenView)
                        {
                            ((TelvarenView) child).VerticalContentAlignment = value;
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        #endregion
    }

    #endregion
}
