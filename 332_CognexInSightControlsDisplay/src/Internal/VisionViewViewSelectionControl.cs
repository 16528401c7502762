/*
 * A grid of views in which each row can be made visible or hidden with a checkbox and reordered by
 * drag and drop or with MoveUp/MoveDown. Rows are bound to a binding list of VisionViewItem, and
 * the grid generates its columns from that type's properties. Setting InSight hands the sensor to
 * a controller that fills Items, and OnAccept has the controller write the list back. The mouse,
 * drag and paint handlers share the drag state (drag box, source index, hover index, end-of-list
 * flag), and it is reset after each drag. AcceptEnabled tracks whether at least one row is visible
 * and raises AcceptEnabledChanged when that changes.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.UserInterface;
    using Cognex.InSight.Controls.Display.Extensions;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Internal;
    using Cognex.InSight.UserAccess;
    using Cognex.InSight.UserAccess.Internal;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class VisionViewViewSelectionControl : UserControl, IVisionViewItemView, IFenvavelPermissionBased
    {
        /// <summary>
        /// This must match the VisionViewItem.Visible property, because the grid names each
        /// generated column after its property.
        /// </summary>
        private const string CheckBoxColumnName = "Visible";
        /// <summary>
        /// Created last in the constructor, after the grid is set up; it reads and replaces rows
        /// only through the IVisionViewItemView members.
        /// </summary>
        private readonly VisionViewViewSelectionController mController;
        private bool mAcceptEnabled = false;
        /// <summary>
        /// Rectangle.Empty means no drag is pending; otherwise this is a DragSize box centred on
        /// the point where the left button was pressed.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Set while the pointer is below the last row, so a drop appends the item and the paint
        /// handler draws the marker under the last row.
        /// </summary>
        private bool placeAtEndOfList;
        /// <summary>
        /// Both events start with no-op handlers, so Invoke works even when nobody has subscribed.
        /// </summary>
        private EventHandler mAcceptEnabledChanged = (o, e) => { };
        private EventHandler mSelectionChanged = (o, e) => { };
        private readonly BindingList<VisionViewItem> visionViewItemBindingList = new BindingList<VisionViewItem>();
        /// <summary>
        /// The row where the drag started and the row under the pointer; -1 means none.
        /// </summary>
        private int sourceIndex = -1;
        private int currentIndex = -1;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView gridItems;

        public VisionViewViewSelectionControl()
        {
            InitializeComponent();
            // DoubleBuffered is protected on Control, so it is set through reflection to cut
            // flicker when the grid is invalidated during drags.
            var doubleBufferProperty = typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            doubleBufferProperty.SetValue(gridItems, true, null);
            // This must follow InitializeComponent, which creates gridItems.
            InitializeGrid();
            mController = new VisionViewViewSelectionController(this);
        }

        /// <summary>
        /// Applies the grid's behaviour, binds the list, tunes the generated columns, wires the
        /// handlers and sets localized headers.
        /// </summary>
        private void InitializeGrid()
        {
            // Control properties
            gridItems.AllowDrop = true;
            gridItems.AllowUserToAddRows = false;
            gridItems.AllowUserToDeleteRows = false;
            gridItems.AllowUserToResizeColumns = false;
            gridItems.AllowUserToResizeRows = false;
            gridItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridItems.BackgroundColor = SystemColors.Window;
            gridItems.CellBorderStyle = DataGridViewCellBorderStyle.None;
            gridItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridItems.MultiSelect = false;
            gridItems.RowHeadersVisible = false;
            gridItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Data source as binding list
            gridItems.DataSource = visionViewItemBindingList;

            // Configure Columns
            var views = gridItems.Columns["Views"];
            views.ReadOnly = true;
            // Turning sorting off keeps the grid row order the same as the list order, which Swap
            // and the drop logic depend on.
            views.SortMode = DataGridViewColumnSortMode.NotSortable;

            var notes = gridItems.Columns["Notes"];
            notes.ReadOnly = true;
            notes.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Notes is sized to its displayed text and drawn in gray, while Views fills the
            // remaining width.
            notes.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            notes.CellTemplate.Style.ForeColor = SystemColors.GrayText;

            var visible = gridItems.Columns[CheckBoxColumnName];
            visible.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

            // Handlers
            gridItems.CellPainting += gridItems_CellPainting;
            gridItems.CellValueChanged += gridItems_CellValueChanged;
            gridItems.CurrentCellDirtyStateChanged += gridItems_CurrentCellDirtyStateChanged;
            gridItems.KeyDown += gridItems_KeyDown;
            gridItems.MouseDown += gridItems_MouseDown;
            gridItems.MouseUp += gridItems_MouseUp;
            gridItems.MouseMove += gridItems_MouseMove;
            gridItems.DragOver += gridItems_DragOver;
            gridItems.DragDrop += gridItems_DragDrop;

            // Localize
            views.HeaderText = Resources.InSightDisplay.Views;
            visible.HeaderText = Resources.InSightDisplay.Visible;
            notes.HeaderText = string.Empty;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            gridItems.Columns["Document"].Visible = false;
        }

        #region IVisionViewItemView Members

        public event EventHandler SelectionChanged
        {
            add { mSelectionChanged += value; }
            remove { mSelectionChanged -= value; }
        }

        public event EventHandler AcceptEnabledChanged
        {
            add { mAcceptEnabledChanged += value; }
            remove { mAcceptEnabledChanged -= value; }
        }

        /// <summary>
        /// Index of the first selected row, or -1 when nothing is selected.
        /// </summary>
        public int SelectedRowIndex
        {
            get
            {
                var result = -1;
                var firstRow = First(gridItems.SelectedRows);
                if (firstRow != null)
                {
                    result = firstRow.Index;
                }
                return result;
            }
        }

        public int SelectedRowCount => gridItems.SelectedRows.Count;

        public int Count => gridItems.Rows.Count;

        /// <summary>
        /// The event fires only when the value actually changes.
        /// </summary>
        public bool AcceptEnabled
        {
            get
            {
                return mAcceptEnabled;
            }

            set
            {
                if (mAcceptEnabled != value)
                {
                    mAcceptEnabled = value;
                    mAcceptEnabledChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns null for an empty selection instead of indexing into it.
        /// </summary>
        private static DataGridViewRow First(DataGridViewSelectedRowCollection selectedRows)
        {
            DataGridViewRow result = null;
            if (selectedRows.Count > 0)
            {
                result = selectedRows[0];
            }
            return result;
        }

        public void OnAccept()
        {
            mController.OnAccept();
        }

        /// <summary>
        /// Acts only when exactly one row is selected, moving it one position toward the top.
        /// </summary>
        public void MoveUp()
        {
            if (gridItems.SelectedRows.Count == 1)
            {
                var row = gridItems.SelectedRows[0];
                Swap(row.Index, row.Index - 1);
            }
        }

        public void MoveDown()
        {
            if (gridItems.SelectedRows.Count == 1)
            {
                var row = gridItems.SelectedRows[0];
                Swap(row.Index, row.Index + 1);
            }
        }

        /// <summary>
        /// Removes the item at idx1 and inserts it at idx2, which for adjacent rows swaps them; for
        /// A,B,C, Swap(2,1) gives A,C,B. The moved row is then reselected, so repeated moves keep
        /// following the same item.
        /// </summary>
        private void Swap(int idx1, int idx2)
        {
            var item = visionViewItemBindingList[idx1];
            visionViewItemBindingList.RemoveAt(idx1);
            visionViewItemBindingList.Insert(idx2, item);
            gridItems.Rows[idx2].Selected = true;
            AssertRestriction();
        }

        /// <summary>
        /// Accept is allowed only when at least one item is visible; an empty list disables it.
        /// </summary>
        private void AssertRestriction()
        {
            AcceptEnabled = visionViewItemBindingList.Count(i => i.Visible) > 0;
        }

        /// <summary>
        /// True when the pointer is at or below the bottom edge of the last row, measured on the
        /// first column.
        /// </summary>
        private bool ShouldPlaceAtEndOfList(DataGridView.HitTestInfo info, Point pt)
        {
            var bottom = gridItems.GetCellDisplayRectangle(0, gridItems.Rows.Count - 1, false).Bottom;
            return bottom <= pt.Y;
        }

        private void gridItems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Checkbox edits are committed at once, so CellValueChanged fires on the click rather
            // than only when the cell loses focus.
            if (gridItems.IsCurrentCellDirty)
            {
                gridItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void gridItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            AssertRestriction();
        }

        private void gridItems_MouseDown(object sender, MouseEventArgs e)
        {
            dragBoxFromMouseDown = Rectangle.Empty;
            var info = gridItems.HitTest(e.X, e.Y);
            // A drag is armed only by the left button over a data row; HitTest gives -1 for the
            // header and empty area.
            if ((e.Button & MouseButtons.Left) != MouseButtons.None &&
                 info.RowIndex > -1)
            {
                var size = SystemInformation.DragSize;
                // With a 4x4 drag size and a press at (100,50), the box spans (98,48) to (102,52).
                var location = new Point(e.X - size.Width / 2, e.Y - size.Height / 2);
                dragBoxFromMouseDown = new Rectangle(location, size);
                sourceIndex = info.RowIndex;
                currentIndex = sourceIndex;
            }
        }

        private void gridItems_MouseUp(object sender, MouseEventArgs e)
        {
            dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void gridItems_MouseMove(object sender, MouseEventArgs e)
        {
            // The drag starts only once the pointer leaves the drag box, so small jitter during a
            // click does not start one.
            if (dragBoxFromMouseDown != Rectangle.Empty &&
                !dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                // records may not be sorted,
                // no need to track mapping from index to DataGridView row selection.
                gridItems.DoDragDrop(gridItems.Rows[sourceIndex], DragDropEffects.Move);
                // DoDragDrop returns only when the drop completes or is cancelled, so this reset
                // also covers cancelled drags; Invalidate erases the marker.
                placeAtEndOfList = false;
                sourceIndex = -1;
                currentIndex = -1;
                dragBoxFromMouseDown = Rectangle.Empty;
                gridItems.Invalidate();
            }
        }

        private void gridItems_DragOver(object sender, DragEventArgs e)
        {
            // The previous hover row is kept so the grid is repainted only when the drop target
            // changes.
            var lastIndex = currentIndex;
            if (e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                var point = gridItems.PointToClient(new Point(e.X, e.Y));
                var info = gridItems.HitTest(point.X, point.Y);
                currentIndex = info.RowIndex;
                // The drop goes to the end only when the pointer is over no row and below the last
                // row; anywhere else off the rows the move is refused.
                placeAtEndOfList = (currentIndex == -1 &&
                                    ShouldPlaceAtEndOfList(info, point));
                e.Effect = (currentIndex > -1 || placeAtEndOfList) ? DragDropEffects.Move : DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            if (lastIndex != currentIndex)
            {
                gridItems.Invalidate();
            }
        }

        private void gridItems_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                var point = gridItems.PointToClient(new Point(e.X, e.Y));
                var info = gridItems.HitTest(point.X, point.Y);
                currentIndex = info.RowIndex;
                placeAtEndOfList = ShouldPlaceAtEndOfList(info, point);
                var source = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                var sourceItem = source.DataBoundItem as VisionViewItem;
                // The list position of the dragged item, found through its bound object.
                var sourceItemIndex = visionViewItemBindingList.IndexOf(sourceItem);

                // The dragged item ends up just before the target row: in A,B,C,D, dropping A on C
                // gives B,A,C,D, and dropping D on B gives A,D,B,C.
                if (-1 < currentIndex && currentIndex < gridItems.Rows.Count)
                {
                    // index target is within range.
                    var row = gridItems.Rows[currentIndex];
                    if (source.Index != row.Index)
                    {
                        var rowItem = row.DataBoundItem as VisionViewItem;
                        visionViewItemBindingList.RemoveAt(sourceItemIndex);
                        // The target position is looked up after the removal because removing an
                        // earlier item shifts the target down by one.
                        var targetItemIndex = visionViewItemBindingList.IndexOf(rowItem);
                        visionViewItemBindingList.Insert(targetItemIndex, sourceItem);
                        // ResetBindings redraws every row from the list after the move.
                        visionViewItemBindingList.ResetBindings();
                        gridItems.Rows[targetItemIndex].Selected = true;
                        VisionViewViewSelectionController.EnsureVisible(gridItems, targetItemIndex);
                    }
                }
                else if (placeAtEndOfList)
                {
                    // index target is outside range, but should be in the end of list.
                    var targetIndex = visionViewItemBindingList.Count - 1;
                    visionViewItemBindingList.RemoveAt(sourceItemIndex);
                    visionViewItemBindingList.Add(sourceItem);
                    visionViewItemBindingList.ResetBindings();
                    gridItems.Rows[targetIndex].Selected = true;
                    VisionViewViewSelectionController.EnsureVisible(gridItems, targetIndex);
                }
            }
            // All drag state is cleared whatever the outcome, and the final Invalidate removes the
            // insertion marker.
            placeAtEndOfList = false;
            sourceIndex = -1;
            currentIndex = -1;
            dragBoxFromMouseDown = Rectangle.Empty;
            AssertRestriction();
            gridItems.Invalidate();
        }

        private void gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the Visible checkbox of the single selected row.
            if (e.KeyCode == Keys.Space && gridItems.SelectedRows.Count == 1)
            {
                var row = gridItems.SelectedRows[0];
                var cell = row.Cells[CheckBoxColumnName];
                var value = (bool)cell.Value;
                // An unchecked box is always checked; a checked box is cleared only when the cell
                // is not read-only.
                if (!value || !cell.ReadOnly)
                {
                    cell.Value = !value;
                }
            }
        }

        private void gridItems_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // The marker is offset by 1.5 pixels so it sits in the gap between rows, not inside
            // the cell.
            const float Delta = 1.5f;
            // A line above the hovered row shows where the item will be inserted; nothing is drawn
            // while the pointer is still over the dragged row.
            if (-1 < e.RowIndex &&
                e.RowIndex < gridItems.Rows.Count &&
                e.RowIndex == currentIndex &&
                currentIndex != sourceIndex)
            {
                using (var pen = new Pen(Color.Black, 2.0f))
                {
                    e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top - Delta, e.CellBounds.Right, e.CellBounds.Top - Delta);
                }
            }
            else if (placeAtEndOfList &&
                     currentIndex == -1 &&
                     e.RowIndex == (gridItems.Rows.Count - 1))
            {
                using (var pen = new Pen(Color.Black, 2.0f))
                {
                    e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom + Delta, e.CellBounds.Right, e.CellBounds.Bottom + Delta);
                }
            }
        }

        /// <summary>
        /// This handler is attached in InitializeComponent and passes grid selection changes on to
        /// the SelectionChanged event.
        /// </summary>
        private void gridItems_SelectionChanged(object sender, EventArgs e)
        {
            mSelectionChanged.Invoke(this, EventArgs.Empty);
        }

        #region IVisionViewItemView Members

        /// <summary>
        /// The Items setter calls this and then recomputes AcceptEnabled.
        /// </summary>
        public void Clear()
        {
            visionViewItemBindingList.Clear();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<VisionViewItem> Items
        {
            get
            {
                return visionViewItemBindingList;
            }
            set
            {
                Clear();
                foreach (var item in value)
                {
                    visionViewItemBindingList.Add(item);
                }
                AssertRestriction();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get
            {
                return mController.InSight;
            }
            set
            {
                mController.InSight = value;
            }
        }

        #endregion

        #region IFenvavelPermissionBased Members

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // The whole control is enabled only when the sensor user has modify permission for the
            // IS.EDITJOB key.
            Enabled = inSightUser.HasModifyPermission("IS.EDITJOB");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisionViewViewSelectionControl));
            this.gridItems = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            this.SuspendLayout();
            // 
            // gridItems
            // 
            resources.ApplyResources(this.gridItems, "gridItems");
            this.gridItems.Name = "gridItems";
            this.gridItems.SelectionChanged += new System.EventHandler(this.gridItems_SelectionChanged);
            // 
            // VisionViewViewSelectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridItems);
            this.Name = "VisionViewViewSelectionControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// One grid row; its property names become column names, and the control looks up the Views,
    /// Visible, Notes and Document columns by those names.
    /// </summary>
    public class VisionViewItem
    {
        public string Views { get; set; }
        public bool Visible { get; set; }
        public string Notes { get; set; }
        public ITelvarenUIDocument Document { get; set; }
    }
}
