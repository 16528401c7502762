/*
 * Shows a collection of simple color items in an edit grid, one row per item with name, color
 * space, a swatch cell and a selected checkbox, plus two buttons that set or clear every item's
 * Selected flag. When the subject is set, the InitializeFromSubject override caches the collection
 * in mColors, hooks its membership events and each item's Changed event, then binds the grid. Item
 * changes repaint the matching row's swatch, and inserted items also move the grid selection to
 * their row. The grid's add menu only raises AddPickColorRequested or AddRegionColorRequested, so
 * a host handler must supply the new color. SetupEnablement recomputes button state and row
 * styling whenever the read-only, in-use or queuing state changes.
 */
namespace Cognex.VisionPro.ColorMatch
{
    using Cognex.VisionPro.ColorMatch.Implementation.Resources;
    using Cognex.VisionPro.Implementation;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SimpleColorListCtrlV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Set through ReadOnly; when true, SetupEnablement disables both buttons, forces the grid
        /// tool strip off and greys every row.
        /// </summary>
        private bool mReadOnly;
        /// <summary>
        /// Holds the swatch column's default back color, captured in the constructor before any
        /// cell styling is applied.
        /// </summary>
        private Color mInitialColor;
        /// <summary>
        /// Cached item count, refreshed in InitializeFromSubject and in SubjectValuesChanged;
        /// SetupEnablement enables the select buttons only while it is above zero.
        /// </summary>
        private int mColorCount;
        private CogGridViewTextBoxColumn txtName;
        private CogGridViewTextBoxColumn txtSpace;
        private CogGridViewTextBoxColumn txtColor;
        private CogGridViewCheckBoxColumn chkEnabled;
        /// <summary>
        /// Inner DataGridView of the edit grid. Row index i stands for mColors[i], and every
        /// handler below relies on that one-to-one order.
        /// </summary>
        private DataGridView cgv;
        /// <summary>
        /// Collection whose events are currently hooked. It is kept apart from Subject so that
        /// OnSubjectChanging can unhook the old collection before a new one is cached.
        /// </summary>
        private CogSimpleColorCollection mColors;
        private System.ComponentModel.IContainer components;
        private Button btnDeselectAll;
        private Button btnSelectAll;
        private CogEditGrid cogColorListEditGrid;
        public event AddPickColorDelegate AddPickColorRequested;
        public event AddRegionColorDelegate AddRegionColorRequested;
        /// <summary>
        /// Raised from cgv_SelectionChanged with the index of the selected row.
        /// </summary>
        public event SelectedChangedDelegate SelectedChanged;

        public SimpleColorListCtrlV2()
            : this(false, false)
        {
        }
        /// <summary>
        /// The base receives false for the in-use state; the requested value is applied only at the
        /// end, once the columns and buttons exist.
        /// </summary>
        public SimpleColorListCtrlV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            this.InitializeComponent();
            base.RegisterComponent(this.cogColorListEditGrid);

            txtName     = new CogGridViewTextBoxColumn();
            txtSpace    = new CogGridViewTextBoxColumn();
            txtColor    = new CogGridViewTextBoxColumn();
            chkEnabled  = new CogGridViewCheckBoxColumn();

            // Columns are built by hand and AutoGenerateColumns is off, so only the four columns
            // inserted below appear.
            this.cgv = this.cogColorListEditGrid.DataGridView;
            this.cgv.RowHeadersVisible = false;            
            this.cgv.RowTemplate.Height = 20;
            this.cgv.RowTemplate.Resizable = DataGridViewTriState.False;
            this.cgv.AutoGenerateColumns = false;       
            this.cgv.MultiSelect         = false;
            this.cgv.ShowCellToolTips    = false;
            this.cgv.SelectionMode       = DataGridViewSelectionMode.FullRowSelect;
            this.cgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Insertion order fixes the cell indices: 0 name, 1 color space, 2 swatch, 3 checkbox.
            // colorItem_Changed, cgv_RowAdded and UpdateGridColor index Cells[2] directly, so
            // reordering these inserts would paint the wrong column.
            this.cgv.Columns.Insert(0, this.txtName);
            this.cgv.Columns.Insert(1, this.txtSpace);
            this.cgv.Columns.Insert(2, this.txtColor);
            this.cgv.Columns.Insert(3, this.chkEnabled);
            
