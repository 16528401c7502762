/*
 * Hosts the device communication setup pane: it fills the serial, TCP and data-type drop-downs,
 * binds the output and input data grids to their item lists, and creates the serial,
 * format-buffer, format-string and I/O status controllers, most of which receive this control as
 * their view. Assigning EZSystem wires the EasyBuilder system into the I/O module control and
 * those controllers. It also subscribes to ResultsChanged, which refreshes the formatted strings
 * and the values on the visible tab. InitializeToolSignals rebuilds the shared tag lists from the
 * system's exposed symbolic tags before handing them to the controllers. SerialConflict switches
 * between the communication tabs and a conflict message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class SetUpDeviceControl : UserControl, ISerialSettingsView, IFormatStringView, IFormatInputBufferAssembler, IHaveLayoutConstraints
    {
        /// <summary>
        /// Starts true, so the control treats itself as offline until something else clears the
        /// flag.
        /// </summary>
        private bool mIsOffline = true;
        /// <summary>
        /// The two conflict strings fill the placeholders of the serial-mode conflict message, so
        /// they must be set before SerialConflict is set to true.
        /// </summary>
        private string mSerialConflictModeString = string.Empty;
        private string mSerialConflictEasyBuilderString = string.Empty;
        private SolmetorMode mEasyBuilderRestoreConflictMode = SolmetorMode.Unknown;
        /// <summary>
        /// Extra fixture entry shown under the custom robot-position label; it has no fixture
        /// object and an empty cell range.
        /// </summary>
        private FixtureItem mCustomPositionItem = new FixtureItem(null, EZBuilderView.Resources.EZBuilderView.SetupComm_RobotPosition_Custom, SolmetorCellRange.Empty);
        /// <summary>
        /// These tag lists are cleared and refilled in place by the Assemble methods, so a
        /// controller given the same list reference sees the refreshed contents.
        /// </summary>
        private readonly List<SolmetorSymbolicTag> mToolOutputs = new List<SolmetorSymbolicTag>();
        private readonly List<SolmetorSymbolicTag> mToolInputs = new List<SolmetorSymbolicTag>();
        private readonly List<SolmetorSymbolicTag> mToolStringInputs = new List<SolmetorSymbolicTag>();
        private readonly string mBufferLengthExceededErrorString = EZBuilderView.Resources.EZBuilderView.SetupCommMaximumBufferLengthExceeded;
        /// <summary>
        /// The output and input BindingLists are the grids' data sources, so adding, removing or
        /// editing items updates the grids.
        /// </summary>
        private readonly BindingList<FormatIODataItem> formatOutputItems = new BindingList<FormatIODataItem>();
        private BindingList<FormatIODataItem> formatInputItems = new BindingList<FormatIODataItem>();
        private string mFormatStringLeadingText = string.Empty;
        private string mFormatStringTrailingText = string.Empty;
        private string mFormatStringLabel = string.Empty;
        private FormatStringDelimiter mFormatStringStandardDelimiter = FormatStringDelimiter.Comma;
        private string mFormatStringCustomDelimiter = string.Empty;
        private StringfDataType mFormatStringDataType = StringfDataType.FloatingPoint;
        /// <summary>
        /// Default number format for format strings is floating point with 6 decimal places and a
        /// field width of 1.
        /// </summary>
        private int mFormatStringDecimalPlaces = 6;
        private int mFormatStringFieldWidth = 1;
        private string mCellsColumnHeaderName = string.Empty;
        private string mFormatString = string.Empty;
        private string mCellText = string.Empty;
        private string mExpressionLengthError = string.Empty;

        public SetUpDeviceControl()
        {
            // The designer-created controls must exist before the initializers below fill and
            // configure them.
            this.InitializeComponent();
            this.InitializeDropDowns();
            this.InitializeGrids();
            this.InitializeMultiColumnDropDown();

            // The item order fixes each data type's index in the combo box; the Modbus TCP lists
            // below offer a shorter set without the 8 bit types and the 16 bit unsigned type.
            cboDataTypeInputData.Items.AddRange(new[]{
              "Bit",
              "8 bit integer",
              "8 bit unsigned integer",
              "16 bit integer",
              "16 bit unsigned integer",
              "32 bit integer",
              "32 bit floating point",
              "String",
              "Byte-Swapped String",
            });

            cboDataType.Items.AddRange(new[]{
              "Bit",
              "8 bit integer",
              "8 bit unsigned integer",
              "16 bit integer",
              "16 bit unsigned integer",
              "32 bit integer",
              "32 bit floating point",
              "String",
              "Byte-Swapped String",
            });

            cboDataTypeInputDataModbusTCP.Items.AddRange(new[]{
              "Bit",
              "16 bit integer",
              "32 bit integer",
              "32 bit floating point",
              "String",
              "Byte-Swapped String",
            });

            cboDataTypeModbusTcp.Items.AddRange(new[]{
              "Bit",
              "16 bit integer",
              "32 bit integer",
              "32 bit floating point",
              "String",
              "Byte-Swapped String",
            });

            this.ioModuleCtrl.ConfigureModuleClicked += this.ioModuleCtrl_ConfigureModuleClicked;

            // This must be done here instead of using Handles, because the handled method
            // calls the property that has the event.  If we use the handles, it would be
            // firing the event while we are in the middle of setting it.
            this.numFixedInputLength.ValueChanged += this.numFixedInputLength_ValueChanged;
            this.numInputTerminator.ValueChanged += this.numInputTerminator_ValueChanged;
            this.numOutputTerminator.ValueChanged += this.numOutputTerminator_ValueChanged;
            this.numInputPacketSize.ValueChanged += this.numInputPacketSize_ValueChanged;
            this.numOutputPacketSize.ValueChanged += this.numOutputPacketSize_ValueChanged;

            // Controllers are created after the value-changed handlers are wired; the format
            // buffer controllers reach this control through view proxies, while the serial and
            // format-string controllers take it directly.
            this.mSerialController = new SerialSettingsController(this);
            this.mFormatOutputBufferController = new FormatOutputBufferController(new OutputBufferViewProxy(this));
            this.mFormatInputBufferController = new FormatInputBufferController(new InputBufferViewProxy(this));
            this.mFormatStringController = new FormatStringController(this);
            this.mStatusController = new SolmetorIoModuleStatusController();

            EasyBuilderColorScheme colorScheme = EasyBuilderControlFactory.SimpleColorScheme;
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls skip the cleanup block, but base.Dispose
            // still runs on every call.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Clearing EZSystem goes through its setter, which unsubscribes ResultsChanged
                    // so the system no longer calls into this control.
                    EZSystem = null;

                    // These handlers were attached in the constructor and InitializeGrids, and
                    // they are detached here before the components are disposed.
                    this.ioModuleCtrl.ConfigureModuleClicked -= this.ioModuleCtrl_ConfigureModuleClicked;
                    this.lstFormatOutputItems.SelectionChanged -= this.lstFormatOutputItems_SelectedIndexChanged;
                    this.lstFormatOutputItems.RowFormatting -= this.lstFormatOutputItems_RowFormatting;
                    this.lstInputData.SelectionChanged -= this.lstInputData_SelectedIndexChanged;
                    
                    // Kill the components. 
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }

                this.disposed = true;
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        ~SetUpDeviceControl()
        {
            // The finalizer path passes false, so only the flag is set and the base dispose runs;
            // no managed objects are touched.
            Dispose(false);
        }



        private void InitializeDropDowns()
        {
            // Items are added in a fixed order, so each option's position in its list is its
            // index, and each selection handler is attached only after its list is filled.
            this.cboBaudRate.Items.Add(EZBuilderView.Resources.EZBuilderView.Baud1200);
            this.cboBaudRate.Items.Add(EZBuilderView.Resources.EZBuilderView.Baud2400);
            this.cboBaudRate.Items.Add(EZBuilderView.Resources.EZBuilderView.Baud4800);
            this.cboBaudRate.Items.Add(EZBuilderView.Resources.EZBuilderView.Baud9600);
            this.cboBaudRate.Items.Add(EZBuilderView.Resources.EZBuilderView.Baud19200);
            this.cboBaudRate.Items.Add(EZBuilderView.Resources.EZBuilderView.Baud38400);
            this.cboBaudRate.Items.Add(EZBuilderView.Resources.EZBuilderView.Baud57600);
            this.cboBaudRate.Items.Add(EZBuilderView.Resources.EZBuilderView.Baud115200);
            this.cboBaudRate.SelectedIndexChanged += this.cboBaudRate_SelectedIndexChanged;

            this.cboDataBits.Items.Add(EZBuilderView.Resources.EZBuilderView.DataBits7);
            this.cboDataBits.Items.Add(EZBuilderView.Resources.EZBuilderView.DataBits8);
            this.cboDataBits.SelectedIndexChanged += this.cboDataBits_SelectedIndexChanged;

            this.cboFeature.Items.Add(EZBuilderView.Resources.EZBuilderView.Position1);
            this.cboFeature.Items.Add(EZBuilderView.Resources.EZBuilderView.Position2);
            this.cboFeature.SelectedIndexChanged += this.cboFeature_SelectedIndexChanged;

            this.cboHandshake.Items.Add(EZBuilderView.Resources.EZBuilderView.None);
            this.cboHandshake.Items.Add(EZBuilderView.Resources.EZBuilderView.XonXoff);
            this.cboHandshake.Items.Add(EZBuilderView.Resources.EZBuilderView.Hardware);
            this.cboHandshake.SelectedIndexChanged += this.cboHandshake_SelectedIndexChanged;

            this.cboParity.Items.Add(EZBuilderView.Resources.EZBuilderView.None);
            this.cboParity.Items.Add(EZBuilderView.Resources.EZBuilderView.Even);
            this.cboParity.Items.Add(EZBuilderView.Resources.EZBuilderView.Odd);
            this.cboParity.SelectedIndexChanged += this.cboParity_SelectedIndexChanged;

            this.cboStopBits.Items.Add(EZBuilderView.Resources.EZBuilderView.StopBits1);
            this.cboStopBits.Items.Add(EZBuilderView.Resources.EZBuilderView.StopBits2);
            this.cboStopBits.SelectedIndexChanged += this.cboStopBits_SelectedIndexChanged;

            this.cboTcpPacketType.Items.Add(EZBuilderView.Resources.EZBuilderView.StringCRLF);
            this.cboTcpPacketType.Items.Add(EZBuilderView.Resources.EZBuilderView.StringCR13);
            this.cboTcpPacketType.Items.Add(EZBuilderView.Resources.EZBuilderView.StringLF10);
            this.cboTcpPacketType.Items.Add(EZBuilderView.Resources.EZBuilderView.StringNullchar);
            this.cboTcpPacketType.SelectedIndexChanged += this.cboTcpPacketType_SelectedIndexChanged;
        }

        private void InitializeGrids()
        {
            // Setup the output list.
            this.lstFormatOutputItems.SetPropertiesToList(false);
            this.lstFormatOutputItems.ShowColumnHeaders = true;
            this.lstFormatOutputItems.UseSmallStyleGridView();
            this.lstFormatOutputItems.DataSource = this.formatOutputItems;
            this.lstFormatOutputItems.Columns["Name"].HeaderText = EZBuilderView.Resources.EZBuilderView.NameCaption;
            this.lstFormatOutputItems.Columns["DataType"].HeaderText = EZBuilderView.Resources.EZBuilderView.GridColumnDataType;
            this.lstFormatOutputItems.Columns["Size"].HeaderText = EZBuilderView.Resources.EZBuilderView.SizeColumn;
            this.lstFormatOutputItems.Columns["Value"].HeaderText = EZBuilderView.Resources.EZBuilderView.ValueColumn;
            this.lstFormatOutputItems.Columns["StartingAddress"].HeaderText = EZBuilderView.Resources.EZBuilderView.StartingAddress;
            // StartingAddress gets a header but stays hidden, because only Name, DataType, Size
            // and Value remain visible.
            ControlExtensions.HideAllExcept(this.lstFormatOutputItems.Columns, new[] { "Name", "DataType", "Size", "Value" });
            this.lstFormatOutputItems.SelectionChanged += this.lstFormatOutputItems_SelectedIndexChanged;
            this.lstFormatOutputItems.RowFormatting += this.lstFormatOutputItems_RowFormatting;

            // Setup the input list.
            this.lstInputData.SetPropertiesToList(false);
            // Sorting is disabled so that the input grid keeps rows in the order of the bound
            // list.
            this.lstInputData.EnableSorting = false;
            this.lstInputData.ShowColumnHeaders = true;
            this.lstInputData.UseSmallStyleGridView();
            this.lstInputData.DataSource = this.formatInputItems;
            this.lstInputData.Columns["Name"].HeaderText = EZBuilderView.Resources.EZBuilderView.NameCaption;
            this.lstInputData.Columns["DataType"].HeaderText = EZBuilderView.Resources.EZBuilderView.GridColumnDataType;
            this.lstInputData.Columns["Size"].HeaderText = EZBuilderView.Resources.EZBuilderView.SizeBytesColumn;
            this.lstInputData.Columns["Value"].HeaderText = EZBuilderView.Resources.EZBuilderView.ValueColumn;
            this.lstInputData.Columns["StartingAddress"].HeaderText = EZBuilderView.Resources.EZBuilderView.StartingAddress;
            ControlExtensions.HideAllExcept(this.lstInputData.Columns, new[] { "Name", "DataType", "Size", "Value" });
            this.lstInputData.SelectionChanged += this.lstInputData_SelectedIndexChanged;
        }

        private void InitializeMultiColumnDropDown()
        {
            this.cboReadSerialInputName.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // Columns are defined by hand instead of being generated; Key is both the shown text
            // and the selected value.
            this.cboReadSerialInputName.EditorControl.AutoGenerateColumns = false;
            this.cboReadSerialInputName.EditorControl.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.FitToCells;
            this.cboReadSerialInputName.DisplayMember = "Key";
            this.cboReadSerialInputName.ValueMember = "Key";
            this.cboReadSerialInputName.MultiColumnComboBoxElement.Columns.Add("Key", "Key", "Key");
            this.cboReadSerialInputName.MultiColumnComboBoxElement.Columns.Add("ToolName", "Tool Name", "ToolName");
            this.cboReadSerialInputName.MultiColumnComboBoxElement.Columns.Add("Name", EZBuilderView.Resources.EZBuilderView.ReadSerialComboColumnHeaderName, "Name");
            this.cboReadSerialInputName.MultiColumnComboBoxElement.Columns.Add(
                "DataType",
                EZBuilderView.Resources.EZBuilderView.ReadSerialComboColumnHeaderType,
                "DataType");
            this.cboReadSerialInputName.MultiColumnComboBoxElement.Columns.Add("Size", "Size", "Size");
            this.cboReadSerialInputName.EditorControl.SortDescriptors.Add("Key", ListSortDirection.Ascending);
            this.cboReadSerialInputName.EditorControl.GroupDescriptors.Add("ToolName", ListSortDirection.Ascending);
            // With the group format "{1}", each group header shows only the tool name value, not
            // the descriptor's property name.
            this.cboReadSerialInputName.EditorControl.GroupDescriptors[0].Format = "{1}";
        }

        #region IEditFormatString

        /// <summary>
        /// Gets/sets the EasyBuilder system to use this control with.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get { return this.mEasyBuilderSystem; }
            set
            {
                // The handler is detached from the old system before it is replaced, so a
                // swapped-out system stops raising refreshes here and re-assigning the same system
                // does not subscribe twice.
                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.ResultsChanged -= this.mEasyBuilderSystem_ResultsChanged;
                }

                this.mEasyBuilderSystem = value;
                // When the value is null, only the I/O module control is cleared; the format
                // controllers are updated only for a non-null system.
                this.ioModuleCtrl.InSight = (this.mEasyBuilderSystem == null) ? null : this.mEasyBuilderSystem.InSight;

                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.ResultsChanged += this.mEasyBuilderSystem_ResultsChanged;
                    this.mFormatOutputBufferController.EZSystem = this.mEasyBuilderSystem;
                    this.mFormatInputBufferController.EZSystem = this.mEasyBuilderSystem;
                    this.mFormatStringController.EasySystem = this.mEasyBuilderSystem;
                    this.mFormatStringController.InSight = this.mEasyBuilderSystem.InSight;
                    this.mFormatStringController.Display = this.mEasyBuilderSystem.Display;
                }
            }
        }

        private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            // Don't do anything if in online mode.
            if (this.mEasyBuilderSystem.Communication != null
                && !this.mEasyBuilderSystem.InSightLiveAcquisition)
            {
                // Refresh the non-list strings.
                var robotString = this.mEasyBuilderSystem.Communication.RobotFormattedString;
                this.txtRobotFormattedString.Text = robotString;
                this.lblRobotCharCount.Text = robotString.Length.ToString();
                var serialString = this.mEasyBuilderSystem.Communication.FormattedString;
                this.txtSerialFormattedString.Text = serialString;
                this.lblSerialCharCount.Text = serialString.Length.ToString();

                // Only the visible tab is refreshed: the output tab goes through this control's
                // RefreshCurrentValues, which also redraws the buffer display, and the input tab
                // goes through its own controller.
                if (this.uiTabCommunication != null)
                {
                    if (this.uiTabCommunication.SelectedPage != null)
                    {
                        if (this.uiTabCommunication.SelectedPage.Equals(this.uiTbpOutputData))
                        {
                            if (this.mFormatOutputBufferController != null)
                            {
                                this.RefreshCurrentValues();
                            }
                        }
                        else if (this.uiTabCommunication.SelectedPage.Equals(this.uiTbpInputData))
                        {
                            if (this.mFormatInputBufferController != null)
                            {
                                this.mFormatInputBufferController.RefreshCurrentValues();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads mEasyBuilderSystem.InSight directly, so EZSystem must be set before this is
        /// called; with no result set, nothing changes and the buffer display is not redrawn.
        /// </summary>
        public void RefreshCurrentValues()
        {
            // Retrieve results from the system.
            SolmetorResultSet results = this.mEasyBuilderSystem.InSight.Results;
            if (results != null)
            {
                string displayString = string.Empty;
                // DeferRefresh suspends grid redraws until the using block ends, so the loop
                // redraws once instead of once per changed value.
                using (this.lstFormatOutputItems.DeferRefresh())
                {
                    foreach (FormatIODataItem item in this.formatOutputItems)
                    {
                        string itemName = item.Name;
                        // The first output tag whose name matches exactly supplies the value; if
                        // its cell is missing from the results, the item keeps its old value.
                        foreach (SolmetorSymbolicTag outputTag in this.mToolOutputs)
                        {
                            if (outputTag.Name.Equals(itemName))
                            {
                                SolmetorCell scalarCell = results.Cells[outputTag.Location];
                                if (scalarCell == null)
                                {
                                    break;
                                }

                                displayString = ReadValueFromCell(scalarCell);
                                item.Value = displayString;
                                break;
                            }
                        }
                    }
                }

                // The buffer display is redrawn after the item values are updated, so it shows the
                // new values.
                this.mFormatOutputBufferController.UpdateBufferDisplay();
            }
        }

        /// <summary>
        /// Assigns consecutive register addresses to the output items in list order, starting at
        /// FirstOutputRegister; each item advances the offset by half its size, rounded up.
        /// </summary>
        private void RecomputeRegisters()
        {
            using (this.lstFormatOutputItems.DeferRefresh())
            {
                var currentRegOffset = 0;

                foreach (FormatIODataItem item in this.formatOutputItems)
                {
                    var size = 0;
                    // Only items tagged with a FormatBufferElement take up registers; other items
                    // get an empty address and add (0 + 1) / 2 = 0 to the offset.
                    if (item.Tag is FormatBufferElement element)
                    {
                        size = element.Size;
                        item.StartingAddress = (FirstOutputRegister + currentRegOffset).ToString();
                    }
                    else
                    {
                        item.StartingAddress = string.Empty;
                    }

                    // Example: sizes 3, 4 and 1 get offsets 0, 2 and 4, because (3+1)/2 = 2 and
                    // (4+1)/2 = 2, and the offset after the last item is 5.
                    currentRegOffset += ((size + 1) / 2);
                }
            }
        }

        /// <summary>
        /// Gets/sets the <see cref="EasyBuilderTool"/> that is selected to edit.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool
        {
            get { return this.mSelectedTool; }
            // Setting SelectedTool does not raise SelectedToolChanged; FireSelectedToolChanged has
            // to be called for that.
            set { this.mSelectedTool = value; }
        }

        public event EventHandler SelectedToolChanged;

        private void FireSelectedToolChanged()
        {
            this.SelectedToolChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets whether the results are currently enabled.
        /// </summary>
        public bool ResultsEnabled
        {
            // Returns true unconditionally.
            get { return true; }
        }


        public event EasyBuilderModeChange ModeChanged;

        public void FireModeChanged(EasyBuilderMode mode)
        {
            // Notify of the new mode.
            this.ModeChanged?.Invoke(this, mode);
        }
        #endregion

        [Browsable(false)]
        public string DynamicHelpTopic => "Communication_Home.htm";




        private void InitializeToolSignals()
        {
            // Without a system, the tag lists, the controllers' lists and the available fixtures
            // are all left as they were.
            if (this.mEasyBuilderSystem != null)
            {
                // The lists must be assembled first because the controllers below are handed the
                // same list instances; the string input list is built but not passed to a
                // controller here.
                this.AssembleInputTags();
                this.AssembleInputStringTags();
                this.AssembleOutputTags();

                this.mFormatInputBufferController.ToolInputs = this.mToolInputs;
                this.mFormatStringController.ToolOutputs = this.mToolOutputs;

                this.mFormatStringAvaliableFixtures = this.mEasyBuilderSystem.GetAvailableFixtures(false, null);
            }
        }

        /// <summary>
        /// Creates a list of signals of scalar variables from the tool that can be used as the source
        /// for the transmit buffer.  The signals are used by the free-form protocol and the ROC and
        /// Controller control.
        /// </summary>
        private void AssembleInputTags()
        {
            // Starts from the broader GetAllExposedSymbolicTags set, unlike the string input and
            // output lists, which use only the tags exposed to FFPs.
            this.mToolInputs.Clear();

            SolmetorCellRange acqCellRange = SolmetorCellRange.Empty;
            if (this.mEasyBuilderSystem.Acquisition != null)
            {
                acqCellRange = this.mEasyBuilderSystem.Acquisition.CellRange;
            }

            // Get all the cells that are exposed to FFPs.
            IEnumerable<SolmetorSymbolicTag> exposedSymbolicTags = this.mEasyBuilderSystem.GetAllExposedSymbolicTags();

            foreach (SolmetorSymbolicTag symTag in exposedSymbolicTags)
            {
                SolmetorCell cell = this.mEasyBuilderSystem.GetCell(symTag.Location);

                // A tag qualifies if its cell is an editable int, float or string, a check box or
                // a list box, or if the communication setup reports its location as an input
                // location.
                if (cell is SolmetorCellEditInt
                    || cell is SolmetorCellEditFloat
                    || cell is SolmetorCellEditString
                    || cell is SolmetorCellCheckBox
                    || cell is SolmetorCellListBox
                    || (this.mEasyBuilderSystem.Communication != null
                        && this.mEasyBuilderSystem.Communication.IsInputLocation(symTag.Location)))
                {
                    // Skip acquisition cells.
                    if (!acqCellRange.Contains(symTag.Location))
                    {
                        // Add it to the list.
                        this.mToolInputs.Add(symTag);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a list of signals of string input variables from the tool that can be used as the source
        /// for the transmit buffer.  The signals are used by the free-form protocol and the ROC and
        /// Controller control.
        /// </summary>
        private void AssembleInputStringTags()
        {
            // The list is rebuilt from scratch and keeps only editable string cells that lie
            // outside the acquisition cell range.
            this.mToolStringInputs.Clear();

            SolmetorCellRange acqCellRange = SolmetorCellRange.Empty;
            if (this.mEasyBuilderSystem.Acquisition != null)
            {
                acqCellRange = this.mEasyBuilderSystem.Acquisition.CellRange;
            }

            // Get all the cells that are exposed to FFPs.
            IEnumerable<SolmetorSymbolicTag> exposedSymbolicTags = this.mEasyBuilderSystem.GetSymbolicTagsExposedToFfp();

            foreach (SolmetorSymbolicTag symTag in exposedSymbolicTags)
            {
                SolmetorCell cell = this.mEasyBuilderSystem.GetCell(symTag.Location);

                if (cell is SolmetorCellEditString)
                {
                    // Skip acquisition cells.
                    if (!acqCellRange.Contains(symTag.Location))
                    {
                        // Add it to the list.
                        this.mToolStringInputs.Add(symTag);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a list of signals of variables from the tool that can be used as the destination
        /// for the received buffer.  The signals are used by the free-form protocol and the ROC and
        /// Controller control.
        /// </summary>
        private void AssembleOutputTags()
        {
            // Keeps every FFP-exposed tag except graphic editor and button cells; a tag whose
            // GetCell result is null matches neither type test and is kept.
            this.mToolOutputs.Clear();

            SolmetorCellCollection cells = this.mEasyBuilderSystem.InSight.Results?.Cells;

            // Get all the cells that are exposed to FFPs.
            IEnumerable<SolmetorSymbolicTag> exposedSymbolicTags = this.mEasyBuilderSystem.GetSymbolicTagsExposedToFfp();

            foreach (SolmetorSymbolicTag symTag in exposedSymbolicTags)
            {
                SolmetorCell cell = this.mEasyBuilderSystem.GetCell(symTag.Location);

                if (!(cell is SolmetorCellEditGraphic) && !(cell is SolmetorCellButton))
                {
                    // Add it to the list.
                    this.mToolOutputs.Add(symTag);
                }
            }
        }

        /// <summary>
        /// Get the serial mode string appropriate to the current setting
        /// </summary>
        /// <returns>Serial Mode string</returns>
        private string SerialModeString()
        {
            // Reads only serial port 1; Unknown and NotSupported both map to the unused text, and
            // any mode without a case returns an empty string.
            var str = string.Empty;
            var serial = this.mSerialController.Settings.SerialPort1Settings.Mode;
            switch (serial)
            {
                case SolmetorMode.Unknown:
                case SolmetorMode.NotSupported:
                    str = EZBuilderView.Resources.EZBuilderView.SerialSettings_Unused;
                    break;
                case SolmetorMode.Text:
                    str = EZBuilderView.Resources.EZBuilderView.SerialSettings_Text;
                    break;
                case SolmetorMode.Native:
                    str = EZBuilderView.Resources.EZBuilderView.SerialSettings_Native;
                    break;
                case SolmetorMode.DeviceNet:
                    str = EZBuilderView.Resources.EZBuilderView.SerialSettings_DeviceNET;
                    break;
                case SolmetorMode.Motoman:
                    str = EZBuilderView.Resources.EZBuilderView.SerialSettings_Motoman;
                    break;
                case SolmetorMode.Kuka:
                    str = EZBuilderView.Resources.EZBuilderView.SerialSettings_Kuka;
                    break;
            }

            return str;
        }

        /// <summary>
        /// Get/Set whether the IO mode conflicts with the EasyBuilder MTP setting
        /// </summary>
        private bool SerialConflict
        {
            get { return this.mSerialConflict; }
            set
            {
                // The stored flag is updated first, so the getter returns the new value even
                // though only the visibility of the controls changes below.
                this.mSerialConflict = value;
                if (this.mSerialConflict)
                {
                    var txt = string.Format(
                        CultureInfo.CurrentCulture,
                        EZBuilderView.Resources.EZBuilderView.SetupComm_SerialModeConflict_Message,
                        this.mSerialConflictModeString,
                        this.mSerialConflictEasyBuilderString);
                    // The verbatim literal matches the two characters backslash and n in the
                    // resource text, not a real line break, and replaces them with a space so the
                    // message reads as one line.
                    txt = txt.Replace(@"\n", " ");
                    this.lblSerialModeConflict.Text = txt;
                    // The communication tabs and the conflict group are shown one at a time: true
                    // hides the tabs and shows the message, and false does the reverse.
                    this.uiTabCommunication.Visible = false;
                    this.grpSerialModeConflict.Visible = true;
                }
                else
                {
                    this.grpSerialModeConflict.Visible = false;
                    this.uiTabCommunication.Visible = true;
                }
            }
        }
    }
}
