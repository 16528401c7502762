using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI.Accessibility;
using Cognex.InSight.Controls.UI.Tools;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Provides an alternative implementation of the RadTreeView control for use in InSight Explorer
    /// and CFL
    /// <para>
    /// Node elements are created lazily and only the nodes that are visible will
    /// have their UI representations for the sake of performance.
    /// </para>
    /// </summary>
    public class TreeView : RadTreeView, ICognexControl
    {
        /// <summary>
        /// Represents an empty overall client height with a single node
        /// for the purposes of adding margins of error.
        /// </summary>
        public const int LargeIconNodeHeight = 36;

        /// <summary>
        /// Represents an empty overall client height with a single node
        /// for the purposes of adding margins of error.
        /// </summary>
        public const int SmallIconNodeHeight = 20;

        private static readonly string themeClassName;

        /// <summary>
        /// Enumerates, depth-first, all nodes in <paramref name="nodes"/> and their descendants
        /// that satisfy <paramref name="match"/>.
        /// </summary>
        public static IEnumerable<RadTreeNode> FindAll(IEnumerable<RadTreeNode> nodes, Predicate<RadTreeNode> match)
        {
            foreach (RadTreeNode node in nodes)
            {
                if (match(node))
                    yield return node;

                foreach (RadTreeNode child in FindAll(node.Nodes, match))
                    yield return child;
            }
        }

        private static bool StartsWith(RadTreeNode node, string text)
        {
            return (node.Text ?? "").StartsWith(text,
                StringComparison.CurrentCultureIgnoreCase);
        }

        private DateTime mLastStamp = DateTime.Now;
        private readonly List<char> mBuffer = new List<char>();

        private readonly List<RadTreeNode> mNodePool = new List<RadTreeNode>();
        private int mPoolIndex = -1;

        private Point? mLastMouseDownLocation;

        private bool mMatchEntireBuffer = false;

        private int mUpdateCounter;

        #region ThemeClassName

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            // Always reports the RadTreeView theme class, so this control is styled with
            // RadTreeView themes. The setter ignores assignments.
            get { return themeClassName; }
            set { }
        }

        #endregion

        /// <summary>
        /// Gets or sets whether selected node changed notifications are suppressed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SuspendSelectionChangedEvents { get; set; }

        static TreeView()
        {
            themeClassName = typeof(RadTreeView).FullName;
        }

        public TreeView()
            : base()
        {
            TreeViewElement.EditMode = TreeNodeEditMode.Value;
            AllowDefaultContextMenu = false;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clear out events that prevent GC.Collect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                // Dropping the NodesDragged subscribers releases the objects they reference.
                if (disposing)
                    mNodesDragged = null;

            }

            base.Dispose(disposing);
        }
        ~TreeView()
        {
            Dispose(false);
        }
        /// <summary>
        /// The empty delegate means mNodesDragged is never null until Dispose, so it can be raised
        /// without a null check.
        /// </summary>
        private event EventHandler mNodesDragged = delegate { };
        /// <summary>
        /// Adds the <paramref name="value"/> event handler to the <see cref="NodesDragged"/> event.
        /// </summary>
        public event EventHandler NodesDragged
        {
            add { mNodesDragged += value; }
            remove { mNodesDragged -= value; }
        }

        /// <summary>
        /// Suspends updates of the tree; calls may be nested.
        /// The first call also resets the keystroke matching.
        /// </summary>
        public void BeginUpdate()
        {
            // Only the outermost call resets type-ahead and suspends the base control. Nested
            // calls just count, e.g. Begin, Begin, End keeps updates suspended.
            if (mUpdateCounter == 0)
            {
                ResetKeystrokeMatches();
                base.BeginUpdate();
            }

            mUpdateCounter++;
        }

        /// <summary>
        /// Resumes updates of the tree once every <see cref="BeginUpdate"/> call has been matched.
        /// </summary>
        public void EndUpdate()
        {
            // An unmatched extra call drives the counter below zero. It is clamped back to 0 so
            // the next Begin is treated as the outermost call again.
            mUpdateCounter--;
            if (mUpdateCounter <= 0)
            {
                base.EndUpdate();
                mUpdateCounter = 0;
            }
        }

        #region VScrollThumbCaptured

        /// <summary>
        /// Gets whether control's VerticalScrollBar content has been captured.
        /// </summary>
        public bool VScrollThumbCaptured
        {
            get
            {
                return this.TreeViewElement.Scroller.Scrollbar.ThumbElement.Capture;
            }
        }

        #endregion

        #region AsyncScrolling
        private int mAsyncScrollingCounter;
        private bool? mPreviousAsyncScrollingValue;

        /// <summary>
        /// Call this method before performing scrolling
        /// that will occur synchronously.
        /// </summary>
        public void BeginSynchronousScrolling()
        {
            // Don't reset the async scrolling more than once
            if (mAsyncScrollingCounter == 0 &&
                !mPreviousAsyncScrollingValue.HasValue)
            {
                mPreviousAsyncScrollingValue =
                    TreeViewElement.Scroller.AsynchronousScrolling;
                TreeViewElement.Scroller.AsynchronousScrolling = false;
            }

            mAsyncScrollingCounter++;
        }

        /// <summary>
        /// Call this method after performing scrolling that
        /// was occurring synchronously.
        /// </summary>
        public void EndSynchronousScrolling()
        {
            mAsyncScrollingCounter--;

            // The saved value is restored only when the outermost call ends. Clearing it
            // afterwards lets a later Begin capture a fresh value.
            if (mAsyncScrollingCounter <= 0)
            {
                // Don't restore the async value if we don't
                // have an original cache
                if (mPreviousAsyncScrollingValue.HasValue)
                {
                    TreeViewElement.Scroller.AsynchronousScrolling =
                        mPreviousAsyncScrollingValue.Value;
                    mPreviousAsyncScrollingValue = null;
                }

                mAsyncScrollingCounter = 0;
            }
        }

        /// <summary>
        /// A private class that uses IDisposable and "using" keyword to make it easier to
        /// sync scrolling.
        /// </summary>
        private class TreeViewScrollDeferer : IDisposable
        {
            private WeakReference<TreeView> mTreeRef;
            public TreeViewScrollDeferer(TreeView tree)
            {
                // A weak reference means a pending deferer does not keep the tree alive. If the
                // tree has already been collected, Dispose does nothing.
                mTreeRef = new WeakReference<TreeView>(tree);
                tree.BeginSynchronousScrolling();
                tree.BeginUpdate();
            }

            void IDisposable.Dispose()
            {
                TreeView tree;
                if (mTreeRef.TryGetTarget(out tree))
                {
                    // Ending happens in reverse order of the constructor's Begin calls, so updates
                    // resume before scrolling goes back to its prior mode.
                    tree.EndUpdate();
                    tree.EndSynchronousScrolling();
                }
            }
        }

        #endregion

        /// <summary>
        /// Resets the stack that keeps track of sequential key presses.
        /// </summary>
        private void ResetKeystrokeMatches()
        {
            mBuffer.Clear();
            mMatchEntireBuffer = false;
            mNodePool.Clear();
            mPoolIndex = -1;
        }

        #region - TreeViewElementEx -

        /// <summary>
        /// A custom implementation of a <see cref="RadTreeViewElement"/>.
        /// <para>
        /// Since this class really only serves to make instances of <see cref="TreeNodeElementEx"/>,
        /// it is not visible to client code outside the owning assembly.
        /// </para>
        /// </summary>
        private class TreeViewElementEx : RadTreeViewElement
        {
            private readonly TreeView tree;

            public TreeViewElementEx(TreeView tree)
                : base()
            {
                this.tree = tree;
                CreateNodeElement += TreeViewElementEx_CreateNodeElement;
            }

            protected override Type ThemeEffectiveType
            {
                get { return typeof(RadTreeViewElement); }
            }

			protected override void OnSelectedNodeChanged(RadTreeViewEventArgs args)
			{
				// While suppression is on, the base handler is skipped entirely, so
				// SelectedNodeChanged subscribers are not notified.
				if (tree.SuspendSelectionChangedEvents)
					return;

				try
				{
					base.OnSelectedNodeChanged(args);
				}
				catch (Exception)
				{
					// no-op
				}
			}

			private void TreeViewElementEx_CreateNodeElement(object sender,
				CreateTreeNodeElementEventArgs e)
            {
                e.NodeElement = new TreeNodeElementEx();
            }
        }
        #endregion

        #region - TreeNodeElementEx -
        /// <summary>
        /// A custom implementation of a <see cref="TreeNodeElement"/>
        /// <para>
        /// Its content elements do not handle mouse input, and failures while adding an editor
        /// cancel the edit. It is not visible to client code outside of the owning assembly.
        /// </para>
        /// </summary>
        private class TreeNodeElementEx : TreeNodeElement
        {
            protected override Type ThemeEffectiveType
            {
                get { return typeof(TreeNodeElement); }
            }
            protected override TreeNodeContentElement CreateContentElement()
            {
                TreeNodeContentElement element = new TreeNodeContentElement();
                element.ShouldHandleMouseInput = false;

                // hack to work lazily
                element.Children.checkForAlreadyAddedItems = false;

                return element;
            }

            // Modifying the RadTreeView itself while modifying the Position of the label/edit
            // box during AddEditor seems to cause an InvalidOperationException about the edit manager.
            // If we reset the edit mode during the OnSelectedNodeChanged indicates we are no longer
            // editing a node, we leave the edit box open (instead of clearing it away as should happen).
            // In the tree, we have a SelectedNodeChanging that determines whether we can finish editing,
            // but we don't have a method for determining *from the control* when this has happened.
            // Lastly, we do not want to disable handling IGNORE_READONLY_STATE (so that we can 
            // virtually allow local editing and pretend like the node's use editing is really enabled)
            // but at the same time, such editReadOnlyElements will not have a TreeViewElement.
            // This verifies that we have a TreeViewElement, and we let the current input finish
            // getting processed.
            private async void DeferCancelEdit()
            {
                // Yielding lets the current input finish processing before the edit is cancelled.
                await System.Threading.Tasks.Task.Yield();

                try
                {
                    var element = this.TreeViewElement;

                    if (element != null)
                        element.CancelEdit();
                }
                catch
                {
                    // no-op
                }
            }


            public override void AddEditor(Telerik.WinControls.UI.IInputEditor editor)
            {
                try
                {
                    base.AddEditor(editor);
                }
                catch (Exception)
                {
                    // A failure while adding the editor is swallowed, and the edit is cancelled on
                    // a later turn of the message loop instead.
                    this.DeferCancelEdit();
                }
            }
        #endregion - TreeNodeElementEx -
        }

        #region KeyStroke Jog-Matching

        /// <summary>
        /// Treats letters and digits as input characters.
        /// </summary>
        protected override bool IsInputChar(char charCode)
        {
            // Letters and digits must count as input characters so that they reach OnKeyPress for
            // type-ahead.
            if (Char.IsLetterOrDigit(charCode))
                return true;

            return base.IsInputChar(charCode);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // With no nodes there is nothing to match, so the buffer and timestamp are left
            // untouched.
            if (Nodes.Count == 0)
                return;

            // Ignore nextline characters too
            if (Char.IsControl(e.KeyChar))
            {
                mLastStamp = DateTime.Now;
                return;
            }

            var now = DateTime.Now;
            var span = now - mLastStamp;
            // Keystrokes more than 500 ms apart normally start a fresh search. Pressing the same
            // character again after the pause keeps the buffer, so the search keeps cycling
            // through nodes that start with that character.
            if (span.TotalMilliseconds > 500)
            {
                // If you wait too long, even when matching entire buffer, reset
                if (mMatchEntireBuffer || mBuffer.Count <= 0 || mBuffer[mBuffer.Count - 1] != e.KeyChar)
                {
                    ResetKeystrokeMatches();
                }
            }

            // If the matching has to be entire string from one keypress to the next, don't match properly
            if (!mMatchEntireBuffer && mBuffer.Count > 0 && mBuffer[mBuffer.Count - 1] != e.KeyChar)
            {
                mMatchEntireBuffer = true;
            }

            mBuffer.Add(e.KeyChar);

            RadTreeNode nextNode = null;
            if (!mMatchEntireBuffer)
            {
                // Seek the next node in sequence
                var character = e.KeyChar.ToString();

                // The pool is filled only on the first keystroke of a sequence. Later keystrokes
                // reuse or narrow it rather than searching the whole tree again.
                if (mNodePool.Count == 0)
                {
                    mNodePool.AddRange(FindAll(Nodes, n => StartsWith(n, character)));
                    mPoolIndex = 0;
                }
                else
                {
                    // Wraps around, so with 3 candidates the index runs 0,1,2,0. The pool is never
                    // empty here because this branch only runs when Count is not zero.
                    mPoolIndex = (mPoolIndex + 1) % mNodePool.Count;
                }

                if (mNodePool.Count > 0)
                    nextNode = mNodePool[mPoolIndex];
            }
            else if (mNodePool.Count > 0)
            {
                string entireStr = new String(mBuffer.ToArray());
                // If we have nothing to match against, we will beep, but otherwise try to match on entire string
                mNodePool.RemoveAll(n => !TreeView.StartsWith(n, entireStr));
                nextNode = mNodePool.FirstOrDefault();
            }

            if (nextNode != null)
            {
                // The old selection is cleared first so that only the matched node ends up
                // selected.
                ClearSelection();
                if (nextNode != null)
                {
                    try
                    {
                        // Sometimes Nodes.Add via BindingContext can trigger invalid operation exception
                        nextNode.EnsureVisible();
                        nextNode.Selected = true;
                    }
                    catch (Exception)
                    {
                        // No-op
                    }
                }
            }
            // Only beep if we have something besides whitespace anywhere in our string.
            // We translate some Control buttons to whitespace (\t and \b), and some of our
            // tab selections use whitespace
            else if (!mBuffer.All(char.IsWhiteSpace))
            {
                SystemSounds.Beep.Play();
            }

            // The stamp is taken after matching, so the 500 ms window is measured from the end of
            // the previous keystroke's processing.
            mLastStamp = DateTime.Now;
        }

        #endregion

        /// <summary>
        /// Resolves the query to get an internal RadTreeViewElement.
        /// <para>
        /// In order to use a custom RadTreeNodeElement, we must also use a custom implementation
        /// of the RadTreeViewElement, so that we have a way to create the nodes that are indeed
        /// the right type and so that we don't have to re-write the code for the rest of the implementation.
        /// </para>
        /// </summary>
        protected override RadTreeViewElement CreateTreeViewElement()
        {
            return new TreeViewElementEx(this);
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new TreeViewAccessibleObject(this);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            this.SelectFirstNodeIfNeeded();
        }

        private async void SelectFirstNodeIfNeeded()
        {
            // Runs after focus entry has completed, and only picks the first root node when
            // nothing is selected.
            await System.Threading.Tasks.Task.Yield();

            if (this.Nodes != null && this.SelectedNode == null)
            {
                RadTreeNode firstNode = this.Nodes.FirstOrDefault();

                if (firstNode != null)
                    this.SelectedNode = firstNode;
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // Double-clicks that land outside a node element are dropped, so empty space never
            // raises DoubleClick.
            TreeNodeElement elem = this.ElementTree.GetElementAtPoint(this.PointToClient(Cursor.Position))
                as TreeNodeElement;

            if (elem != null)
            {
                base.OnDoubleClick(e);
            }
        }

        public void ResetSelectedNodes()
        {
            ResetSelectedToFalse(Nodes);
        }

        public static void ResetSelectedToFalse(RadTreeNodeCollection nodes)
        {
            foreach (var node in nodes)
            {
                node.Selected = false;
                ResetSelectedToFalse(node.Nodes);
            }
        }

        #region Drag (for drag-drop)
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
            }
            catch (Exception)
            {
                // If the base handler throws and the traverser also cannot be reset, the rest of
                // the mouse-down handling is abandoned.
                if (!TryResetTraverser())
                    return;
            }

            // Additionally ensure that sometimes we don't get null-referenced.
            //  on the second mouse down.  Everything about this is a race-condition
            // and none of it is at all fool-proof.  sigh!

            RadTreeNode node = null;
            try
            {
                node = GetNodeAt(e.X, e.Y);
            }
            catch
            {
                // no-op
            }

            if (node != null)
            {
                // A drag can start only from a press that landed on a node. A press elsewhere
                // clears the start point.
                mLastMouseDownLocation = new Point(e.X, e.Y);
            }
            else
            {
                mLastMouseDownLocation = null;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mLastMouseDownLocation = null;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (e.Button == MouseButtons.Left &&
                mLastMouseDownLocation != null &&
                this.SelectedNodes.Count > 0)
            {
                var mouseDownLocation = mLastMouseDownLocation.Value;
                // NodesDragged fires only with the left button held, a start point on a node, and
                // at least one selected node, once the pointer has moved far enough.
                if (DragDropHelper.ShouldInitiateDragDrop(mouseDownLocation, e.Location, false))
                {
                    // Stop keeping "drag-drop" captured, so that we can pause while we
                    // accept new input
                    Capture = false;
                    mNodesDragged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Thumb Traverser Helpers
        /// <summary>
        /// Tries to reset traverser.
        /// </summary>
        /// <returns></returns>
        private bool TryResetTraverser()
        {
            bool result = true;
            try
            {
                ResetTraverser();
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Resets the traverser.
        /// </summary>
        private void ResetTraverser()
        {
            TreeViewElement.Scroller.Traverser.Reset();
            TreeViewElement.Update(RadTreeViewElement.UpdateActions.Resume);
        }

        /// <summary>
        /// Is the left mouse down.
        /// </summary>
        /// <returns></returns>
        private bool IsLeftMouseDown()
        {
            return (Control.MouseButtons & MouseButtons.Left) != 0;
        }

        /// <summary>
        /// Does the control contain mouse.
        /// </summary>
        /// <returns></returns>
        private bool ContainsMouse()
        {
            var mouse = PointToClient(Control.MousePosition);
            return Bounds.Contains(mouse);
        }
        #endregion

        #region DeferScrolling
        /// <summary>
        /// deferScrolling.
        /// </summary>
        /// <returns></returns>
        public IDisposable DeferScrolling()
        {
            return new TreeViewScrollDeferer(this);
        }
        #endregion
    }
}
