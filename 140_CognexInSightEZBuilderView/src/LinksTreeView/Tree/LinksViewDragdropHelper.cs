// DragEventHandler checks if Control is visible.
// So, put all the handlers into mTreeView instead of itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.TreeViewHelpers;
using Telerik.WinControls.UI;
using TreeView = Cognex.InSight.Controls.UI.TreeView;

namespace Cognex.InSight.EZBuilderView.LinksTreeView.Tree
{
    internal class LinksViewDragdropHelper : IDisposable
    {
        /// <summary>
        /// The output property being dragged. It is non-null only while a drag started here is in
        /// progress, which is what IsDragging reports.
        /// </summary>
        private Property mSource;
        /// <summary>
        /// The input property under the cursor that would receive the link on drop, or null.
        /// </summary>
        private Property mDestination;
        /// <summary>
        /// Set when a drag carrying foreign data enters the tree; HandleQueryContinueDrag then
        /// cancels the drag.
        /// </summary>
        private bool mShouldCancelDragging;
        /// <summary>
        /// True while a preview link has been raised through DisplayDragLink and not yet cleared;
        /// mFakeAddedLink holds that preview.
        /// </summary>
        private bool bAdded;
        private PropertyLink mFakeAddedLink;

        private readonly TreeView mTreeView;
        private readonly ICollection<PropertyLink> mLinksPairs;
        private readonly Timer mHoverTimer;
        /// <summary>
        /// Time of the last automatic scroll, used to space scroll steps at least 100 ms apart.
        /// </summary>
        private DateTime mLastScrollChange;
        /// <summary>
        /// Sentinel payload passed to DoDragDrop, so that HandleDragEnter can tell drags started
        /// here from any other drag by reference.
        /// </summary>
        private readonly object mSelfDrag = new object();

        public LinksViewDragdropHelper(TreeView treeView, ICollection<PropertyLink> linkPairs)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }
            if (linkPairs == null)
            {
                throw new ArgumentNullException("linkPairs");
            }

            mTreeView = treeView;
            mLinksPairs = linkPairs;

            mTreeView.DragOver += HandleDragOver;
            mTreeView.DragDrop += HandleDragDrop;
            mTreeView.DragEnter += HandleDragEnter;
            mTreeView.DragLeave += HandleDragLeave;
            mTreeView.NodeMouseDown += HandleNodeMouseDown;
            mTreeView.QueryContinueDrag += HandleQueryContinueDrag;

