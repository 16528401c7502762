using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The EasyView settings dialog's content: the list of EasyView items (cells and labels) with
    /// their captions and access, and the buttons that EasyViewSettingsController carries out.
    /// </summary>
    public class EasyViewSettingsControl : UserControl, IEasyViewSetup
    {
        private const int CaptionColumn = 0;
        private const int CellColumn = 1;
        private const int AccessColumn = 2;

        private readonly EasyViewSettingsController mController;
        private readonly List<SolmetorEasyViewItem> mItems = new List<SolmetorEasyViewItem>();
        private int mSuspendCount;
        private bool mFilling;

        private readonly DataGridView grdItems = new DataGridView();
        private readonly Button btnAdd = new Button();
        private readonly Button btnRemove = new Button();
        private readonly Button btnClear = new Button();
        private readonly Button btnInsertLabel = new Button();
        private readonly Button btnMoveUp = new Button();
        private readonly Button btnMoveDown = new Button();

        public EasyViewSettingsControl()
        {
            InitializeComponent();
            mController = new EasyViewSettingsController(this);
        }

        private void InitializeComponent()
        {
            grdItems.Dock = DockStyle.Fill;
            grdItems.AllowUserToAddRows = false;
            grdItems.AllowUserToDeleteRows = false;
            grdItems.AllowUserToResizeRows = false;
            grdItems.RowHeadersVisible = false;
            grdItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdItems.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            grdItems.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Caption" });
            grdItems.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Cell", ReadOnly = true });
            var access = new DataGridViewComboBoxColumn { HeaderText = "Access" };
            access.Items.AddRange(EasyViewSettingsController.ReadOnly, EasyViewSettingsController.ReadWrite);
            grdItems.Columns.Add(access);
            grdItems.CellValueChanged += grdItems_CellValueChanged;
            grdItems.CurrentCellDirtyStateChanged += (s, e) =>
            {
                // The access list commits its choice at once rather than when the row is left.
                if (grdItems.CurrentCell is DataGridViewComboBoxCell && grdItems.IsCurrentCellDirty)
                {
                    grdItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            grdItems.SelectionChanged += (s, e) => UpdateButtons();

            SetUpButton(btnAdd, "Add...", (s, e) => mController.OnAdd(new SelectSymbolicTagsDialog(), Display != null ? Display.CurrentEasyBuilderSystem : null));
            SetUpButton(btnRemove, "Remove", (s, e) => mController.OnRemove());
            SetUpButton(btnClear, "Clear", (s, e) => mController.OnClear());
            SetUpButton(btnInsertLabel, "Insert Label", (s, e) => mController.OnInsertLabel());
            SetUpButton(btnMoveUp, "Move Up", (s, e) => mController.OnMoveUp());
            SetUpButton(btnMoveDown, "Move Down", (s, e) => mController.OnMoveDown());

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnRemove, btnClear, btnInsertLabel, btnMoveUp, btnMoveDown });
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.Controls.Add(grdItems, 0, 0);
            table.Controls.Add(buttons, 1, 0);
            Controls.Add(table);
            Size = new System.Drawing.Size(480, 320);
            UpdateButtons();
        }

        private static void SetUpButton(Button button, string text, EventHandler click)
        {
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display { get; set; }

        /// <summary>
        /// True while a caption or access cell is being edited.
        /// </summary>
        public bool Editing
        {
            get { return grdItems.IsCurrentCellInEditMode; }
        }

        public void CancelEdit()
        {
            grdItems.CancelEdit();
            grdItems.EndEdit();
        }

        public void ConfirmEdit()
        {
            grdItems.EndEdit();
        }

        public void LoadEasyView()
        {
            mController.LoadEasyView();
        }

        public void SaveEasyView()
        {
            grdItems.EndEdit();
            mController.SaveEasyView();
        }

        private void grdItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (mFilling || e.RowIndex < 0 || e.RowIndex >= mItems.Count)
            {
                return;
            }
            SolmetorEasyViewItem item = mItems[e.RowIndex];
            object value = grdItems.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == CaptionColumn)
            {
                item.Caption = value as string ?? string.Empty;
            }
            else if (e.ColumnIndex == AccessColumn && value is string text)
            {
                item.ReadOnly = EasyViewSettingsController.GetBool(text);
            }
        }

        private void UpdateButtons()
        {
            int selected = grdItems.SelectedRows.Count;
            btnRemove.Enabled = selected > 0;
            btnClear.Enabled = mItems.Count > 0;
            btnMoveUp.Enabled = selected > 0;
            btnMoveDown.Enabled = selected > 0;
        }

        /// <summary>
        /// Shows mItems in the grid, unless updates are suspended; the selection is kept by index.
        /// </summary>
        private void RefreshRows(IEnumerable<int> select = null)
        {
            if (mSuspendCount > 0)
            {
                return;
            }
            int[] selection = (select ?? SelectedIndices).ToArray();
            mFilling = true;
            try
            {
                grdItems.Rows.Clear();
                foreach (SolmetorEasyViewItem item in mItems)
                {
                    int index = grdItems.Rows.Add();
                    DataGridViewRow row = grdItems.Rows[index];
                    bool isLabel = item.ItemType == SolmetorEasyViewItemType.Label;
                    row.Cells[CaptionColumn].Value = item.Caption;
                    row.Cells[CellColumn].Value = isLabel ? string.Empty : item.Location.ToString();
                    row.Cells[AccessColumn].Value = isLabel ? null : EasyViewSettingsController.GetText(item.ReadOnly);
                    // Only cells the sensor lets the user edit may be made read/write.
                    row.Cells[AccessColumn].ReadOnly = isLabel || !item.Editable;
                }
                grdItems.ClearSelection();
                foreach (int index in selection.Where(i => i >= 0 && i < grdItems.Rows.Count))
                {
                    grdItems.Rows[index].Selected = true;
                }
            }
            finally
            {
                mFilling = false;
            }
            UpdateButtons();
        }

        #region IEasyViewSetup

        public SolmetorEasyViewItem[] Items
        {
            get { return mItems.ToArray(); }
        }

        public int[] SelectedIndices
        {
            get
            {
                return grdItems.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            }
        }

        public int ItemCount
        {
            get { return mItems.Count; }
        }

        public void SwapItems(int i, int j)
        {
            SolmetorEasyViewItem item = mItems[i];
            mItems[i] = mItems[j];
            mItems[j] = item;
            // The moved item stays selected in its new place.
            var selection = SelectedIndices.Select(k => k == i ? j : k == j ? i : k).ToArray();
            RefreshRows(selection);
        }

        public void AddItem(SolmetorEasyViewItem item)
        {
            mItems.Add(item);
            RefreshRows();
        }

        public bool Contains(SolmetorCellLocation location)
        {
            return mItems.Any(i => i.ItemType != SolmetorEasyViewItemType.Label && i.Location == location);
        }

        public bool RemoveItem(SolmetorCellLocation location)
        {
            int index = mItems.FindIndex(i => i.ItemType != SolmetorEasyViewItemType.Label && i.Location == location);
            return index >= 0 && RemoveItem(index);
        }

        public bool RemoveItem(int index)
        {
            if (index < 0 || index >= mItems.Count)
            {
                return false;
            }
            mItems.RemoveAt(index);
            RefreshRows(new int[0]);
            return true;
        }

        public void EnsureVisible(int index)
        {
            if (index >= 0 && index < grdItems.Rows.Count)
            {
                grdItems.FirstDisplayedScrollingRowIndex = index;
            }
        }

        public void SelectItem(int index)
        {
            grdItems.ClearSelection();
            if (index >= 0 && index < grdItems.Rows.Count)
            {
                grdItems.Rows[index].Selected = true;
            }
        }

        public void InitializeItems(IEnumerable<SolmetorEasyViewItem> items)
        {
            mItems.Clear();
            if (items != null)
            {
                mItems.AddRange(items);
            }
            RefreshRows(new int[0]);
        }

        public void ClearItems()
        {
            InitializeItems(null);
        }

        public void InsertItem(int index, SolmetorEasyViewItem item)
        {
            mItems.Insert(index, item);
            RefreshRows(new[] { index });
        }

        public void SuspendUpdates()
        {
            mSuspendCount++;
        }

        public void ResumeUpdates()
        {
            if (mSuspendCount > 0 && --mSuspendCount == 0)
            {
                RefreshRows(new int[0]);
            }
        }

        /// <summary>
        /// Makes the cells of the list those of updatedItems: cells no longer among them go, new
        /// ones are appended, and labels and the captions of kept cells stay.
        /// </summary>
        public void UpdateItems(IEnumerable<SolmetorEasyViewItem> updatedItems)
        {
            IEnumerable<SolmetorEasyViewItem> merged;
            if (EasyViewSettingsController.Diff(mItems, updatedItems, out merged))
            {
                InitializeItems(merged.ToList());
            }
        }

        #endregion
    }
}
