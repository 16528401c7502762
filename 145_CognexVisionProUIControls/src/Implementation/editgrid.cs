using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using EventArgs = System.EventArgs;
using System.Reflection;
using Cognex.VisionProUI.Implementation.Controls.Localization;
using System.ComponentModel;
using Cognex.VisionProUI.Implementation.Delegate_Queue;
using Cognex.VisionProUI.Controls.Properties;
using System.Drawing;

namespace Cognex.VisionProUI.Controls.Implementation
{
    public class EditGrid<T> : EditControlBase
    {
        /// <summary>
        /// Count of toolstrip actions waiting in the delegate queue. Each queued add, insert,
        /// remove or move raises it by one, and ConcludeGUIHandler(bool, object) lowers it when a
        /// queued action finishes. The toolstrip stays disabled while it is above zero, so a user
        /// cannot stack a second edit on a pending one.
        /// </summary>
        int _mNumQueuedToolStripOps;

        bool _mForceDisableAdd;
        bool _mForceDisableRemove;
        bool _mForceDisableUp;
        bool _mForceDisableDown;
        bool _mForceDisableToolStrip;
        bool _mToolStripVisible;
        /// <summary>
        /// When true, handlers trust the row indices captured at click time instead of looking
        /// items up with IndexOf. The SingleThreadedMode setter refuses to turn this on while
        /// delegate queuing is enabled.
        /// </summary>
        bool _mSingleThreadedMode;
        bool _mToolStripElectric = true;
        bool _mAddButtonVisible = true;
        bool _mRemoveButtonVisible = true;
        bool _mMoveUpButtonVisible = true;
        bool _mMoveDownButtonVisible = true;

        private System.ComponentModel.IContainer components;
        private Cognex.VisionProUI.Controls.Implementation.GridView cogGridView1;
        private Cognex.VisionProUI.Controls.Implementation.ToolStripWithClickThrough toolStrip1;
        private System.Windows.Forms.ToolStripButton tbbAdd;
        private System.Windows.Forms.ToolStripButton tbbRemove;
        private System.Windows.Forms.ToolStripButton tbbUp;
        private System.Windows.Forms.ToolStripButton tbbDown;
        private System.Windows.Forms.Panel panel1;

        private void tbbAdd_MouseDown(object sender, MouseEventArgs e)
        {
            // Check if we should cancel this event
            if (OnToolStripItemAddClicked().Cancel) return;

            if (toolStrip1.ContextMenuStrip != null)
            {
                toolStrip1.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position);
            }
        } // tbbAdd_MouseDown

        /// <summary>
        /// Default constructor - prefer specifying subject in use and enable delegate queuing in the constructor when possible
        /// </summary>
        public EditGrid()
            : this(false, false, false)
        { }

        /// <summary>
        /// Editor with means to add and remove to/from a collection.
        /// </summary>
        public EditGrid(bool subjectInUse, bool enableDelegateQueuing, bool isUiObjectEditor = false) : base(false, enableDelegateQueuing, isUiObjectEditor)
        {
            InitializeComponent();
            LocalizeGui();

            // Register event handlers
            cogGridView1.SelectionChanged += new EventHandler(cogGridView1_SelectionChanged);

            // The grid's editing control provider is registered with the base editor here, right
            // after the designer creates the grid.
            RegisterComponent(cogGridView1.EditingControlProvider);

            this._mToolStripElectric = true;

            // Set only after InitializeComponent, because SubjectInUseChanged refreshes toolstrip
            // enablement and so reads toolStrip1 and the buttons.
            SubjectInUse = subjectInUse;

            // Refresh ToolStrip enablement now that everything is initialized
            RefreshToolStripEnablement();
        } // constructor

        /// <summary>
        /// Wraps an item of the collection before it is shown in the grid.
        /// </summary>
        public delegate object ItemWrapperDelegate(object from);

        /// <summary>
        /// Return the underlying DataGridView if needed (ex for customization)
        /// </summary>
        public System.Windows.Forms.DataGridView DataGridView
        {
            get { return cogGridView1; }
        }

        /// <summary>
        /// Determines if the ToolStrip when added
        /// to the WinForms control behaves as Electric.
        /// </summary>
        [DefaultValue(true)]
        public bool ToolStripElectric
        {
            set
            {
                _mToolStripElectric = value;
                // The electric provider is updated as well as the field, so changing the property
                // at run time changes toolstrip behaviour and not just the stored flag.
                MElectricProvider.SetElectric(this.toolStrip1, value);
            }
            get
            {
                return _mToolStripElectric;
            }
        }

        /// <summary>
        /// Wrapper used when adding new items to the subject. Typically this would copy items into a proxy class.
        /// </summary>
        public ItemWrapperDelegate ItemWrapper { get; set; }