            // Fires 800 ms after the cursor settles on a tool node during a drag; it stays
            // disabled until UpdateHoverStatus starts it.
            mHoverTimer = new Timer { Interval = TimeSpan.FromSeconds(.8).Milliseconds, Enabled = false };
            mHoverTimer.Tick += HandleHoverTimerTick;
        }

        public void Dispose()
        {
            mHoverTimer.Dispose();
        }

        internal event Action<PropertyLink> CreateLink;
        internal event Action<PropertyLink> DisplayDragLink;

        public bool IsDragging { get { return mSource != null; } }

        Property GetPropertyAt(int x, int y, bool translate = false)
        {
            Point point = new Point(x, y);
            if (translate)
            {
                // Drag event coordinates are in screen space and need converting, while mouse-down
                // coordinates are already client-relative.
                point = mTreeView.PointToClient(new Point(x, y));
            }

            var node = mTreeView.TreeViewElement.GetNodeAt(point);

            if (node == null)
            {
                return null;
            }

            return node.GetFromNode<Property>();
        }

        void AddLinkLine()
        {
            // Skips re-raising the event when the same source and destination are already
            // previewed, because DragOver fires repeatedly while the cursor stays on one node.
            if (bAdded && mFakeAddedLink.Output == mSource && mFakeAddedLink.Input == mDestination)
            {
                return;
            }

            RemoveLinkLine();

            mFakeAddedLink = new PropertyLink(mSource, mDestination);
            DisplayDragLink(mFakeAddedLink);
            bAdded = true;
        }

        void RemoveLinkLine()
        {
            if (!bAdded)
            {
                return;
            }

            // PropertyLink.Empty, with both ends null, tells the listener to clear the preview.
            DisplayDragLink(PropertyLink.Empty);
            bAdded = false;
        }

        void HandleDragDrop(object sender, DragEventArgs e)
        {
            RemoveLinkLine();
            // Uses the last destination accepted by HandleDragOver.
            CreateLink(new PropertyLink(mSource, mDestination));

            mSource = null;
            mDestination = null;
        }

        void HandleNodeMouseDown(object sender, RadTreeViewMouseEventArgs e)
        {
            // Drags start only from a focused tree.
            if (!mTreeView.Focused)
            {
                return;
            }

            Property prop = GetPropertyAt(e.OriginalEventArgs.X, e.OriginalEventArgs.Y);

            if (e.OriginalEventArgs.Button != MouseButtons.Left)
            {
                return;
            }

            if (prop == null)
            {
                return;
            }

            if (!prop.IsOutput)
            {
                return;
            }

            mSource = prop;
            // DoDragDrop blocks until the drag ends, so the cleanup below runs after the drop or
            // cancel and resets state for the next drag.
            mTreeView.DoDragDrop(mSelfDrag, DragDropEffects.Link);

            RemoveLinkLine();
            mSource = null;
            mDestination = null;

            mShouldCancelDragging = false;
        }

        void HandleQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Cancels a drag flagged by HandleDragEnter and clears any preview.
            if (mShouldCancelDragging)
            {
                e.Action = DragAction.Cancel;
                RemoveLinkLine();
            }

            // QueryContinueDrag keeps firing throughout a drag, so it also drives auto-scroll and
            // hover expansion.
            DoScrollIfPossible();
            UpdateHoverStatus();
        }

        void UpdateHoverStatus()
        {
            var p = mTreeView.TreeViewElement.GetNodeAt(mTreeView.PointToClient(Cursor.Position));

            if (p != null)
            {
                UpdateHoverStatus(p.GetFromNode<Tool>());
            }
            else
            {
                UpdateHoverStatus(null);
            }
        }

        void DoScrollIfPossible()
        {
            Point xy = mTreeView.Parent.PointToClient(Cursor.Position);

            // Requires the tree view's grandparent to be a ScrollPanel; the cast throws otherwise.
            ScrollPanel panel = (ScrollPanel)mTreeView.Parent.Parent;

            TimeSpan intervalFromLastScrollChange = DateTime.Now - mLastScrollChange;
            bool isIntervalSatisfactory = intervalFromLastScrollChange > TimeSpan.FromMilliseconds(100);

            // Scrolling happens only while the cursor is above or below the tree view's parent,
            // and at least 100 ms after the previous step.
            bool isCursorOutOfScrollPanel = (xy.Y < 0 || xy.Y > mTreeView.Parent.Height);
            if (!(isIntervalSatisfactory && isCursorOutOfScrollPanel))
            {
                return;
            }

            if (xy.Y < 0)
            {
                // The distance past the edge sets the step size: 10 px above gives 1, and 60 px
                // gives 9.
                panel.VerticalScrollbar.PerformSmallDecrement(CalculateMagnitude(-xy.Y));
            }
            else
            {
                panel.VerticalScrollbar.PerformSmallIncrement(CalculateMagnitude(xy.Y - mTreeView.Parent.Height));
            }

            mLastScrollChange = DateTime.Now;
        }

        int CalculateMagnitude(int value)
        {
            // Squares the 25-pixel band count plus one: 0–24 px gives 1, 25–49 gives 4 and 50–74
            // gives 9, so scrolling speeds up the further the cursor goes past the edge.
            value = (value / 25) + 1;
            value *= value;

            return value;
        }

        void HandleDragLeave(object sender, EventArgs e)
        {
            mDestination = null;
            RemoveLinkLine();
        }

        void HandleDragOver(object sender, DragEventArgs e)
        {
            // Dropping is refused unless the checks below accept the node under the cursor.
            e.Effect = DragDropEffects.None;

            if (mSource == null)
            {
                return;
            }

            Property prop = GetPropertyAt(e.X, e.Y, true);

            // && binds tighter than ||. The target is therefore rejected when it is incompatible,
            // or when it is already linked to the source and is not the current destination.
            if (!mSource.IsCompatible(prop) || mLinksPairs.Any(kp => kp.Output == mSource && kp.Input == prop) && mDestination != prop)
            {
                mDestination = null;
                RemoveLinkLine();
                return;
            }

            e.Effect = DragDropEffects.Link;
            mDestination = prop;
            AddLinkLine();
        }

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            // The data is compared by reference with the sentinel; anything else clears the source
            // and flags the drag for cancelling.
            if (e.Data.GetData(typeof(object)) != mSelfDrag)
            {
                mSource = null;
                mShouldCancelDragging = true;
                return;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                mShouldCancelDragging = false;
            }

            var p = GetPropertyAt(e.X, e.Y, true);

            if (p == null)
            {
                return;
            }

            e.Effect = DragDropEffects.Link;
        }

        void UpdateHoverStatus(Tool tool)
        {
            if (tool == null || !IsDragging)
            {
                mHoverTimer.Stop();
                mHoverTimer.Tag = null;
                return;
            }

            // Hovering the same tool again leaves the running timer alone, so the 800 ms count
            // restarts only when the hovered tool changes.
            if (mHoverTimer.Tag == tool)
            {
                return;
            }

            mHoverTimer.Stop();
            mHoverTimer.Start();
            mHoverTimer.Tag = tool;
        }

        void HandleHoverTimerTick(object sender, EventArgs eventArgs)
        {
            // Ignores a tick that arrives after the timer was stopped; disabling it here means
            // each hover expands its node once.
            if (!mHoverTimer.Enabled)
            {
                return;
            }

            mHoverTimer.Enabled = false;

            // The tool that UpdateHoverStatus stored in Tag is used to locate its tree node.
            var node = mTreeView.FindNodeAssociatedWithData(mHoverTimer.Tag);

            if (node == null)
            {
                return;
            }

            node.Expand();
        }
    }
}
