namespace Cognex.InSight.EZBuilderView.LinksTreeView {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.Extensions;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.TreeViewHelpers;
    using Telerik.WinControls.UI;
    using TreeView = Cognex.InSight.Controls.UI.TreeView;

    /// <summary>
    /// Starts a drag from an output property and reports the dropped pair through CreateLink. While
    /// dragging, DisplayDragLink carries a preview line.
    /// </summary>
    internal class LinksViewDragdropHelper : IDisposable {
        private Property mSource;
        private Property mDestination;
        private bool mShouldCancelDragging;
        private bool bAdded;
        private PropertyLink mFakeAddedLink;
        /// <summary>
        /// This private token is passed as the drag data, so a drag from anywhere else can be told
        /// apart by reference.
        /// </summary>
        private readonly object mSelfDrag = new object();
        private readonly TreeView mTreeView;
        private readonly ICollection<PropertyLink> mLinksPairs;
        private readonly Timer mHoverTimer;
        private DateTime mLastScrollChange;

        //! Takes a treeview and a collection of links
        //! After creation it automatically hooks up to Drag and Drop System Events
        public LinksViewDragdropHelper(TreeView treeView, ICollection<PropertyLink> linkPairs) {
            if (treeView == null) {
                throw new ArgumentNullException("treeView");
            }
            if (linkPairs == null) {
                throw new ArgumentNullException("linkPairs");
            }

            // Step 1: Store data
            mTreeView = treeView;
            mLinksPairs = linkPairs;

            // Step 2: Hook up events
            mTreeView.DragOver	+= HandleDragOver;
            mTreeView.DragDrop	+= HandleDragDrop;
            mTreeView.DragEnter	+= HandleDragEnter;
            mTreeView.DragLeave	+= HandleDragLeave;
            mTreeView.NodeMouseDown		+= HandleNodeMouseDown;
            mTreeView.QueryContinueDrag += HandleQueryContinueDrag;

            // The interval is 800 ms, the time the cursor must stay over one tool before its node
            // expands.
            mHoverTimer = new Timer
            {
                Interval = TimeSpan.FromSeconds(0.8).Milliseconds,
                Enabled = false
            };
            mHoverTimer.Tick += HandleHoverTimerTick;
        }

        public void Dispose() {
            mHoverTimer.Dispose();
        }

        internal event Action<PropertyLink> CreateLink;
        internal event Action<PropertyLink> DisplayDragLink;

        /// <summary>
        /// A drag counts as active from a mouse down on an output until the drag ends.
        /// </summary>
        public bool IsDragging {
            get {
                return mSource != null;
            }
        }

        //! Translates (x, y) into a Property
        private Property GetPropertyAt(int x, int y, bool translate = false)
        {
            Point point = new Point(x, y);
            // Drag events report screen coordinates, while node mouse events are already in client
            // coordinates.
            if (translate)
                point = mTreeView.PointToClient(new Point(x, y));
            RadTreeNode node = mTreeView.TreeViewElement.GetNodeAt(point);
            if (node == null)
                return null;
            return node.GetFromNode<Property>();
        }

        //! Add a fake link model
        private void AddLinkLine()
        {
            // Re-raising for the same pair is skipped, so the preview changes only when the target
            // changes.
            if (bAdded && mFakeAddedLink.Output == mSource && mFakeAddedLink.Input == mDestination) {
                return;
            }
            RemoveLinkLine();
            mFakeAddedLink = new PropertyLink(mSource, mDestination);
            DisplayDragLink(mFakeAddedLink);
            bAdded = true;
        }

        //! remove a fake link model
        private void RemoveLinkLine()
        {
            if (bAdded) {
                // Empty tells the listener to clear the preview line.
                DisplayDragLink(PropertyLink.Empty);
                bAdded = false;
            }
        }

        #region Drag Drop Stuff

        //! Shows a link line while dragging over a compatible input
        private void HandleDragOver(object sender, System.Windows.Forms.DragEventArgs e) {
            e.Effect = DragDropEffects.None;
            if (mSource == null) {
                return;
            }

            // Only display drag if its a valid target
            var destination = GetPropertyAt(e.X, e.Y, true);
            // && binds tighter than ||, so an identical existing link rejects the target only when
            // it differs from the current destination.
            if (!mSource.IsCompatible(destination) || mLinksPairs.Any((kp) => kp.Output == mSource && kp.Input == destination) && mDestination != destination) {
                mDestination = null;
                RemoveLinkLine();
                return;
            }

            e.Effect = DragDropEffects.Link;

            mDestination = destination;
            AddLinkLine();
        }

        //! Dragging ended between two properties
        private void HandleDragDrop(object sender, DragEventArgs e) {
            RemoveLinkLine();

            CreateLink(new PropertyLink(mSource, mDestination));

            mSource = null;
            mDestination = null;
        }