            // The row handlers keep a row selected and paint a new row's swatch; the selection
            // handler forwards the change to SelectedChanged.
            this.cgv.SelectionChanged  += new EventHandler(this.cgv_SelectionChanged);
            this.cgv.RowsAdded         += new DataGridViewRowsAddedEventHandler(this.cgv_RowAdded);
            this.cgv.RowsRemoved       += new DataGridViewRowsRemovedEventHandler(this.cgv_RowDeleted);
                  
            this.txtName.AutoSizeMode    = DataGridViewAutoSizeColumnMode.Fill; 
            this.txtName.SortMode        = DataGridViewColumnSortMode.NotSortable;
            this.txtName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.txtName.Width           = 100;            
            this.txtName.HeaderText      = GetLocalText("RkcolNameHeader");
            this.txtName.ToolTipText     = GetLocalText("RkcolNameToolTip");
            this.txtName.Electric         = true;
            this.txtName.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            this.txtName.ElectricIconHidden    = false;
            this.txtName.ElectricIconPadding   = 0;
            this.txtName.Path = "Name";
            this.txtName.SubjectInUseMode = CogSubjectInUseModeConstants.NameOnly;
            this.txtSpace.ReadOnly       = true;
            this.txtSpace.AutoSizeMode    = DataGridViewAutoSizeColumnMode.Fill; 
            this.txtSpace.SortMode        = DataGridViewColumnSortMode.NotSortable;
            this.txtSpace.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.txtSpace.Width           = 60;            
            this.txtSpace.HeaderText      = GetLocalText("RkcolSpaceHeader");
            this.txtSpace.ToolTipText     = GetLocalText("RkcolSpaceToolTip");
            this.txtSpace.Path = "ColorSpace";
            // The swatch column has no Path. Its color comes only from the cell styles set by
            // colorItem_Changed, cgv_RowAdded and UpdateGridColor.
            this.txtColor.ReadOnly       = true;
            this.txtColor.AutoSizeMode    = DataGridViewAutoSizeColumnMode.Fill; 
            this.txtColor.SortMode        = DataGridViewColumnSortMode.NotSortable;
            this.txtColor.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.txtColor.Width           = 60;            
            this.txtColor.HeaderText      = GetLocalText("RkcolColorHeader");
            this.txtColor.ToolTipText     = GetLocalText("RkcolColorToolTip");
            this.mInitialColor = this.txtColor.DefaultCellStyle.BackColor;
            this.chkEnabled.AutoSizeMode  = DataGridViewAutoSizeColumnMode.AllCells; 
            this.chkEnabled.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.chkEnabled.Width         = 60;            
            this.chkEnabled.HeaderText    = GetLocalText("RkcolSelectedHeader");
            this.chkEnabled.ToolTipText   = GetLocalText("RkcolSelectedToolTip");
            this.chkEnabled.Electric         = true;
            this.chkEnabled.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            this.chkEnabled.ElectricIconPadding   = 0;
            this.chkEnabled.Path = "Selected";
            this.chkEnabled.SubjectInUseMode = CogSubjectInUseModeConstants.NameOnly;

            this.SetupAddColorMenu();           

            this.btnSelectAll.Text              = GetLocalText("RkSelectAll");
            this.mToolTips.SetToolTip(this.btnSelectAll, GetLocalText("RkSelectAllToolTip"));
            this.btnDeselectAll.Text            = GetLocalText("RkDeselectAll");
            this.mToolTips.SetToolTip(this.btnDeselectAll, GetLocalText("RkDeselectAllToolTip"));

