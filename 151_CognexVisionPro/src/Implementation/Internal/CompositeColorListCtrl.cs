/*
 * Shows a CogCompositeColorCollection in a three-column grid (name, image, enabled check box),
 * with tool strip buttons to add, remove and reorder entries and buttons to enable or disable all
 * of them. The Subject setter subscribes to the collection's change events and to each item's
 * Changed event; apart from Clearing, these handlers rebuild the grid through FillControl and then
 * raise SubjectModified. Actions taken in the control change the collection or its items directly
 * and raise SubjectEdited, while the Add button only raises AddColorRequested and leaves the
 * adding to the host. The updating_ flag marks stretches where the control changes rows or
 * selection itself, so that rebuilds and selection handling triggered by those changes are
 * skipped.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.CompositeColorMatch;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// A user control that edits the collection it is bound to in place; it owns only the grid
    /// bitmaps it creates.
    /// </summary>
    public class CompositeColorListCtrl : System.Windows.Forms.UserControl
    {
        // vars
        private CogCompositeColorCollection colors_;
        /// <summary>
        /// Guard flag: FillControl, SetCurrentCell and grdColors_SelectionChanged return at once
        /// while it is true.
        /// </summary>
        private bool updating_;

        // ctor
        public CompositeColorListCtrl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it overwrites texts the designer code has
            // just set on those controls.
            localizeGUI();

            colors_ = null;
            updating_ = false;
        }

        protected override void OnCreateControl()
        {
            // Dispose detaches these two handlers again; CellDoubleClick and SelectionChanged are
            // attached in InitializeComponent instead.
            base.OnCreateControl();
            // we can't do this in the CTOR since the grid will be filled before the handlers are
            // attached at which point the first row will be selected and we won't get notified!
            grdColors.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdColors_CellFormatting);
            grdColors.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdColors_CellContentClick);
        }

        //public:

        // props
        public CogCompositeColorCollection Subject
        {
            get
            {
                return colors_;
            }
            set
            {
                // Detaching first means the previous collection and its items stop calling into
                // this control; UnhookColors does nothing when the old value is null.
                UnhookColors();
                colors_ = value;
                if (colors_ != null)
                {
                    colors_.Clearing += new System.EventHandler(colors_Clearing);
                    colors_.Cleared += new System.EventHandler(colors_Cleared);
                    colors_.InsertedItem += new CogCollectionInsertEventHandler(colors_InsertedItem);
                    colors_.MovedItem += new CogCollectionMoveEventHandler(colors_MovedItem);
                    colors_.RemovedItem += new CogCollectionRemoveEventHandler(colors_RemovedItem);
                    colors_.ReplacedItem += new CogCollectionReplaceEventHandler(colors_ReplacedItem);
                    // Each item is hooked as well, because a change inside one item does not
                    // surface as a collection event; items added later are hooked in
                    // colors_InsertedItem and colors_ReplacedItem.
                    int i, len = colors_.Count;
                    for (i = 0; i < len; i++)
                    {
                        colors_[i].Changed += new CogChangedEventHandler(CompositeColorItem_Changed);
                    }
                }

                // The grid is rebuilt, or emptied when value is null, before SubjectChanged
                // listeners run, so they see the new rows.
                FillControl();
                OnSubjectChanged();
            }
        }

        /// <summary>
        /// Mirrors the subscriptions made in the Subject setter; removing with a new delegate
        /// instance works because delegates compare equal by target and method.
        /// </summary>
        private void UnhookColors()
        {
            if (colors_ != null)
            {
                colors_.Clearing -= new System.EventHandler(colors_Clearing);
                colors_.Cleared -= new System.EventHandler(colors_Cleared);
                colors_.InsertedItem -= new CogCollectionInsertEventHandler(colors_InsertedItem);
                colors_.MovedItem -= new CogCollectionMoveEventHandler(colors_MovedItem);
                colors_.RemovedItem -= new CogCollectionRemoveEventHandler(colors_RemovedItem);
                colors_.ReplacedItem -= new CogCollectionReplaceEventHandler(colors_ReplacedItem);
                int i, len = colors_.Count;
                for (i = 0; i < len; i++)
                {
                    colors_[i].Changed -= new CogChangedEventHandler(CompositeColorItem_Changed);
                }
            }
        }

        // Get/Set the currently selected color.
        // -1 indicates nothing is selected
        public int Selected
        {
            get
            {
                // MultiSelect is off, so at most one row is selected and its index is the result.
                if (grdColors.SelectedRows.Count <= 0)
                    return -1;

                return grdColors.SelectedRows[0].Index;
            }
            set
            {
                // With no rows the request is ignored; otherwise it is clamped, e.g. with 3 rows a
                // value of 7 becomes 2 and -5 becomes 0, and an unchanged index returns without
                // rebuilding or raising SelectedChanged.
                if (grdColors.Rows.Count < 1)
                    return;

                int iOld = grdColors.SelectedRows.Count > 0 ? grdColors.SelectedRows[0].Index : -1;

                if (value >= grdColors.Rows.Count)
                    value = grdColors.Rows.Count - 1;
                if (value < 0)
                    value = 0;

                if (value == iOld)
                    return;

                // The flag makes grdColors_SelectionChanged ignore the two selection changes
                // below, so SelectedChanged is raised only once, at the end.
                updating_ = true;
                if (iOld >= 0)
                    grdColors.Rows[iOld].Selected = false;
                grdColors.Rows[value].Selected = true;
                updating_ = false;

                // FillControl reads Selected, which now returns value, so the rebuilt grid
                // reselects that row and recomputes the Up and Down buttons.
                FillControl();

                OnSelectedChanged(value);
            }
        }

        // call this just in case a user changes the selection without clicking in a row
        public void SetCurrentCell()
        {
            // Keeps the grid's current cell on the selected row so current row and selection
            // agree; skipped during internal updates and when nothing is selected.
            if (updating_)
                return;

            int iCur = this.Selected;
            if (iCur < 0)
                return;

            grdColors.CurrentCell = grdColors.Rows[iCur].Cells[0];
        }

        // handlers
        public delegate void SelectedChangedDelegate(object sender, int selectedIndex);
        /// <summary>
        /// SelectedChanged carries the new row index, or -1 from grdColors_SelectionChanged when no
        /// row is selected.
        /// </summary>
        public event SelectedChangedDelegate SelectedChanged;
        public delegate void SubjectChangedDelegate(object sender);
        /// <summary>
        /// Raised after a different collection, or null, is bound through Subject.
        /// </summary>
        public event SubjectChangedDelegate SubjectChanged;
        public delegate void SubjectModifiedDelegate(object sender);
        /// <summary>
        /// Raised after the collection or one of its items reported a change and the grid was
        /// rebuilt, whatever made the change.
        /// </summary>
        public event SubjectModifiedDelegate SubjectModified;
        public delegate void SubjectEditedDelegate(object sender);
        /// <summary>
        /// Raised after this control's own actions changed the collection or an item: removing,
        /// moving, toggling, renaming, enabling or disabling all.
        /// </summary>
        public event SubjectEditedDelegate SubjectEdited;
        public delegate void AddColorRequestedDelegate();
        /// <summary>
        /// Raised by the Add button; the handler is expected to insert the item, which then arrives
        /// through colors_InsertedItem.
        /// </summary>
        public event AddColorRequestedDelegate AddColorRequested;

        // global tooltips
        public bool ShowToolTips
        {
            get
            {
                // The getter reads only toolTip1; the setter also switches the grid's cell tool
                // tips and the tool strip's item tool tips.
                return this.toolTip1.Active;
            }
            set
            {
                this.toolTip1.Active = value;
                this.grdColors.ShowCellToolTips = value;
                this.toolStrip1.ShowItemToolTips = value;
            }
        }

        //private:

        private void FillControl()
        {
            // Rebuilds every row from colors_, keeping the previously selected index where
            // possible; a nested call made while rebuilding returns at once.
            if (updating_)
                return;

            updating_ = true;
            int iCur = this.Selected;
            // Enabled is forced to true while rebuilding and restored on both exit paths below.
            bool bEnabled = this.Enabled;
            this.Enabled = true;

            // Each rebuild makes fresh bitmaps, so the images held by the old rows in the color
            // column are collected and disposed once the rows are gone.
            Image[] oldImages = new Image[grdColors.Rows.Count];
            for (int r = 0; r < oldImages.Length; r++)
                oldImages[r] = grdColors.Rows[r].Cells[1].Value as Image;
            grdColors.Rows.Clear();
            foreach (Image img in oldImages)
            {
                if (img != null)
                    img.Dispose();
            }

            // Null or empty collection: Remove, Up and Down are disabled and the grid stays empty;
            // Add is left as it is.
            if (colors_ == null || colors_.Count <= 0)
            {
                tbbUp.Enabled = false;
                tbbDown.Enabled = false;
                tbbRemove.Enabled = false;
                this.Enabled = bEnabled;
                updating_ = false;
                return;
            }

            // Clamps the old selection to the new count, e.g. row 4 was selected and an item was
            // removed leaving 4 items gives 3; nothing selected (-1) with items present gives 0.
            if (iCur >= colors_.Count)
                iCur = colors_.Count - 1;
            if ((colors_.Count > 0) && (iCur < 0))
                iCur = 0;

            int i;
            for (i = 0; i < colors_.Count; i++)
            {
                CogCompositeColorItem item = colors_[i];
                // The bitmap goes to the grid cell and is disposed by the next FillControl call.
                Bitmap bitmap = item.Image.ToBitmap();

                // Value order must match the column order: name, color image, enabled flag.
                grdColors.Rows.Add(new Object[] { item.Name, bitmap, item.Selected });
            }

            if (iCur >= 0)
            {
                // This happens while updating_ is true, so grdColors_SelectionChanged ignores it.
                grdColors.Rows[iCur].Selected = true;
                grdColors.CurrentCell = grdColors.Rows[iCur].Cells[0];
            }

            tbbRemove.Enabled = true;

            // Up is enabled unless on the first row, Down unless on the last, e.g. with 3 items
            // and iCur 2, Up is true and Down false.
            tbbUp.Enabled = (iCur > 0);
            tbbDown.Enabled = (iCur >= 0) && (iCur < (colors_.Count - 1));

            this.Enabled = bEnabled;
            updating_ = false;
        }

        protected void OnSelectedChanged(int val)
        {
            if (SelectedChanged != null)
                SelectedChanged(this, val);
        }
        protected void OnSubjectChanged()
        {
            if (SubjectChanged != null)
                SubjectChanged(this);
        }
        protected void OnSubjectModified()
        {
            if (SubjectModified != null)
                SubjectModified(this);
        }
        protected void OnSubjectEdited()
        {
            if (SubjectEdited != null)
                SubjectEdited(this);
        }

        // handlers
        private void CompositeColorItem_Changed(object sender, CogChangedEventArgs e)
        {
            // Item events may arrive on another thread; Invoke calls this handler again on the
            // control's thread and waits, and the call on the original thread then returns.
            Debug.Assert(colors_ != null);
            if (this.InvokeRequired)
            {
                this.Invoke(new CogChangedEventHandler(CompositeColorItem_Changed), new object[] { sender, e });
                return;
            }

            FillControl();
            OnSubjectModified();
        }

        /// <summary>
        /// Unhooks every item's Changed event before the collection empties, while the items can
        /// still be reached by index; colors_Cleared then only rebuilds.
        /// </summary>
        private void colors_Clearing(object sender, System.EventArgs e)
        {
            Debug.Assert(colors_ != null);
            if (this.InvokeRequired)
            {
                this.Invoke(new System.EventHandler(this.colors_Clearing), new object[] { sender, e });
                return;
            }

            int i, len = colors_.Count;
            for (i = 0; i < len; i++)
            {
                colors_[i].Changed -= new CogChangedEventHandler(CompositeColorItem_Changed);
            }
        }

        private void colors_Cleared(object sender, System.EventArgs e)
        {
            Debug.Assert(colors_ != null);
            if (this.InvokeRequired)
            {
                this.Invoke(new System.EventHandler(this.colors_Cleared), new object[] { sender, e });
                return;
            }

            FillControl();
            OnSubjectModified();
        }

        private void colors_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            Debug.Assert(colors_ != null);
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionReplaceEventHandler(this.colors_ReplacedItem), new object[] { sender, e });
                return;
            }

            // Moves the Changed subscription from the outgoing item to the incoming one; the casts
            // assume the values are CogCompositeColorItem.
            CogCompositeColorItem oldItem = (CogCompositeColorItem)(e.OldValue);
            CogCompositeColorItem newItem = (CogCompositeColorItem)(e.NewValue);
            if (oldItem != null)
                oldItem.Changed -= new CogChangedEventHandler(CompositeColorItem_Changed);
            if (newItem != null)
                newItem.Changed += new CogChangedEventHandler(CompositeColorItem_Changed);

            FillControl();
            OnSubjectModified();
        }

        private void colors_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            Debug.Assert(colors_ != null);
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionRemoveEventHandler(this.colors_RemovedItem), new object[] { sender, e });
                return;
            }

            // A null removed value returns without rebuilding or raising SubjectModified.
            CogCompositeColorItem item = (CogCompositeColorItem)(e.Value);
            if (item == null)
                return;
            item.Changed -= new CogChangedEventHandler(CompositeColorItem_Changed);

            FillControl();
            OnSubjectModified();
        }

        private void colors_MovedItem(object sender, CogCollectionMoveEventArgs e)
        {
            Debug.Assert(colors_ != null);
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionMoveEventHandler(this.colors_MovedItem), new object[] { sender, e });
                return;
            }
            // A move keeps the same items, so subscriptions stay as they are and only the rows are
            // rebuilt.
            FillControl();
            OnSubjectModified();
        }

        private void colors_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            Debug.Assert(colors_ != null);
            if (this.InvokeRequired)
            {
                this.Invoke(new CogCollectionInsertEventHandler(this.colors_InsertedItem), new object[] { sender, e });
                return;
            }

            CogCompositeColorItem item = (CogCompositeColorItem)(e.Value);
            if (item != null)
                item.Changed += new CogChangedEventHandler(CompositeColorItem_Changed);

            FillControl();
            // After the rebuild the inserted row is selected, clamped by the Selected setter,
            // which raises SelectedChanged when the index differs from the current one.
            this.Selected = e.Index;
            OnSubjectModified();
        }

        private void grdColors_CellFormatting(object sender,
                                              System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            int iRow = e.RowIndex;

            if ((null == colors_))
                return;

            if (iRow < 0 || iRow >= colors_.Count)
                return;

            int iCol = e.ColumnIndex;
        }

        private void grdColors_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Clicks on the enabled column (index 2) toggle the item's Selected flag; the column
            // is read-only, so the check mark changes only through the item.
            int iRow = e.RowIndex;

            if ((null == colors_))
                return;

            if (iRow < 0 || iRow >= colors_.Count)
                return;

            int iCol = e.ColumnIndex;
            if (iCol != 2)
                return; // not the checkbox column
            CogCompositeColorItem item = colors_[iRow];
            item.Selected = !item.Selected;

            OnSubjectEdited();
        }

        private void grdColors_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The row template is read-only, so a double-click on a name cell unlocks just that
            // cell and subscribes CellEndEdit for this one edit; both the collection and the grid
            // bounds are checked.
            int iRow = e.RowIndex;

            if ((null == colors_))
                return;

            if (iRow < 0 || iRow >= colors_.Count)
                return;
            if (iRow >= grdColors.Rows.Count)
                return;

            int iCol = e.ColumnIndex;
            if (iCol != 0)
                return; // not the name column

            DataGridViewTextBoxCell cellName = grdColors.Rows[iRow].Cells[0] as DataGridViewTextBoxCell;
            if (cellName == null)
                return; // not text

            cellName.ReadOnly = false;

            grdColors.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(grdColors_CellEndEdit);
        }

        private void grdColors_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Unsubscribing first means the handler runs once per double-click, even when one of
            // the checks below returns early.
            grdColors.CellEndEdit -= new System.Windows.Forms.DataGridViewCellEventHandler(grdColors_CellEndEdit);

            // get the item
            if ((null == colors_))
                return;

            int iRow = e.RowIndex;
            if (iRow < 0 || iRow >= colors_.Count)
                return;
            if (iRow >= grdColors.Rows.Count)
                return;

            // get the name cell
            DataGridViewTextBoxCell cellName = grdColors.Rows[iRow].Cells[0] as DataGridViewTextBoxCell;
            if (cellName == null)
                return; // not text

            // The cell is locked again so only another double-click can edit it.
            cellName.ReadOnly = true;

            // get the new value
            bool bChanged = false;
            string sName = cellName.Value as string;
            CogCompositeColorItem item = colors_[iRow];
            if (sName != null)
            {
                sName = sName.Trim();

                // While the name is assigned, any FillControl reached through the item's Changed
                // handler returns early, so the grid is not rebuilt under the cell being edited.
                updating_ = true;
                item.Name = sName;
                bChanged = true;
                updating_ = false;
            }
            // The cell shows the name as the item stored it, e.g. " Red " is typed and "Red" is
            // shown; SubjectEdited follows whenever the cell held a string, even if the name is
            // unchanged.
            cellName.Value = item.Name; // reset the cell to item's name

            if (bChanged)
                OnSubjectEdited();
        }

        private void grdColors_SelectionChanged(object sender, System.EventArgs e)
        {
            // Handles selection changes made in the grid itself: updates the buttons, syncs the
            // current cell and raises SelectedChanged, with no rebuild.
            if (updating_)
                return;

            if ((null == colors_))
                return; // ignore this event if we are not currently bound to a set of items

            int iCur = this.Selected;

            tbbRemove.Enabled = (iCur >= 0);

            tbbUp.Enabled = (iCur > 0);
            tbbDown.Enabled = (iCur >= 0) && (iCur < (colors_.Count - 1));

            SetCurrentCell();

            OnSelectedChanged(iCur);
        }

        private void tbbAdd_Click(object sender, System.EventArgs e)
        {
            OnAddColorRequested();
        }

        private void tbbRemove_Click(object sender, System.EventArgs e)
        {
            // RemoveAt raises RemovedItem, whose FillControl clamps the selection, e.g. removing
            // row 2 of 3 leaves row 1 selected.
            int iSel = this.Selected;
            if (iSel >= 0)
            {
                colors_.RemoveAt(iSel);
                SetCurrentCell();
                OnSubjectEdited();
            }
        }

        private void tbbUp_Click(object sender, System.EventArgs e)
        {
            int iSel = this.Selected;
            if (iSel > 0)
            {
                // Move raises MovedItem, whose rebuild keeps index iSel selected; setting Selected
                // then moves the selection along with the item to iSel - 1.
                colors_.Move(iSel, iSel - 1);
                this.Selected = iSel - 1;
                SetCurrentCell();
                OnSubjectEdited();
            }
        }

        private void tbbDown_Click(object sender, System.EventArgs e)
        {
            int iSel = this.Selected;
            // Only the last row is rejected here; the collection's Move receives the indices as
            // they are.
            if (iSel < (colors_.Count - 1))
            {
                colors_.Move(iSel, iSel + 1);
                this.Selected = iSel + 1;
                SetCurrentCell();
                OnSubjectEdited();
            }
        }

        /// <summary>
        /// Sets every item's Selected flag to bNew; with updating_ set, rebuilds reached from item
        /// Changed handlers are skipped, and a single FillControl and SubjectEdited follow only if
        /// at least one item changed.
        /// </summary>
        private void EnableAllHelper(bool bNew)
        {
            if ((null == colors_))
                return;

            updating_ = true;
            bool bEdited = false;
            int i, len = colors_.Count;
            for (i = 0; i < len; i++)
            {
                CogCompositeColorItem item = colors_[i];
                if (item.Selected != bNew)
                {
                    item.Selected = bNew;
                    bEdited = true;
                }
            }
            updating_ = false;
            if (bEdited)
            {
                FillControl();
                OnSubjectEdited();
            }
        }

        private void btnEnableAll_Click(object sender, System.EventArgs e)
        {
            EnableAllHelper(true);
        }

        private void btnDisableAll_Click(object sender, System.EventArgs e)
        {
            EnableAllHelper(false);
        }

        protected void OnAddColorRequested()
        {
            if (AddColorRequested != null)
                AddColorRequested();
        }

        private void ColorListCtrl_Resize(object sender, System.EventArgs e)
        {
            // The grid takes the full width and the height left after the tool strip, the buttons
            // and a 5 pixel gap, e.g. 338 - 26 - 25 - 5 = 282.
            grdColors.Width = Width;
            grdColors.Height = Height - btnEnableAll.Height - toolStrip1.Height - 5;
            // Both buttons are pinned to the bottom edge; Disable All is also aligned to the right
            // edge, and Enable All keeps its designer position on the left.
            btnEnableAll.Top = Height - btnEnableAll.Height;
            btnDisableAll.Top = Height - btnDisableAll.Height;
            btnDisableAll.Left = Width - btnDisableAll.Width;
        }

        private void localizeGUI()
        {
            // Every text below is looked up through CogLocalizer with this resource key type and
            // replaces the English text set by the designer code.
            Type t = typeof(Cognex.VisionPro.CompositeColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys);

            // tool strip buttons
            tbbAdd.ToolTipText = CogLocalizer.GetString(t, "RkAddToolTip");
            tbbRemove.ToolTipText = CogLocalizer.GetString(t, "RkRemoveToolTip");
            tbbUp.ToolTipText = CogLocalizer.GetString(t, "RkUpToolTip");
            tbbDown.ToolTipText = CogLocalizer.GetString(t, "RkDownToolTip");

            // bottom buttons
            btnEnableAll.Text = CogLocalizer.GetString(t, "RkEnableAll");
            this.toolTip1.SetToolTip(this.btnEnableAll, CogLocalizer.GetString(t, "RkEnableAllToolTip"));
            btnDisableAll.Text = CogLocalizer.GetString(t, "RkDisableAll");
            this.toolTip1.SetToolTip(this.btnDisableAll, CogLocalizer.GetString(t, "RkDisableAllToolTip"));

            // names grid column headers and tool tips
            colName.HeaderText = CogLocalizer.GetString(t, "RkcolNameHeaderText");
            colName.ToolTipText = CogLocalizer.GetString(t, "RkNameToolTip");
            colColor.HeaderText = CogLocalizer.GetString(t, "RkcolColorHeaderText");
            colColor.ToolTipText = CogLocalizer.GetString(t, "RkColorToolTip");
            colSelected.HeaderText = CogLocalizer.GetString(t, "RkcolSelectedHeaderText");
            colSelected.ToolTipText = CogLocalizer.GetString(t, "RkSelectedToolTip");
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tbbAdd;
        private System.Windows.Forms.ToolStripButton tbbRemove;
        private System.Windows.Forms.ToolStripButton tbbUp;
        private System.Windows.Forms.ToolStripButton tbbDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.DataGridView grdColors;
        private System.Windows.Forms.Button btnEnableAll;
        private System.Windows.Forms.Button btnDisableAll;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewImageColumn colColor;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Besides the components container, this detaches the grid handlers from
            // OnCreateControl and every collection and item handler, so the bound collection keeps
            // no references to a disposed control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                grdColors.CellFormatting -= new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdColors_CellFormatting);
                grdColors.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.grdColors_CellContentClick);
                UnhookColors();
                btnDisableAll.Dispose();
                btnEnableAll.Dispose();
                toolStrip1.Dispose();
                grdColors.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeColorListCtrl));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbbAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbUp = new System.Windows.Forms.ToolStripButton();
            this.tbbDown = new System.Windows.Forms.ToolStripButton();
            this.grdColors = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColor = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnEnableAll = new System.Windows.Forms.Button();
            this.btnDisableAll = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdColors)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbAdd,
            this.toolStripSeparator1,
            this.tbbRemove,
            this.toolStripSeparator2,
            this.tbbUp,
            this.tbbDown});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(230, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tbbAdd
            // 
            this.tbbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tbbAdd.Image")));
            this.tbbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbAdd.Name = "tbbAdd";
            this.tbbAdd.Size = new System.Drawing.Size(23, 22);
            this.tbbAdd.Text = "toolStripButton1";
            this.tbbAdd.ToolTipText = "Add New";
            this.tbbAdd.Click += new System.EventHandler(this.tbbAdd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbbRemove
            // 
            this.tbbRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tbbRemove.Image")));
            this.tbbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbRemove.Name = "tbbRemove";
            this.tbbRemove.Size = new System.Drawing.Size(23, 22);
            this.tbbRemove.Text = "toolStripButton1";
            this.tbbRemove.ToolTipText = "Delete";
            this.tbbRemove.Click += new System.EventHandler(this.tbbRemove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbbUp
            // 
            this.tbbUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbUp.Image = ((System.Drawing.Image)(resources.GetObject("tbbUp.Image")));
            this.tbbUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbUp.Name = "tbbUp";
            this.tbbUp.Size = new System.Drawing.Size(23, 22);
            this.tbbUp.Text = "tbbUp";
            this.tbbUp.ToolTipText = "Move Up";
            this.tbbUp.Click += new System.EventHandler(this.tbbUp_Click);
            // 
            // tbbDown
            // 
            this.tbbDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbDown.Image = ((System.Drawing.Image)(resources.GetObject("tbbDown.Image")));
            this.tbbDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbDown.Name = "tbbDown";
            this.tbbDown.Size = new System.Drawing.Size(23, 22);
            this.tbbDown.Text = "tbbDown";
            this.tbbDown.ToolTipText = "Move Down";
            this.tbbDown.Click += new System.EventHandler(this.tbbDown_Click);
            // 
            // grdColors
            // 
            this.grdColors.AllowUserToAddRows = false;
            this.grdColors.AllowUserToDeleteRows = false;
            this.grdColors.AllowUserToResizeRows = false;
            this.grdColors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdColors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colColor,
            this.colSelected});
            this.grdColors.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdColors.GridColor = System.Drawing.SystemColors.WindowFrame;
            this.grdColors.Location = new System.Drawing.Point(0, 25);
            this.grdColors.MultiSelect = false;
            this.grdColors.Name = "grdColors";
            this.grdColors.RowHeadersVisible = false;
            this.grdColors.RowHeadersWidth = 15;
            this.grdColors.RowTemplate.ReadOnly = true;
            this.grdColors.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdColors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdColors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdColors.ShowCellToolTips = false;
            this.grdColors.Size = new System.Drawing.Size(229, 279);
            this.grdColors.TabIndex = 1;
            this.grdColors.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdColors_CellDoubleClick);
            this.grdColors.SelectionChanged += new System.EventHandler(this.grdColors_SelectionChanged);
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.ToolTipText = "Name of the reference composite color. Double click on a Name cell to edit.";
            // 
            // colColor
            // 
            this.colColor.HeaderText = "Color";
            this.colColor.Name = "colColor";
            this.colColor.ReadOnly = true;
            this.colColor.ToolTipText = "A visual display of the reference composite color.";
            this.colColor.Width = 90;
            // 
            // colSelected
            // 
            this.colSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSelected.HeaderText = "Enabled";
            this.colSelected.Name = "colSelected";
            this.colSelected.ReadOnly = true;
            this.colSelected.ToolTipText = "If checked, enable the reference composite color for use at run time.";
            // 
            // btnEnableAll
            // 
            this.btnEnableAll.Location = new System.Drawing.Point(0, 313);
            this.btnEnableAll.Name = "btnEnableAll";
            this.btnEnableAll.Size = new System.Drawing.Size(104, 26);
            this.btnEnableAll.TabIndex = 2;
            this.btnEnableAll.Text = "Enable All";
            this.toolTip1.SetToolTip(this.btnEnableAll, "Enable all reference composite colors for use at run time.");
            this.btnEnableAll.UseVisualStyleBackColor = true;
            this.btnEnableAll.Click += new System.EventHandler(this.btnEnableAll_Click);
            // 
            // btnDisableAll
            // 
            this.btnDisableAll.Location = new System.Drawing.Point(126, 313);
            this.btnDisableAll.Name = "btnDisableAll";
            this.btnDisableAll.Size = new System.Drawing.Size(104, 26);
            this.btnDisableAll.TabIndex = 3;
            this.btnDisableAll.Text = "Disable All";
            this.toolTip1.SetToolTip(this.btnDisableAll, "Disable all reference composite colors for use at run time.");
            this.btnDisableAll.UseVisualStyleBackColor = true;
            this.btnDisableAll.Click += new System.EventHandler(this.btnDisableAll_Click);
            // 
            // CompositeColorListCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnDisableAll);
            this.Controls.Add(this.btnEnableAll);
            this.Controls.Add(this.grdColors);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CompositeColorListCtrl";
            this.Size = new System.Drawing.Size(230, 338);
            this.Resize += new System.EventHandler(this.ColorListCtrl_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdColors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
