namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Extensions;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.InSight.Internal;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    [ToolboxItem(false)]
    public partial class PolygonEditControl : UserControl, IPolygonEditView, IHaveLayoutConstraints
    {
        private readonly PolygonEditController mController;

        private readonly BindingList<PolygonEditItem> mItems = new BindingList<PolygonEditItem>();

        public PolygonEditControl()
        {
            this.InitializeComponent();

            // Opens both spin ranges to the full decimal range so that no value pushed by the
            // controller is clamped before the controller sets the real limits through the Min/Max
            // row and column properties.
            this.mSpinColumn.Minimum = this.mSpinRow.Minimum = decimal.MinValue;
            this.mSpinColumn.Maximum = this.mSpinRow.Maximum = decimal.MaxValue;

            // The controller is created last, after the designer controls exist, because it drives
            // this view through IPolygonEditView.
            this.mController = new PolygonEditController(this);
        }

        /// <summary>
        /// Initializes the grid view bound to <see cref="mItems"/>.
        /// </summary>
        private void InitializeGridView()
        {
            // The grid is bound in OnLoad rather than the constructor, so the Index, X and Y
            // columns exist only after load; the header lookups below depend on those generated
            // column names.
            this.listView1.SetPropertiesToList(true);
            this.listView1.UseSmallStyleGridView();
            this.listView1.ShowColumnHeaders = true;
            this.listView1.EnableSorting = false;
            // The grid shows mItems directly, so every add, insert, replace or clear on the list
            // is reflected in the rows without touching the grid.
            this.listView1.DataSource = this.mItems;
            this.listView1.Columns["Index"].HeaderText = Resources.InSightDisplay.Point;
            this.listView1.Columns["X"].HeaderText = Resources.InSightDisplay.Row;
            this.listView1.Columns["Y"].HeaderText = Resources.InSightDisplay.Column;
            this.listView1.SelectionChanged += this.listView1_SelectionChanged;
            // Clears the initial selection so the first row does not count as a chosen point.
            this.listView1.ClearSelection();
        }

        /// <summary>
        /// Processes the implicit Load message
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitializeGridView();
        }

        /// <summary>
        /// Initializes the control with a cell location.
        /// </summary>
        /// <param name="currentCell">The current cell location.</param>
        /// <param name="expr">The expression.</param>
        /// <param name="inDialog">if set to <c>true</c> in dialog.</param>
        /// <param name="sensorName">The name of the sensor.</param>
        /// <param name="SendRunSingleInit">if set to <c>true</c> [send run single initialize].</param>
        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, bool SendRunSingleInit)
        {
            this.mController.Initialize(currentCell, expr, inDialog, sensorName, SendRunSingleInit);
        }

        /// <summary>
        /// Handles the Closing message, sends parameter values onto the sensor and retrieves result data.
        /// </summary>
        /// <param name="result">The dialog result.</param>
        /// <param name="SendRunOKCancel">whether the SendRunOK or SendRunCancel expression needs to be sent on form closing.</param>
        /// <returns>
        /// If acceptable to close, <b>true</b>.  If not acceptable to close, <b>false</b>.
        /// </returns>
        public bool OnFormClosing(DialogResult result, bool SendRunOKCancel)
        {
            return this.mController.OnFormClosing(result, SendRunOKCancel);
        }

        /// <summary>
        /// Called when [edit graphic].
        /// </summary>
        public void OnEditGraphic()
        {
            this.mController.OnEditGraphic();
        }

        /// <summary>
        /// One grid row, bound by property name. X holds the row coordinate and Y the column
        /// coordinate, matching the header texts set in InitializeGridView. All three are
        /// preformatted strings, so the grid does no numeric formatting.
        /// </summary>
        private class PolygonEditItem
        {
            public string Index { get; set; }

            public string X { get; set; }

            public string Y { get; set; }
        }

        /// <summary>
        /// The adapter operation.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// The <see cref="PolygonEditItem"/>.
        /// </returns>
        private PolygonEditItem CreateItem(ListViewItem item)
        {
            // Missing subitems leave the matching fields as empty strings, so a short or empty
            // ListViewItem still gives a complete row.
            var vi = new PolygonEditItem { Index = string.Empty, X = string.Empty, Y = string.Empty };
            if (item.SubItems.Count > 0)
            {
                vi.Index = item.SubItems[0].Text;
                if (item.SubItems.Count > 1)
                {
                    vi.X = item.SubItems[1].Text;
                    if (item.SubItems.Count > 2)
                    {
                        vi.Y = item.SubItems[2].Text;
                    }
                }
            }

            return vi;
        }

        /// <summary>
        /// Sets the spin value.
        /// </summary>
        /// <param name="UpDownCtrl">The spin control to update.</param>
        /// <param name="value">The new value.</param>
        private void SetSpinValue(NumericEdit UpDownCtrl, float value)
        {
            // The float is converted to decimal and clamped into the control's current range
            // before it is assigned, so a value outside the limits set by the controller is pinned
            // to the nearest bound. For example, with a maximum of 480, 500.2 becomes 480.
            decimal d = (decimal)value;
            d = Math.Min(d, UpDownCtrl.Maximum);
            d = Math.Max(d, UpDownCtrl.Minimum);
            UpDownCtrl.Value = d;
        }
        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="SolmetorInSight"/>.
        /// </summary>
        /// <value>
        /// The in sight.
        /// </value>
        public SolmetorInSight InSight
        {
            get { return this.mController.InSight; }
            set { this.mController.InSight = value; }
        }

        /// <summary>
        /// Gets or sets the display.
        /// </summary>
        /// <value>
        /// The display.
        /// </value>
        public SolmetorInSightDisplay Display
        {
            get { return this.mController.Display; }
            set { this.mController.Display = value; }
        }

        /// <summary>
        /// Gets or sets the expression.
        /// </summary>
        /// <value>
        /// The expression.
        /// </value>
        public string Expression
        {
            get { return this.mController.Expression; }
            set { this.mController.Expression = value; }
        }
        #endregion

        #region IPolygonEditView

        /// <summary>
        /// Handles the ArgumentUpdate message.
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent;

        /// <summary>
        /// Sets a value indicating whether the [enable add ctrl].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable add ctrl]; otherwise, <c>false</c>.
        /// </value>
        bool IPolygonEditView.EnableAddCtrl
        {
            set { this.mButtonAdd.Enabled = value; }
        }

        /// <summary>
        /// Sets a value indicating whether the [enable remove ctrl].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable remove ctrl]; otherwise, <c>false</c>.
        /// </value>
        bool IPolygonEditView.EnableRemoveCtrl
        {
            set { this.mButtonRemove.Enabled = value; }
        }

        /// <summary>
        /// Sets a value indicating whether [enable row col ctrls].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable row col ctrls]; otherwise, <c>false</c>.
        /// </value>
        bool IPolygonEditView.EnableRowColCtrls
        {
            set 
            { 
                this.mSpinColumn.Enabled = value;
                this.mSpinRow.Enabled = value; 
            }
        }

        /// <summary>
        /// Sets the column control value.
        /// </summary>
        /// <value>
        /// The column control value.
        /// </value>
        float IPolygonEditView.ColumnCtrlValue
        {
            set { this.SetSpinValue(this.mSpinColumn, value); }
        }

        /// <summary>
        /// Sets the row control value.
        /// </summary>
        /// <value>
        /// The row control value.
        /// </value>
        float IPolygonEditView.RowCtrlValue
        {
            set { this.SetSpinValue(this.mSpinRow, value); }
        }

        /// <summary>
        /// Sets the row minimum control value.
        /// </summary>
        /// <value>
        /// The row minimum control value.
        /// </value>
        float IPolygonEditView.MinRowCtrlValue
        {
            // The limits arrive as floats and are converted to decimal. SetSpinValue clamps
            // against whatever limits are current when it runs.
            set { this.mSpinRow.Minimum = new decimal(value); }
        }

        /// <summary>
        /// Sets the row maximum control value.
        /// </summary>
        /// <value>
        /// The row maximum control value.
        /// </value>
        float IPolygonEditView.MaxRowCtrlValue
        {
            set { this.mSpinRow.Maximum = new decimal(value); }
        }

        /// <summary>
        /// Sets the column minimum control value.
        /// </summary>
        /// <value>
        /// The column minimum control value.
        /// </value>
        float IPolygonEditView.MinColumnCtrlValue
        {
            set { this.mSpinColumn.Minimum = new decimal(value); }
        }

        /// <summary>
        /// Sets the column maximum control value.
        /// </summary>
        /// <value>
        /// The column maximum control value.
        /// </value>
        float IPolygonEditView.MaxColumnCtrlValue
        {
            set { this.mSpinColumn.Maximum = new decimal(value); }
        }

        /// <summary>
        /// Begins a series of point list updates.
        /// </summary>
        void IPolygonEditView.BeginPointListUpdate()
        {
            this.listView1.BeginUpdate();
        }

        /// <summary>
        /// Ends a series of point list updates.
        /// </summary>
        void IPolygonEditView.EndPointListUpdate()
        {
            this.listView1.EndUpdate();
        }

        /// <summary>
        /// Clears the point list.
        /// </summary>
        void IPolygonEditView.ClearPointList()
        {
            this.mItems.Clear();
        }

        /// <summary>
        /// Adds specified point list items.
        /// </summary>
        /// <param name="items">The items.</param>
        void IPolygonEditView.AddPointListItems(ListViewItem[] items)
        {
            // Each ListViewItem is copied into a PolygonEditItem through CreateItem, so later
            // changes to the source items do not show in the grid.
            this.mItems.AddRange(items.Select(CreateItem));
        }

        /// <summary>
        /// Inserts a point list item.
        /// </summary>
        /// <param name="InsertIndex">The insert position.</param>
        /// <param name="item">The item.</param>
        void IPolygonEditView.InsertPointListItem(int InsertIndex, ListViewItem item)
        {
            this.mItems.Insert(InsertIndex, this.CreateItem(item));
        }

        /// <summary>
        /// Updates the name of a point list item.
        /// </summary>
        /// <param name="ItemIndex">Index of the item.</param>
        /// <param name="point">The point.</param>
        void IPolygonEditView.UpdatePointListItem(int ItemIndex, SolmetorImageLocation point)
        {
            // The row is replaced with a new item rather than changed in place, so the bound list
            // raises a change and the grid redraws. The label is one-based, and the coordinates
            // are shown with at most three decimals in the current culture, so 12.3456 displays as
            // 12.346.
            this.mItems[ItemIndex] = new PolygonEditItem
                                   {
                                       Index = (ItemIndex + 1).ToString(),
                                       X = point.Row.ToString("0.###", CultureInfo.CurrentCulture),
                                       Y = point.Column.ToString("0.###", CultureInfo.CurrentCulture)
                                   };
        }

        /// <summary>
        /// Sets the list selection.
        /// </summary>
        /// <param name="selectedItems">The selected items.</param>
        /// <param name="FocusedItemIndex">Index of the focused item.</param>
        void IPolygonEditView.SetListSelection(int[] selectedItems, int FocusedItemIndex)
        {
            // A negative FocusedItemIndex means there is no focused point, and the current row is
            // left unchanged.
            if (FocusedItemIndex >= 0)
            {
                var item = this.mItems[FocusedItemIndex];
                // Rows are matched to list items by reference through DataBoundItem, so the same
                // PolygonEditItem instance must stay in mItems.
                var row = this.listView1.Rows.SingleOrDefault(r => r.DataBoundItem == item);
                if (row != null)
                {
                    this.listView1.CurrentRow = row;
                    row.EnsureVisible();
                }
            }

            // A null selectedItems leaves row selection untouched. An empty array deselects every
            // row.
            if (selectedItems != null)
            {
                for (int i = 0; i < this.mItems.Count; ++i)
                {
                    var item = this.mItems[i];
                    var row = this.listView1.Rows.SingleOrDefault(r => r.DataBoundItem == item);
                    if (row != null)
                    {
                        row.IsSelected = Array.IndexOf(selectedItems, i) >= 0;
                    }
                }
            }
        }

        /// <summary>
        /// Automatically sizes point list columns.
        /// </summary>
        void IPolygonEditView.AutoSizeListColumns()
        {
            this.listView1.BestFitColumns();
            if (listView1.Columns.Contains("X"))
            {
                var g = this.listView1.CreateGraphics();
                // The X and Y columns are sized to the measured width of a fixed sample number,
                // rounded to the nearest pixel, which overrides the best-fit widths set just
                // above.
                const string Text = "8888.8888";
                var size = g.MeasureString(Text, this.listView1.Font);
                g.Dispose();
                int DesiredWidth = (int)(size.Width + .5);
                this.listView1.Columns["X"].Width = DesiredWidth;
                this.listView1.Columns["Y"].Width = DesiredWidth;
            }
        }

        /// <summary>
        /// Handles argument updates.
        /// </summary>
        void IPolygonEditView.HandleArgUpdates()
        {
            if (this.ProcessArgumentUpdatesEvent != null)
            {
                this.ProcessArgumentUpdatesEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when [list view selected index change].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void listView1_SelectionChanged(object sender, EventArgs e)
        {
            // The selection is turned back into indexes in mItems by reference. A row whose bound
            // item is not a PolygonEditItem gives -1 here.
            var viewSelected = this.listView1.SelectedRows.Select( r => r.DataBoundItem as PolygonEditItem ).Select(p => this.mItems.IndexOf(p));
            int[] selectedItems = viewSelected.ToArray();
            int FocusedItemIndex = this.FocusedListItem;
            this.mController.OnSelectedPointChanged(selectedItems, FocusedItemIndex);
        }

        /// <summary>
        /// Handles the Click message on the <see cref="mButtonAdd"/> control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The arg.</param>
        private void mButtonAdd_Click(object sender, EventArgs e)
        {
            this.mController.OnInsertNewPoint();
        }

        /// <summary>
        /// Handles the Click message on the <see cref="mButtonRemove"/> control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void mButtonRemove_Click(object sender, EventArgs e)
        {
            this.mController.OnDeleteSelectedPoints();
        }

        /// <summary>
        /// Handles the ValueChanged message on the <see cref="mSpinColumn"/> control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void mSpinColumn_ValueChanged( object sender, EventArgs e )
        {
            // The decimal value is narrowed to float for the controller. Setting the spin value in
            // code through SetSpinValue also raises this handler.
            this.mController.OnColumnValueChanged( ( float )this.mSpinColumn.Value );
        }

        /// <summary>
        /// Handles the ValueChanged message on the <see cref="mSpinRow"/> control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void mSpinRow_ValueChanged( object sender, EventArgs e )
        {
            this.mController.OnRowValueChanged( ( float )this.mSpinRow.Value );
        }
        #endregion
        /// <summary>
        /// Gets the index of the focused list item.
        /// </summary>
        /// <value>
        /// The index of the focused list item.
        /// </value>
        private int FocusedListItem
        {
            // Returns -1 when there is no current row or when its bound item is not in mItems.
            get 
            { 
                if (this.listView1.CurrentRow != null)
                {
                    var row = this.listView1.CurrentRow;
                    var item = row.DataBoundItem as PolygonEditItem;
                    if(item != null)
                    {
                        return this.mItems.IndexOf(item);
                    }
                }
                return -1; 
            }
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true,
            };
        }
    }
}