            // Set last because the SubjectInUseChanged override below calls SetupEnablement, which
            // reads the buttons and the grid rows.
            this.SubjectInUse                   = subjectInUse;
        }

        private string GetLocalText(string sKeyString)
        {
            return CogLocalizer.GetString(typeof(CogColorMatchControlsResourceKeys), sKeyString);
        }

        /// <summary>
        /// Builds a two-entry menu without an image margin; each entry only raises its matching
        /// request event.
        /// </summary>
        private void SetupAddColorMenu()
        {
            ContextMenuStrip sc = new ContextMenuStrip();
            sc.ShowImageMargin = false;
            sc.Items.Add(GetLocalText("RkmePoint"), null, new EventHandler(SelectPoint));
            sc.Items.Add(GetLocalText("RkmeRegion"), null, new EventHandler(SelectRegion));

            this.cogColorListEditGrid.AdditionMenu = sc;
        }

        private void SelectPoint(object sender, EventArgs e)
        {            
            this.OnAddPickColorRequested();         
        }
        private void SelectRegion(object sender, EventArgs e)
        {            
            this.OnAddRegionColorRequested();            
        }

        /// <summary>
        /// Raises the event without arguments; nothing happens when no handler is attached.
        /// </summary>
        protected void OnAddPickColorRequested()
        {
            if (AddPickColorRequested != null)
            {
                AddPickColorRequested();
            }
        }
        protected void OnAddRegionColorRequested()
        {
            if (AddRegionColorRequested != null)
            {
                AddRegionColorRequested();
            }
        }

        /// <summary>
        /// Assigning the collection that is already cached in mColors does nothing, so the grid is
        /// not rebound.
        /// </summary>
        public CogSimpleColorCollection Subject
        {
            get
            {
                return (CogSimpleColorCollection)this.GetSubject();
            }
            set
            {
                if (value != this.mColors)
                {
                    this.SetSubject(value);
                }
            }
        }
        /// <summary>
        /// Returns the index of the first entry in SelectedRows, or -1 when none is selected;
        /// MultiSelect is off. The setter clamps into [0, RowCount-1]: with 3 rows, 7 selects row 2
        /// and -5 selects row 0. With no rows the setter does nothing.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (this.cgv.SelectedRows.Count > 0)
                {
                    return this.cgv.SelectedRows[0].Index;
                }
                else
                    return -1;

            }
            set
            {
                if (this.cgv.RowCount < 1) return;

                int original = this.cgv.SelectedRows.Count > 0 ? this.cgv.SelectedRows[0].Index : -1;
                if (value >= this.cgv.RowCount) value = this.cgv.RowCount - 1;
                if (value < 0) value = 0;

                // The early return avoids deselecting and then reselecting the same row, which
                // would raise SelectionChanged for no real change.
                if (value == original) return;

                if (original >= 0)
                {
                    this.cgv.Rows[original].Selected = false;
                }
                this.cgv.Rows[value].Selected = true;
            }
        }
        public bool ReadOnly
        {
            get
            {
                return this.mReadOnly;
            }
            set
            {
                if (value == this.mReadOnly) return;

                this.mReadOnly = value;               
                this.SetupEnablement();
            }
        }
        /// <summary>
        /// Gives a host direct access to the inner grid. Changing its row order or removing rows
        /// there would break the row-to-item index mapping the handlers use.
        /// </summary>
        public DataGridView ContainedGridView
        {
            get
            {
                return this.cgv;
            }
        }

        /// <summary>
        /// May be raised on another thread, so it re-enters synchronously on the UI thread through
        /// Invoke. It finds the row by the sender's position in mColors and repaints that row's
        /// swatch. Fore and selection colors are set equal to the back color, so the selection
        /// highlight never tints the swatch.
        /// </summary>
        private void colorItem_Changed(object sender, CogChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogChangedEventHandler(this.colorItem_Changed), sender, e);
                return;
            }
            if (this.mColors == null)
            {
                return;
            }
            // IndexOf returns -1 for an item that is no longer in the collection, such as a late
            // event from a removed item; that case is ignored.
            int colorIndex = this.mColors.IndexOf((CogSimpleColorItem)sender);
            if (colorIndex < 0)
            {
                return;
            }
            DataGridViewTextBoxCell colorItem = (DataGridViewTextBoxCell)this.cgv.Rows[colorIndex].Cells[2];
            colorItem.Style.BackColor = this.mColors[colorIndex].SystemColorValue;
            colorItem.Style.ForeColor = colorItem.Style.BackColor;
            colorItem.Style.SelectionBackColor = colorItem.Style.BackColor;
            colorItem.Style.SelectionForeColor = colorItem.Style.BackColor;            
        }
        /// <summary>
        /// Runs while mColors is handled for Clearing and removes each item's Changed handler, so
        /// the cleared items stop repainting rows.
        /// </summary>
        private void mColors_Clearing(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(this.mColors_Clearing),
                    sender, e);
                return;
            }
            int colorCount = this.mColors.Count;
            for (int i = 0; i < colorCount; i++)
            {
                this.mColors[i].Changed -= new CogChangedEventHandler(this.colorItem_Changed);
            }
        }
        /// <summary>
        /// Moves the Changed subscription from the outgoing item to the incoming one. Either value
        /// may be null, and each is checked separately.
        /// </summary>
        private void mColors_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionReplaceEventHandler(this.mColors_ReplacedItem), sender, e);
                return;
            }
            CogSimpleColorItem removedColorItem = (CogSimpleColorItem)e.OldValue;
            CogSimpleColorItem insertedColorItem = (CogSimpleColorItem)e.NewValue;
            if (removedColorItem != null)
            {
                removedColorItem.Changed -= new CogChangedEventHandler(this.colorItem_Changed);
            }
            if (insertedColorItem != null)
            {
                insertedColorItem.Changed += new CogChangedEventHandler(this.colorItem_Changed);
            }
        }
        /// <summary>
        /// After hooking the new item, selects its row through SelectedIndex. If the grid has no
        /// rows yet, the setter does nothing; an index past the last row is clamped to it.
        /// </summary>
        private void mColors_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionInsertEventHandler(this.mColors_InsertedItem), sender, e);
                return;
            }
            CogSimpleColorItem insertedColorItem = (CogSimpleColorItem)e.Value;
            if (insertedColorItem != null)
            {
                insertedColorItem.Changed += new CogChangedEventHandler(this.colorItem_Changed);
            }
            this.SelectedIndex = e.Index;
        }
        private void mColors_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionRemoveEventHandler(this.mColors_RemovedItem), sender, e);
                return;
            }
            CogSimpleColorItem removedColorItem = (CogSimpleColorItem)e.Value;
            if (removedColorItem != null)
            {
                removedColorItem.Changed -= new CogChangedEventHandler(this.colorItem_Changed);
            }
        }
        /// <summary>
        /// Unhooks from the current mColors before the subject is replaced. InitializeFromSubject
        /// later hooks the new collection, so the old collection no longer reaches this control.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);
            this.UnSubscribeToColorItemEvents();
        }
        /// <summary>
        /// mColors is cached and hooked before the grid is bound, so cgv_RowAdded (which returns
        /// while mColors is null) can paint swatches for rows added during binding. UpdateGridColor
        /// then sets every row's swatch again.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            this.mColors = this.Subject;
            this.SubscribeToColotItemEvents();
            this.cogColorListEditGrid.SetSubjectAndInitialize(this.Subject);
            if (this.Subject != null)
            {
                this.mColorCount = this.Subject.Count;
            }
            this.SetupEnablement();
            this.UpdateGridColor();
            // Scrolls back to the first row after rebinding. This is skipped for an empty grid,
            // where setting the scroll index would throw.
            if (this.cgv.RowCount > 0)
                this.cgv.FirstDisplayedScrollingRowIndex = 0;
        }
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            this.SetupEnablement();
        }
        /// <summary>
        /// Only changes whose StateFlags include the bit with value 2 refresh the cached count, the
        /// enablement and the swatch colors; other changes leave them as they are.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            if ((e.StateFlags & 2L) != 0L)
            {
                this.mColorCount = this.Subject.Count;
                this.SetupEnablement();
                this.UpdateGridColor();
            }
        }
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            this.SetupEnablement();
        }
        /// <summary>
        /// disabled means the subject is in use and edits cannot be queued. Both buttons need a
        /// subject, write access, not disabled, and at least one item. Because disabled already
        /// implies SubjectInUse, the tool strip is forced off whenever the subject is in use or
        /// read-only, even when queuing is enabled.
        /// </summary>
        private void SetupEnablement()
        {
            bool disabled = this.SubjectInUse && !this.EnableDelegateQueuing;
            this.btnSelectAll.Enabled = this.Subject != null && !this.mReadOnly && !disabled && this.mColorCount > 0;
            this.btnDeselectAll.Enabled = this.Subject != null && !this.mReadOnly && !disabled && this.mColorCount > 0;
            this.cogColorListEditGrid.ForceDisableToolStrip = this.SubjectInUse || this.mReadOnly || disabled ^ false;

            // Styling is set row by row, so rows added later keep the template style until
            // SetupEnablement runs again.
            if (disabled || this.mReadOnly)
            {
                foreach (DataGridViewRow r in cgv.Rows)
                {
                    r.DefaultCellStyle.SelectionBackColor = SystemColors.ControlLight;
                    r.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    r.DefaultCellStyle.BackColor = SystemColors.Control;
                }
            }
            else
            {
                foreach (DataGridViewRow r in cgv.Rows)
                {
                    r.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                    r.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
                    r.DefaultCellStyle.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Skips rows that have no matching item, for example during binding before mColors is set.
        /// Otherwise it paints the swatch, makes the new row current and selected, and pins its
        /// height to 20 to match the row template.
        /// </summary>
        private void cgv_RowAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if ((mColors == null) || (e.RowIndex < 0) || (e.RowIndex >= this.mColors.Count))
                return;            

            cgv.Rows[e.RowIndex].Cells[2].Style.BackColor       = mColors[e.RowIndex].SystemColorValue;
            cgv.Rows[e.RowIndex].Cells[2].Style.ForeColor       = cgv.Rows[e.RowIndex].Cells[2].Style.BackColor;
            cgv.Rows[e.RowIndex].Cells[2].Style.SelectionBackColor = cgv.Rows[e.RowIndex].Cells[2].Style.BackColor;
            cgv.Rows[e.RowIndex].Cells[2].Style.SelectionForeColor = cgv.Rows[e.RowIndex].Cells[2].Style.BackColor;

            // Making the row's first cell current moves the grid's focus cell along with the
            // selection; otherwise the focus cell could stay on the old row.
            cgv.CurrentCell = cgv[0, e.RowIndex];
            cgv.Rows[e.RowIndex].Selected = true;
            cgv.Rows[e.RowIndex].Height = 20;
            cgv.Rows[e.RowIndex].Resizable = DataGridViewTriState.False;
        }
        /// <summary>
        /// Keeps a row selected after a removal: the row now at the removed index, or the one
        /// before it when the last row was removed. With 3 rows, removing index 2 leaves RowCount
        /// 2, so row 1 is selected; removing index 0 selects the new row 0.
        /// </summary>
        private void cgv_RowDeleted(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (cgv.RowCount > 0)
            {
                int currow = e.RowIndex;

                if (e.RowIndex == cgv.RowCount)
                    currow = e.RowIndex - 1;
                else
                    currow = e.RowIndex;

                if (!cgv.Rows[currow].Selected)
                    cgv.Rows[currow].Selected = true;
            }
        }

        /// <summary>
        /// The index is read only when a handler is attached; otherwise it stays -1.
        /// UpdateRowHeightInfo then recomputes heights from the selected row, or row 0, through to
        /// the end of the grid.
        /// </summary>
        private void cgv_SelectionChanged(object sender, EventArgs e)
        {
            int index = -1;

            if (SelectedChanged != null)
            {
                index = this.SelectedIndex;
            }

            if (this.SelectedChanged != null)
                this.SelectedChanged(this, index);
            if (cgv.RowCount > 0)                 
                this.cgv.UpdateRowHeightInfo(index < 0 ? 0 : index, true);
        }
        /// <summary>
        /// While the subject is in use, the change is not applied at once; SelectAllHelper is
        /// queued on the property provider's DelegateQueue with true as its argument. Otherwise
        /// every item is updated immediately.
        /// </summary>
        private void btnSellectAll_Click(object sender, EventArgs e)
        {
            if (!this.SubjectInUse)
            {
                this.SelectAllHelper(true);
            }
            else
            {
                this.mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SelectDeSelectDelegate(this.SelectAllHelper), new object[] { true }));
            }
        }
        /// <summary>
        /// Same pattern as the select button, passing false so that every item is cleared.
        /// </summary>
        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            if (!this.SubjectInUse)
            {
                this.SelectAllHelper(false);
            }
            else
            {
                this.mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SelectDeSelectDelegate(this.SelectAllHelper), new object[] { false }));
            }
        }

        /// <summary>
        /// Signature used to wrap SelectAllHelper in a DelegateQueueItem; its single bool matches
        /// the one-element object[] queued by the buttons.
        /// </summary>
        private delegate void SelectDeSelectDelegate(bool select);
        /// <summary>
        /// Writes only the items whose flag differs from the target, so items already in that state
        /// are not assigned again.
        /// </summary>
        private void SelectAllHelper(bool sel)
        {            
            if (this.mColors == null) return;
            for (int i = 0; i < mColors.Count; i++)
            {
                if (this.mColors[i].Selected != sel)
                    this.mColors[i].Selected = sel;
            }
        }

        /// <summary>
        /// Must remove exactly what SubscribeToColotItemEvents added; it is called from
        /// OnSubjectChanging and Dispose. Per-item handlers are removed only for the items present
        /// now. Items that already left the collection were unhooked by the removed, replaced and
        /// clearing handlers.
        /// </summary>
        private void UnSubscribeToColorItemEvents()
        {
            if (this.mColors != null)
            {
                this.mColors.Clearing -= new EventHandler(this.mColors_Clearing);
                this.mColors.InsertedItem -= new CogCollectionInsertEventHandler(this.mColors_InsertedItem);
                this.mColors.RemovedItem -= new CogCollectionRemoveEventHandler(this.mColors_RemovedItem);
                this.mColors.ReplacedItem -= new CogCollectionReplaceEventHandler(this.mColors_ReplacedItem);
                int colorCount = this.mColors.Count;
                for (int i = 0; i < colorCount; i++)
                {
                    this.mColors[i].Changed -= new CogChangedEventHandler(this.colorItem_Changed);
                }
            }
        }
        /// <summary>
        /// Hooks the collection's membership events and the Changed event of each current item.
        /// Items added later are hooked by the inserted and replaced handlers.
        /// </summary>
        private void SubscribeToColotItemEvents()
        {
            if (this.mColors != null)
            {
                this.mColors.Clearing += new EventHandler(this.mColors_Clearing);
                this.mColors.InsertedItem += new CogCollectionInsertEventHandler(this.mColors_InsertedItem);
                this.mColors.RemovedItem += new CogCollectionRemoveEventHandler(this.mColors_RemovedItem);
                this.mColors.ReplacedItem += new CogCollectionReplaceEventHandler(this.mColors_ReplacedItem);
                int colorCount = this.mColors.Count;
                for (int i = 0; i < colorCount; i++)
                {
                    this.mColors[i].Changed += new CogChangedEventHandler(this.colorItem_Changed);
                }
            }
        }

        /// <summary>
        /// Sets only each row's swatch back color from the item at the same index. It needs the
        /// grid rows and mColors to have the same length and order.
        /// </summary>
        private void UpdateGridColor()
        {
            foreach (DataGridViewRow colItem in this.cogColorListEditGrid.DataGridView.Rows)
            {
                cgv.Rows[colItem.Index].Cells[2].Style.BackColor = this.mColors[colItem.Index].SystemColorValue;
            }
        }
        /// <summary>
        /// When disposing, also unhooks from the collection, so its events no longer hold a
        /// reference to this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                UnSubscribeToColorItemEvents();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid on top, with the select button on the left and the deselect button on
        /// the right below it. Both buttons start disabled until SetupEnablement runs, and the
        /// constructor replaces their texts with localized strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDeselectAll = new Button();
            this.btnSelectAll = new Button();
            this.cogColorListEditGrid = new CogEditGrid();
            base.SuspendLayout();
            this.mElectricProvider.SetElectric(this.btnDeselectAll, true);
            this.btnDeselectAll.Enabled = false;
            this.btnDeselectAll.Location = new System.Drawing.Point(165, 260);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(105, 26);
            this.btnDeselectAll.TabIndex = 7;
            this.btnDeselectAll.Text = "~Disable All";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new EventHandler(btnDeselectAll_Click);
           
            this.mElectricProvider.SetElectric(this.btnSelectAll, true);
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.Location = new System.Drawing.Point(10, 260);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(105, 26);
            this.btnSelectAll.TabIndex = 6;
            this.btnSelectAll.Text = "~Enable All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new EventHandler(btnSellectAll_Click);
            
         
            this.cogColorListEditGrid.AdditionMenu = null;
            this.cogColorListEditGrid.ItemWrapper = null;
            this.cogColorListEditGrid.Location = new System.Drawing.Point(3, 3);
            this.cogColorListEditGrid.Name = "cogColorListEditGrid";
            this.cogColorListEditGrid.Size = new System.Drawing.Size(267, 251);
            this.cogColorListEditGrid.TabIndex = 8;
            
            base.AutoScaleMode = AutoScaleMode.None;
            base.Controls.Add(this.cogColorListEditGrid);
            base.Controls.Add(this.btnDeselectAll);
            base.Controls.Add(this.btnSelectAll);
            base.Name = "SimpleColorListCtrlV2";
            base.Size = new System.Drawing.Size(273, 289);
            base.ResumeLayout(false);
        }

        public delegate void AddPickColorDelegate();
        public delegate void AddRegionColorDelegate();
        /// <summary>
        /// sender is this control; selectedIndex is -1 when no row is selected or when the index
        /// was not read.
        /// </summary>
        public delegate void SelectedChangedDelegate(object sender, int selectedIndex);
    }
}