        //! Begin Drag, Start square down inside of node
        private void HandleNodeMouseDown(object sender, RadTreeViewMouseEventArgs e)
        {
            // A click on an unfocused tree only gives it focus, and no drag starts.
            if (!mTreeView.Focused) {
                return;
            }
            Property source = GetPropertyAt(e.OriginalEventArgs.X, e.OriginalEventArgs.Y);
            if (e.OriginalEventArgs.Button != MouseButtons.Left) {
                return;
            }
            if (source != null) {
                if (!source.IsOutput) {
                    return;
                }
                mSource = source;
                // DoDragDrop blocks until the drag ends, so the cancel flag is reset only
                // afterwards.
                mTreeView.DoDragDrop((mSelfDrag), DragDropEffects.Link);
                mShouldCancelDragging = false;
                RemoveLinkLine();
                mSource = null;
                mDestination = null;
            }
        }

        private void HandleQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // This flag is set when a drag enters from outside this tree view.
            if (mShouldCancelDragging) {
                e.Action = DragAction.Cancel;
                RemoveLinkLine();
            }
            DoScrollIfPossible();
            UpdateHoverStatus();
        }

        private void UpdateHoverStatus()
        {
            var node = mTreeView.TreeViewElement.GetNodeAt(mTreeView.PointToClient(Cursor.Position));
            if (node != null) {
                UpdateHoverStatus(node.GetFromNode<Tool>());
            } else {
                UpdateHoverStatus(null);
            }
        }

        // Check if users will want to scroll
        private void DoScrollIfPossible() {
            // Scrolling happens only when the cursor is above or below the parent's visible area,
            // and at most once per 100 ms.
            Point point = mTreeView.Parent.PointToClient(Cursor.Position);
            // This expects the tree view's parent to sit directly inside a ScrollPanel. Any other
            // layout fails the cast.
            var scroll = (ScrollPanel)mTreeView.Parent.Parent;
            TimeSpan  spanSinceLastCheck = DateTime.Now - mLastScrollChange;
            // These restrictions are in place to force a delay in scrolling
            var shouldScroll =  (spanSinceLastCheck > TimeSpan.FromMilliseconds(100d)) &&
                                (point.Y < 0  || point.Y > mTreeView.Parent.Height) ;

            // Doing a check here instead of nesting will allow future restrictions to be inserted
            // without needed a sweeping re-write of the if clauses

            if (!shouldScroll) {
                return;
            }

            if (point.Y < 0) {
                // Yes we want to scroll up
                scroll.VerticalScrollbar.PerformSmallDecrement(CalculateMagnitude(-point.Y));
            } else {
                scroll.VerticalScrollbar.PerformSmallIncrement(CalculateMagnitude((point.Y - mTreeView.Parent.Height)));
            }
            mLastScrollChange = DateTime.Now;
        }

        // The further away the mouse is the faster the treeview will scroll
        private int CalculateMagnitude(int value) {
            // This formulation is based off of what seems to produce a nice
            // slope for the fancy speed desired
            value = (value / 25) + 1;
            value = value * value;
            return value;
        }

        //! Dragging left the tree view
        private void HandleDragLeave(object sender, EventArgs e) {
            mDestination = null;
            RemoveLinkLine();
        }

        // Dragging into TreeView but not staring from treeview inputs
        private void HandleDragEnter(object sender, DragEventArgs e) {
            // In the case of this is dragged from outside this tree view
            if (e.Data.GetData(typeof(Object)) != mSelfDrag) {
                mSource = null;
                mShouldCancelDragging = true;
                return;
            }

            e.Effect = DragDropEffects.None;
            mShouldCancelDragging = false;

            Property property = GetPropertyAt(e.X, e.Y, true);
            if (property == null) {
                return;
            }
            e.Effect = DragDropEffects.Link;
        }
        #endregion


        private void UpdateHoverStatus(Tool tool)
        {
            if (tool == null || !IsDragging) {
                mHoverTimer.Stop();
                mHoverTimer.Tag = null;
                return;
            }

            // The timer restarts only when the hovered tool changes, so moving within one tool's
            // node does not reset the delay.
            if (mHoverTimer.Tag != tool) {
                mHoverTimer.Stop();
                mHoverTimer.Start();
                mHoverTimer.Tag = tool;
            }
        }

        private void HandleHoverTimerTick(object sender, EventArgs eventArgs)
        {
            if (mHoverTimer.Enabled) {
                // Disabling the timer first makes each hover expand the node once.
                mHoverTimer.Enabled = false;
                RadTreeNode fromTree = mTreeView.FindNodeAssociatedWithData(mHoverTimer.Tag);
                if (fromTree != null) {
                    fromTree.Expand();
                }
            }
        }


    }
}
