/*
 * Shows SOLMETOR sensors in a Telerik grid as an image, a name and a type, and lets the user
 * select one or more of them. Setting DeviceEnumerators or Filter rebuilds the list at once: every
 * enumerator's sensor list is flattened and filtered, each device is turned into a
 * SensorSelectItem, and the items replace the contents of the binding list the grid is bound to.
 * The row that was current before the rebuild is selected again by matching its SensorID. Grid
 * events are passed on through the control's own events, and subclasses can add columns and fill
 * in extra item fields through protected hooks.
 */
namespace Cognex.Explorer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.Extensions;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Edit;
    using Cognex.InSight.Controls.Resources;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Exposes a GridView containing an image and the name of a sensor.
    /// </summary>
    /// <remarks>
    /// This control can be configured to show any sensors connected to
    /// SOLMETOR or all sensors that are in the known hosts list.  This is
    /// determined by the SensorSelectControl.Filter property's value.
    /// </remarks>
    public class SensorSelectControl : UserControl, IReadWriteState, ITabOrderProvider
    {
        private static readonly TraceSwitch sTraceSwitch = new TraceSwitch("FirmwareUpdateDialog", "Trace Level");

        #region fields and nested types
        /// <summary>
        /// Sources of sensors. A null array gives an empty list rather than an error.
        /// </summary>
        private ISolmetorDeviceEnumerator[] mDeviceEnumerators;
        /// <summary>
        /// Optional visibility test. When null, every enumerated sensor is shown.
        /// </summary>
        private SensorPredicate mFilter = null;
        public delegate bool SensorPredicate(ISolmetorDevice sensor);

        private System.ComponentModel.IContainer components;
        private FilterableGridView gridView;
        private SearchingPanel searchingPanel;

        /// <summary>
        /// Data source of the grid, set in InitializeView. Rows are added to and removed from the
        /// grid only through this list.
        /// </summary>
        readonly BindingList<SensorSelectItem> sensorItems = new BindingList<SensorSelectItem>();
        #endregion

        /// <summary>
        /// InitializeComponent must run first because it creates the grid and the panel that the
        /// later steps use. The designer turns Searching on, so the last step hides the panel until
        /// a caller asks for it.
        /// </summary>
        public SensorSelectControl()
        {
            InitializeComponent();
            
            InitializeView();
            CenterSearchingPanel();
            
            IndicateSearching = false;
        }

        /// <summary>
        /// True when at least one row is selected, including rows whose bound item is not a
        /// SensorSelectItem.
        /// </summary>
        public bool HasSelection
        {
            get { return gridView.SelectedRows.Count > 0; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control ListControl
        {
            get { return this.gridView; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control SearchingPanel
        {
            get { return this.searchingPanel; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IndicateSearching
        {
            get
            {
                return this.searchingPanel.Searching;
            }
            set
            {
                this.searchingPanel.Visible = value;
                this.searchingPanel.Searching = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewColumnCollection Columns
        {
            get { return this.gridView.Columns; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowEdit
        {
            get
            {
                return !this.gridView.ReadOnly;
            }
            set
            {
                this.gridView.ReadOnly = !value;
                this.gridView.AllowEditRow = value;
            }
        }

        /// <summary>
        /// Reads the binding list lazily by index. Changing the list while this is being enumerated
        /// affects which items are returned.
        /// </summary>
        protected IEnumerable<SensorSelectItem> Items
        {
            get
            {
                for (int i = 0; i < this.sensorItems.Count; i++)
                {
                    yield return this.sensorItems[i];
                }
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SensorPredicate Filter
        {
            get { return this.mFilter; }
            set
            {
                this.mFilter = value;
                this.PopulateView();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ISolmetorDeviceEnumerator[] DeviceEnumerators
        {
            get { return this.mDeviceEnumerators; }
            set
            {
                this.mDeviceEnumerators = value;
                this.PopulateView();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool MultiSelect
        {
            get { return this.gridView.MultiSelect; }
            set { this.gridView.MultiSelect = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SensorSelectItem[] SelectedItems
        {
            get
            {
                // A selected row whose bound item is not a SensorSelectItem yields a null entry in
                // the array.
                return this.SelectedRows.Select((r) => r.DataBoundItem as SensorSelectItem).ToArray();
            }
            // Visits every row and selects it only if its item is in the given array. Rows not in
            // the array are deselected, so an empty array clears the selection.
            set
            {
                foreach (GridViewRowInfo row in this.gridView.Rows)
                {
                    row.IsSelected = this.Contains(value, row.DataBoundItem as SensorSelectItem);
                }
            }
        }

        public ISolmetorDevice[] SelectedSensors
        {
            get
            {
                // Unlike SelectedItems, this skips rows without a SensorSelectItem, so the result
                // holds no null entries.
                return this.SelectedRows.Select((r) => r.DataBoundItem as SensorSelectItem)
                    .Where((s) => s != null)
                    .Select((s) => s.Device)
                    .ToArray();
            }
        }

        public IEnumerable<GridViewRowInfo> SelectedRows
        {
            get
            {
                return this.gridView.SelectedRows;
            }
        }

        #region IReadWriteState Members
        /// <summary>
        /// Lets the dialog state object save or restore the grid's state.
        /// </summary>
        void IReadWriteState.ReadWriteState(DialogState state)
        {
            state.ReadWrite(this.gridView);
        }
        #endregion

        #region ITabOrderProvider Members
        /// <summary>
        /// Returns DontCare only when asked about the grid itself, and null for any other parent.
        /// </summary>
        Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl)
        {
            if (parentControl == this.gridView)
            {
                return TabOrderProvider.DontCare;
            }

            return null;
        }
        #endregion

        #region Overrides
        public event EventHandler SelectedSensorsChanged;

        public event CellFormattingEventHandler CellFormatting;

        public event GridViewCellEventHandler CellValueChanged;

        /// <summary>
        /// Puts the panel's centre on the grid's centre. For example, a 201×100 grid and a 40×20
        /// panel give (100.5, 50) − (20, 10) = (80.5, 40), which Ceiling rounds to (81, 40).
        /// </summary>
        private void CenterSearchingPanel()
        {
            var center = new PointF(this.gridView.Width, this.gridView.Height);

            center.X *= 0.5f;
            center.Y *= 0.5f;

            var arrowOffset = new SizeF(searchingPanel.Width, searchingPanel.Height);
            arrowOffset.Width *= 0.5f;
            arrowOffset.Height *= 0.5f;

            this.searchingPanel.Location =
                Point.Ceiling(PointF.Subtract(center, arrowOffset));
        }

        /// <summary>
        /// The panel sits inside the grid, so it is centred again every time the control is
        /// resized.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            this.CenterSearchingPanel();
        }

        /// <summary>
        /// Columns are added by hand because AutoGenerateColumns is off. Their names must match the
        /// SensorSelectItem properties Image, Name and Type so that the data binding fills them.
        /// Rows are sorted by Name, ascending.
        /// </summary>
        private void InitializeView()
        {
            this.gridView.StretchFilterBox = true;
            this.gridView.SetPropertiesToList(false);
            this.gridView.UseSmallStyleGridView();
            this.gridView.AutoGenerateColumns = false;
            this.gridView.AutoSizeRows = true;
            this.gridView.EnableHotTracking = false;
            this.gridView.ShowColumnHeaders = true;
            this.gridView.MasterTemplate.SelectLastAddedRow = false;
            this.gridView.DataSource = this.sensorItems;

            this.gridView.Columns.Add(
                new GridViewImageColumn("Image", "Image") { ReadOnly = true });
            this.gridView.Columns.Add(
                new GridViewTextBoxColumn("Name", "Name") { ReadOnly = true });
            this.gridView.Columns.Add(
                new GridViewTextBoxColumn("Type", "Type") { ReadOnly = true });

            this.gridView.Columns["Image"].HeaderText = "";
            this.gridView.Columns["Name"].HeaderText = EditControls.HostNameColumn;
            this.gridView.Columns["Type"].HeaderText = EditControls.TypeColumn;
            this.gridView.SortDescriptors.Add("Name", ListSortDirection.Ascending);

            var imageCol = this.gridView.Columns["Image"];
            // Pins the image column to exactly 24 pixels so it cannot be resized.
            imageCol.MaxWidth = 24; imageCol.Width = 24; imageCol.MinWidth = 24;
            imageCol.AllowSort = false;

            this.gridView.SelectionChanged += this.gridView_SelectionChanged;
            this.gridView.CellDoubleClick += this.gridView_CellDoubleClick;
            this.gridView.CellFormatting += this.gridView_CellFormatting;
            this.gridView.CellValueChanged += this.gridView_CellValueChanged;
            this.gridView.CellEditorInitialized += this.gridView_CellEditorInitialized;

        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (this.SelectedSensorsChanged != null)
            {
                this.SelectedSensorsChanged(this, e);
            }
        }

        protected virtual void OnCellFormatting(CellFormattingEventArgs e)
        {
            if (this.CellFormatting != null)
            {
                this.CellFormatting(this, e);
            }
        }

        protected virtual void OnCellValueChanged(GridViewCellEventArgs e)
        {
            if (this.CellValueChanged != null)
            {
                this.CellValueChanged(this, e);
            }
        }
        
        /// <summary>
        /// When called from a thread other than the grid's, the call is queued on the grid's thread
        /// and returns before the work is done. The selection is cleared before the items are
        /// removed.
        /// </summary>
        protected void Clear()
        {
            if (this.gridView.InvokeRequired)
            {
                this.gridView.BeginInvoke(new Action(this.Clear));
                return;
            }

            this.SelectedItems = new SensorSelectItem[0];
            this.sensorItems.Clear();
        }

        /// <summary>
        /// Queued on the grid's thread in the same way as Clear, so the item may not be in the list
        /// yet when this returns.
        /// </summary>
        protected void Add(SensorSelectItem item)
        {
            if (this.gridView.InvokeRequired)
            {
                this.gridView.BeginInvoke(new Action<SensorSelectItem>(this.Add), item);
                return;
            }

            this.sensorItems.Add(item);
        }

        /// <summary>
        /// Adds the item's row to the selection without deselecting other rows. Does nothing for
        /// null or for an item not shown. SingleOrDefault throws if two rows are bound to the same
        /// item.
        /// </summary>
        protected void SelectSensor(SensorSelectItem sensor)
        {
            if (sensor != null)
            {
                var selectedRow =
                    this.gridView.Rows.SingleOrDefault(r => (r.DataBoundItem == sensor));
                if (selectedRow != null)
                {
                    selectedRow.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Uses the grid's current row, which can differ from the selected rows. Returns null if
        /// there is no current row or its item is not a SensorSelectItem.
        /// </summary>
        protected SensorSelectItem GetCurrentSensor()
        {
            var currentRow = this.gridView.CurrentRow;

            return ((currentRow != null)
                        ? (currentRow.DataBoundItem as SensorSelectItem)
                        : null);
        }

        /// <summary>
        /// The removal is done inside BeginUpdate and EndUpdate. Afterwards the selection is
        /// assigned again without the removed item, so the remaining rows keep their selection
        /// state.
        /// </summary>
        protected void Remove(SensorSelectItem item)
        {
            if (this.gridView.InvokeRequired)
            {
                this.gridView.BeginInvoke(new Action<SensorSelectItem>(this.Remove),item);
                return;
            }

            this.gridView.BeginUpdate();
            try
            {
                this.sensorItems.Remove(item);
            }
            finally
            {
                this.gridView.EndUpdate(false);
            }

            this.SelectedItems = this.SelectedItems
                                     .Where((listItem) => (listItem != item))
                                     .ToArray();
        }


        /// <summary>
        /// For subclasses that show extra item properties. The column name is both the field it
        /// binds to and its name. With allowSize false, MinWidth and MaxWidth are both set to
        /// width, so the column cannot be resized.
        /// </summary>
        protected void AddColumn(string name, string headerText, int width = 100, bool allowSize = true)
        {
            var col = new GridViewTextBoxColumn(name, name);

            col.HeaderText = headerText;
            col.Width = width;

            if (!allowSize)
            {
                col.MinWidth = col.MaxWidth = width;
            }

            this.gridView.Columns.Add(col);
        }

        /// <summary>
        /// Throws ArgumentException if no column has that name, instead of ignoring the call.
        /// </summary>
        protected void SetColumnSize(string name, int width)
        {
            var col = this.gridView.Columns.FirstOrDefault((c) => c.Name == name);

            if (col == null)
            {
                throw new ArgumentException(string.Format("Column with name '{0}' does not exist.", name));
            }

            col.Width = width;
        }

        public void BestFitColumns()
        {
            gridView.BestFitColumns(BestFitColumnMode.AllCells);
        }

        /// <summary>
        /// Materialises the sensors into a list so that the timing covers the whole enumeration and
        /// callers can enumerate the result more than once. The filter is captured once, before the
        /// query runs.
        /// </summary>
        private IEnumerable<ISolmetorDevice> GetDevices()
        {
            long startTicks = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.GetTicks();

            var isVisible = this.Filter ?? ((ISolmetorDevice d) => true); 
            List<ISolmetorDevice> list = new List<ISolmetorDevice>();
            if (this.mDeviceEnumerators != null)
            {
                list.AddRange(
                    from e in this.mDeviceEnumerators
                    from s in e.GetSensorList()
                    where isVisible(s)
                    select s);
            }

            // The elapsed time is measured and written only when the trace switch is at Info level
            // or higher.
            if(sTraceSwitch.TraceInfo)
            {
                long stopTicks = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.GetTicks();

                double elapsedMs = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.ElapsedMilliseconds(startTicks, stopTicks);
                Trace.WriteLine(string.Format(
                    "SensorSelectControl.GetDevices() took {0:F2}ms.", elapsedMs));
            }

            return list;
        }

        /// <summary>
        /// Factory hook so that subclasses can supply a derived item type. CreateViewItem fills in
        /// the base fields afterwards.
        /// </summary>
        protected virtual SensorSelectItem CreateSensorItem()
        {
            return new SensorSelectItem();
        }

        private SensorSelectItem CreateViewItem(ISolmetorDevice device)
        {
            var item = this.CreateSensorItem();

            item.Name = device.Name;
            // A missing or non-string Type attribute becomes an empty string, so the Type column
            // never shows null.
            item.Type = device.GetAttributes()["Type"] as string ?? string.Empty;
            item.Image = device.GetImage(false, false);
            item.Device = device;

            // Called last, so overrides see Name, Type, Image and Device already set.
            this.InitializeItem(item);

            return item;

        }

        protected virtual void InitializeItem(SensorSelectItem item)
        {
        }

        /// <summary>
        /// Every device is converted before the list is returned, so InitializeItem has run for
        /// each item before any of them reaches the grid.
        /// </summary>
        private IEnumerable<SensorSelectItem> CreateViewItems()
        {
            var items = this.GetDevices();

            var startTicks = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.GetTicks();

            var convertedItems = (from device in items
                                  select this.CreateViewItem(device)).ToList();

            if (sTraceSwitch.TraceInfo)
            {
                if (sTraceSwitch.TraceInfo)
                {
                    long stopTicks = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.GetTicks();

                    double elapsedMs = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.ElapsedMilliseconds(startTicks, stopTicks);
                    Trace.WriteLine(string.Format(
                        "SensorSelectControl.CreateViewItems() took {0:F2}ms to convert items.", elapsedMs));
                }
            }

            return convertedItems;
        }

        /// <summary>
        /// The current row's SensorID is read before the rebuild because the items are replaced by
        /// new objects, so the old item reference cannot be selected again. The first new item with
        /// the same SensorID is selected; if none matches, no row is selected.
        /// </summary>
        public void PopulateView(bool doColumnBestFit)
        {
            var selectedSensor = this.GetCurrentSensor();
            var selectedSensorId = string.Empty;

            if (selectedSensor != null)
            {
                selectedSensorId = selectedSensor.Device.SensorID;
            }

            var createdItems = CreateViewItems();
            selectedSensor = createdItems.FirstOrDefault((item) => 
                string.Equals(selectedSensorId, item.Device.SensorID));

            var startTicks = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.GetTicks();

            // The selection is cleared before the list is cleared, so no selection points at items
            // that have been removed.
            this.gridView.ClearSelection();
            this.sensorItems.Clear();

            this.sensorItems.AddRange(createdItems);
            if (doColumnBestFit)
            {
                BestFitColumns();
            }

            if (sTraceSwitch.TraceInfo)
            {
                if (sTraceSwitch.TraceInfo)
                {
                    long stopTicks = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.GetTicks();

                    double elapsedMs = Cognex.Telvaren.Diagnostics.TelvarenPerformanceCounter.ElapsedMilliseconds(startTicks, stopTicks);
                    Trace.WriteLine(string.Format(
                        "SensorSelectControl.PopulateView() took {0:F2}ms to update{1} the view",
                        elapsedMs,
                        (doColumnBestFit ? " and to auto-size columns." : string.Empty)));
                }
            }

            this.SelectSensor(selectedSensor);
        }

        /// <summary>
        /// Rebuilds without auto-sizing the columns. Both property setters use this overload.
        /// </summary>
        public void PopulateView()
        {
            this.PopulateView(false);
        }

        /// <summary>
        /// Returns false for a null value, so rows without a SensorSelectItem are never selected by
        /// the SelectedItems setter. Matching uses Equals on the array entries.
        /// </summary>
        private bool Contains<T>(T[] array, T value)
            where T : class
        {
            if (value == null)
            {
                return false;
            }

            return array.Any((a) => a.Equals(value));
        }

        /// <summary>
        /// The coordinates are taken relative to the grid. Returns null for any point that is not
        /// over a data cell bound to a SensorSelectItem, such as a header or empty space.
        /// </summary>
        public ISolmetorDevice GetSensorAtPoint(int x, int y)
        {
            Point pt = new Point(x, y);
            var element = this.gridView.GetElementAtPoint(pt);

            GridDataCellElement dataCell = element as GridDataCellElement;
            if (dataCell == null)
            {
                return null;
            }
            else if (dataCell.RowElement == null)
            {
                return null;
            }

            GridViewRowInfo row = dataCell.RowElement.Data;
            if(row == null)
            {
                return null;
            }

            var item = row.DataBoundItem as SensorSelectItem;
            if (item == null)
            {
                return null;
            }

            return item.Device;
        }

        private void gridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // The tooltip is set to the cell text before subscribers are called, so a subscriber
            // can still replace it.
            e.CellElement.ToolTipText = e.CellElement.Text ?? string.Empty;
            this.OnCellFormatting(e);
        }

        /// <summary>
        /// Header cells and rows with a negative index are ignored. Other double-clicks are raised
        /// as the control's own DoubleClick, with the cell arguments.
        /// </summary>
        private void gridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (GridView.IsHeader(e))
            {
                return;
            }

            if (e.RowIndex > -1)
            {

                this.OnDoubleClick(e);
            }
        }

        private void gridView_SelectionChanged(object sender, EventArgs e)
        {
            this.OnSelectionChanged(e);
        }

        /// <summary>
        /// Removing the handler before adding it stops the same handler being attached twice when
        /// the grid reuses an editor.
        /// </summary>
        private void gridView_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
            var checkBoxEditor = e.ActiveEditor as RadCheckBoxEditor;

            if (checkBoxEditor != null)
            {
                checkBoxEditor.ValueChanged -= this.checkBoxEditor_ValueChanged;
                checkBoxEditor.ValueChanged += this.checkBoxEditor_ValueChanged;
            }
        }

        /// <summary>
        /// Ends the edit as soon as a checkbox is toggled, so the new value is committed and
        /// CellValueChanged is raised without the cell having to lose focus.
        /// </summary>
        private void checkBoxEditor_ValueChanged(object sender, EventArgs e)
        {
            gridView.EndEdit();
        }

        private void gridView_CellValueChanged(object sender, GridViewCellEventArgs e)
        {
            this.OnCellValueChanged(e);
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

        /// <summary>
        /// The searching panel is added to the grid's own controls, so it is drawn on top of the
        /// rows. Layout comes from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorSelectControl));
            this.gridView = new FilterableGridView();
            this.searchingPanel = new SearchingPanel();
            this.gridView.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.Controls.Add(this.searchingPanel);
            resources.ApplyResources(this.gridView, "gridView");
            // 
            // 
            // 
            this.gridView.MasterTemplate.AllowCellContextMenu = false;
            this.gridView.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridView.Name = "gridView";
            this.gridView.ShowCellToolTips = false;
            // 
            // searchingPanel
            // 
            this.searchingPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.searchingPanel, "searchingPanel");
            this.searchingPanel.Name = "searchingPanel";
            this.searchingPanel.Searching = true;
            // 
            // SensorSelectControl
            // 
            this.Controls.Add(this.gridView);
            this.Name = "SensorSelectControl";
            resources.ApplyResources(this, "$this");
            this.gridView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