        /// <summary>
        /// Menu with selection of what can be added. Likely always used.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip AdditionMenu
        {
            get
            {
                return toolStrip1.ContextMenuStrip;
            }
            set
            {
                toolStrip1.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// If true, will disable the "Add" button in the ToolStrip. This will override any logic in
        /// RefreshEnablement methods
        /// </summary>
        public bool ForceDisableAdd
        {
            get
            {
                return _mForceDisableAdd;
            }

            set
            {
                // The refresh runs only when the value really changes; setting the same value
                // again does nothing.
                if (value != _mForceDisableAdd)
                {
                    _mForceDisableAdd = value;
                    RefreshEnablementAdd();
                }
            }
        }

        /// <summary>
        /// If true, will disable the "Remove" button in the ToolStrip. This will override any logic in
        /// RefreshEnablement methods
        /// </summary>
        public bool ForceDisableRemove
        {
            get
            {
                return _mForceDisableRemove;
            }

            set
            {
                if (value != _mForceDisableRemove)
                {
                    _mForceDisableRemove = value;
                    RefreshEnablementRemove();
                }
            }
        }

        /// <summary>
        /// If true, will disable the "Up" button in the ToolStrip. This will override any logic in
        /// RefreshEnablement methods
        /// </summary>
        public bool ForceDisableUp
        {
            get
            {
                return _mForceDisableUp;
            }

            set
            {
                if (value != _mForceDisableUp)
                {
                    _mForceDisableUp = value;
                    RefreshEnablementUp();
                }
            }
        }

        /// <summary>
        /// If true, will disable the "Down" button in the ToolStrip. This will override any logic in
        /// RefreshEnablement methods
        /// </summary>
        public bool ForceDisableDown
        {
            get
            {
                return _mForceDisableDown;
            }

            set
            {
                if (value != _mForceDisableDown)
                {
                    _mForceDisableDown = value;
                    RefreshEnablementDown();
                }
            }
        }

        /// <summary>
        /// If true, will disable the entire ToolStrip. This will override any logic in
        /// RefreshEnablement methods
        /// </summary>
        public bool ForceDisableToolStrip
        {
            get
            {
                return _mForceDisableToolStrip;
            }

            set
            {
                if (value != _mForceDisableToolStrip)
                {
                    _mForceDisableToolStrip = value;
                    // Goes through the full refresh because the toolstrip-wide flag feeds
                    // toolStrip1.Enabled, not one button.
                    RefreshToolStripEnablement();
                }
            }
        }

        /// <summary>
        /// When true will display the ToolStrip above the grid
        /// to enable the ability to add/remove/move items within the grid.
        /// </summary>
        public bool ToolStripVisible
        {
            set
            {
                _mToolStripVisible = value;
                // Only the toolstrip's visibility is changed here; the enablement rules are not
                // touched.
                toolStrip1.Visible = _mToolStripVisible;
            }
            get
            {
                return _mToolStripVisible;
            }
        }

        /// <summary>
        /// When true will display the AddButton on the ToolStrip
        /// to enable the ability to add to a collection
        /// </summary>
        [DefaultValue(true)]
        public bool AddButtonVisible
        {
            set
            {
                _mAddButtonVisible = value;
                RefreshAddButtonVisibility();
            }
            get
            {
                return _mAddButtonVisible;
            }
        }
        /// <summary>
        /// When true will display the RemoveButton on the ToolStrip
        /// to enable the ability to remove from a collection
        /// </summary>
        [DefaultValue(true)]
        public bool RemoveButtonVisible
        {
            set
            {
                _mRemoveButtonVisible = value;
                RefreshRemoveButtonVisibility();
            }
            get
            {
                return _mRemoveButtonVisible;
            }
        }
        /// <summary>
        /// When true will display the MoveUpButton on the ToolStrip
        /// to enable the ability to move items up a spot in the collection
        /// </summary>
        [DefaultValue(true)]
        public bool MoveUpButtonVisible
        {
            set
            {
                _mMoveUpButtonVisible = value;
                RefreshMoveUpButtonVisibility();
            }
            get
            {
                return _mMoveUpButtonVisible;
            }
        }
        /// <summary>
        /// When true will display the MoveDownButton on the ToolStrip
        /// to enable the ability to move items down a spot in the collection
        /// </summary>
        [DefaultValue(true)]
        public bool MoveDownButtonVisible
        {
            set
            {
                _mMoveDownButtonVisible = value;
                RefreshMoveDownButtonVisible();
            }
            get
            {
                return _mMoveDownButtonVisible;
            }
        }

        /// <summary>
        /// When true will attempt to maintain the index of the originally selected item through queue process
        /// *This assumes the subject collection list already has items that are being added/removed/moved . 
        /// When false index of the originally selected item will be found with IndexOf command which is slow. However, it is the most accurate way and should be used if items might be preemptively reordered.
        /// Default is false
        /// </summary>
        public bool SingleThreadedMode
        {
            set
            {
                if (_mSingleThreadedMode != value)
                {
                    // Turning the mode on while queuing is enabled throws, because queued actions
                    // run later, after the indices captured at click time may have shifted.
                    // Turning it off is always allowed.
                    if (this.EnableDelegateQueuing && value)
                        throw new Exception("Can't queue Enable SingleThreadedMode when EnabledDelegateQueing is true");

                    _mSingleThreadedMode = value;
                }
            }
            get
            {
                return _mSingleThreadedMode;
            }
        }

        /// <summary>
        /// Do all necessary things after the subject gets set.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // Do the base work
            base.InitializeFromSubject();

            // Do everything
            SetupAll();
        } // InitializeFromSubject

        /// <summary>
        /// Clean up before the subject changes.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSubjectChanging(EventArgs e)
        {
            // Do the base work
            base.OnSubjectChanging(e);

            // Handlers must be detached while Subject still returns the old collection.
            // UnRegisterSubjectEventHandlers reads Subject, so detaching after the change would
            // miss the old events.
            CleanUpOld();

            // Rows of the old collection are dropped here. InitializeFromSubject then rebuilds
            // them from the new subject through SetupAll.
            cogGridView1.Rows.Clear();
        } // OnSubjectChanging

        /// <summary>
        /// Override of the base case, when tooltips are turned off, this ensures that the children are also updated. 
        /// </summary>
        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            // Guarded because the base class may raise this before InitializeComponent has created
            // the grid.
            if (cogGridView1 != null)
            {
                cogGridView1.ShowCellToolTips = ShowToolTips;
                toolStrip1.ShowItemToolTips = ShowToolTips;
            }
        } // ShowToolTipsChanged

        /// <summary>
        /// Expose the subject typed to what we are expecting.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollectionEvents<T> Subject
        {
            get
            {
                // Returns null when no subject is set or the subject does not implement
                // ICollectionEvents<T>. Every caller in this class checks for null before using
                // it.
                return GetSubject() as ICollectionEvents<T>;
            }
            set
            {
                SetSubject(value);
            }
        } // Subject

