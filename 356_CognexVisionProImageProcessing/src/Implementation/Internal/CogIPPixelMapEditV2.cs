/*
 * Lets a user view and edit an image pixel-map operator's 256-entry lookup tables: one greyscale
 * table and three plane tables, picked with a combo box. A subject passed in is wrapped in
 * CogIPPixelMapWrapper, which exposes each table as a CogMap of 256 CogMapItem rows that the four
 * grids bind to through their "Index" and "Value" paths. Edits flow from a grid cell or the Set
 * Range button into the operator's table arrays. The operator's Changed event flows back through
 * the wrapper and the items as change flags. Those flags drive SubjectValuesChanged, which
 * refreshes control enablement and redraws the map graphic. The combo index maps to a plane as
 * index minus one, so index 0 is kGreyscale (-1) and indices 1 to 3 are planes 0 to 2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    [global::System.ComponentModel.ToolboxItem(false)]
    public partial class CogIPPixelMapEditV2 : CogEditControlBaseV2
    {
        #region Public methods and constructor

        #region Constructors

        /// <summary>
        ///  Pixel Map Edit Constructor, calls [this(false, false)]
        /// </summary>
        public CogIPPixelMapEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        ///  Pixel Map Edit Constructor with subject in use and delegate queueing set
        /// </summary>
        /// <param name="subjectInUse">
        ///  Set the Subject in use state which enables the control to react to subject in use changes when
        ///  grouped with other edit controls such as the CogPMAlignEditV2
        /// </param>
        /// <param name="enableDelegateQueuing">
        ///  Sets whether it is safe to call CogEditControlBaseV2.RunOnUIThread.
        /// </param>
        public CogIPPixelMapEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Must run first: it creates every child control used below and hooks the combo box's
            // SelectedIndexChanged handler. The base constructor is given false for the in-use
            // state, and the requested state is applied only at the end, after the range controls
            // and grids exist.
            InitializeComponent();

            // Initialize the data grid
            InitializeEditGrid(ctrlEditGrid,  "Map");
            // The sub-control path strings equal the wrapper's property names (Map, Plane0Map,
            // Plane1Map, Plane2Map), one grid per table.
            InitializeEditGrid(ctrlEditGrid0, "Plane0Map");
            InitializeEditGrid(ctrlEditGrid1, "Plane1Map");
            InitializeEditGrid(ctrlEditGrid2, "Plane2Map");

            // Add the events for the linear map ranges
            InitializeLinearMapRanges();

            // Initialize the combo box
            InitializeComboBox();

            // Localize all strings on the control.
            LocalizeStrings();

            // Set the subject in use
            SubjectInUse = subjectInUse;
        }
        #endregion Constructors
        /// <summary>
        /// Hooks up the events for the linear map range boundaries.
        /// </summary>
        private void InitializeLinearMapRanges()
        {
            // The combo box's handler is hooked in InitializeComponent. These three are hooked
            // here, after the controls exist and before any subject is set.
            numInputRangeFrom.ValueChanged += new EventHandler(numInputRangeFrom_ValueChanged);
            numInputRangeTo.ValueChanged   += new EventHandler(numInputRangeTo_ValueChanged);
            btnRangeButton.Click           += new EventHandler(btnRangeButton_Click);
        }

        // Range boundaries are used to set the map range from the input image range to the defined output range.
        // CogMap.SetRange() uses the range start, the direction and the output values to set the map.
        private void btnRangeButton_Click(object sender, EventArgs e)
        {
            // The designer limits the input boxes to 0..255, so the byte cast keeps the value
            // intact.
            byte          inputRangeStart = (byte)numInputRangeFrom.Value;
            // True when the input range runs upward. The ValueChanged handlers below keep from and
            // to unequal, so false always means a downward range, never an empty one.
            bool          range           = (numInputRangeFrom.Value < (numInputRangeTo.Value));
            byte[]        values          = GetRangeValues();

            // Set the map range from the input image range to the defined output range
            // (the selected index is the plane plus one)
            switch (cboMapSelection.SelectedIndex) 
            {            
                // Index 0 edits the greyscale table and 1 to 3 edit planes 0 to 2. Any other
                // index, such as -1 with no selection, writes nothing, but the electric delegate
                // below still runs.
                case 0:
                    InternalSubject.Map.SetRange(inputRangeStart, range, values);
                    break;
                case 1:
                    InternalSubject.Plane0Map.SetRange(inputRangeStart, range, values);
                    break;
                case 2:
                    InternalSubject.Plane1Map.SetRange(inputRangeStart, range, values);
                    break;
                case 3:
                    InternalSubject.Plane2Map.SetRange(inputRangeStart, range, values);
                    break;
            }
            // Set value function triggering InteractiveChanged.
            if (mElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
                mPropertyProvider.ExecuteElectricDelegate();
        }

        /// <summary>
        /// Builds the output values for the input span by linear interpolation. It holds one entry
        /// per input index, inclusive of both ends, stepping from the output "from" value to the
        /// output "to" value. For example, input 10 to 20 with output 0 to 100 gives length 10,
        /// increment 10.0 and the 11 values 0, 10, 20, …, 100. The same values come out for input
        /// 20 to 10, and SetRange then lays them out downward.
        /// </summary>
        private byte[] GetRangeValues() 
        {
            int length, delta, i;
                
            // Either difference may be negative: a negative length means a downward input range,
            // and a negative delta means decreasing output values.
            length = (int)(numInputRangeTo.Value - numInputRangeFrom.Value);
            delta = (int)(numOutputRangeTo.Value - numOutputRangeFrom.Value);

            // The ValueChanged handlers keep the input ends unequal, so the divisor is at least 1
            // and the increment is finite.
            double increment = (double)delta / Math.Abs(length);
            
            // Math.Abs(length) + 1 covers both end points. The full span 0 to 255 gives 256
            // entries, the whole table.
            byte[] values = new byte[Math.Abs(length) + 1];

            for (i = 0; i < values.Length; i++)
            {
                // Math.Round rounds midpoints to the nearest even number by default. For example,
                // output 0 to 1 over input 0 to 2 gives the steps 0, 0.5 and 1, which round to 0,
                // 0 and 1. Results stay in 0..255 because they lie between the two output ends.
                values[i] = (byte)Math.Round(numOutputRangeFrom.Value + (increment * i));
            }
            return values;
        }

        #region Range boundary UI handling
        /// <summary>
        /// Capture the changes made on the numeric box for input range from and handles the case if from and to are equal.
        /// </summary>
        private void numInputRangeFrom_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the two input ends distinct. When the user makes "from" equal to "to", "to" is
            // pushed one step up, wrapping at 256. From 5 gives to 6, and from 255 gives to 0.
            // Setting numInputRangeTo fires its own handler, which finds the ends unequal and
            // stops.
            int fromValue = (int)numInputRangeFrom.Value;
            int toValue   = (int)numInputRangeTo.Value;

            if (fromValue == toValue)
            {
                toValue = (fromValue + 1) % 256;
                numInputRangeTo.Value = toValue;
            }
        }

        /// <summary>
        /// Capture the changes made on the numeric box for input range to and handles the case if from and to are equal.
        /// </summary>
        private void numInputRangeTo_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of the "from" handler. An equal "from" is pulled one step down with
            // wraparound: (to + 255) % 256, so to 10 gives from 9 and to 0 gives from 255.
            int toValue   = (int)numInputRangeTo.Value;
            int fromValue = (int)numInputRangeFrom.Value;

            if (fromValue == toValue)
            {
                fromValue = (toValue + 255) % 256;
                numInputRangeFrom.Value = fromValue;
            }
        }
        #endregion Range boundary UI handling

        /// <summary>
        ///  Gets or sets the subject of the edit control.
        /// </summary>
        public CogIPOneImagePixelMap Subject
        {
            // Each assignment builds a fresh CogIPPixelMapWrapper. That wrapper creates four
            // CogMaps of 256 items, and every item subscribes to the operator's Changed event. A
            // null subject is passed through unwrapped.
            set 
            {
                if (value != null)
                    base.SetSubject(new CogIPPixelMapWrapper(value));
                else
                    base.SetSubject(null);
            }

            get
            {
                // Reading this with no subject set returns null, because InternalSubject is then null.
                return InternalSubject == null ? null : InternalSubject.Subject;
            }
        }
        #region Overriden Framework Members
        /// <summary>
        ///  Wraps the pixel map operator and passes it to the base class as the subject.
        /// </summary>
        /// <param name="value">Pixel Map operator</param>
        public override void SetSubjectAndInitialize(object value)
        {
            // The framework path for setting a subject wraps the same way as the Subject setter. A
            // non-null value that is not a CogIPOneImagePixelMap makes the cast throw
            // InvalidCastException.
            if(value != null)
                base.SetSubjectAndInitialize(new CogIPPixelMapWrapper((CogIPOneImagePixelMap)value));
            else   
                base.SetSubjectAndInitialize(null);
        }

        /// <summary>
        ///  Updates whether the map selected in the combo box is available.
        /// </summary>
        private void UpdateHasMap()
        {
            // Starts from false so that a missing subject or an unrecognized combo index leaves
            // the range controls disabled. The wrapper assigns all four maps in its constructor,
            // so with a subject present this follows the combo index being 0 to 3.
            mHasMap = false;

            if (InternalSubject !=null)
            {
                switch (cboMapSelection.SelectedIndex)
                {
                    case 0:
                        mHasMap = InternalSubject.Map != null;
                        break;
                    case 1:
                        mHasMap = InternalSubject.Plane0Map != null;
                        break;
                    case 2:
                        mHasMap = InternalSubject.Plane1Map != null;
                        break;
                    case 3:
                        mHasMap = InternalSubject.Plane2Map != null;
                        break;
                }
            }
        }

        /// <summary>
        ///  Initializes the range controls and the map display from the subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // Order matters: RefreshRangeControlsEnablement reads mHasMap, so UpdateHasMap must
            // run before it.
            base.InitializeFromSubject();
            UpdateHasMap();
            RefreshRangeControlsEnablement();
            RefreshPixelMapDisplay();
        }

        /// <summary>
        /// Updates the range controls when the subject in use state changes.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            // The in-use state only changes read-only and button enablement, so the map display is
            // not redrawn here.
            base.SubjectInUseChanged();
            RefreshRangeControlsEnablement();
        }

        /// <summary>
        /// Runs on every subject change, including each table change forwarded by the wrapper. It
        /// recomputes mHasMap, control enablement and the map graphic in the same order as
        /// InitializeFromSubject.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            UpdateHasMap();
            RefreshRangeControlsEnablement();
            RefreshPixelMapDisplay();
        }
        #endregion Overidden Framework Members
        #endregion public methods and constructor
        #region private internals
        /// <summary>
        /// Set Range controls enablement.
        /// </summary>
        private void RefreshRangeControlsEnablement()
        {
            // Range controls
            numInputRangeFrom.Enabled  = mHasMap;
            numInputRangeTo.Enabled    = mHasMap;
            numOutputRangeFrom.Enabled = mHasMap;
            numOutputRangeTo.Enabled   = mHasMap;

            // Set value only when SubjectInUse = false:
            numInputRangeFrom.ReadOnly  = SubjectInUse;
            numInputRangeTo.ReadOnly    = SubjectInUse;
            numOutputRangeFrom.ReadOnly = SubjectInUse;
            numOutputRangeTo.ReadOnly   = SubjectInUse;
            
            // Set Range needs both an available map and a subject not in use. The numeric boxes
            // stay enabled but become read-only while in use.
            btnRangeButton.Enabled      = !SubjectInUse && mHasMap;
        }

        /// <summary>
        /// Rebuilds the display from scratch each time: clears the static graphics and, when a
        /// subject exists, adds a dotted white frame and the green curve for the selected table,
        /// then fits the view. With no subject the display is simply left empty.
        /// </summary>
        private void RefreshPixelMapDisplay()
        {
            ctrlMapDisplay.StaticGraphics.Clear();

            if (InternalSubject != null)
            {
                // Graphic to show bounds on display.
                CogRectangle rect = new CogRectangle();
                // The frame spans x from 0 to 255 and y from -255 to 0 in space "#". It outlines a
                // 255-by-255 box around the plotted table.
                rect.SelectedSpaceName = "#";
                rect.X = 0;
                rect.Y = -255;
                rect.Width = 255;
                rect.Height = 255;
                rect.Color = CogColorConstants.White;
                rect.LineStyle = CogGraphicLineStyleConstants.Dot;
                ctrlMapDisplay.StaticGraphics.Add(rect, "rect");

                int index = cboMapSelection.SelectedIndex;
                // Turns the combo index into the wrapper's plane number: 0 becomes kGreyscale
                // (-1), and 1, 2 and 3 become planes 0, 1 and 2. Any other plane value falls to
                // the greyscale graphic in CreateGraphics.
                int plane = (index - 1);

                ICogGraphic map = InternalSubject.CreateGraphics(CogColorConstants.Green, plane);
                ctrlMapDisplay.StaticGraphics.Add(map, "map");

                // Runs after both graphics are added so that the fit covers the frame and the
                // curve.
                ctrlMapDisplay.Fit(true);
            }
        }
        /// <summary>
        /// Returns the subject as a CogIPPixelMapWrapper.  
        /// </summary>
        private CogIPPixelMapWrapper InternalSubject
        {
            get
            {
                // Every subject the base class stores comes from SetSubject or
                // SetSubjectAndInitialize, which wrap it first. A null subject gives null.
                return (CogIPPixelMapWrapper)GetSubject();
            }
        }

        /// <summary>
        ///  InitializeEditGrid: Set the Data Source and edit grid panel size
        ///  and Call localize strings to update the all the localized column header text
        ///  and tool tips. Also set the path for each sub controls so that if restore defaults is called
        ///  on this control then it would restore default values for all subcontrols also. 
        /// </summary>
        /// <param name="sPath">Sub control path of the grid.</param>
        private void InitializeEditGrid(CogEditGrid aGrid, string sPath)
        {
    	    // Configures one grid with a read-only index column and an editable value column,
    	    // bound by the paths "Index" and "Value" to CogMapItem's properties. The grid is then
    	    // registered with the base class.
    	    aGrid.ToolStripVisible = false;

            string[] columnName;
            // The localized header string holds both column titles separated by '|'. It must yield
            // at least two parts, or indexing [1] below throws.
            columnName = LocalizeString("RkIPOneImage6001").Split('|');
            CogGridViewTextBoxColumn columnIndex = new CogGridViewTextBoxColumn();
            columnIndex.HeaderText = columnName[0];
            columnIndex.ToolTipText = LocalizeString("RkIPOneImage6002");
            // Binds to CogMapItem.Index, a byte 0..255. It is shown as int, read-only and frozen
            // so that it stays visible while the value column scrolls.
            columnIndex.Path = "Index";
            columnIndex.ValueType = typeof(int);
            columnIndex.ReadOnly = true;
            columnIndex.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnIndex.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            columnIndex.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
            columnIndex.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnIndex.CellTemplate.Style.BackColor = SystemColors.Control;
            columnIndex.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
            columnIndex.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
            columnIndex.Frozen = true;

            CogGridViewCogNumericUpDownColumn columnValue = new CogGridViewCogNumericUpDownColumn();
            columnValue.HeaderText = columnName[1];
            columnValue.ToolTipText = LocalizeString("RkIPOneImage6003");
            columnValue.Path = "Value";
            columnValue.ValueType = typeof(int);
            // The 0..255 bounds match the byte range of CogMapItem.Value, so any accepted edit
            // fits the table entry.
            columnValue.Minimum = (double)0;
            columnValue.Maximum = (double)255;
            columnValue.SubjectInUseMode = CogSubjectInUseModeConstants.Coarse;
            columnValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnValue.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            columnValue.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
            columnValue.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridView dataGrid = aGrid.DataGridView;

            dataGrid.RowHeadersVisible = false;
            dataGrid.MultiSelect = false;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dataGrid.ShowCellToolTips = ShowToolTips;
            dataGrid.Columns.Add(columnIndex);
            dataGrid.Columns.Add(columnValue);
            dataGrid.RowTemplate.Height = 18;

            // Set default for values of all columns and rows
            // Resize of the grid's first column is called on Form Load event
            if (aGrid.Created)
            {
                // A grid that already has its handle gets its column widths sized now. Otherwise
                // sizing waits for its Load event. The grid is passed as sender because
                // ctrlEditGrid_Load casts sender back to CogEditGrid.
                ctrlEditGrid_Load(aGrid, EventArgs.Empty);
            }
            else
            {
                //register for the event
                aGrid.Load += new System.EventHandler(ctrlEditGrid_Load);
            }

            RegisterComponent(aGrid);
            // Registers the grid under its path ("Map", "Plane0Map" and so on) so base-class
            // operations such as restoring defaults reach this grid too.
            RegisterSubcontrolPath(aGrid, sPath);
        }

        /// <summary>
        /// Resize the grid's first column on Form Load event
        /// </summary>
        private void ctrlEditGrid_Load(object sender, EventArgs e)
        {
            // Sender must be a CogEditGrid, either the Load event's source or the grid passed
            // directly from InitializeEditGrid.
            CogEditGrid aGrid = (CogEditGrid)sender;
            DataGridView dataGrid = aGrid.DataGridView;

            // The widths are measured from the header text only, then padded by 10 percent.
            int IndexColumnPrefWidth = dataGrid.Columns[0].GetPreferredWidth(DataGridViewAutoSizeColumnMode.ColumnHeader, false);
            int ValueColumnPrefWidth = dataGrid.Columns[1].GetPreferredWidth(DataGridViewAutoSizeColumnMode.ColumnHeader, false);

            IndexColumnPrefWidth += CalculatePreferredWidthPadding(IndexColumnPrefWidth);
            ValueColumnPrefWidth += CalculatePreferredWidthPadding(ValueColumnPrefWidth);

            // Minimum combined width of the index and value columns.
            const int W1 = 110;

            // Widens the value column so that the two columns together reach at least 110. For
            // example, index 40 padded to 44 and value 50 padded to 55 gives 110 - 44 = 66 > 55,
            // so the value column becomes 66. A padded value width of 88 would be kept.
            if ((W1 - IndexColumnPrefWidth) > ValueColumnPrefWidth)
                ValueColumnPrefWidth = W1 - IndexColumnPrefWidth;

            dataGrid.Columns[0].Width = IndexColumnPrefWidth;
            dataGrid.Columns[1].Width = ValueColumnPrefWidth;
        }

        /// <summary>
        /// Calculate 10% padding for the preferred width
        /// </summary>
        /// <param name="preferredWidth"></param>
        /// <returns></returns>
        private int CalculatePreferredWidthPadding(int preferredWidth)
        {
            const double factor = 0.1;
            // The cast truncates toward zero, so 45 gives 4 and anything under 10 gives 0.
            return (int)(preferredWidth * factor);
        }

        /// <summary>
        //  Get the localized string from the image processing resource Manager.
        /// </summary>
        /// <param name="key">The string key.</param>
        /// <returns>The localized display string.</returns>
        private static string LocalizeString(string key)
        {
            // Static because it reads only the shared resource table keyed by
            // CogControlsResourceKeys.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        /// <summary>
        /// Set a tool tip to an existing control and control group box
        /// </summary>
        /// <param name="ctrl">Active control</param>
        /// <param name="key">Localization key for tool tip text</param>
        private void SetToolTip(Control ctrl, string key)
        {
            // All tool tips on this control go through the one mToolTips component.
            mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }
        /// <summary>
        /// LocalizeStrings: Localize all strings on the control along with the tool tips.
        /// </summary>
        private void LocalizeStrings()
        {
            // The input and output groups reuse the same keys for their "From" and "To" labels.
            // Each label and its numeric box share one tool-tip key.
            grpmeSetRange.Text        = LocalizeString("RkIPOneImage6005");
            grpInputRange.Text        = LocalizeString("RkIPOneImage6007");
            lblInputRangeFrom.Text    = LocalizeString("RkIPOneImage6013");
            lblInputRangeTo.Text      = LocalizeString("RkIPOneImage6014");
            grpOutputRange.Text       = LocalizeString("RkIPOneImage6009");
            lblOutputRangeFrom.Text   = LocalizeString("RkIPOneImage6013");
            lblOutputRangeTo.Text     = LocalizeString("RkIPOneImage6014");
            btnRangeButton.Text       = LocalizeString("RkIPOneImage6011");

            SetToolTip(grpmeSetRange, "RkIPOneImage6006");
            SetToolTip(grpInputRange, "RkIPOneImage6008");
            SetToolTip(lblInputRangeFrom, "RkIPOneImage6015");
            SetToolTip(numInputRangeFrom, "RkIPOneImage6015");
            SetToolTip(lblInputRangeTo, "RkIPOneImage6016");
            SetToolTip(numInputRangeTo, "RkIPOneImage6016");
            SetToolTip(grpOutputRange, "RkIPOneImage6010");
            SetToolTip(lblOutputRangeFrom, "RkIPOneImage6017");
            SetToolTip(numOutputRangeFrom, "RkIPOneImage6017");
            SetToolTip(lblOutputRangeTo, "RkIPOneImage6018");
            SetToolTip(numOutputRangeTo, "RkIPOneImage6018");
            SetToolTip(btnRangeButton, "RkIPOneImage6012");
        }
        /// <summary>
        /// Initializes the data values in the combo box.
        /// </summary>
        private void InitializeComboBox()
        {
            // The item order must match the index-to-plane mapping used by every switch on
            // SelectedIndex: greyscale, plane 0, plane 1, plane 2.
            cboMapSelection.Items.Clear();
            cboMapSelection.Items.Add(LocalizeString("RkIPOneImagePixelMapGreyscale"));
            cboMapSelection.Items.Add(LocalizeString("RkIPOneImagePixelMapPlane0"));
            cboMapSelection.Items.Add(LocalizeString("RkIPOneImagePixelMapPlane1"));
            cboMapSelection.Items.Add(LocalizeString("RkIPOneImagePixelMapPlane2"));
            // Setting the index fires SelectedIndexChanged, which is already hooked by
            // InitializeComponent. During construction no subject exists yet, so the handler
            // returns at once.
            cboMapSelection.SelectedIndex = 0;
        }

        /// <summary>
        /// Captures in the event if the User changes the combo box index value.
        /// </summary>
        private void cboMapSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no subject there is no grid data or graphic to show, so grid visibility is left
            // as it is.
            if(InternalSubject == null)
                return;

            // Updates when the index is changed
            int index = cboMapSelection.SelectedIndex;

            // Hide all the controls first
            ctrlEditGrid.Visible = false;
            ctrlEditGrid0.Visible = false;
            ctrlEditGrid1.Visible = false;
            ctrlEditGrid2.Visible = false;

            // Update the controls
            switch (index)
            {
                case 0:
                    ctrlEditGrid.Visible = true;
                    break;
                case 1:
                    ctrlEditGrid0.Visible = true;
                    break;
                case 2:
                    ctrlEditGrid1.Visible = true;
                    break;
                case 3:
                    ctrlEditGrid2.Visible = true;
                    break;
            }

            // Redraws the curve for the newly selected table. The enablement state computed by
            // UpdateHasMap is not recalculated here.
            RefreshPixelMapDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container, which owns non-control components, then lets the
            // base class dispose the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every child control and the four grids. The grids are stacked at the
        /// same origin, and only the greyscale grid starts visible. Both input and output boxes are
        /// limited to 0..255 and default to 0 and 255. With these defaults Set Range writes the
        /// identity table: increment 1.0 and values 0..255 at indices 0..255. The Set Range button
        /// is registered with mElectricProvider, which btnRangeButton_Click checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIPPixelMapEditV2));
            this.grpmeSetRange = new System.Windows.Forms.GroupBox();
            this.cboMapSelection = new System.Windows.Forms.ComboBox();
            this.grpOutputRange = new System.Windows.Forms.GroupBox();
            this.numOutputRangeTo = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numOutputRangeFrom = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblOutputRangeTo = new System.Windows.Forms.Label();
            this.lblOutputRangeFrom = new System.Windows.Forms.Label();
            this.grpInputRange = new System.Windows.Forms.GroupBox();
            this.numInputRangeTo = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numInputRangeFrom = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblInputRangeTo = new System.Windows.Forms.Label();
            this.lblInputRangeFrom = new System.Windows.Forms.Label();
            this.btnRangeButton = new System.Windows.Forms.Button();
            this.ctrlMapDisplay = new Cognex.VisionPro.Display.CogDisplay();
            this.ctrlEditGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
            this.ctrlEditGrid0 = new Cognex.VisionPro.Implementation.CogEditGrid();
            this.ctrlEditGrid1 = new Cognex.VisionPro.Implementation.CogEditGrid();
            this.ctrlEditGrid2 = new Cognex.VisionPro.Implementation.CogEditGrid();
            this.grpmeSetRange.SuspendLayout();
            this.grpOutputRange.SuspendLayout();
            this.grpInputRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlMapDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // grpmeSetRange
            // 
            this.grpmeSetRange.Controls.Add(this.cboMapSelection);
            this.grpmeSetRange.Controls.Add(this.grpOutputRange);
            this.grpmeSetRange.Controls.Add(this.grpInputRange);
            this.grpmeSetRange.Controls.Add(this.btnRangeButton);
            this.grpmeSetRange.Location = new System.Drawing.Point(137, 1);
            this.grpmeSetRange.Name = "grpmeSetRange";
            this.grpmeSetRange.Size = new System.Drawing.Size(145, 183);
            this.grpmeSetRange.TabIndex = 1;
            this.grpmeSetRange.TabStop = false;
            this.grpmeSetRange.Text = "~Set Linear Map Range";
            // 
            // cboMapSelection
            // 
            this.cboMapSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMapSelection.FormattingEnabled = true;
            this.cboMapSelection.Location = new System.Drawing.Point(8, 14);
            this.cboMapSelection.Name = "cboMapSelection";
            this.cboMapSelection.Size = new System.Drawing.Size(129, 21);
            this.cboMapSelection.TabIndex = 3;
            this.cboMapSelection.SelectedIndexChanged += new System.EventHandler(this.cboMapSelection_SelectedIndexChanged);
            // 
            // grpOutputRange
            // 
            this.grpOutputRange.Controls.Add(this.numOutputRangeTo);
            this.grpOutputRange.Controls.Add(this.numOutputRangeFrom);
            this.grpOutputRange.Controls.Add(this.lblOutputRangeTo);
            this.grpOutputRange.Controls.Add(this.lblOutputRangeFrom);
            this.grpOutputRange.Location = new System.Drawing.Point(8, 96);
            this.grpOutputRange.Name = "grpOutputRange";
            this.grpOutputRange.Size = new System.Drawing.Size(129, 59);
            this.grpOutputRange.TabIndex = 2;
            this.grpOutputRange.TabStop = false;
            this.grpOutputRange.Text = "~Output Range";
            // 
            // numOutputRangeTo
            // 
            this.numOutputRangeTo.Location = new System.Drawing.Point(75, 35);
            this.numOutputRangeTo.Maximum = 255;
            this.numOutputRangeTo.Minimum = 0;
            this.numOutputRangeTo.Name = "numOutputRangeTo";
            this.numOutputRangeTo.Size = new System.Drawing.Size(45, 20);
            this.numOutputRangeTo.TabIndex = 7;
            this.numOutputRangeTo.Value = 255;
            // 
            // numOutputRangeFrom
            // 
            this.numOutputRangeFrom.Location = new System.Drawing.Point(75, 14);
            this.numOutputRangeFrom.Maximum = 255;
            this.numOutputRangeFrom.Minimum = 0;
            this.numOutputRangeFrom.Name = "numOutputRangeFrom";
            this.numOutputRangeFrom.Size = new System.Drawing.Size(45, 20);
            this.numOutputRangeFrom.TabIndex = 6;
            // 
            // lblOutputRangeTo
            // 
            this.lblOutputRangeTo.AutoSize = true;
            this.lblOutputRangeTo.Location = new System.Drawing.Point(8, 38);
            this.lblOutputRangeTo.Name = "lblOutputRangeTo";
            this.lblOutputRangeTo.Size = new System.Drawing.Size(30, 13);
            this.lblOutputRangeTo.TabIndex = 5;
            this.lblOutputRangeTo.Text = "~To:";
            // 
            // lblOutputRangeFrom
            // 
            this.lblOutputRangeFrom.AutoSize = true;
            this.lblOutputRangeFrom.Location = new System.Drawing.Point(8, 16);
            this.lblOutputRangeFrom.Name = "lblOutputRangeFrom";
            this.lblOutputRangeFrom.Size = new System.Drawing.Size(40, 13);
            this.lblOutputRangeFrom.TabIndex = 4;
            this.lblOutputRangeFrom.Text = "~From:";
            // 
            // grpInputRange
            // 
            this.grpInputRange.Controls.Add(this.numInputRangeTo);
            this.grpInputRange.Controls.Add(this.numInputRangeFrom);
            this.grpInputRange.Controls.Add(this.lblInputRangeTo);
            this.grpInputRange.Controls.Add(this.lblInputRangeFrom);
            this.grpInputRange.Location = new System.Drawing.Point(8, 36);
            this.grpInputRange.Name = "grpInputRange";
            this.grpInputRange.Size = new System.Drawing.Size(129, 59);
            this.grpInputRange.TabIndex = 1;
            this.grpInputRange.TabStop = false;
            this.grpInputRange.Text = "~Input Range";
            // 
            // numInputRangeTo
            // 
            this.numInputRangeTo.Location = new System.Drawing.Point(76, 35);
            this.numInputRangeTo.Maximum = 255;
            this.numInputRangeTo.Minimum = 0;
            this.numInputRangeTo.Name = "numInputRangeTo";
            this.numInputRangeTo.Size = new System.Drawing.Size(45, 20);
            this.numInputRangeTo.TabIndex = 3;
            this.numInputRangeTo.Value = 255;
            // 
            // numInputRangeFrom
            // 
            this.numInputRangeFrom.Location = new System.Drawing.Point(76, 14);
            this.numInputRangeFrom.Maximum = 255;
            this.numInputRangeFrom.Minimum = 0;
            this.numInputRangeFrom.Name = "numInputRangeFrom";
            this.numInputRangeFrom.Size = new System.Drawing.Size(45, 20);
            this.numInputRangeFrom.TabIndex = 2;
            // 
            // lblInputRangeTo
            // 
            this.lblInputRangeTo.AutoSize = true;
            this.lblInputRangeTo.Location = new System.Drawing.Point(9, 38);
            this.lblInputRangeTo.Name = "lblInputRangeTo";
            this.lblInputRangeTo.Size = new System.Drawing.Size(30, 13);
            this.lblInputRangeTo.TabIndex = 1;
            this.lblInputRangeTo.Text = "~To:";
            // 
            // lblInputRangeFrom
            // 
            this.lblInputRangeFrom.AutoSize = true;
            this.lblInputRangeFrom.Location = new System.Drawing.Point(9, 16);
            this.lblInputRangeFrom.Name = "lblInputRangeFrom";
            this.lblInputRangeFrom.Size = new System.Drawing.Size(40, 13);
            this.lblInputRangeFrom.TabIndex = 0;
            this.lblInputRangeFrom.Text = "~From:";
            // 
            // btnRangeButton
            // 
            this.mElectricProvider.SetElectric(this.btnRangeButton, true);
            this.mElectricProvider.SetElectricIconAlignment(this.btnRangeButton, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.mElectricProvider.SetElectricIconPadding(this.btnRangeButton, -15);
            this.btnRangeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRangeButton.Location = new System.Drawing.Point(8, 157);
            this.btnRangeButton.Margin = new System.Windows.Forms.Padding(2);
            this.btnRangeButton.Name = "btnRangeButton";
            this.btnRangeButton.Size = new System.Drawing.Size(129, 21);
            this.btnRangeButton.TabIndex = 0;
            this.btnRangeButton.Text = "~Set Range";
            this.btnRangeButton.UseCompatibleTextRendering = true;
            this.btnRangeButton.UseVisualStyleBackColor = false;
            // 
            // ctrlMapDisplay
            // 
            this.ctrlMapDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.ctrlMapDisplay.ColorMapLowerRoiLimit = 0D;
            this.ctrlMapDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.ctrlMapDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.ctrlMapDisplay.ColorMapUpperRoiLimit = 1D;
            this.ctrlMapDisplay.Location = new System.Drawing.Point(288, 0);
            this.ctrlMapDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
            this.ctrlMapDisplay.MouseWheelSensitivity = 1D;
            this.ctrlMapDisplay.Name = "ctrlMapDisplay";
            this.ctrlMapDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ctrlMapDisplay.OcxState")));
            this.ctrlMapDisplay.Size = new System.Drawing.Size(184, 184);
            this.ctrlMapDisplay.TabIndex = 0;
            // 
            // ctrlEditGrid
            // 
            this.ctrlEditGrid.AdditionMenu = null;
            this.ctrlEditGrid.ForceDisableAdd = false;
            this.ctrlEditGrid.ForceDisableDown = false;
            this.ctrlEditGrid.ForceDisableRemove = false;
            this.ctrlEditGrid.ForceDisableToolStrip = false;
            this.ctrlEditGrid.ForceDisableUp = false;
            this.ctrlEditGrid.ItemWrapper = null;
            this.ctrlEditGrid.Location = new System.Drawing.Point(0, 0);
            this.ctrlEditGrid.Name = "ctrlEditGrid";
            this.ctrlEditGrid.ShowElectricIndicators = true;
            this.ctrlEditGrid.SingleThreadedMode = false;
            this.ctrlEditGrid.Size = new System.Drawing.Size(131, 184);
            this.ctrlEditGrid.TabIndex = 2;
            this.ctrlEditGrid.ToolStripVisible = false;
            // 
            // ctrlEditGrid0
            // 
            this.ctrlEditGrid0.AdditionMenu = null;
            this.ctrlEditGrid0.Enabled = false;
            this.ctrlEditGrid0.ForceDisableAdd = false;
            this.ctrlEditGrid0.ForceDisableDown = false;
            this.ctrlEditGrid0.ForceDisableRemove = false;
            this.ctrlEditGrid0.ForceDisableToolStrip = false;
            this.ctrlEditGrid0.ForceDisableUp = false;
            this.ctrlEditGrid0.ItemWrapper = null;
            this.ctrlEditGrid0.Location = new System.Drawing.Point(0, 0);
            this.ctrlEditGrid0.Name = "ctrlEditGrid0";
            this.ctrlEditGrid0.ShowElectricIndicators = true;
            this.ctrlEditGrid0.SingleThreadedMode = false;
            this.ctrlEditGrid0.Size = new System.Drawing.Size(131, 184);
            this.ctrlEditGrid0.TabIndex = 3;
            this.ctrlEditGrid0.ToolStripVisible = false;
            this.ctrlEditGrid0.Visible = false;
            // 
            // ctrlEditGrid1
            // 
            this.ctrlEditGrid1.AdditionMenu = null;
            this.ctrlEditGrid1.Enabled = false;
            this.ctrlEditGrid1.ForceDisableAdd = false;
            this.ctrlEditGrid1.ForceDisableDown = false;
            this.ctrlEditGrid1.ForceDisableRemove = false;
            this.ctrlEditGrid1.ForceDisableToolStrip = false;
            this.ctrlEditGrid1.ForceDisableUp = false;
            this.ctrlEditGrid1.ItemWrapper = null;
            this.ctrlEditGrid1.Location = new System.Drawing.Point(0, 0);
            this.ctrlEditGrid1.Name = "ctrlEditGrid1";
            this.ctrlEditGrid1.ShowElectricIndicators = true;
            this.ctrlEditGrid1.SingleThreadedMode = false;
            this.ctrlEditGrid1.Size = new System.Drawing.Size(131, 184);
            this.ctrlEditGrid1.TabIndex = 4;
            this.ctrlEditGrid1.ToolStripVisible = false;
            this.ctrlEditGrid1.Visible = false;
            // 
            // ctrlEditGrid2
            // 
            this.ctrlEditGrid2.AdditionMenu = null;
            this.ctrlEditGrid2.Enabled = false;
            this.ctrlEditGrid2.ForceDisableAdd = false;
            this.ctrlEditGrid2.ForceDisableDown = false;
            this.ctrlEditGrid2.ForceDisableRemove = false;
            this.ctrlEditGrid2.ForceDisableToolStrip = false;
            this.ctrlEditGrid2.ForceDisableUp = false;
            this.ctrlEditGrid2.ItemWrapper = null;
            this.ctrlEditGrid2.Location = new System.Drawing.Point(0, 0);
            this.ctrlEditGrid2.Name = "ctrlEditGrid2";
            this.ctrlEditGrid2.ShowElectricIndicators = true;
            this.ctrlEditGrid2.SingleThreadedMode = false;
            this.ctrlEditGrid2.Size = new System.Drawing.Size(131, 184);
            this.ctrlEditGrid2.TabIndex = 5;
            this.ctrlEditGrid2.ToolStripVisible = false;
            this.ctrlEditGrid2.Visible = false;
            // 
            // CogIPPixelMapEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlEditGrid2);
            this.Controls.Add(this.ctrlEditGrid1);
            this.Controls.Add(this.ctrlEditGrid0);
            this.Controls.Add(this.ctrlEditGrid);
            this.Controls.Add(this.ctrlMapDisplay);
            this.Controls.Add(this.grpmeSetRange);
            this.Name = "CogIPPixelMapEditV2";
            this.Size = new System.Drawing.Size(472, 184);
            this.grpmeSetRange.ResumeLayout(false);
            this.grpOutputRange.ResumeLayout(false);
            this.grpOutputRange.PerformLayout();
            this.grpInputRange.ResumeLayout(false);
            this.grpInputRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlMapDisplay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Private internals
        #region CogIPPixelMapWrapper

        /// <summary>
        ///  Pixel map wrapper is a wrapper logic for the pixel map operator to work efficiently 
        ///  in edit control. Contains, CogMap datatype which represents the 256 value LUT and
        ///  CogMapItem.
        /// </summary>
        public class CogIPPixelMapWrapper : CogChangedEventBase
        {
            /// <summary>
            /// Change flags raised by the wrapper are one bit per table: 1 for Map, 2 for
            /// Plane0Map, 4 for Plane1Map and 8 for Plane2Map.
            /// </summary>
            private   const long Sf0   = 1L;
            public    const long SfMap = Sf0 << 0;
            public    const long SfPlane0Map = Sf0 << 1;
            public    const long SfPlane1Map = Sf0 << 2;
            public    const long SfPlane2Map = Sf0 << 3;
            /// <summary>
            /// The next free bit, 16, reserved for flags a derived type would add.
            /// </summary>
            protected const long SfNextSf = Sf0 << 4;

            /// <summary>
            /// One CogMap per table, created once in the constructor and never replaced, so the Map
            /// properties never return null.
            /// </summary>
            CogMap mMap;
            CogMap mPlane0Map;
            CogMap mPlane1Map;
            CogMap mPlane2Map;

            CogIPOneImagePixelMap mOperator;
            /// <summary>
            /// Constructor takes the Pixel Map Operator as an arguement.
            /// </summary>
            public CogIPPixelMapWrapper(CogIPOneImagePixelMap pixelMapOperator)    
            {
                // Builds the four 256-item CogMaps, greyscale and planes 0 to 2. It then
                // subscribes to the operator so operator changes come back out as this wrapper's
                // per-table flags.
                mOperator = pixelMapOperator;

                mMap = new CogMap(pixelMapOperator, kGreyscale);
                mPlane0Map = new CogMap(pixelMapOperator, kPlane0);
                mPlane1Map = new CogMap(pixelMapOperator, kPlane1);
                mPlane2Map = new CogMap(pixelMapOperator, kPlane2);

                pixelMapOperator.Changed += new CogChangedEventHandler(PixelMapWrapperOperatorChanged);
            }
            /// <summary>
            /// Returns the CogIPOneImagePixelMap operator.
            /// </summary>
            public CogIPOneImagePixelMap Subject
            {
                get
                {
                    return mOperator;
                }
            }

            /// <summary>
            /// Provides access to the mMap object to the edit control
            /// </summary>
            public CogMap Map
            {
                get
                {
                    return mMap; 
                }
            }

            /// <summary>
            /// Provides access to the mPlane0Map object to the edit control
            /// </summary>
            public CogMap Plane0Map
            {
                get
                {
                    return mPlane0Map; 
                }
            }

            /// <summary>
            /// Provides access to the mPlane1Map object to the edit control
            /// </summary>
            public CogMap Plane1Map
            {
                get
                {
                    return mPlane1Map; 
                }
            }

            /// <summary>
            /// Provides access to the mPlane2Map object to the edit control
            /// </summary>
            public CogMap Plane2Map
            {
                get
                {
                    return mPlane2Map; 
                }
            }
            /// <summary>
            /// Returns the operator's plotted graphic for one table. kGreyscale and any value
            /// outside 0..2 use the operator's non-planar CreateGraphics, and planes 0 to 2 use
            /// CreatePlanarGraphics with that plane number.
            /// </summary>
            public CogCompositeShape CreateGraphics(CogColorConstants color, int plane)
            {
                CogCompositeShape aShape = null;

                switch (plane)
                {
                    case kGreyscale:
                    default:
                        aShape = mOperator.CreateGraphics(color);
                        break;
                    case kPlane0:
                        aShape = mOperator.CreatePlanarGraphics(color, 0);
                        break;
                    case kPlane1:
                        aShape = mOperator.CreatePlanarGraphics(color, 1);
                        break;
                    case kPlane2:
                        aShape = mOperator.CreatePlanarGraphics(color, 2);
                        break;
                }

                return aShape;
            }

            /// <summary>
            /// Translates the operator's state bits 4, 8, 16 and 32 into SfMap, SfPlane0Map,
            /// SfPlane1Map and SfPlane2Map. Checks run from 4 upward and return on the first match,
            /// so one event raises at most one wrapper flag. An event with none of these bits
            /// raises nothing.
            /// </summary>
            private void PixelMapWrapperOperatorChanged(object sender, CogChangedEventArgs e)
            {
                if ((e.StateFlags & 4L) != 0)
                {
                    OnChanged(SfMap);
                    return;
                }
                else if ((e.StateFlags & 8L) != 0)
                {
                    OnChanged(SfPlane0Map);
                    return;
                }
                else if ((e.StateFlags & 16L) != 0)
                {
                    OnChanged(SfPlane1Map);
                    return;
                }
                else if ((e.StateFlags & 32L) != 0)
                {
                    OnChanged(SfPlane2Map);
                    return;
                }
            }

            /// <summary>
            /// The CogMapItem class represents the value associated with each
            /// CogMap index element.
            /// </summary>
            public class CogMapItem : CogChangedEventBase
            {
                /// <summary>
                /// A single flag, 1, is raised when this item's value changes. SfNextSf, 2, is the
                /// next free bit.
                /// </summary>
                const long Sf0 = 1L;
                public const long SfValue = Sf0;
                protected const long SfNextSf = Sf0 << 1;

                /// <summary>
                /// mCachedValue is the last value this item reported. It lets
                /// MapItemOperatorChanged skip notifications when a table changed but this entry
                /// did not.
                /// </summary>
                byte mIndex;
                byte mCachedValue;
                CogIPOneImagePixelMap mPixelMapOperator;
                int mPlane;

                /// <summary>
                /// Constructor takes the Pixel Map Operator as an arguement.
                /// </summary>
                public CogMapItem(CogIPOneImagePixelMap pixelMapOperator, int plane, byte index)
                {
                    mPixelMapOperator = pixelMapOperator;
                    // Every item subscribes to the operator on its own, so each table change is
                    // delivered to all 256 items of every CogMap built on that operator.
                    mPixelMapOperator.Changed += new CogChangedEventHandler(MapItemOperatorChanged);

                    mPlane = plane;
                    mIndex = index;
                    // Seeds the cache from the current table. A plane outside -1..2 leaves the
                    // cache at 0.
                    switch (mPlane)
                    {
                        case kGreyscale :
                            mCachedValue = mPixelMapOperator.GetMap()[mIndex];
                            break;
                        case kPlane0:
                            mCachedValue = mPixelMapOperator.GetPlane0Map()[mIndex];
                            break;
                        case kPlane1:
                            mCachedValue = mPixelMapOperator.GetPlane1Map()[mIndex];
                            break;
                        case kPlane2:
                            mCachedValue = mPixelMapOperator.GetPlane2Map()[mIndex];
                            break;
                    }
                }

                /// <summary>
                /// Returns the collection's greyscale plane.
                /// </summary>
                public int Plane
                {
                    get
                    {
                        return mPlane;
                    }
                    
                }
                /// <summary>
                /// Returns the collection's 256 local index.
                /// </summary>
                public byte Index
                {
                    get
                    {
                        return mIndex;
                    }
                }
                /// <summary>
                /// Provides get and set methods for the map's 256 values.
                /// </summary>
                public byte Value
                {
                    // Reads the operator's current table on every call instead of the cache, so
                    // the grid always shows the live entry. An unrecognized plane reads the
                    // greyscale table.
                    get
                    {
                        byte value = 0;
                        byte[] map = null;
                        switch (mPlane)
                        {
                            case kGreyscale:
                            default:
                                map = mPixelMapOperator.GetMap();
                                break;
                            case kPlane0:
                                map = mPixelMapOperator.GetPlane0Map();
                                break;
                            case kPlane1:
                                map = mPixelMapOperator.GetPlane1Map();
                                break;
                            case kPlane2:
                                map = mPixelMapOperator.GetPlane2Map();
                                break;
                        }
                        value = map[mIndex];
                        return value;
                    }
                    // Fetches the table, changes the one entry and hands the whole array back
                    // through the matching Set method. Writing a value equal to the current one
                    // does nothing. The cache is not updated here. It follows only when the
                    // operator's Changed event reaches MapItemOperatorChanged.
                    set
                    {
                        byte[] map = null;
                        switch (mPlane)
                        {
                            case kGreyscale:
                            default:
                                map = mPixelMapOperator.GetMap();
                                break;
                            case kPlane0:
                                map = mPixelMapOperator.GetPlane0Map();
                                break;
                            case kPlane1:
                                map = mPixelMapOperator.GetPlane1Map();
                                break;
                            case kPlane2:
                                map = mPixelMapOperator.GetPlane2Map();
                                break;
                        }
                        // Skipping equal values avoids calling Set*Map, and whatever change events
                        // it raises, for no-op edits.
                        if (value != map[mIndex])
                        {
                            map[mIndex] = value;
                            switch (mPlane)
                            {
                                case kGreyscale:
                                    mPixelMapOperator.SetMap(map);
                                    break;
                                case kPlane0:
                                    mPixelMapOperator.SetPlane0Map(map);
                                    break;
                                case kPlane1:
                                    mPixelMapOperator.SetPlane1Map(map);
                                    break;
                                case kPlane2:
                                    mPixelMapOperator.SetPlane2Map(map);
                                    break;
                            }
                        }
                    }
                }

                /// <summary>
                /// Event that detects the specific map index value change.
                /// </summary>
                private void MapItemOperatorChanged(object sender, CogChangedEventArgs e)
                {
                    // Reacts only to the state bit of this item's own plane: 4 for greyscale, 8,
                    // 16 and 32 for planes 0 to 2. It re-reads its entry and raises SfValue only
                    // when that entry differs from the cached value. For example, a SetRange on
                    // greyscale indices 10..20 reaches all 256 greyscale items, but only entries
                    // among 10..20 that actually changed notify.
                    byte value = 0;
                    bool notify = true;
                    if ((e.StateFlags & 4L) != 0 && mPlane == kGreyscale)
                    {
                        value = mPixelMapOperator.GetMap()[mIndex];
                    }
                    else if ((e.StateFlags & 8L) != 0 && mPlane == kPlane0)
                    {
                        value = mPixelMapOperator.GetPlane0Map()[mIndex];
                    }
                    else if ((e.StateFlags & 16L) != 0 && mPlane == kPlane1)
                    {
                        value = mPixelMapOperator.GetPlane1Map()[mIndex];
                    }
                    else if ((e.StateFlags & 32L) != 0 && mPlane == kPlane2)
                    {
                        value = mPixelMapOperator.GetPlane2Map()[mIndex];
                    }
                    else
                    {
                        notify = false;
                    }
                    if (notify && value != mCachedValue)
                    {
                        mCachedValue = value;
                        OnChanged(CogIPPixelMapEditV2.CogIPPixelMapWrapper.CogMapItem.SfValue);
                    }
                }
            }
            /// <summary>
            /// CogMap class is a 256 element collection of CogMapItem. The CogMap class is
            /// used to create the graphical grid for showing LUT values for a given index.
            /// </summary>
            public class CogMap : CogChangedEventBase, ICogCollectionEvents, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
            {
                /// <summary>
                /// The 256 items, one per table index, are created once by RebuildMap and shared by
                /// the grid binding and the IList members below.
                /// </summary>
                private CogMapItem[] mMap = new CogMapItem[256];
                CogIPOneImagePixelMap mPixelMapOperator;
                int mPlane;
                /// <summary>
                /// Constructor takes the Pixel Map Operator as an arguement.
                /// </summary>
                public CogMap(CogIPOneImagePixelMap pixelMapOperator, int plane)
                {
                    // mPlane selects which operator table this collection and its items read and
                    // write: kGreyscale or 0 to 2.
                    mPixelMapOperator = pixelMapOperator;
                    mPlane = plane;
                    RebuildMap();
                }

                /// <summary>
                /// Sets the values in the using the mMap object within the
                /// mPixelMapOperator object.
                /// </summary>
                public void SetRange(byte baseIndex, bool ascending, byte[] values)
                {
                    // Writes values into the table, starting at baseIndex and going up when
                    // ascending is true or down otherwise. The whole array is then passed back to
                    // the operator once.
                    byte[] destMap = null;
                    switch (mPlane)
                    {
                        case kGreyscale:
                            destMap = mPixelMapOperator.GetMap();
                            break;
                        case kPlane0:
                            destMap = mPixelMapOperator.GetPlane0Map();
                            break;
                        case kPlane1:
                            destMap = mPixelMapOperator.GetPlane1Map();
                            break;
                        case kPlane2:
                            destMap = mPixelMapOperator.GetPlane2Map();
                            break;
                    }
                    for (int i = 0; i < values.Length; i++)
                    {
                        // A downward range uses negative offsets: item i lands at baseIndex - i.
                        int index = ascending ? (i + 0) : (0 - i);
                        // For example, baseIndex 20, descending, with 11 values writes indices 20,
                        // 19, …, 10. Callers in this control size values from the input span, so
                        // indices stay within 0..255.
                        destMap[((baseIndex + index) % 256)] = values[i];
                    }
                    // The write-back goes through the plane's Set method so the operator sees the
                    // change and raises the event that refreshes the items and the display.
                    switch (mPlane)
                    {
                        case kGreyscale:
                            mPixelMapOperator.SetMap(destMap);
                            break;
                        case kPlane0:
                            mPixelMapOperator.SetPlane0Map(destMap);
                            break;
                        case kPlane1:
                            mPixelMapOperator.SetPlane1Map(destMap);
                            break;
                        case kPlane2:
                            mPixelMapOperator.SetPlane2Map(destMap);
                            break;
                    }
                }

                /// <summary>
                /// Builds the 256 element map - this method is called from the constructor.
                /// </summary>
                private void RebuildMap()
                {
                    // Creates one item per index 0..255, each bound to this plane and subscribed
                    // to the operator.
                    for (int i = 0; i < 256; i++)
                    {
                        mMap[i] = new CogMapItem(mPixelMapOperator, mPlane, (byte)i);
                    }
                }
                #region ICogCollectionEvents Members
                /// <summary>
                /// Event handler for the Clearing Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event EventHandler Clearing;
                /// <summary>
                /// Event handler for the Cleared Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event EventHandler Cleared;
                /// <summary>
                /// Event handler for the InsertingItem Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event CogCollectionInsertEventHandler InsertingItem;
                /// <summary>
                /// Event handler for the InsertedItem Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event CogCollectionInsertEventHandler InsertedItem;
                /// <summary>
                /// Event handler for the RemovingItem Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event CogCollectionRemoveEventHandler RemovingItem;
                /// <summary>
                /// Event handler for the RemovedItem Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event CogCollectionRemoveEventHandler RemovedItem;
                /// <summary>
                /// Event handler for the ReplacingItem Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event CogCollectionReplaceEventHandler ReplacingItem;
                /// <summary>
                /// Event handler for the ReplacedItem Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event CogCollectionReplaceEventHandler ReplacedItem;
                /// <summary>
                /// Event handler for the MovingItem Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event CogCollectionMoveEventHandler MovingItem;
                /// <summary>
                /// Event handler for the MovedItem Routine that calls the ICogCollectionEvents 
                /// </summary>
                public event CogCollectionMoveEventHandler MovedItem;
                #endregion
                /// <summary>
                /// Add function required for the ICogCollectionEvents
                /// </summary>
                public int Add(object value)
                {
                    // The collection is fixed at 256 items. Add stores nothing and returns -1, and
                    // Clear, Insert, Remove, RemoveAt and the indexer setter change nothing.
                    return -1;
                }
                /// <summary>
                /// Clear function required for the ICogCollectionEvents
                /// </summary>
                public void Clear()
                {
                }
                /// <summary>
                /// Contains function required for the ICogCollectionEvents
                /// </summary>
                public bool Contains(object value)
                {
                    // Looks the object up among the 256 items with Array.IndexOf.
                    return (Array.IndexOf(mMap, value) != -1);
                }
                /// <summary>
                /// IndexOf function required for the ICogCollectionEvents
                /// </summary>
                public int IndexOf(object value)
                {
                    return Array.IndexOf(mMap, value);
                }
                /// <summary>
                /// Insert function required for the ICogCollectionEvents
                /// </summary>
                public void Insert(int index, object value)
                {
                }
                /// <summary>
                /// IsFixedSize function required for the ICogCollectionEvents
                /// </summary>
                public bool IsFixedSize
                {
                    get
                    {
                        // Both IsFixedSize and IsReadOnly report true, so IList consumers should
                        // not try to add or remove rows. Values are edited through each item's
                        // Value property instead.
                        return true;
                    }
                }
                /// <summary>
                /// IsReadOnly function required for the ICogCollectionEvents
                /// </summary>
                public bool IsReadOnly
                {
                    get
                    {
                        return true;
                    }
                    
                }
                /// <summary>
                /// Remove function required for the ICogCollectionEvents
                /// </summary>
                public void Remove(object value)
                {
                }
                ///  RemoveAt function required for the ICogCollectionEvents
                public void RemoveAt(int index)
                {
                }
                /// <summary>
                /// Provides the index operator override for the class
                /// </summary>
                public object this[int index]
                {
                    get
                    {
                        // The byte cast keeps only the low 8 bits in the default unchecked
                        // context, so index 256 returns item 0 and -1 returns item 255.
                        return mMap[(byte)index];
                    }
                    set
                    {
                    }
                }
                /// <summary>
                /// CopyTo function required for the ICogCollectionEvents
                /// </summary>
                public void CopyTo(Array array, int index)
                {
                    // CopyTo, IsSynchronized, SyncRoot and GetEnumerator forward to the 256-item
                    // array.
                    mMap.CopyTo(array, index);
                }
                /// <summary>
                /// Count function required for the ICogCollectionEvents
                /// </summary>
                public int Count
                {
                    get
                    {
                        // Constant because the array is allocated at 256 and never resized.
                        return 256;
                    }
                }
                /// <summary>
                /// IsSynchronized function required for the ICogCollectionEvents
                /// </summary>
                public bool IsSynchronized
                {
                    get
                    {
                        return mMap.IsSynchronized;
                    }
                    
                }
                /// <summary>
                /// SyncRoot function required for the ICogCollectionEvents
                /// </summary>
                public object SyncRoot
                {
                    get
                    {
                        return mMap.SyncRoot;
                    }
                    
                }
                /// <summary>
                /// GetEnumerator function required for the ICogCollectionEvents
                /// </summary>
                public System.Collections.IEnumerator GetEnumerator()
                {
                    return mMap.GetEnumerator();
                }
            }

        }
        #endregion
    }
}

namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    partial class CogIPPixelMapEditV2
    {
        // Internal constants used in this edit control
        private const int kGreyscale  = -1;
        /// <summary>
        /// The plane constants equal the plane numbers passed to CreatePlanarGraphics, and
        /// kGreyscale is one below plane 0. This makes "combo index minus one" give the right
        /// constant for every combo entry.
        /// </summary>
        private const int kPlane0     = 0;
        private const int kPlane1     = 1;
        private const int kPlane2     = 2;

        /// <summary>
        /// True when the table selected in the combo box exists on the current subject. It is set
        /// by UpdateHasMap and read by RefreshRangeControlsEnablement.
        /// </summary>
        private bool mHasMap = false;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shows the dotted frame and the green curve drawn by RefreshPixelMapDisplay.
        /// </summary>
        private Cognex.VisionPro.Display.CogDisplay ctrlMapDisplay;
        private System.Windows.Forms.Button         btnRangeButton;
        private System.Windows.Forms.GroupBox       grpmeSetRange;
        private System.Windows.Forms.GroupBox       grpOutputRange;
        private System.Windows.Forms.GroupBox       grpInputRange;
        private System.Windows.Forms.Label          lblInputRangeTo;
        private System.Windows.Forms.Label          lblInputRangeFrom;
        private Cognex.VisionPro.Implementation.CogNumericUpDown     numOutputRangeTo;
        private Cognex.VisionPro.Implementation.CogNumericUpDown     numOutputRangeFrom;
        private System.Windows.Forms.Label          lblOutputRangeTo;
        private System.Windows.Forms.Label          lblOutputRangeFrom;
        private Cognex.VisionPro.Implementation.CogNumericUpDown     numInputRangeTo;
        private Cognex.VisionPro.Implementation.CogNumericUpDown     numInputRangeFrom;
        /// <summary>
        /// One of four grids on the same spot. cboMapSelection_SelectedIndexChanged shows only the
        /// grid for the selected table.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogEditGrid          ctrlEditGrid;
        private System.Windows.Forms.ComboBox       cboMapSelection;
        private Cognex.VisionPro.Implementation.CogEditGrid          ctrlEditGrid0;
        private Cognex.VisionPro.Implementation.CogEditGrid          ctrlEditGrid1;
        private Cognex.VisionPro.Implementation.CogEditGrid          ctrlEditGrid2;
    }
}
