using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Edits a collection (the Subject, an ICogCollectionEvents that also has the list methods Add,
    /// Insert, RemoveAt, IndexOf, Move and Count): a CogGridView with a row for each item, kept in step
    /// with the collection's events, and a tool strip that adds (through ToolStripItemAddClicked or the
    /// AdditionMenu), removes and moves items. While the subject is in use, the tool strip's edits are
    /// queued and run when it is free again.
    /// </summary>
    [ToolboxItem(false)]
    public class CogEditGrid : CogEditControlBaseV2
    {
        /// <summary>Makes the object a row edits (its subject) from a collection item.</summary>
        public delegate object CogItemWrapperDelegate(object from);

        private delegate void ItemAddDelegate(object collection, object item, bool queued);
        private delegate void ItemInsertDelegate(object collection, object item, int index, bool queued);
        private delegate void ItemsRemoveDelegate(object collection, object[] items, int[] indices, bool queued);
        private delegate void ItemMoveDelegate(object collection, object item, int index, bool moveUp, bool queued);

        private CogGridView mGrid;
        private ToolStrip mToolStrip;
        private ToolStripButton tbbAdd, tbbRemove, tbbUp, tbbDown;
        private int mNumQueuedOps;
        private bool mForceDisableAdd, mForceDisableRemove, mForceDisableUp, mForceDisableDown, mForceDisableToolStrip;
        private bool mSingleThreadedMode, mToolStripElectric = true;

        public CogEditGrid() : this(false, false)
        {
        }

        public CogEditGrid(bool subjectInUse, bool enableDelegateQueuing) : base(subjectInUse, enableDelegateQueuing)
        {
            mGrid = new CogGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            tbbAdd = NewButton("+", CogControlsResourceKeys.RkAddNew);
            tbbRemove = NewButton("x", CogControlsResourceKeys.Rk1184);
            tbbUp = NewButton("^", CogControlsResourceKeys.Rk1185);
            tbbDown = NewButton("v", CogControlsResourceKeys.Rk1186);
            mToolStrip = new ToolStrip(new ToolStripItem[] { tbbAdd, tbbRemove, tbbUp, tbbDown }) { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            Controls.Add(mGrid);
            Controls.Add(mToolStrip);
            tbbAdd.MouseDown += tbbAdd_MouseDown;
            tbbRemove.Click += tbbRemove_Click;
            tbbUp.Click += (s, e) => MoveClicked(true);
            tbbDown.Click += (s, e) => MoveClicked(false);
            mGrid.SelectionChanged += (s, e) => RefreshToolStripEnablement();
            RefreshToolStripEnablement();
        }

        private static ToolStripButton NewButton(string text, string tipKey)
        {
            return new ToolStripButton(text) { ToolTipText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), tipKey) };
        }

        #region Properties and events

        /// <summary>The grid that shows a row for each item.</summary>
        [Browsable(false)]
        public CogGridView DataGridView
        {
            get { return mGrid; }
        }

        /// <summary>The collection edited.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICogCollectionEvents Subject
        {
            get { return GetSubject() as ICogCollectionEvents; }
            set { SetSubject(value); }
        }

        /// <summary>Makes each row's subject from its item; null: the item itself.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogItemWrapperDelegate ItemWrapper { get; set; }

        /// <summary>The menu shown by the Add button (after ToolStripItemAddClicked).</summary>
        public ContextMenuStrip AdditionMenu
        {
            get { return mToolStrip.ContextMenuStrip; }
            set { mToolStrip.ContextMenuStrip = value; }
        }

        public bool ForceDisableAdd { get { return mForceDisableAdd; } set { mForceDisableAdd = value; RefreshToolStripEnablement(); } }
        public bool ForceDisableRemove { get { return mForceDisableRemove; } set { mForceDisableRemove = value; RefreshToolStripEnablement(); } }
        public bool ForceDisableUp { get { return mForceDisableUp; } set { mForceDisableUp = value; RefreshToolStripEnablement(); } }
        public bool ForceDisableDown { get { return mForceDisableDown; } set { mForceDisableDown = value; RefreshToolStripEnablement(); } }
        public bool ForceDisableToolStrip { get { return mForceDisableToolStrip; } set { mForceDisableToolStrip = value; RefreshToolStripEnablement(); } }

        public bool ToolStripVisible { get { return mToolStrip.Visible; } set { mToolStrip.Visible = value; } }
        public bool AddButtonVisible { get { return tbbAdd.Visible; } set { tbbAdd.Visible = value; } }
        public bool RemoveButtonVisible { get { return tbbRemove.Visible; } set { tbbRemove.Visible = value; } }
        public bool MoveUpButtonVisible { get { return tbbUp.Visible; } set { tbbUp.Visible = value; } }
        public bool MoveDownButtonVisible { get { return tbbDown.Visible; } set { tbbDown.Visible = value; } }

        /// <summary>Whether the tool strip's edits run the electric delegate (when electric indicators are shown).</summary>
        [DefaultValue(true)]
        public bool ToolStripElectric { get { return mToolStripElectric; } set { mToolStripElectric = value; } }

        /// <summary>
        /// When true, edits use the row positions taken at the click instead of looking the items up
        /// again (which they must when another thread may change the collection meanwhile).
        /// </summary>
        [DefaultValue(false)]
        public bool SingleThreadedMode
        {
            get { return mSingleThreadedMode; }
            set
            {
                if (value && EnableDelegateQueuing)
                    throw new InvalidOperationException("SingleThreadedMode cannot be set while EnableDelegateQueuing is set.");
                mSingleThreadedMode = value;
            }
        }

        public event EventHandler<CancelEventArgs> ToolStripItemAddClicked;
        public event EventHandler<CancelEventArgs> ToolStripItemRemoveClicked;
        public event EventHandler<CancelEventArgs> ToolStripItemUpClicked;
        public event EventHandler<CancelEventArgs> ToolStripItemDownClicked;

        private CancelEventArgs Raise(EventHandler<CancelEventArgs> handler)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (handler != null)
                handler(this, e);
            return e;
        }

        #endregion

        #region Subject

        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);
            Register(false);
            mGrid.Rows.Clear();
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            Register(true);
            if (Subject != null)
                mGrid.AddAllRows(ItemWrapper == null ? null : new Func<object, object>(ItemWrapper), (System.Collections.IEnumerable)Subject);
            RefreshToolStripEnablement();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            RefreshToolStripEnablement();
        }

        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            mGrid.ShowCellToolTips = ShowToolTips;
            mToolStrip.ShowItemToolTips = ShowToolTips;
        }

        private void Register(bool add)
        {
            ICogCollectionEvents s = Subject;
            if (s == null)
                return;
            if (add)
            {
                s.Cleared += Subject_Cleared;
                s.InsertedItem += Subject_InsertedItem;
                s.RemovedItem += Subject_RemovedItem;
                s.ReplacedItem += Subject_ReplacedItem;
                s.MovedItem += Subject_MovedItem;
            }
            else
            {
                s.Cleared -= Subject_Cleared;
                s.InsertedItem -= Subject_InsertedItem;
                s.RemovedItem -= Subject_RemovedItem;
                s.ReplacedItem -= Subject_ReplacedItem;
                s.MovedItem -= Subject_MovedItem;
            }
        }

        private ICogChangedEvent Wrap(object item)
        {
            return (ICogChangedEvent)(ItemWrapper == null ? item : ItemWrapper(item));
        }

        private bool Marshalled(Delegate handler, object sender, EventArgs e)
        {
            if (!InvokeRequired)
                return false;
            Invoke(handler, sender, e);
            return true;
        }

        protected virtual void Subject_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            if (Marshalled(new CogCollectionInsertEventHandler(Subject_InsertedItem), sender, e)) return;
            mGrid.InsertRow(Wrap(e.Value), e.Value, e.Index);
            RefreshToolStripEnablement();
        }

        protected virtual void Subject_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            if (Marshalled(new CogCollectionRemoveEventHandler(Subject_RemovedItem), sender, e)) return;
            mGrid.Rows.RemoveAt(e.Index);
            RefreshToolStripEnablement();
        }

        protected virtual void Subject_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            if (Marshalled(new CogCollectionReplaceEventHandler(Subject_ReplacedItem), sender, e)) return;
            mGrid.Rows.RemoveAt(e.Index);
            mGrid.InsertRow(Wrap(e.NewValue), e.NewValue, e.Index);
            RefreshToolStripEnablement();
        }

        protected virtual void Subject_MovedItem(object sender, CogCollectionMoveEventArgs e)
        {
            if (Marshalled(new CogCollectionMoveEventHandler(Subject_MovedItem), sender, e)) return;
            mGrid.MoveRow(e.FromIndex, e.ToIndex);
            RefreshToolStripEnablement();
        }

        protected virtual void Subject_Cleared(object sender, EventArgs e)
        {
            if (Marshalled(new EventHandler(Subject_Cleared), sender, e)) return;
            mGrid.Rows.Clear();
            RefreshToolStripEnablement();
        }

        #endregion

        #region Tool strip

        private void tbbAdd_MouseDown(object sender, MouseEventArgs e)
        {
            if (Raise(ToolStripItemAddClicked).Cancel) return;
            if (mToolStrip.ContextMenuStrip != null)
                mToolStrip.ContextMenuStrip.Show(Cursor.Position);
        }

        /// <summary>Adds the item to the collection now, or, while the subject is in use, when it is free.</summary>
        public void AddNewItemSafely(object itemToAdd)
        {
            RunOrQueue(new ItemAddDelegate(ItemAddHandler), Subject, itemToAdd, false);
        }

        /// <summary>Inserts the item into the collection at index now, or, while the subject is in use, when it is free.</summary>
        public void InsertNewItemSafely(object itemToInsert, int index)
        {
            RunOrQueue(new ItemInsertDelegate(ItemInsertHandler), Subject, itemToInsert, index, false);
        }

        private void RunOrQueue(Delegate handler, params object[] args)
        {
            if (Subject == null)
                return;
            if (!SubjectInUse)
            {
                handler.DynamicInvoke(args);
                return;
            }
            args[args.Length - 1] = true;
            mNumQueuedOps++;
            RefreshToolStripEnablement();
            mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(handler, args));
        }

        private void tbbRemove_Click(object sender, EventArgs e)
        {
            if (Raise(ToolStripItemRemoveClicked).Cancel) return;
            if (MessageBox.Show(Localized(CogControlsResourceKeys.RkRemoveDialogText), Localized(CogControlsResourceKeys.RkRemoveDialogCaption), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            int count = mGrid.SelectedRows.Count;
            object[] items = new object[count];
            int[] indices = new int[count];
            for (int i = 0; i < count; i++)
            {
                CogGridViewRow row = mGrid.SelectedRows[i] as CogGridViewRow;
                items[i] = row != null ? row.Item : null;
                indices[i] = row != null ? row.Index : -1;
            }
            RunOrQueue(new ItemsRemoveDelegate(ItemsRemoveHandler), Subject, items, indices, false);
        }

        private void MoveClicked(bool up)
        {
            if (Raise(up ? ToolStripItemUpClicked : ToolStripItemDownClicked).Cancel) return;
            if (mGrid.SelectedRows.Count != 1) return;
            int index = mGrid.SelectedRows[0].Index;
            if (up ? index == 0 : index + 1 >= mGrid.Rows.Count) return;
            RunOrQueue(new ItemMoveDelegate(ItemMoveHandler), Subject, ((CogGridViewRow)mGrid.SelectedRows[0]).Item, index, up, false);
        }

        private static object Call(object collection, string method, params object[] args)
        {
            Type[] types = Array.ConvertAll(args, a => a == null ? typeof(object) : a.GetType());
            MethodInfo m = collection.GetType().GetMethod(method, types) ?? collection.GetType().GetMethod(method);
            return m.Invoke(collection, args);
        }

        private static int Count(object collection)
        {
            return (int)collection.GetType().GetProperty("Count").GetValue(collection, null);
        }

        /// <summary>Runs a change of the collection; a failure concludes the edit and is thrown with its own message (or rkFailure's).</summary>
        private void Change(Action change, string rkFailure, bool queued, object select)
        {
            try
            {
                change();
            }
            catch (TargetInvocationException ex)
            {
                Conclude(queued, select);
                throw new Exception(ex.InnerException.Message);
            }
            catch (Exception ex)
            {
                Conclude(queued, select);
                throw new Exception(Localized(rkFailure), ex);
            }
        }

        private void ItemAddHandler(object collection, object item, bool queued)
        {
            Change(() => Call(collection, "Add", item), CogControlsResourceKeys.RkCogEditGridAddException, queued, item);
            Conclude(queued, item);
        }

        private void ItemInsertHandler(object collection, object item, int index, bool queued)
        {
            Change(() => Call(collection, "Insert", index, item), CogControlsResourceKeys.RkCogEditGridInsertException, queued, item);
            Conclude(queued, item);
        }

        private void ItemsRemoveHandler(object collection, object[] items, int[] indices, bool queued)
        {
            for (int i = 0; i < items.Length; i++)
            {
                int at = i;
                Change(() =>
                {
                    int index = mSingleThreadedMode ? indices[at] : (items[at] == null ? -1 : (int)Call(collection, "IndexOf", items[at]));
                    if (index < 0) return;
                    Call(collection, "RemoveAt", index);
                    for (int j = at + 1; j < indices.Length; j++)
                        if (indices[j] > index) --indices[j];
                }, CogControlsResourceKeys.RkCogEditGridRemoveException, queued, null);
            }
            Conclude(queued, null);
        }

        private void ItemMoveHandler(object collection, object item, int index, bool moveUp, bool queued)
        {
            Change(() =>
            {
                int from = mSingleThreadedMode ? index : (int)Call(collection, "IndexOf", item);
                int to = moveUp ? from - 1 : from + 1;
                if (from < 0 || to < 0 || to >= Count(collection)) return;
                Call(collection, "Move", from, to);
            }, CogControlsResourceKeys.RkCogEditGridMoveException, queued, item);
            Conclude(queued, item);
        }

        /// <summary>Ends an edit: runs the electric delegate (for an edit made now), selects the item's row, and counts a queued edit done.</summary>
        private void Conclude(bool queued, object selectedItem)
        {
            if (!queued && mToolStripElectric && ShowElectricIndicators && !SubjectInUse && mPropertyProvider.ExecuteElectricDelegate != null)
                mPropertyProvider.ExecuteElectricDelegate();
            if (IsDisposed)
                return;
            CogGridViewRow row = selectedItem == null ? null : mGrid.FindRow(selectedItem);
            if (row != null)
            {
                mGrid.ClearSelection();
                row.Selected = true;
                mGrid.CurrentCell = row.Cells[Math.Max(0, mGrid.CurrentCellAddress.X)];
            }
            if (queued)
            {
                mNumQueuedOps--;
                RefreshToolStripEnablement();
            }
        }

        private static string Localized(string key)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        private void RefreshToolStripEnablement()
        {
            if (mToolStrip == null)
                return;
            bool haveSubject = Subject != null;
            int selected = mGrid.SelectedRows.Count;
            mToolStrip.Enabled = (!SubjectInUse || EnableDelegateQueuing) && haveSubject && !mForceDisableToolStrip && mNumQueuedOps == 0;
            tbbAdd.Enabled = haveSubject && !mForceDisableAdd;
            tbbRemove.Enabled = haveSubject && selected > 0 && !mForceDisableRemove;
            tbbUp.Enabled = haveSubject && !mForceDisableUp && selected == 1 && mGrid.SelectedRows[0].Index > 0;
            tbbDown.Enabled = haveSubject && !mForceDisableDown && selected == 1 && mGrid.SelectedRows[0].Index < mGrid.Rows.Count - 1;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Register(false);
            base.Dispose(disposing);
        }
    }
}