        /// <summary>
        /// State the subject's in-use state has changed
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            RefreshToolStripEnablement();
        } // SubjectInUserChanged

        /// <summary>
        /// State  the EnableDelegateQueuing state has changed.
        /// </summary>
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
        } // EnableDelegateQueuingChanged

        /// <summary>
        /// Called before collection replaces an item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_ReplacingItem(object sender, CollectionReplaceEventArgs<T> e)
        {
            // Intentionally empty - override is reponsibility of users of this class
        } // Subject_ReplacingItem

        /// <summary>
        /// Called after collection has replaced an item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_ReplacedItem(object sender, CollectionReplaceEventArgs<T> e)
        {
            // Collection events can arrive on a non-UI thread. The call is re-posted to the
            // control's thread and then returns, so the grid is only ever touched on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<CollectionReplaceEventArgs<T>>(Subject_ReplacedItem), sender, e);
                return;
            }

            // remove the row.
            cogGridView1.Rows.RemoveAt(e.Index);
            // prepare to insert
            object item = ItemWrapper == null ? e.NewValue : ItemWrapper(e.NewValue);
            // Items from the grid must implement IChangedEvent, whether wrapped or not; the cast
            // throws otherwise.
            cogGridView1.InsertRow((IChangedEvent)item, e.NewValue, e.Index);
            RefreshToolStripEnablement();
        }//ReplacedItem

        /// <summary>
        /// Called before collection removes an item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_RemovingItem(object sender, CollectionRemoveEventArgs<T> e)
        {
            // Intentionally empty - override is reponsibility of users of this class
        } // Subject_RemovingItem

        /// <summary>
        /// Collection has removed an item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_RemovedItem(object sender, CollectionRemoveEventArgs<T> e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<CollectionRemoveEventArgs<T>>(Subject_RemovedItem), sender, e);
                return;
            }

            // Row e.Index is removed without a lookup, which relies on the same one-to-one
            // ordering between rows and collection items.
            cogGridView1.Rows.RemoveAt(e.Index);
            RefreshToolStripEnablement();
        } // Subject_RemovedItem

        /// <summary>
        /// The collection has completed inserting an item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_InsertedItem(object sender, CollectionInsertEventArgs<T> e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<CollectionInsertEventArgs<T>>(Subject_InsertedItem), sender, e);
                return;
            }

            object item = ItemWrapper == null ? e.Value : ItemWrapper(e.Value);
            // Wrapped if an ItemWrapper is set, the same as rows built by AddAllRows, so rows
            // added later look like rows built at setup.
            cogGridView1.InsertRow((IChangedEvent)item, e.Value, e.Index);
            RefreshToolStripEnablement();
        } // Subject_InsertedItem

        /// <summary>
        /// The collection is about to insert an item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_InsertingItem(object sender, CollectionInsertEventArgs<T> e)
        {
            // Intentionally empty - override is reponsibility of users of this class
        } // Subject_InsertingItem

        /// <summary>
        /// The collection is about to move an item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_MovingItem(object sender, CollectionMoveEventArgs e)
        {
            // Intentionally empty - override is reponsibility of users of this class
        } // Subject_MovingItem

        /// <summary>
        /// Item has been moved in the collection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_MovedItem(object sender, CollectionMoveEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<CollectionMoveEventArgs>(Subject_MovedItem), sender, e);
                return;
            }

            // The grid mirrors the move by index; no item lookup is done.
            cogGridView1.MoveRow(e.FromIndex, e.ToIndex);
            RefreshToolStripEnablement();
        } // Subject_MovedItem

        /// <summary>
        /// Collection has been cleared out
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_Cleared(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(Subject_Cleared), sender, e);
                return;
            }

            cogGridView1.Rows.Clear();
            RefreshToolStripEnablement();
        } // Subject_Cleared

        /// <summary>
        /// Collection is about to clear itself out
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Subject_Clearing(object sender, EventArgs e)
        {
            // Intentionally empty - override is reponsibility of users of this class
        } // Subject_Clearing

        /// <summary>
        /// DataGridView Event that fires when a row is added - public so that the outside will have exposure
        /// </summary>
        public event DataGridViewRowsAddedEventHandler RowsInserted;
        protected virtual void OnRowsInserted(DataGridViewRowsAddedEventArgs e)
        {
            // Raised only when at least one handler is attached.
            if (RowsInserted != null)  RowsInserted.Invoke(this, e);
        }

        /// <summary>
        /// Fires when add button in toolstrip is clicked. Allows cancelling base event
        /// this allows any additional bindings to the base event that provides the ability
        /// to disable the fuction call on thir respective control.
        /// </summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> ToolStripItemAddClicked;

        /// <summary>
        /// Fires when remove button in toolstrip is clicked. Allows cancelling base event
        /// this allows any additional bindings to the base event that provides the ability
        /// to disable the fuction call on thir respective control.
        /// </summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> ToolStripItemRemoveClicked;

        /// <summary>
        /// Fires when move up button in toolstrip is clicked. Allows cancelling base event
        /// this allows any additional bindings to the base event that provides the ability
        /// to disable the fuction call on thir respective control.
        /// </summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> ToolStripItemUpClicked;

        /// <summary>
        /// Fires when move down button in toolstrip is clicked. Allows cancelling base event
        /// this allows any additional bindings to the base event that provides the ability
        /// to disable the fuction call on thir respective control.
        /// </summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> ToolStripItemDownClicked;

        /// <summary>
        /// Called when the ItemAdd Event is raised which is the tbbAdd button OnClick event
        /// </summary>
        /// <returns></returns>
        protected virtual CancelEventArgs OnToolStripItemAddClicked()
        {
            // A new CancelEventArgs starts with Cancel false, so with no subscribers the action
            // goes ahead. Any handler can set Cancel to stop it.
            CancelEventArgs e = new CancelEventArgs();
            if (ToolStripItemAddClicked != null) ToolStripItemAddClicked(this, e);
            return e;
        }

        /// <summary>
        /// Called when the ItemRemove Event is raised
        /// </summary>
        /// <returns></returns>
        protected virtual CancelEventArgs OnToolStripItemRemoveClicked()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (ToolStripItemRemoveClicked != null) ToolStripItemRemoveClicked(this, e);
            return e;
        }

        /// <summary>
        /// Called when the ItemUp Event is raised
        /// </summary>
        /// <returns></returns>
        protected virtual CancelEventArgs OnToolStripItemUpClicked()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (ToolStripItemUpClicked != null) ToolStripItemUpClicked(this, e);
            return e;
        }

        /// <summary>
        /// Called when the ItemDown Event is raised
        /// </summary>
        /// <returns></returns>
        protected virtual CancelEventArgs OnToolStripItemDownClicked()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (ToolStripItemDownClicked != null) ToolStripItemDownClicked(this, e);
            return e;
        }

        /// <summary>
        /// Delegate for sequencing ToolStrip button Add interactions with no gui or subject interactions
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="itemToAdd"></param>
        /// <param name="actionWasQueued"></param>
        private delegate void ItemAddDelegate(object collection, object itemToAdd, bool actionWasQueued);

        /// <summary>
        /// Delegate for sequencing insert interactions with no gui or subject interactions
        /// </summary>
        private delegate void ItemInsertDelegeate(object collection, object itemToInsert, int index, bool actionWasQueued);

        /// <summary>
        /// Delegate for sequencing ToolStrip button Move Up/Down interactions with no gui or subject interactions
        /// </summary>
        private delegate void ItemMoveDelegate(object collection, object item, int originalIndex, bool moveUp, bool actionWasQueued);

        /// <summary>
        /// Delegate for sequencing ToolStrip button Remove interactions with no gui or subject interactions
        /// </summary>
        private delegate void ItemsRemoveDelegate(object collection, object[] items, int[] originalIndecies, int count, bool actionWasQueued);

        /// <summary>
        /// Perform an action when the Add button is clicked in the toolstrip.
        /// We should override this if we are using this class
        /// so that we can add the appropriate thing to our collection.
        /// E.g. call this base class function at the end of our TbbAddClick.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tbbAdd_Click(object sender, EventArgs e)
        {
            // Check if we should cancel this event
            if (OnToolStripItemAddClicked().Cancel) return;

            // This will turn the add button into a drop down of the different items addable to the collection.
            if (toolStrip1.ContextMenuStrip != null)
            {
                toolStrip1.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position);
            } // if
        } // tbbAdd_Click

        /// <summary>
        /// Queue the elantive of inserting a new item into the subject.
        /// Typically called from the Add event handler
        /// </summary>
        /// <param name="itemToAdd"></param>
        public void AddNewItemSafely(object itemToAdd)
        {
            if (Subject != null)
            {
                // When the subject is free, the add runs right away. Otherwise it waits in the
                // delegate queue, and the counter goes up first so the toolstrip is disabled
                // before the queued call can run.
                if (!SubjectInUse)
                {
                    // Nothing happens when Subject is null: no add, no queueing, no counter
                    // change.
                    ItemAddHandler(Subject, itemToAdd, false);
                }
                else
                {
                    _mNumQueuedToolStripOps++;
                    RefreshToolStripEnablement();
                    // Passing true as actionWasQueued makes the handler lower the counter and skip
                    // the electric delegate when it finally runs.
                    mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new ItemAddDelegate(ItemAddHandler), Subject, itemToAdd, true));
                }
            }
        }

        /// <summary>
        /// Queue the action of inserting a new item into the subject at a specific index.
        /// Typically called from an insert event handler
        /// </summary>
        /// <param name="itemToInsert"></param>
        /// <param name="index"></param>
        public void InsertNewItemSafely(object itemToInsert, int index)
        {
            if (Subject != null)
            {
                if (!SubjectInUse)
                {
                    // index goes straight to the collection's Insert. Range checks are left to the
                    // collection, and its exception comes back through ItemInsertHandler.
                    ItemInsertHandler(Subject, itemToInsert, index, false);
                }
                else
                {
                    _mNumQueuedToolStripOps++;
                    RefreshToolStripEnablement();
                    mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new ItemInsertDelegeate(ItemInsertHandler), Subject, itemToInsert, index, true));
                }
            }
        }

        /// <summary>
        /// Perform an action when the Remove button is clicked in the toolstrip.
        /// We perform the action here because the events have arguments that we do not have access to here.
        /// (By using delagate with the **intent** of decoupling grid from these commands)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbbRemove_Click(object sender, EventArgs e)
        {
            // Check if we should cancel this event
            if (OnToolStripItemRemoveClicked().Cancel) return;

            // Confirm the user wants this
            if (System.Windows.Forms.MessageBox.Show(Resources.RkRemoveDialogText, Resources.RkRemoveDialogCaption, MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            if (Subject != null)
            {
                // Both the items and their current row indices are captured now, so a queued
                // removal can still find its targets after the grid has changed.
                int rowCount = cogGridView1.SelectedRows.Count;
                object[] items = new object[rowCount];
                int[] originalIndices = new int[rowCount];
                GridViewRow row;

                for (int i = 0; i < rowCount; i++)
                {
                    row = (GridViewRow)cogGridView1.SelectedRows[i];

                    if (row != null)
                    {
                        items[i] = row.Item;
                        originalIndices[i] = row.Index;
                    }
                    else
                    {
                        // -1 marks a slot with no row. The single-threaded removal path skips any
                        // index below zero.
                        originalIndices[i] = -1;
                    }
                }

                if (!SubjectInUse)
                {
                    ItemsRemoveHandler(Subject, items, originalIndices, rowCount, false);
                }
                else
                {
                    _mNumQueuedToolStripOps++;
                    RefreshToolStripEnablement();
                    mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new ItemsRemoveDelegate(ItemsRemoveHandler), Subject, items, originalIndices, rowCount, true));
                }
            }
        } // tbbRemove_Click

        /// <summary>
        /// Called when the Move Up button is pressed on the toolstrip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbbUp_Click(object sender, EventArgs e)
        {
            // Check if we should cancel this event
            if (OnToolStripItemUpClicked().Cancel) return;

            if (Subject != null)
            {
                // Enablement allows Up only when exactly one row is selected, so SelectedRows[0]
                // is the only selection.
                int originalIndex = cogGridView1.SelectedRows[0].Index;

                // Also checked in ItemMoveHandler, since a queued move may find the item at the
                // top by the time it runs.
                if (originalIndex == 0) return; // Already at the top, nothing to do...

                object item = ((GridViewRow)cogGridView1.SelectedRows[0]).Item;

                if (!SubjectInUse)
                {
                    ItemMoveHandler(Subject, item, originalIndex, true, false);
                }
                else
                {
                    _mNumQueuedToolStripOps++;
                    RefreshToolStripEnablement();
                    mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new ItemMoveDelegate(ItemMoveHandler), Subject, item, originalIndex, true, true));
                }
            }
        } // tbbUp_Click

        /// <summary>
        /// Called when the Move Down button is pressed on the toolstrip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbbDown_Click(object sender, EventArgs e)
        {
            // Check if we should cancel this event
            if (OnToolStripItemDownClicked().Cancel) return;

            int originalIndex = cogGridView1.SelectedRows[0].Index;

            // With 5 rows, index 4 gives 4 + 1 >= 5, so the bottom row returns here without
            // moving.
            if (originalIndex + 1 >= cogGridView1.Rows.Count) return; // Already at the bottom, nothing to do...

            object item = ((GridViewRow)cogGridView1.SelectedRows[0]).Item;

            if (!SubjectInUse)
            {
                ItemMoveHandler(Subject, item, originalIndex, false, false);
            }
            else
            {
                _mNumQueuedToolStripOps++;
                RefreshToolStripEnablement();
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new ItemMoveDelegate(ItemMoveHandler), Subject, item, originalIndex, false, true));
            }
        } // tbbDown_Click

        /// <summary>
        /// Invoke Collection's move method and conclude execution
        /// </summary>
        /// <param name="collection">Collection that will call move method</param>
        /// <param name="item">Collection item that will be moved</param>
        /// <param name="originalIndex">Index of item that will be moved</param>
        /// <param name="moveUp">Bool for whether our index is to be moved up or down</param>
        /// <param name="actionWasQueued">Determines whether method was invoked through queue</param>
        private void ItemMoveHandler(object collection, object item, int originalIndex, bool moveUp, bool actionWasQueued)
        {
            int oldIdx = -1;
            int newIdx = -1;
            try
            {
                // Get the index of the item being moved
                int itemIdx = -1;
                // In single-threaded mode the index captured at click time is trusted. Otherwise
                // the item's current position is looked up, because queued work may have shifted
                // it.
                if (_mSingleThreadedMode)
                {
                    itemIdx = originalIndex;
                }
                else
                {
                    Type itemType = item.GetType();
                    Type[] types = new Type[] { itemType };
                    // IndexOf is looked up by the item's runtime type, so the collection must
                    // expose an IndexOf overload that accepts that type.
                    itemIdx = (int)collection.GetType().GetMethod("IndexOf", types).Invoke(collection, new object[] { item });
                }

                // An item removed before this queued call ran has no index. The action ends and
                // the queued-ops counter is still released.
                if (itemIdx == -1)
                {
                    // Item was removed while we were waiting for this callback...cancel out
                    ConcludeGUIHandler(actionWasQueued);
                    return;
                }

                oldIdx = itemIdx;
                // Up swaps with the previous slot and Down with the next one. For example, index 3
                // becomes 2 for Up and 4 for Down.
                newIdx = moveUp ? itemIdx - 1 : itemIdx + 1;

                // Clamp the new index to the size of the collection
                if (moveUp)
                {
                    // New index must not be less than zero
                    if (newIdx < 0)
                    {
                        // Every early exit still calls ConcludeGUIHandler so a queued action
                        // lowers the counter.
                        ConcludeGUIHandler(actionWasQueued);
                        return;
                    }
                }
                else
                {
                    // New index must not be greater than the total count
                    if (newIdx >= (int)collection.GetType().GetProperty("Count").GetValue(collection, null))
                    {
                        ConcludeGUIHandler(actionWasQueued);
                        return;
                    }
                }

                // Perform the move on the subject-side list
                collection.GetType().GetMethod("Move").Invoke(collection, new object[] { oldIdx, newIdx });
            }
            catch (TargetInvocationException nex)
            {
                // Reflection wraps the collection's exception. The counter is released first, then
                // only the inner message is rethrown.
                ConcludeGUIHandler(actionWasQueued, item);

                // We bubbled up an Exception on the collection side that arrived to us as an TargetInvocationException. We need to get the inner exception and handle it.
                throw new Exception(nex.InnerException.Message);
            }
            catch (Exception ex)
            {
                ConcludeGUIHandler(actionWasQueued, item);
                throw new Exception(Resources.RkCogEditGridMoveException, ex);
            }

            // Single-threaded mode selects the destination row by index. The other mode reselects
            // the moved item wherever it ended up.
            if (_mSingleThreadedMode && !actionWasQueued)
            {
                ConcludeGUIHandler(newIdx);
            }
            else
            {
                ConcludeGUIHandler(actionWasQueued, item);
            }
        }

        /// <summary>
        /// Invoke Collection's remove method and perform electricity functions
        /// If we are running on a queue, run an electricity loop in what is likely a separate thread
        /// </summary>
        /// <param name="collection">Collection that will call remove method</param>
        /// <param name="items">Collection items that will be removed</param>
        /// <param name="originalIndecies">Indices of items that will be removed</param>
        /// <param name="count">Number of items to remove</param>
        /// <param name="actionWasQueued">Determines whether method was invoked through queue</param>
        private void ItemsRemoveHandler(object collection, object[] items, int[] originalIndecies, int count, bool actionWasQueued)
        {
            if (_mSingleThreadedMode)
            {
                // Do not bother retrieving indices of selected items and remove straight away using safe indices
                for (int i = 0; i < originalIndecies.Length; i++)
                {
                    try
                    {
                        // Negative entries come from selected slots that had no row and are
                        // skipped.
                        if (originalIndecies[i] >= 0)
                        {
                            // Remove the item
                            collection.GetType().GetMethod("RemoveAt").Invoke(collection, new object[] { originalIndecies[i] });

                            // Update remaining original indexes
                            for (int j = i + 1; j < originalIndecies.Length; j++)
                            {
                                if (originalIndecies[j] > originalIndecies[i]) --originalIndecies[j];
                            }
                        }
                    }
                    catch (TargetInvocationException nex)
                    {
                        ConcludeGUIHandler(actionWasQueued);
                        // We bubbled up an Exception on the collection side that arrived to us as an TargetInvocationException. We need to get the inner exception and handle it.
                        throw new Exception(nex.InnerException.Message);
                    }
                    catch (Exception ex)
                    {
                        ConcludeGUIHandler(actionWasQueued);
                        throw new Exception(Resources.RkCogEditGridMoveException, ex);
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        Type itemType = items[i].GetType();
                        Type[] types = new Type[] { itemType };
                        // Each item is looked up by value at run time, so the order of the items
                        // and earlier removals do not matter. An item already gone returns -1 and
                        // is skipped.
                        int itemIdx = (int)collection.GetType().GetMethod("IndexOf", types).Invoke(collection, new object[] { items[i] });

                        if (itemIdx != -1)
                        {
                            // Remove the item
                            collection.GetType().GetMethod("RemoveAt").Invoke(collection, new object[] { itemIdx });
                        }
                    }
                    catch (TargetInvocationException nex)
                    {
                        ConcludeGUIHandler(actionWasQueued);
                        // We bubbled up an Exception on the collection side that arrived to us as an TargetInvocationException. We need to get the inner exception and handle it.
                        throw new Exception(nex.InnerException.Message);
                    }
                    catch (Exception ex)
                    {
                        ConcludeGUIHandler(actionWasQueued);
                        throw new Exception(Resources.RkCogEditGridMoveException, ex);
                    }
                }
            }

            // Called with no item, so no row is reselected after removal; only electric handling
            // and counter release happen.
            ConcludeGUIHandler(actionWasQueued);
        }

        /// <summary>
        /// Invoke Collection's add method and perform electrictiy functions
        /// If we are running on a queue, run an electricity loop in what is likely a separate thread
        /// </summary>
        /// <param name="collection">Collection that will perform the Add command</param>
        /// <param name="itemToAdd">Item to be added</param>
        /// <param name="actionWasQueued">Determines whether method was invoked through queue</param>
        private void ItemAddHandler(object collection, object itemToAdd, bool actionWasQueued)
        {
            try
            {
                // Call Subject's Add method using reflection
                collection.GetType().GetMethod("Add").Invoke(collection, new object[] { itemToAdd });
            }
            catch (TargetInvocationException nex)
            {
                ConcludeGUIHandler(actionWasQueued, itemToAdd);
                // We bubbled up an Exception on the collection side that arrived to us as an TargetInvocationException. We need to get the inner exception and handle it.
                throw new Exception(nex.InnerException.Message);
            }
            catch (Exception ex)
            {
                ConcludeGUIHandler(actionWasQueued, itemToAdd);
                throw new Exception(Resources.RkCogEditGridAddException, ex);
            }

            // In single-threaded mode the new item is taken to be the last one: with 3 items after
            // the add, row 2 is selected.
            if (_mSingleThreadedMode && !actionWasQueued)
            {
                int desiredIndex = -1;
                try
                {
                    desiredIndex = (int)collection.GetType().GetProperty("Count").GetValue(collection, null) - 1;
                }
                catch (TargetInvocationException nex)
                {
                    ConcludeGUIHandler(actionWasQueued);
                    // We bubbled up an Exception on the collection side that arrived to us as an TargetInvocationException. We need to get the inner exception and handle it.
                    throw new Exception(nex.InnerException.Message);
                }
                catch (Exception ex)
                {
                    ConcludeGUIHandler(actionWasQueued);
                    throw new Exception(Resources.RkCogEditGridAddException, ex);
                }

                // This overload runs the electric delegate without checking actionWasQueued.
                ConcludeGUIHandler(desiredIndex);
            }
            else
            {
                ConcludeGUIHandler(actionWasQueued, itemToAdd);
            }
        } // ItemAddHandler

        /// <summary>
        /// Invoke Collection's insert method and perform electrictiy functions
        /// If we are running on a queue, run an electricity loop in what is likely a separate thread
        /// </summary>
        /// <param name="collection">Collection that will perform the insert command</param>
        /// <param name="itemToInsert">Item to be inserted</param>
        /// <param name="index">Index where the new item will be inserted</param>
        /// <param name="actionWasQueued">Determines whether method was invoked through queue</param>
        private void ItemInsertHandler(object collection, object itemToInsert, int index, bool actionWasQueued)
        {
            try
            {
                // Call Subject's insert method using reflection
                collection.GetType().GetMethod("Insert").Invoke(collection, new object[] { index, itemToInsert });
            }
            catch (TargetInvocationException nex)
            {
                ConcludeGUIHandler(actionWasQueued, itemToInsert);
                // We bubbled up an Exception on the collection side that arrived to us as an TargetInvocationException. We need to get the inner exception and handle it.
                throw new Exception(nex.InnerException.Message);
            }
            catch (Exception ex)
            {
                ConcludeGUIHandler(actionWasQueued, itemToInsert);
                throw new Exception(Resources.RkCogEditGridInsertException, ex);
            }
            // On success the inserted item is reselected by value, not by index.
            ConcludeGUIHandler(actionWasQueued, itemToInsert);

        } // ItemInsertHandler

        /// <summary>
        /// Conclude the GUI Handler
        /// </summary>
        /// <param name="actionWasQueued"></param>
        private void ConcludeGUIHandler(bool actionWasQueued)
        {
            ConcludeGUIHandler(actionWasQueued, null);
        }

        /// <summary>
        /// Conclude the GUI handler, perform electric functions if we are on a queue
        /// </summary>
        /// <param name="actionWasQueued">Determines whether method was invoked through queue</param>
        /// <param name="selectedItem">Item that will be selected on gridview once actions are complete</param>
        private void ConcludeGUIHandler(bool actionWasQueued, object selectedItem)
        {
            // The electric delegate runs only for direct actions. Queued actions skip it, because
            // they may run on another thread.
            if (MElectricProvider.Active && !actionWasQueued && _mToolStripElectric && mPropertyProvider.ExecuteElectricDelegate != null)
            {
                mPropertyProvider.ExecuteElectricDelegate();
            }

            // Reselect the previous selected index
            if (!IsDisposed)
            {
                // FindRow is given null when the caller has no item to select. When no row is
                // found, the current selection stays as it is.
                GridViewRow row = cogGridView1.FindRow(selectedItem);
                if (row != null)
                {
                    cogGridView1.ClearSelection();
                    row.Selected = true;
                    Point selCellAddr = cogGridView1.CurrentCellAddress;
                    // The current cell moves to the same column in the chosen row, so the user
                    // keeps editing the same field.
                    cogGridView1.CurrentCell = row.Cells[selCellAddr.X];
                }
            }


            // Only queued actions raised the counter, so only they lower it. After disposal the
            // counter is left as it is.
            if (actionWasQueued && !IsDisposed)
            {
                _mNumQueuedToolStripOps--;
                RefreshToolStripEnablement();
            }
        }

        /// <summary>
        /// Conclude the GUI handler, perform electric functions and select the row at the given index
        /// </summary>
        /// <param name="selectedIndex">Index of the row that will be selected on gridview once actions are complete</param>
        private void ConcludeGUIHandler(int selectedIndex)
        {
            if (MElectricProvider.Active && _mToolStripElectric && mPropertyProvider.ExecuteElectricDelegate != null)
            {
                mPropertyProvider.ExecuteElectricDelegate();
            }

            if (!IsDisposed)
            {
                // Indices outside the grid leave the selection as it is, including a value equal
                // to Rows.Count.
                if (selectedIndex >= cogGridView1.Rows.Count || selectedIndex < 0)
                    return;

                GridViewRow row = cogGridView1.Rows[selectedIndex] as GridViewRow;
                if (row != null)
                {
                    cogGridView1.ClearSelection();
                    row.Selected = true;
                    Point selCellAddr = cogGridView1.CurrentCellAddress;
                    cogGridView1.CurrentCell = row.Cells[selCellAddr.X];
                }
            }
        }

        /// <summary>
        /// Do everything nescessary to clean up from an old subject.
        /// </summary>
        void CleanUpOld()
        {
            UnRegisterSubjectEventHandlers();
        } // CleanUpOld

        void cogGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Up, Down and Remove depend on how many rows are selected and where, so every
            // selection change re-evaluates them.
            RefreshToolStripEnablement();
        } // cogGridView1_SelectionChanged

        /// <summary>
        /// Localize the GUI.
        /// </summary>
        void LocalizeGui()
        {
            tbbAdd.ToolTipText = Resources.RkAddNew;
            tbbRemove.ToolTipText = Resources.Rk1184;
            tbbUp.ToolTipText = Resources.Rk1185;
            tbbDown.ToolTipText = Resources.Rk1186;
        } // LocalizeGui

        /// <summary>
        /// Register the event handlers with the subject.
        /// </summary>
        void RegisterSubjectEventHandlers()
        {
            if (Subject != null)
            {
                // Every handler attached here is detached in UnRegisterSubjectEventHandlers. The
                // two lists must stay in step, or the old collection keeps calling into this
                // control.
                Subject.Cleared += new EventHandler<EventArgs>(Subject_Cleared);
                Subject.Clearing += new EventHandler<EventArgs>(Subject_Clearing);
                Subject.InsertedItem += new EventHandler<CollectionInsertEventArgs<T>>(Subject_InsertedItem);
                Subject.InsertingItem += new EventHandler<CollectionInsertEventArgs<T>>(Subject_InsertingItem);
                Subject.MovedItem += new EventHandler<CollectionMoveEventArgs>(Subject_MovedItem);
                Subject.MovingItem += new EventHandler<CollectionMoveEventArgs>(Subject_MovingItem);
                Subject.RemovedItem += new EventHandler<CollectionRemoveEventArgs<T>>(Subject_RemovedItem);
                Subject.RemovingItem += new EventHandler<CollectionRemoveEventArgs<T>>(Subject_RemovingItem);
                Subject.ReplacedItem += new EventHandler<CollectionReplaceEventArgs<T>>(Subject_ReplacedItem);
                Subject.ReplacingItem += new EventHandler<CollectionReplaceEventArgs<T>>(Subject_ReplacingItem);
            }
        } // RegisterSubjectEventHandlers

        /// <summary>
        /// Set up everything that needs to get set up.
        /// </summary>
        void SetupAll()
        {
            // Set up the event handlers
            RegisterSubjectEventHandlers();

            // Set up all the rows.
            SetupRows();

            // Refresh toolstrip enablement
            RefreshToolStripEnablement();
        } // SetupAll

        /// <summary>
        /// Set up all the rows
        /// </summary>
        private void SetupRows()
        {
            if (Subject != null)
            {
                // Rows are built in collection order through ItemWrapper, which the index-based
                // event handlers rely on.
                cogGridView1.AddAllRows(ItemWrapper, Subject);
            }
        } // SetupRows

        void RefreshToolStripEnablement()
        {
            // Refesh toolstrip enablement for items
            toolStrip1.Enabled = (!SubjectInUse || EnableDelegateQueuing)
                                && ((Subject != null) && !_mForceDisableToolStrip)
                                && (_mNumQueuedToolStripOps == 0);

            RefreshEnablementAdd();
            RefreshEnablementRemove();
            RefreshEnablementUp();
            RefreshEnablementDown();
        } // RefreshToolStripEnablement

        /// <summary>
        /// Refesh the enable state for Add button
        /// </summary>
        void RefreshEnablementAdd()
        {
            // Add needs no selection; it depends only on having a subject and not being forced
            // off.
            tbbAdd.Enabled = (Subject != null) && (!_mForceDisableAdd);
        } // RefreshEnablementAdd

        /// <summary>
        /// Refresh the enable state for Remove button
        /// </summary>
        void RefreshEnablementRemove()
        {
            tbbRemove.Enabled = (Subject != null)
                                && (cogGridView1.SelectedRows.Count > 0) && (!_mForceDisableRemove);
        } // RefreshEnablementRemove

        /// <summary>
        /// Refresh the enable state for Up button
        /// </summary>
        private void RefreshEnablementUp()
        {
            // The checks short-circuit, so SelectedRows[0] is read only once there is exactly one
            // selected row.
            tbbUp.Enabled = (Subject != null) &&
                            (!_mForceDisableUp) &&
                            (cogGridView1.SelectedRows.Count == 1) &&
                            (cogGridView1.SelectedRows[0].Index > 0);
        } // RefreshEnablementUp

        /// <summary>
        /// Refresh the enable state for Down button
        /// </summary>
        private void RefreshEnablementDown()
        {
            tbbDown.Enabled = (Subject != null) &&
                              (!_mForceDisableDown) &&
                              (cogGridView1.SelectedRows.Count == 1) &&
                              (cogGridView1.SelectedRows[0].Index < cogGridView1.Rows.Count - 1);
        } // RefreshEnablementDown

        void RefreshAddButtonVisibility()
        {
            tbbAdd.Visible = _mAddButtonVisible;
        }

        void RefreshRemoveButtonVisibility()
        {
            tbbRemove.Visible = _mRemoveButtonVisible;
        }

        void RefreshMoveUpButtonVisibility()
        {
            tbbUp.Visible = _mMoveUpButtonVisible;
        }

        void RefreshMoveDownButtonVisible()
        {
            tbbDown.Visible = _mMoveDownButtonVisible;
        }

        /// <summary>
        /// Unregister the subject of our event handlers.
        /// </summary>
        void UnRegisterSubjectEventHandlers()
        {
            // Detaching with new delegate instances works because .NET delegate equality compares
            // target and method.
            if (Subject != null)
            {
                Subject.Cleared -= new EventHandler<EventArgs>(Subject_Cleared);
                Subject.Clearing -= new EventHandler<EventArgs>(Subject_Clearing);
                Subject.InsertedItem -= new EventHandler<CollectionInsertEventArgs<T>>(Subject_InsertedItem);
                Subject.InsertingItem -= new EventHandler<CollectionInsertEventArgs<T>>(Subject_InsertingItem);
                Subject.MovedItem -= new EventHandler<CollectionMoveEventArgs>(Subject_MovedItem);
                Subject.MovingItem -= new EventHandler<CollectionMoveEventArgs>(Subject_MovingItem);
                Subject.RemovedItem -= new EventHandler<CollectionRemoveEventArgs<T>>(Subject_RemovedItem);
                Subject.RemovingItem -= new EventHandler<CollectionRemoveEventArgs<T>>(Subject_RemovingItem);
                Subject.ReplacedItem -= new EventHandler<CollectionReplaceEventArgs<T>>(Subject_ReplacedItem);
                Subject.ReplacingItem -= new EventHandler<CollectionReplaceEventArgs<T>>(Subject_ReplacingItem);
            }
        } // UnRegisterSubjectEventHandlers

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components go first, then subject handlers are detached so the
                // collection stops holding and calling a disposed control.
                if (components != null) components.Dispose();

                CleanUpOld();
            }
            base.Dispose(disposing);
        } // Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();

            this.toolStrip1 = new Cognex.VisionProUI.Controls.Implementation.ToolStripWithClickThrough();
            this.tbbAdd = new System.Windows.Forms.ToolStripButton();
            this.tbbRemove = new System.Windows.Forms.ToolStripButton();
            this.tbbUp = new System.Windows.Forms.ToolStripButton();
            this.tbbDown = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cogGridView1 = new Cognex.VisionProUI.Controls.Implementation.GridView();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cogGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ClickThrough = true;
            this.MElectricProvider.SetElectric(this.toolStrip1, true);
            this.MElectricProvider.SetElectricIconAlignment(this.toolStrip1, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.MElectricProvider.SetElectricIconPadding(this.toolStrip1, -25);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbAdd,
            this.tbbRemove,
            this.tbbUp,
            this.tbbDown});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(614, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tbbAdd
            // 
            this.tbbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAdd.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.tbbAdd;
            this.tbbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbAdd.Name = "tbbAdd";
            this.tbbAdd.Size = new System.Drawing.Size(23, 22);
            this.tbbAdd.Text = "toolStripButton1";
            this.tbbAdd.ToolTipText = "~Add New";
            this.tbbAdd.Click += new System.EventHandler(this.tbbAdd_Click);
            // 
            // tbbRemove
            // 
            this.tbbRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbRemove.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.tbbRemove;
            this.tbbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbRemove.Name = "tbbRemove";
            this.tbbRemove.Size = new System.Drawing.Size(23, 22);
            this.tbbRemove.Text = "toolStripButton1";
            this.tbbRemove.ToolTipText = "~Delete";
            this.tbbRemove.Click += new System.EventHandler(this.tbbRemove_Click);
            // 
            // tbbUp
            // 
            this.tbbUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbUp.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.tbbUp;
            this.tbbUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbUp.Name = "tbbUp";
            this.tbbUp.Size = new System.Drawing.Size(23, 22);
            this.tbbUp.Text = "tbbUp";
            this.tbbUp.ToolTipText = "~Move Up";
            this.tbbUp.Click += new System.EventHandler(this.tbbUp_Click);
            // 
            // tbbDown
            // 
            this.tbbDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbDown.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.tbbDown;
            this.tbbDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbDown.Name = "tbbDown";
            this.tbbDown.Size = new System.Drawing.Size(23, 22);
            this.tbbDown.Text = "tbbDown";
            this.tbbDown.ToolTipText = "~Move Down";
            this.tbbDown.Click += new System.EventHandler(this.tbbDown_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cogGridView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(614, 455);
            this.panel1.TabIndex = 3;
            // 
            // cogGridView1
            // 
            this.cogGridView1.AllowUserToAddRows = false;
            this.cogGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cogGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.cogGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.cogGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.cogGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.cogGridView1.Location = new System.Drawing.Point(0, 0);
            this.cogGridView1.Name = "cogGridView1";
            this.cogGridView1.RowHeadersVisible = false;
            this.cogGridView1.RowTemplate.Height = 18;
            this.cogGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cogGridView1.ShowEditingIcon = false;
            this.cogGridView1.Size = new System.Drawing.Size(614, 455);
            this.cogGridView1.SubjectInUse = false;
            this.cogGridView1.TabIndex = 0;
            // 
            // EditGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "EditGrid";
            this.Size = new System.Drawing.Size(614, 480);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cogGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } // InitializeComponent

        #endregion
    } // class EditGrid

} // namespace
