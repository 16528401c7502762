/*
 * Shows the items of a CogColorRangeCollection in a grid with name, color space, color swatch and
 * enabled columns, plus two buttons that set every item's Selected flag on or off. When a subject
 * arrives, OnSubjectChanged stores it in mColors and InitializeFromSubject subscribes to the
 * collection, to each item and to each item's three plane ranges, then binds the grid and paints
 * the swatches. OnSubjectChanging undoes those subscriptions while mColors still points at the
 * outgoing collection. The mPlaneRanges table remembers which plane-range objects each item is
 * subscribed through, so they can be detached when an item swaps one out. Collection and item
 * events are re-invoked on the UI thread and run inside an mSafeFlag scope, and grid selection
 * changes surface through SelectedColorChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ColorSegmenter.Implementation.Resources;
using Cognex.VisionPro.ColorSegmenter;
using Cognex.VisionPro;

namespace Cognex.VisionPro.ColorSegmenter.Implementation.Internal
{
    /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="T:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2"]/*' />
    public class ColorListCtrlV2 : CogEditControlBaseV2
    {
        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.#ctor"]/*' />
        public ColorListCtrlV2()
        : this (false,false)
        {
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.#ctor(System.Boolean,System.Boolean)"]/*' />
        public ColorListCtrlV2(bool subjectInUse, bool enableDelegateQueuing)
        : base (false, enableDelegateQueuing)
        {
            // InitializeComponent must run first because it creates cogColorListEditGrid, whose
            // DataGridView is cached in cgv and configured below.
            InitializeComponent();
            // Keys are CogColorRangeItem instances and values are three-element CogPlaneRange
            // arrays holding the plane ranges each item was last subscribed through. The table is
            // created before any subject can trigger SubscribeToAllColorItemEvents.
            mPlaneRanges = new System.Collections.Hashtable();
            RegisterComponent(cogColorListEditGrid);
            txtName = new CogGridViewTextBoxColumn();
            txtSpace = new CogGridViewTextBoxColumn();
            txtColor = new CogGridViewTextBoxColumn();
            chkEnabled = new CogGridViewCheckBoxColumn();
            // cgv is the only handle the rest of the class uses to reach rows, cells and
            // selection.
            cgv = cogColorListEditGrid.DataGridView;

            cgv.RowHeadersVisible = false;
            cgv.RowTemplate.Height = 20;
            cgv.RowTemplate.Resizable = DataGridViewTriState.False;
            // Columns are not generated from the bound items, so only the four columns inserted
            // below appear, each bound through its own Path.
            cgv.AutoGenerateColumns = false;
            // With MultiSelect off and full-row selection, SelectedRows holds at most one row,
            // which is what SelectedIndex relies on when it reads SelectedRows[0].
            cgv.MultiSelect = false;
            cgv.ShowCellToolTips = false;
            cgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            cgv.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            // The insertion order fixes the column indexes. The swatch code reads Cells[2], so
            // txtColor has to stay third.
            cgv.Columns.Insert(0, txtName);
            cgv.Columns.Insert(1, txtSpace);
            cgv.Columns.Insert(2, txtColor);
            cgv.Columns.Insert(3, chkEnabled);
            // These grid handlers are removed again in Dispose.
            cgv.SelectionChanged += new System.EventHandler(cgv_SelectionChanged);
            cgv.RowsAdded += new DataGridViewRowsAddedEventHandler(cgv_RowAdded);
            cgv.RowsRemoved += new DataGridViewRowsRemovedEventHandler(cgv_RowDeleted);

            // column 0
            txtName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            txtName.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtName.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            txtName.Width = 100;
            txtName.HeaderText = GetLocalText("RkcolNameHeader");
            txtName.ToolTipText = GetLocalText("RkcolNameToolTip");
            txtName.Electric = true;
            txtName.ElectricIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            txtName.ElectricIconHidden = false;
            txtName.ElectricIconPadding = 0;
            // The column binds to each item's Name property and is the only editable text column.
            txtName.Path = "Name";
            txtName.SubjectInUseMode = CogSubjectInUseModeConstants.ShowInteractivity;

            // column 1
            txtSpace.ReadOnly = true;
            txtSpace.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            txtSpace.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtSpace.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            txtSpace.Width = 60;
            txtSpace.HeaderText = GetLocalText("RkcolSpaceHeader");
            txtSpace.ToolTipText = GetLocalText("RkcolSpaceToolTip");
            // The path is a call chain, so the cell shows the ColorSpace of whatever GetColor
            // returns for the row's item; it is read-only because it is derived.
            txtSpace.Path = "GetColor().ColorSpace";

            // column 2
            txtColor.ReadOnly = true;
            // This column has no Path, so its cells show no bound value; they are colored only
            // through cell styles set in cgv_RowAdded, planeRange_Changed and UpdateGridColor.
            txtColor.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            txtColor.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtColor.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            txtColor.Width = 60;
            txtColor.HeaderText = GetLocalText("RkcolColorHeader");
            txtColor.ToolTipText = GetLocalText("RkcolColorToolTip");
            // Records the column's default back color before any row or cell styling changes it.
            mInitialColor = txtColor.DefaultCellStyle.BackColor;

            // column 3
            chkEnabled.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            chkEnabled.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            chkEnabled.Width = 60;
            chkEnabled.HeaderText = GetLocalText("RkcolSelectedHeader");
            chkEnabled.ToolTipText = GetLocalText("RkcolSelectedToolTip");
            chkEnabled.Electric = true;
            chkEnabled.ElectricIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            chkEnabled.ElectricIconPadding = 0;
            // Bound to Selected, the same property SelectAllHelper writes, so the check boxes and
            // the two buttons edit one flag.
            chkEnabled.Path = "Selected";
            chkEnabled.SubjectInUseMode = CogSubjectInUseModeConstants.ShowInteractivity;
            // Builds the menu that the edit grid shows for adding a color.
            SetupAddColorMenu();

            // button tool tip
            btnSelectAll.Text = GetLocalText("RkSelectAll");
            // The button texts set in InitializeComponent are replaced here by localized strings.
            mToolTips.SetToolTip(btnSelectAll, GetLocalText("RkSelectAllToolTip"));
            btnDeselectAll.Text = GetLocalText("RkDeselectAll");
            mToolTips.SetToolTip(btnDeselectAll, GetLocalText("RkDeselectAllToolTip"));

            // The requested in-use state is applied only after the grid, columns and buttons
            // exist. This keeps anything it triggers, such as SetupEnablement, working on a
            // finished layout. The base constructor was given false.
            SubjectInUse = subjectInUse;
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="E:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.AddPickColorRequested"]/*' />
        public event AddPickColorDelegate AddPickColorRequested;

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="T:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.AddPickColorDelegate"]/*' />
        public delegate void AddPickColorDelegate();

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="E:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.AddRegionColorRequested"]/*' />
        public event AddRegionColorDelegate AddRegionColorRequested;

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="T:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.AddRegionColorDelegate"]/*' />
        public delegate void AddRegionColorDelegate();

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="E:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.SelectedColorChanged"]/*' />
        public event EventHandler SelectedColorChanged;

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.OnSelectedColorChanged(CogEventArgs)"]/*' />
        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            if (SelectedColorChanged != null) 
                SelectedColorChanged(this, e);
        }

        private string GetLocalText(string sKeyString)
        {
            // Every header, tool tip and button text is looked up by key in the
            // CogControlsResourceKeys resources.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
        }

        private void SetupAddColorMenu()
        {
            // Each entry only raises an event; the control itself adds no color item. A host must
            // handle AddPickColorRequested or AddRegionColorRequested and insert the item into the
            // collection, which then reaches mColors_InsertedItem.
            System.Windows.Forms.ContextMenuStrip addMenu = new System.Windows.Forms.ContextMenuStrip();
            addMenu.ShowImageMargin = false;
            addMenu.Items.Add(GetLocalText("RkmePoint"), null, new EventHandler(SelectPoint));
            addMenu.Items.Add(GetLocalText("RkmeRegion"), null, new EventHandler(SelectRegion));
            cogColorListEditGrid.AdditionMenu = addMenu;
        }

        private void SelectPoint(object sender, EventArgs e)
        {
            OnAddPickColorRequested();
        }

        private void SelectRegion(object sender, EventArgs e)
        {
            OnAddRegionColorRequested();
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.OnAddPickColorRequested"]/*' />
        protected void OnAddPickColorRequested()
        {
            // Nothing happens when no handler is attached.
            if (AddPickColorRequested != null)
                AddPickColorRequested();
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.OnAddRegionColorRequested"]/*' />
        protected void OnAddRegionColorRequested()
        {
            if (AddRegionColorRequested != null)
                AddRegionColorRequested();
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="P:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.Subject"]/*' />
        public CogColorRangeCollection Subject
        {
            get
            {
                // The base class stores the subject untyped. The cast throws if anything other
                // than a CogColorRangeCollection was stored.
                return (CogColorRangeCollection)GetSubject();
            }

            set
            {
                SetSubject(value);
            }
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="P:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.SelectedIndex"]/*' />
        public int SelectedIndex
        {
            get
            {
                // Returns -1 when no row is selected; otherwise it returns the index of the single
                // selected row.
                if (cgv.SelectedRows.Count == 0)
                    return -1;
                else
                    return cgv.SelectedRows[0].Index;
            }
            set
            {
                // An empty grid ignores the assignment. Otherwise the value is clamped into range.
                // For example, with 3 rows, 7 becomes 2 and -4 becomes 0. Re-selecting the current
                // row is skipped, so no extra SelectionChanged is raised.
                if (cgv.RowCount < 1)
                    return;
                int previous_index = cgv.SelectedRows.Count > 0 ? cgv.SelectedRows[0].Index : -1;
                if (value >= cgv.RowCount)
                    value = cgv.RowCount - 1;
                if(value < 0)
                    value = 0;
                if(value == previous_index)
                    return;
                // Because MultiSelect is off, selecting this row drops the previous selection and
                // fires cgv_SelectionChanged.
                cgv.Rows[value].Selected = true;
            }
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="P:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.ReadOnly"]/*' />
        public bool ReadOnly
        {
            get
            {
                return mReadOnly;
            }
            set
            {
                // Enablement and row colors are recomputed only when the flag actually changes.
                if (value != mReadOnly)
                {
                    mReadOnly = value;
                    SetupEnablement();
                }
            }
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.get_ContainedGridView"]/*' />
        public System.Windows.Forms.DataGridView ContainedGridView
        {
            get { return cgv; }
        }

        private void planeRange_Changed(object sender, CogChangedEventArgs e)
        {
            // Plane-range events can arrive on another thread. Invoke re-runs this handler
            // synchronously on the UI thread, and the original call returns without touching the
            // grid.
            if (this.InvokeRequired)
            {
                this.Invoke(new CogChangedEventHandler(planeRange_Changed), 
                            new object[] { sender, e });
                return;
            }
            // getTheIndexOfColorRangeItem asserts that it runs inside this mSafeFlag scope, so the
            // lookup must stay inside the using block.
            using (mSafeFlag.StartUsing())
            {
                CogPlaneRange pr = (CogPlaneRange)sender;
                int index = getTheIndexOfColorRangeItem(pr);
                // The swatch is repainted only when the SfNominal bit is set and the plane range
                // still belongs to a listed item.
                if (((e.StateFlags & CogPlaneRange.SfNominal)!=0) && (index >= 0))
                {
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)cgv.Rows[index].Cells[2];
                    // All four style colors get the same value, so the swatch looks identical
                    // whether selected or not and any cell text blends into it.
                    cell.Style.BackColor = mColors[index].GetColor().SystemColorValue;
                    cell.Style.ForeColor = cell.Style.BackColor;
                    cell.Style.SelectionBackColor = cell.Style.BackColor;
                    cell.Style.SelectionForeColor = cell.Style.BackColor;
                }

                // Listeners are told about any change to a plane range of the selected row,
                // whether or not the nominal value changed.
                if ((index >= 0)  && (index == SelectedIndex))
                {
                    OnSelectedColorChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Does a linear search and returns the index of the first item whose PlaneRange0,
        /// PlaneRange1 or PlaneRange2 equals aPlaneRange, or -1 when none does. The loop stops at
        /// the first match.
        /// </summary>
        private int getTheIndexOfColorRangeItem(CogPlaneRange aPlaneRange)
        {
            AssertSafe();
            int index = -1;
            for (int i = 0; i < mColors.Count; i++)
            {
                CogColorRangeItem item = mColors[i];
                if ((item.PlaneRange0 == aPlaneRange)||
                    (item.PlaneRange1 == aPlaneRange)||
                    (item.PlaneRange2 == aPlaneRange))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private void colorItem_Changed(object sender, CogChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogChangedEventHandler(colorItem_Changed),
                            new object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                CogColorRangeItem item = (CogColorRangeItem)sender;
                // Each of these StateFlags bits gates re-reading the matching PlaneRange0,
                // PlaneRange1 or PlaneRange2 property below.
                bool plane0changed = (e.StateFlags & 2L) != 0;
                bool plane1changed = (e.StateFlags & 4L) != 0;
                bool plane2changed = (e.StateFlags & 8L) != 0;

                // Only items already tracked in mPlaneRanges are rewired; an untracked item just
                // falls through to the selection check.
                if ((plane0changed || plane1changed || plane2changed) && mPlaneRanges.Contains(item))
                {
                    // The array is the object stored in the table, so the slot updates below
                    // change the tracked entry directly.
                    CogPlaneRange[] planes = (CogPlaneRange[])mPlaneRanges[item];
                    if (plane0changed)
                    {
                        // The handler is detached from the plane range recorded in the table, not
                        // from the item's property, because the item already holds its
                        // replacement. The new one is attached only if it is not null.
                        if (planes[0] != null)
                        {
                            planes[0].Changed -= new CogChangedEventHandler(planeRange_Changed);
                        }
                        planes[0] = item.PlaneRange0;
                        if (planes[0] != null)
                        {
                            planes[0].Changed += new CogChangedEventHandler(planeRange_Changed);
                        }
                    }
                    if (plane1changed)
                    {
                        if (planes[1] != null)
                        {
                            planes[1].Changed -= new CogChangedEventHandler(planeRange_Changed);
                        }
                        planes[1] = item.PlaneRange1;
                        if (planes[1] != null)
                        {
                            planes[1].Changed += new CogChangedEventHandler(planeRange_Changed);
                        }
                    }
                    if (plane2changed)
                    {
                        if (planes[2] != null)
                        {
                            planes[2].Changed -= new CogChangedEventHandler(planeRange_Changed);
                        }
                        planes[2] = item.PlaneRange2;
                        if (planes[2] != null)
                        {
                            planes[2].Changed += new CogChangedEventHandler(planeRange_Changed);
                        }
                    }
                    mPlaneRanges[item] = planes;
                }
                // Listeners are notified when the changed item is the one in the selected row.
                if ((SelectedIndex >= 0) && (mColors != null) && (mColors.IndexOf(item) == SelectedIndex))
                {
                    OnSelectedColorChanged(new EventArgs());
                }
            }
        }

        private void mColors_Clearing(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(mColors_Clearing),
                            new object[] { sender, e });
                return;
            }
            // Clearing runs while the items are still in the collection, so
            // UnSubscribeToAllColorItemEvents can walk them and then empty mPlaneRanges.
            using (mSafeFlag.StartUsing())
            {
                UnSubscribeToAllColorItemEvents();
            }
        }

        private void mColors_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionReplaceEventHandler(mColors_ReplacedItem),
                            new object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                // Both the old and the new value may be null; each step below checks for that.
                CogColorRangeItem oldItem = (CogColorRangeItem)e.OldValue;
                CogColorRangeItem newItem = (CogColorRangeItem)e.NewValue;
                // The old item is detached and dropped from the table before the new one is added.
                // This way, replacing an item with itself does not hit a duplicate key in
                // Hashtable.Add.
                UnSubscribeToColorItemEvents(oldItem);
                if ((oldItem != null) && mPlaneRanges.Contains(oldItem))
                {
                    mPlaneRanges.Remove(oldItem);
                }
                SubscribeToColorItemEvents(newItem);
                if (newItem != null)
                {
                    CogPlaneRange[] planes = { newItem.PlaneRange0, newItem.PlaneRange1, newItem.PlaneRange2 };
                    mPlaneRanges.Add(newItem, planes);
                }
            }
        }

        private void mColors_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionInsertEventHandler(mColors_InsertedItem),
                            new object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                // An inserted item must not already be tracked in mPlaneRanges, because
                // Hashtable.Add throws on a duplicate key.
                CogColorRangeItem newItem = (CogColorRangeItem)e.Value;
                SubscribeToColorItemEvents(newItem);
                if (newItem != null)
                {
                    CogPlaneRange[] planes = { newItem.PlaneRange0, newItem.PlaneRange1, newItem.PlaneRange2 };
                    mPlaneRanges.Add(newItem, planes);
                    // Moves the selection to the inserted position; the SelectedIndex setter
                    // clamps it to the rows currently in the grid.
                    SelectedIndex = e.Index;
                }
            }
        }

        private void mColors_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionRemoveEventHandler(mColors_RemovedItem),
                            new object[] { sender, e });
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                CogColorRangeItem oldItem = (CogColorRangeItem)e.Value;
                // The handlers come off the item's current plane ranges, and its table entry is
                // removed so a later re-insert can be added again.
                UnSubscribeToColorItemEvents(oldItem);
                if ((oldItem != null) && mPlaneRanges.Contains(oldItem))
                {
                    mPlaneRanges.Remove(oldItem);
                }
            }
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.InitializeFromSubject"]/*' />
        protected override void InitializeFromSubject()
        {
            // Order matters here. OnSubjectChanged has already set mColors, so the subscriptions
            // attach to the new collection. Binding the grid then adds rows, which cgv_RowAdded
            // paints. The cached count, enablement and swatches are refreshed last.
            base.InitializeFromSubject();

            SubscribeToColorCollectionEvents();
            // Wire the subject to the edit grid
            cogColorListEditGrid.SetSubjectAndInitialize(mColors);
            // A null subject counts as zero colors, which disables both buttons in
            // SetupEnablement.
            mColorCount = (this.Subject != null) ? this.Subject.Count : 0;
            SetupEnablement();
            UpdateGridColor();
            // Scrolls back to the first row after rebinding; skipped on an empty grid, where there
            // is no row 0.
            if (cgv.RowCount > 0)
                cgv.FirstDisplayedScrollingRowIndex = 0;
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.SubjectInUseChanged"]/*' />
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            // Button and tool-strip state depend on SubjectInUse, so they are recomputed whenever
            // it flips.
            SetupEnablement();
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.SubjectValuesChanged(Object,CogChangedEventArgs)"]/*' />
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // Only when this StateFlags bit is set are the cached count, enablement and swatch
            // colors refreshed; other subject changes leave them alone.
            if ((e.StateFlags & 2L) != 0)
            {
                mColorCount = Subject.Count;
                SetupEnablement();
                UpdateGridColor();
            }
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.OnSubjectChanging(CogEventArgs)"]/*' />
        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);
            // Runs while mColors still refers to the outgoing collection, so its handlers can be
            // removed before OnSubjectChanged repoints mColors.
            UnSubscribeToColorCollectionEvents();
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.OnSubjectChanged(CogEventArgs)"]/*' />
        protected override void OnSubjectChanged(EventArgs e)
        {
            base.OnSubjectChanged(e);
            // mColors mirrors Subject from here on; InitializeFromSubject relies on this when it
            // subscribes.
            mColors = Subject;
        }

        private void SetupEnablement()
        {
            // The state is true when the subject is in use and delegate queuing is off. With
            // queuing on, the buttons can stay enabled and their clicks are queued instead of
            // applied directly.
            bool subjectInUseAndNotMT = SubjectInUse && !EnableDelegateQueuing;
            // Both buttons need a subject, write access, that state being false and at least one
            // color. For example, mColorCount 0 disables them even when everything else allows
            // editing.
            btnSelectAll.Enabled = (this.Subject != null) && !mReadOnly && (!subjectInUseAndNotMT) && (mColorCount > 0);
            btnDeselectAll.Enabled = (this.Subject != null) && !mReadOnly && (!subjectInUseAndNotMT) && (mColorCount > 0);

            // The edit grid's tool strip is forced off whenever the subject is in use, even with
            // queuing, or when the control is read-only.
            cogColorListEditGrid.ForceDisableToolStrip = SubjectInUse ||
                                                          (subjectInUseAndNotMT) ||
                                                          mReadOnly;
            //grey out the back color
            if ((subjectInUseAndNotMT)||(mReadOnly))
            {
                // Disabled look: rows take control colors instead of the normal window and
                // highlight colors.
                foreach (DataGridViewRow row in cgv.Rows)
                {
                    row.DefaultCellStyle.SelectionBackColor = SystemColors.ControlLight;
                    row.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    row.DefaultCellStyle.BackColor = SystemColors.Control;
                }
            }
            else
            {
                foreach (DataGridViewRow row in cgv.Rows)
                {
                    row.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                    row.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
                    row.DefaultCellStyle.BackColor = SystemColors.Window;
                }
            }
        }

        // Make sure the entire row is selected and highlighted, and make the cell unresizeable
        // Also get the proper color of the text priview
        private void cgv_RowAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Rows without a matching item in mColors are skipped, so the indexing below stays in
            // range.
            if ((mColors == null) || (e.RowIndex < 0) || (e.RowIndex >= mColors.Count))
                return;

            // Paints the swatch in the color column from the item's GetColor().SystemColorValue,
            // using the same colors as planeRange_Changed.
            cgv.Rows[e.RowIndex].Cells[2].Style.BackColor = mColors[e.RowIndex].GetColor().SystemColorValue;
            cgv.Rows[e.RowIndex].Cells[2].Style.ForeColor = cgv.Rows[e.RowIndex].Cells[2].Style.BackColor;
            cgv.Rows[e.RowIndex].Cells[2].Style.SelectionBackColor = cgv.Rows[e.RowIndex].Cells[2].Style.BackColor;
            cgv.Rows[e.RowIndex].Cells[2].Style.SelectionForeColor = cgv.Rows[e.RowIndex].Cells[2].Style.BackColor;
            // Making the new row's first cell current moves the selection to the added row.
            cgv.CurrentCell = cgv[0, e.RowIndex];
            cgv.Rows[e.RowIndex].Height = 20;
            cgv.Rows[e.RowIndex].Resizable = DataGridViewTriState.False;
        }

        // After a row is deleted, and there is one more data to delete, select the item on the position of the deleted data
        private void cgv_RowDeleted(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // After a removal, the selection moves to the row now at the removed position, or to
            // the last row if the end was removed. For example, removing index 3 of 4 rows leaves
            // 3 rows and selects index 2.
            if (cgv.RowCount > 0)
            {
                int tempIndex = e.RowIndex;
                if (e.RowIndex >= cgv.RowCount)
                    tempIndex = cgv.RowCount - 1;
                if (cgv.Rows[tempIndex].Selected == false)
                    cgv.Rows[tempIndex].Selected = true;
            }
        }

        private void cgv_SelectionChanged(object sender, EventArgs e)
        {
            // Every grid selection change is forwarded as SelectedColorChanged, including ones
            // caused by the SelectedIndex setter.
            OnSelectedColorChanged(e);
            // The height of the selected row is refreshed, or of row 0 when nothing is selected;
            // this is skipped on an empty grid.
            if (cgv.RowCount > 0)
                cgv.UpdateRowHeightInfo(SelectedIndex < 0 ? 0 : SelectedIndex, true);
        }

        private void btnSellectAll_Click(object sender, EventArgs e)
        {
            // When the subject is not in use, the flags are written at once. Otherwise the write
            // is queued on mPropertyProvider.DelegateQueue with the argument true and runs when
            // that queue is processed.
            if (SubjectInUse == false)
            {
                SelectAllHelper(true);
            }
            else
            {
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SelectDeSelectDelegate(SelectAllHelper), new object[] { true }));
            }
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            // Same path as the select-all button, but with false, which clears every item's
            // Selected flag.
            if (SubjectInUse == false)
            {
                SelectAllHelper(false);
            }
            else
            {
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SelectDeSelectDelegate(SelectAllHelper), new object[] { false }));
            }
        }

        /// <summary>
        /// Matches SelectAllHelper so it can be wrapped in a DelegateQueueItem.
        /// </summary>
        private delegate void SelectDeSelectDelegate(bool select);

        /// <summary>
        /// Does nothing without a collection. Only items whose Selected flag differs from sel are
        /// written; items already in the target state are left untouched.
        /// </summary>
        private void SelectAllHelper(bool sel)
        {
            if (mColors == null)
                return;
            for (int i = 0; i < mColors.Count; i++)
            {
                if (mColors[i].Selected != sel)
                    mColors[i].Selected = sel;
            }
        }

        private void SubscribeToColorCollectionEvents()
        {
            if (mColors != null)
            {
                // Collection-level handlers keep the per-item subscriptions and mPlaneRanges in
                // step with inserts, removals, replacements and clears.
                mColors.Clearing += new EventHandler(mColors_Clearing);
                mColors.InsertedItem += new CogCollectionInsertEventHandler(mColors_InsertedItem);
                mColors.RemovedItem += new CogCollectionRemoveEventHandler(mColors_RemovedItem);
                mColors.ReplacedItem += new CogCollectionReplaceEventHandler(mColors_ReplacedItem);
                SubscribeToAllColorItemEvents();
            }
        }

        private void SubscribeToAllColorItemEvents()
        {
            if (mColors != null)
            {
                for (int i = 0; i < mColors.Count; i++)
                {
                    CogColorRangeItem item = mColors[i];

					// Null items are neither subscribed nor recorded. mPlaneRanges must be empty
					// here, since a leftover entry would make Hashtable.Add throw;
					// UnSubscribeToAllColorItemEvents clears it for that reason.
					if (item != null)
					{
						SubscribeToColorItemEvents(item);
						CogPlaneRange[] planes = { item.PlaneRange0, item.PlaneRange1, item.PlaneRange2 };
						mPlaneRanges.Add(item, planes);
					}
				}
            }
        }

        /// <summary>
        /// Attaches colorItem_Changed to the item and planeRange_Changed to each of its non-null
        /// plane ranges. When an item later swaps a plane range, colorItem_Changed moves the
        /// handler to the new one.
        /// </summary>
        private void SubscribeToColorItemEvents(CogColorRangeItem item)
        {
            if (item != null)
            {
                item.Changed += new CogChangedEventHandler(colorItem_Changed);
                if (item.PlaneRange0 != null)
                {
                    item.PlaneRange0.Changed += new CogChangedEventHandler(planeRange_Changed); ;
                }
                if (item.PlaneRange1 != null)
                {
                    item.PlaneRange1.Changed += new CogChangedEventHandler(planeRange_Changed); ;
                }
                if (item.PlaneRange2 != null)
                {
                    item.PlaneRange2.Changed += new CogChangedEventHandler(planeRange_Changed); ;
                }
            }
        }

        private void UnSubscribeToColorCollectionEvents()
        {
            if (mColors != null)
            {
                mColors.Clearing -= new EventHandler(mColors_Clearing);
                mColors.InsertedItem -= new CogCollectionInsertEventHandler(mColors_InsertedItem);
                mColors.RemovedItem -= new CogCollectionRemoveEventHandler(mColors_RemovedItem);
                mColors.ReplacedItem -= new CogCollectionReplaceEventHandler(mColors_ReplacedItem);
                UnSubscribeToAllColorItemEvents();
            }
        }

        private void UnSubscribeToAllColorItemEvents()
        {
            if (mColors != null)
            {
                for (int i = 0; i < mColors.Count; i++)
                {
                    CogColorRangeItem item = mColors[i];
                    UnSubscribeToColorItemEvents(item);
                }
            }
            // The table is cleared even when mColors is null, so the next subscription pass starts
            // empty.
            mPlaneRanges.Clear();
        }

        /// <summary>
        /// Detaches through the item's current plane-range properties; null items and null plane
        /// ranges are skipped.
        /// </summary>
        private void UnSubscribeToColorItemEvents(CogColorRangeItem item)
        {
            if (item != null)
            {
                item.Changed -= new CogChangedEventHandler(colorItem_Changed);
                if (item.PlaneRange0 != null)
                {
                    item.PlaneRange0.Changed -= new CogChangedEventHandler(planeRange_Changed); ;
                }
                if (item.PlaneRange1 != null)
                {
                    item.PlaneRange1.Changed -= new CogChangedEventHandler(planeRange_Changed); ;
                }
                if (item.PlaneRange2 != null)
                {
                    item.PlaneRange2.Changed -= new CogChangedEventHandler(planeRange_Changed); ;
                }
            }
        }

        /// <summary>
        /// Only the back color is reset here. This relies on the grid rows lining up one-to-one
        /// with mColors by index.
        /// </summary>
        private void UpdateGridColor()
        {
            foreach (DataGridViewRow row in cgv.Rows)
            {
                DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)row.Cells[2];
                cell.Style.BackColor = mColors[row.Index].GetColor().SystemColorValue;
            }
        }

        /// <include file='CogColorSegmenterDoc.xml' path='doc/members/member[@name="M:Cognex.VisionPro.ColorSegmenter.Implementation.Internal.ColorListCtrlV2.Dispose(System.Boolean)"]/*' />
        protected override void Dispose(bool disposing)
        {
            // Grid handlers and subject subscriptions are removed before the designer components
            // are disposed, so no event reaches a half-disposed control.
            if (disposing)
            {
                cgv.SelectionChanged -= new EventHandler(cgv_SelectionChanged);
                cgv.RowsAdded -= new DataGridViewRowsAddedEventHandler(cgv_RowAdded);
                cgv.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(cgv_RowDeleted);
                UnSubscribeToColorCollectionEvents();
                // Clearing mColors after unsubscribing makes later calls that check it for null do
                // nothing.
                mColors = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cogColorListEditGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cogColorListEditGrid
            // 
            this.cogColorListEditGrid.AdditionMenu = null;
            this.cogColorListEditGrid.ItemWrapper = null;
            this.cogColorListEditGrid.Location = new System.Drawing.Point(3, 3);
            this.cogColorListEditGrid.Name = "cogColorListEditGrid";
            this.cogColorListEditGrid.Size = new System.Drawing.Size(267, 251);
            this.cogColorListEditGrid.TabIndex = 11;
            // 
            // btnDeselectAll
            // 
            this.mElectricProvider.SetElectric(this.btnDeselectAll, true);
            this.btnDeselectAll.Enabled = false;
            this.btnDeselectAll.Location = new System.Drawing.Point(165, 260);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(105, 26);
            this.btnDeselectAll.TabIndex = 10;
            this.btnDeselectAll.Text = "~Disable All";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.mElectricProvider.SetElectric(this.btnSelectAll, true);
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.Location = new System.Drawing.Point(10, 260);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(105, 26);
            this.btnSelectAll.TabIndex = 9;
            this.btnSelectAll.Text = "~Enable All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSellectAll_Click);
            // 
            // ColorListCtrlV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cogColorListEditGrid);
            this.Controls.Add(this.btnDeselectAll);
            this.Controls.Add(this.btnSelectAll);
            this.Name = "ColorListCtrlV2";
            this.Size = new System.Drawing.Size(273, 289);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set through ReadOnly and read by SetupEnablement.
        /// </summary>
        private bool mReadOnly;
        private Color mInitialColor;
        /// <summary>
        /// Created in the constructor and filled and emptied by the subscribe and unsubscribe
        /// helpers.
        /// </summary>
        private System.Collections.Hashtable mPlaneRanges;
        /// <summary>
        /// Refers to the same collection as Subject once OnSubjectChanged has run; all event wiring
        /// goes through this field.
        /// </summary>
        private CogColorRangeCollection mColors;
        /// <summary>
        /// A cached item count refreshed in InitializeFromSubject and SubjectValuesChanged;
        /// SetupEnablement reads it to gate the buttons.
        /// </summary>
        private int mColorCount;
        private CogGridViewTextBoxColumn txtName;
        private CogGridViewTextBoxColumn txtSpace;
        private CogGridViewTextBoxColumn txtColor;
        private CogGridViewCheckBoxColumn chkEnabled;

        /// <summary>
        /// The DataGridView inside cogColorListEditGrid, cached in the constructor.
        /// </summary>
        private DataGridView cgv;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created by InitializeComponent, registered with the base class, and bound to mColors in
        /// InitializeFromSubject.
        /// </summary>
        private CogEditGrid cogColorListEditGrid;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Button btnSelectAll;
    }
}
