/*
 * A WinForms view for editing one polygon subregion of a composite region: a grid lists the
 * polygon's points, row and column spin boxes edit point coordinates, add and remove buttons
 * change the point list, and a drop-down picks the composite operation. User actions are forwarded
 * to a PolygonSubRegionController built in the constructor with this control as its view. That
 * controller drives the screen back through the explicit IPolygonEditView members, which enable
 * controls, set spin limits and values, and rebuild or patch the point list. The grid shows a
 * BindingList of text-only row items bound in OnLoad, so list edits made through the interface
 * reach the grid. Operation changes skip the polygon controller and go straight to the composite
 * controller.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Explorer;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Localization;
    using Cognex.Extensions;

    /// <summary>
    /// UserControl group to allow editing of polygon composite subregion constructor parameters
    /// </summary>
    internal class CompositeEditPolygonControl : UserControl, IPolygonEditView
    {
        /// <summary>
        /// Receives every point-related user action, and CompositeIndex reads and writes its index,
        /// which starts at 0.
        /// </summary>
        private readonly CompositeEditController.PolygonSubRegionController mPolygonController;
        private readonly CompositeEditController mCompositeController;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.NumericEdit mSpinColumn;
        private System.Windows.Forms.Label mLabelRow;
        private System.Windows.Forms.Label mLabelColumn;
        private Cognex.InSight.Controls.UI.NumericEdit mSpinRow;
        private Cognex.InSight.Controls.UI.GridView listView1;
        private System.Windows.Forms.Label mLabelOperation;
        private Cognex.InSight.Controls.UI.DropDownList mComboOperation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelPointList;
        private Cognex.InSight.Controls.UI.CommandBar toolStrip1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        private Telerik.WinControls.UI.CommandBarButton mButtonAdd;
        private Telerik.WinControls.UI.CommandBarButton mButtonRemove;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelTitle2;

        /// <summary>
        /// Bound to the grid as its DataSource, so adding, replacing or clearing entries here
        /// changes the visible rows; each entry holds already formatted text, not numbers.
        /// </summary>
        private readonly BindingList<CompositeEditPolygonItem> mItems = new BindingList<CompositeEditPolygonItem>();

        /// <summary>
        /// Creates the control for the given composite controller.
        /// </summary>
        /// <param name="controller">The controller notified of operation changes</param>
        public CompositeEditPolygonControl(CompositeEditController controller)
        {
            // Must run first, because every control field stays null until the designer code
            // creates it.
            InitializeComponent();
            this.commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            // The combo is filled before mCompositeController is assigned, so if filling raises
            // SelectedIndexChanged, the handler's null check drops that notification.
            CompositeEditController.FillOperationCombo(this.mComboOperation);

            this.mCompositeController = controller;
            // Created last, after the spin boxes, grid and buttons exist, because the controller
            // is handed this control as the view whose members touch them.
            this.mPolygonController = new CompositeEditController.PolygonSubRegionController(this, controller, 0);
        }

        /// <summary>
        /// Initializations needed to be performed before loading/using the control
        /// </summary>
        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Grid styling and the selection handler are set up at load time, so selection changes
            // before load are not forwarded to the controller.
            this.listView1.SetPropertiesToList(true);
            this.listView1.UseSmallStyleGridView();
            this.listView1.SelectionChanged += listView1_SelectionChanged;
            this.listView1.DataSource = this.mItems;
        }

        /// <summary>
        /// Copies up to three subitem texts, in the order index, X, Y, and leaves any missing one
        /// as the empty string; for example, subitems "1" and "12.5" give Index "1", X "12.5", Y
        /// "".
        /// </summary>
        private CompositeEditPolygonItem CreateItem(ListViewItem item)
        {
            CompositeEditPolygonItem newItem = new CompositeEditPolygonItem()
            {
                Index = "",
                X = "",
                Y = "",
            };
            if (item.SubItems.Count > 0)
            {
                newItem.Index = item.SubItems[0].Text;
                if (item.SubItems.Count > 1)
                {
                    newItem.X = item.SubItems[1].Text;
                    if (item.SubItems.Count > 2)
                    {
                        newItem.Y = item.SubItems[2].Text;
                    }
                }
            }
            return newItem;
        }

        /// <summary>
        /// Tells this control to update the max and min limits of the point edit controls.
        /// </summary>
        public void UpdateLimits()
        {
            this.mPolygonController.UpdateLimits();
        }

        /// <summary>
        /// Gets or sets the zero-based index of the subregion being edited
        /// </summary>
        public int CompositeIndex
        {
            get { return this.mPolygonController.CompositeIndex; }
            set { this.mPolygonController.CompositeIndex = value; }
        }

        /// <summary>
        /// Gets or sets the setting of the combobox that decides how this subregion will be used when composited with others.
        /// </summary>
        public Cognex.InSight.Graphic.SolmetorCompositeOperation Operation
        {
            get { return CompositeEditController.GetSelectedOperation(this.mComboOperation); }
            set { CompositeEditController.SetSelectedOperation(this.mComboOperation, value); }
        }

        private void listView1_SelectionChanged(object sender, EventArgs e)
        {
            // Sends both the selected row indexes and the current row, using -1 when there is no
            // current row, so the controller can tell the focused point apart from the selection.
            int[] results = this.listView1.SelectedRows.Select(r => r.Index).ToArray();
            int focusedIndex = -1;
            if (this.listView1.CurrentRow != null)
            {
                focusedIndex = this.listView1.CurrentRow.Index;
            }

            this.mPolygonController.OnSelectedPointChanged(results, focusedIndex);
        }

        private void mButtonAdd_Click(object sender, EventArgs e)
        {
            this.mPolygonController.OnInsertNewPoint();
        }

        private void mButtonRemove_Click(object sender, EventArgs e)
        {
            this.mPolygonController.OnDeleteSelectedPoints();
        }

        private void mSpinColumn_ValueChanged(object sender, EventArgs e)
        {
            // The spin box's decimal value is narrowed to float for the controller.
            this.mPolygonController.OnColumnValueChanged((float)this.mSpinColumn.Value);
        }

        private void mSpinRow_ValueChanged(object sender, EventArgs e)
        {
            this.mPolygonController.OnRowValueChanged((float)this.mSpinRow.Value);
        }

        private void mComboOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards against events raised before the constructor stores the controller.
            if (this.mCompositeController != null)
                this.mCompositeController.OnOperationChanged(this.Operation);
        }

        #region IPolygonEditView Implementations

        /// <summary>
        /// Clamps to the spin box's range before assigning; for example, with Maximum 640 a value
        /// of 700.5 becomes 640. Minimum is applied after Maximum, so if Minimum exceeds Maximum
        /// the result is Minimum.
        /// </summary>
        private void SetSpinValue(Cognex.InSight.Controls.UI.NumericEdit UpDownCtrl, float value)
        {
            decimal curValue = (decimal)value;
            curValue = Math.Min(curValue, UpDownCtrl.Maximum);
            curValue = Math.Max(curValue, UpDownCtrl.Minimum);
            UpDownCtrl.Value = curValue;
        }

        bool IPolygonEditView.EnableAddCtrl
        {
            set { this.mButtonAdd.Enabled = value; }
        }

        bool IPolygonEditView.EnableRemoveCtrl
        {
            set { this.mButtonRemove.Enabled = value; }
        }

        bool IPolygonEditView.EnableRowColCtrls
        {
            set
            {
                this.mSpinColumn.Enabled = value;
                this.mSpinRow.Enabled = value;
            }
        }

        float IPolygonEditView.ColumnCtrlValue
        {
            set { this.SetSpinValue(this.mSpinColumn, value); }
        }

        float IPolygonEditView.RowCtrlValue
        {
            set { this.SetSpinValue(this.mSpinRow, value); }
        }

        /// <summary>
        /// The limit setters assign Minimum and Maximum directly and do not clamp the current value
        /// themselves.
        /// </summary>
        float IPolygonEditView.MinRowCtrlValue
        {
            set { this.mSpinRow.Minimum = (decimal)value; }
        }

        float IPolygonEditView.MaxRowCtrlValue
        {
            set { this.mSpinRow.Maximum = (decimal)value; }
        }

        float IPolygonEditView.MinColumnCtrlValue
        {
            set { this.mSpinColumn.Minimum = (decimal)value; }
        }

        float IPolygonEditView.MaxColumnCtrlValue
        {
            set { this.mSpinColumn.Maximum = (decimal)value; }
        }

        /// <summary>
        /// Begin and end calls bracket bulk list changes so the grid can defer redrawing until the
        /// batch is done.
        /// </summary>
        void IPolygonEditView.BeginPointListUpdate()
        {
            this.listView1.BeginUpdate();
        }

        void IPolygonEditView.EndPointListUpdate()
        {
            this.listView1.EndUpdate();
        }

        void IPolygonEditView.ClearPointList()
        {
            this.mItems.Clear();
        }

        void IPolygonEditView.AddPointListItems(ListViewItem[] items)
        {
            // Each ListViewItem is converted through CreateItem, in array order, and appended
            // after the existing entries.
            this.mItems.AddRange(items.Select(CreateItem));
        }

        void IPolygonEditView.InsertPointListItem(int InsertIndex, ListViewItem item)
        {
            this.mItems.Insert(InsertIndex, CreateItem(item));
        }

        void IPolygonEditView.UpdatePointListItem(int ItemIndex, InSight.SolmetorImageLocation point)
        {
            // Replaces the entry rather than editing it, so the binding sees a changed item. Index
            // text is one-based, so ItemIndex 0 shows "1"; coordinates keep at most three
            // decimals, so 12.34567 shows "12.346" and 5 shows "5".
            this.mItems[ItemIndex] = new CompositeEditPolygonItem()
            {
                Index = (ItemIndex + 1).ToString(),
                X = point.Row.ToString("0.###"),
                Y = point.Column.ToString("0.###"),
            };
        }

        void IPolygonEditView.SetListSelection(int[] selectedItems, int FocusedItemIndex)
        {
            // A negative focused index clears the current row; a non-negative one must be a valid
            // row index of the grid.
            if (FocusedItemIndex >= 0)
            {
                GridViewRowInfo targetRow = this.listView1.Rows[FocusedItemIndex];
                this.listView1.CurrentRow = targetRow;
            }
            else
            {
                // Clear
                if (this.listView1.CurrentRow != null)
                    this.listView1.CurrentRow = null;
            }

            // A null selection is treated as empty, and every row's IsSelected is set, so rows
            // absent from the array end up deselected.
            int[] selRows = selectedItems ?? new int[0];
            foreach (GridViewRowInfo row in this.listView1.Rows)
            {
                row.IsSelected = Array.IndexOf(selRows, row.Index) >= 0;
            }
        }

        void IPolygonEditView.AutoSizeListColumns()
        {
            // BestFitColumns runs first, and then the X, Y and index columns are overridden with
            // the width of sample text in the grid font. Adding 0.5 before the int cast rounds to
            // the nearest pixel, so 61.6 becomes 62 and 61.3 becomes 61.
            this.listView1.BestFitColumns();
            using (var graph = listView1.CreateGraphics())
            {
                SizeF size = graph.MeasureString("88888.888", listView1.Font);
                this.listView1.Columns["X"].Width = (int)(size.Width + 0.5);
                this.listView1.Columns["Y"].Width = (int)(size.Width + 0.5);

                size = graph.MeasureString("888", listView1.Font);
                this.listView1.Columns["index"].Width = (int)(size.Width + 0.5);
            }
        }

        /// <summary>
        /// Nothing in this view depends on argument updates, so the body is empty.
        /// </summary>
        void IPolygonEditView.HandleArgUpdates()
        {
        }

        #endregion // IPolygonEditView Implementations

        /// <summary>
        /// Disposes the designer container when disposing explicitly, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: it applies localized resources, places the controls in a
        /// two-column table, and wires the ValueChanged, Click and SelectedIndexChanged handlers
        /// that feed the controller.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeEditPolygonControl));
            this.mSpinColumn = new Cognex.InSight.Controls.UI.NumericEdit();
            this.mLabelRow = new System.Windows.Forms.Label();
            this.mLabelColumn = new System.Windows.Forms.Label();
            this.mSpinRow = new Cognex.InSight.Controls.UI.NumericEdit();
            this.listView1 = new Cognex.InSight.Controls.UI.GridView();
            this.mLabelOperation = new System.Windows.Forms.Label();
            this.mComboOperation = new Cognex.InSight.Controls.UI.DropDownList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelPointList = new System.Windows.Forms.Panel();
            this.toolStrip1 = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.mButtonAdd = new Telerik.WinControls.UI.CommandBarButton();
            this.mButtonRemove = new Telerik.WinControls.UI.CommandBarButton();
            this.labelTitle2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelPointList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1)).BeginInit();
            this.SuspendLayout();
            // 
            // mSpinColumn
            // 
            this.mSpinColumn.DecimalPlaces = 3;
            resources.ApplyResources(this.mSpinColumn, "mSpinColumn");
            this.mSpinColumn.Name = "mSpinColumn";
            this.mSpinColumn.ValueChanged += new System.EventHandler(this.mSpinColumn_ValueChanged);
            // 
            // mLabelRow
            // 
            resources.ApplyResources(this.mLabelRow, "mLabelRow");
            this.mLabelRow.Name = "mLabelRow";
            // 
            // mLabelColumn
            // 
            resources.ApplyResources(this.mLabelColumn, "mLabelColumn");
            this.mLabelColumn.Name = "mLabelColumn";
            // 
            // mSpinRow
            // 
            this.mSpinRow.DecimalPlaces = 3;
            resources.ApplyResources(this.mSpinRow, "mSpinRow");
            this.mSpinRow.Name = "mSpinRow";
            this.mSpinRow.ValueChanged += new System.EventHandler(this.mSpinRow_ValueChanged);
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.MasterTemplate.AllowCellContextMenu = false;
            this.listView1.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowCellToolTips = false;
            // 
            // mLabelOperation
            // 
            resources.ApplyResources(this.mLabelOperation, "mLabelOperation");
            this.mLabelOperation.Name = "mLabelOperation";
            // 
            // mComboOperation
            // 
            resources.ApplyResources(this.mComboOperation, "mComboOperation");
            this.mComboOperation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mComboOperation.FormattingEnabled = true;
            this.mComboOperation.Name = "mComboOperation";
            this.mComboOperation.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.mComboOperation_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelPointList, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mLabelRow, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mSpinRow, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mLabelColumn, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.mSpinColumn, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelTitle2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.mLabelOperation, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.mComboOperation, 1, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.tableLayoutPanel1.SetColumnSpan(this.labelTitle, 2);
            this.labelTitle.Name = "labelTitle";
            // 
            // panelPointList
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panelPointList, 2);
            this.panelPointList.Controls.Add(this.listView1);
            this.panelPointList.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.panelPointList, "panelPointList");
            this.panelPointList.Name = "panelPointList";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("toolStrip1.RootElement.Padding")));
            this.toolStrip1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.mButtonAdd,
            this.mButtonRemove});
            this.commandBarStripElement1.StretchHorizontally = true;
            // 
            // mButtonAdd
            // 
            resources.ApplyResources(this.mButtonAdd, "mButtonAdd");
            this.mButtonAdd.DrawText = true;
            this.mButtonAdd.Image = null;
            this.mButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mButtonAdd.Name = "mButtonAdd";
            this.mButtonAdd.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mButtonAdd.Click += new System.EventHandler(this.mButtonAdd_Click);
            // 
            // mButtonRemove
            // 
            resources.ApplyResources(this.mButtonRemove, "mButtonRemove");
            this.mButtonRemove.DrawText = true;
            this.mButtonRemove.Image = null;
            this.mButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mButtonRemove.Name = "mButtonRemove";
            this.mButtonRemove.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mButtonRemove.Click += new System.EventHandler(this.mButtonRemove_Click);
            // 
            // labelTitle2
            // 
            resources.ApplyResources(this.labelTitle2, "labelTitle2");
            this.tableLayoutPanel1.SetColumnSpan(this.labelTitle2, 2);
            this.labelTitle2.Name = "labelTitle2";
            // 
            // CompositeEditPolygonControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CompositeEditPolygonControl";
            ((System.ComponentModel.ISupportInitialize)(this.mSpinColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelPointList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Inner class that represents the view model corresponding to the points displayed in the GridView.
        /// </summary>
        private class CompositeEditPolygonItem
        {
            /// <summary>
            /// All three values are display strings, so the grid neither sorts nor edits them as
            /// numbers.
            /// </summary>
            public string Index { get; set; }

            public string X { get; set; }

            public string Y { get; set; }
        }
    }
}
