/*
 * Controller code behind the wafer-ID sensor GUI, covering the About tab and the custom-filter
 * editor. The About part reads identity and capability data from the connected sensor into the GUI
 * control, and blanks those fields when the read fails or the sensor disconnects. The filter part
 * runs a DataGridView in which each operation row holds its parameters two ways: as a
 * comma-separated string in column 2, and in hidden name/value cells 4 to 7. An operation row can
 * be expanded into one child row per parameter. Cell edits go through CellValidating, which checks
 * values against the bounds in operationDefaults, writes corrected text back into the editor and
 * keeps the operation row, its hidden cells and its child rows in step. The helpers that add,
 * insert or remove grid rows detach SelectionChanged while they run.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Net;
using Cognex.InSight.WaferID.WaferIDControl;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View.Implementation;

using Cognex.Telvaren.ComponentModel;

using Cognex.Telvaren.WaferID.Controls;


using Cognex.Explorer;

using InSight = Cognex.InSight;


using Cognex.Telvaren.Diagnostics;

#endregion

namespace Cognex.Telvaren.WaferID.UI
{
    public partial class TelvarenWaferGUIController : IDisposable
    {
        #region private fields

        private const int MAX_FILTERNAME_LENGTH = 30;
        private const int POPULATE_ALL_OPS = -99;
        private const int POPULATE_NO_OPS = -9999;
        private const int MaxNumberOfFilters = 32;
        public const string InSightPrefix = "telvaren-isp://";    // Prefix for a file on a vision sensor.
        public const string MicroPrefix = "telvaren-ism://"; // Prefix for a file on a micro produced by polling workstation
        private const string averageFormat = "F1";
        private const int scratchIndex = -99;

        private const int READ_ALL_ENABLED = -1;
        private const bool executeQueuedLightChange = false;

        private const int MIN_ZOOM_VALUE = 10;
        private const int MAX_ZOOM_VALUE = 1000;
        private const int DEFAULT_ZOOM_VALUE = 100;
        private const string ExpandImgString = "ExpandImage";
        private const string CollapseImgString = "CollapseImage";

        private Bitmap plus;
        private Bitmap minus;
        private Bitmap blank;

        /// <summary>
        /// True only while a collapse is removing child parameter rows from the filter grid;
        /// SelectionChanged is detached for the same span.
        /// </summary>
        private bool _DGVInRemoveRowState;
        /// <summary>
        /// Filter index passed to FilterListViewRenameFilter when the rename text box loses focus
        /// or receives Enter.
        /// </summary>
        private int selectedFilterForRename = -99;

        private int OperationCountMax;
        /// <summary>
        /// Table indexed [operation, column]. Column 1 holds the ParamType. Columns 2 and 3 hold
        /// the first parameter's bounds and column 4 its default. Columns 5 to 7 hold the same
        /// three values for the second parameter. Column 8 is 1 when the first parameter must stay
        /// below the second.
        /// </summary>
        private object[,] operationDefaults;
        private string[] MorphologicalNames;
        private string[] LogicalNames;
        private String[] PredefinedFilters;

        private bool filterEditing = false;

        private EnumerationItem currentMark = EnumerationItem.Invalid;
        private EnumerationItem currentMarkColor = EnumerationItem.Invalid;

        private bool UseNetworkTab = false;
        private bool UseFileTab = false;

        private SensorConnection _connection;
        public SolmetorNetworkListener _networkListener;

        private TelvarenWaferGUI _control;

        private SolmetorInSightDisplay _display = null;

        private bool Reconnecting;

        private TelvarenGraphicsView _graphicsView;
        private ITelvarenEditableGraphicHandle _activeHandle;

        private SolmetorInSightState lastSensorState;
        private string sensorName;
        private string sensorUser;
        private string sensorPass;

        private Thread restoreThread;

        private CheckBoxSerializer SerializedOutputStringCheckBox;
        private CheckBoxSerializer SerializedOutputScoreCheckBox;
        private CheckBoxSerializer SerializedOutputPassedCheckBox;
        private CheckBoxSerializer SerializedOutputTimeCheckBox;

        private TextBoxSerializer SerializedHostNameTextBox2;
        private TextBoxSerializer SerializedUserTextBox2;
        private TextBoxSerializer SerializedFileNameTextBox2;
        private TextBoxSerializer SerializedPasswordTextBox2;
        
        private CheckBoxSerializer SerializedLogStringCheckBox;
        private CheckBoxSerializer SerializedLogScoreCheckBox;
        private CheckBoxSerializer SerializedLogPassedCheckBox;
        private CheckBoxSerializer SerializedLogTimeCheckBox;
        private CheckBoxSerializer SerializedLogFailedImageCheckBox;
        
        private decimal lastKnownValidPort;
        
        private bool anyConfigEnabled = false;
        private int SelectedConfigIndex;
        private int FirstEnabledConfig;

        private bool autoFielding = false;

        private int LastAttempts = 0;

        private bool AllowZoomRegistryUpdates;
        private MenuItem[] copyConfigMenuItems;
        private ContextMenu copyConfigContextMenu;

        private Bitmap BaseImage;

        bool partialImageUpdateAllowed = false;

        public bool filtering = false;

        private bool _isFixingConfigListSelection;
        private bool[] FreePass;

        private readonly System.Collections.BitArray[] lightModeMap;

        private decimal lastLightPowerValue;

        private InSightGraphicEditMode editMode;
        private bool rotateAndBendEditingEnabled;
        private bool disableAcquire = false;
        private bool readGraphicsUpdateRequested = false;

        private Thread Execute_QueuedLightChanges_Thread;
        /// <summary>
        /// Declared volatile so that a write from one thread is seen by a loop reading the flag on
        /// another thread.
        /// </summary>
        private volatile bool KILL_LightChangeThread = false;
        private int executeQueuedLightChangeConfig;
        private float executeQueuedLightChangeValue;
        /// <summary>
        /// An AutoResetEvent lets a single waiting thread through for each Set and then resets
        /// itself.
        /// </summary>
        private AutoResetEvent executeQueuedLightChangeAutoResetEvent;

        private TuneThread tuneThread;
        private ROEnumerationItemCollection zoomCodeItems;

        private bool UiUpdated = false;

        private static int staticCnt = 0;

        int passed = 0;
        int tried = 0;

        private int currentJobPanelDefaultWidth;
        private int userNamePanelDefaultWidth;
        private int accessPanelDefaultWidth;

        private bool acceptedTune;
        private string original_field_string;
        private DateTime TuningStartTime;
        private readonly string startButtonText;
        private readonly string pauseButtonText;
        private readonly string continueButtonText;
        private bool tuning;
        private TuneStateChangedEventHandler tuneStateChangedHandler;

        private ITelvarenImageTransferService imageXferService;
        private ITelvarenFileSystemService fileXferService;
        private ITelvarenChangeJobService jobService;
        private bool DroppedImageOnSetupTab;
        private bool waitForFileSaveFromGoingOnline;
        private bool OnlineCheckBox_ChangedDone;

        #endregion

        #region public fields

        public string OldJobFileName = "";

        public SetTitleBar setTitleBar;

        #endregion

        #region about

        /// <summary>
        /// Fills the About tab from the current sensor, then refills it on each SensorChanged
        /// event. _connection must therefore be assigned before this is called, because
        /// CopySensorSettings reads through it.
        /// </summary>
        public void AboutTabController()
        {
            CopySensorSettingsToGui();

            _connection.SensorChanged += new EventHandler(SensorConnection_SensorChanged);

            SetAppVersion();
        }

        private void SetAppVersion()
        {
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string info = string.Empty;
            
            string scratch = "";
            string version = ver.Major + "." + ver.Minor + "." + ver.Revision + " " + info + "(" + ver.Build + ")" + scratch;
            _control.AppVersion = version;
        }

        protected void OnSensorDisconnect()
        {
            ClearSensorSettings();
        }

        private void SensorConnection_SensorChanged(object sender, EventArgs e)
        {
            CopySensorSettingsToGui();
        }

        /// <summary>
        /// A failed copy may already have written the serial number, firmware, MAC address and host
        /// name before returning false on a null IP address. Clearing everything on failure avoids
        /// showing a partial mix.
        /// </summary>
        protected void CopySensorSettingsToGui()
        {
            if (!CopySensorSettings())
            {
                ClearSensorSettings();
            }
        }

        protected void SetAboutTabControlsEnabled()
        {
            if (_connection == null)
            {
                return;
            }

            // The sensor information and supported-mark-type group boxes are disabled only while
            // the connection reports NotConnected; any other state enables them.
            if (_connection.State == SolmetorInSightState.NotConnected)
            {
                _control.SensorInformationGroupBox = false;
                _control.SupportedMarkTypesGroupBox = false;
            }
            else
            {
                _control.SensorInformationGroupBox = true;
                _control.SupportedMarkTypesGroupBox = true;
            }
        }

        /// <summary>
        /// Returns false when the sensor reports no SensorInfo, or when no IP address is known.
        /// Only a true result means every About field was written.
        /// </summary>
        private bool CopySensorSettings()
        {
            SensorInfo si = _connection.SensorInfo;
            if (si == null)
                return false;

            string serialNumber = "";

            string serialNumberPrefix = "<String>";
            string serialNumberSuffix = "</String>";

            // Asks the sensor itself to format its serial number; the reply is expected to wrap
            // the value in <String> tags.
            _connection.InSight.SendEvCommand("stringf(\"%N\")", out serialNumber);

            // For example, with the reply "<String>ABC</String>", i becomes 0 + 8 = 8 and j is 11,
            // so Substring(8, 3) yields "ABC". If either tag is missing, the raw reply is shown
            // unchanged.
            int i = serialNumber.IndexOf(serialNumberPrefix);
            int j = serialNumber.IndexOf(serialNumberSuffix);
            if (i >= 0 && j > 0)
            {
                i += serialNumberPrefix.Length;
                serialNumber = serialNumber.Substring(i, (j - i));
            }

            _control.SerialNumber = serialNumber;
            _control.FirmwareVersion = si.Version.ToString();
            _control.MacAddress = si.MacAddress;
            _control.HostName = si.HostName;

            if (_connection.IPAddress == null)
                return false;

            _control.IPAddress = _connection.IPAddress.ToString();

            // The three checkboxes mirror the OCR, barcode and 2D capabilities that the sensor
            // reports.
            _control.OcrCheckBox = si.WaferOCRSupported;
            _control.BarcodeCheckBox = si.WaferBarcodeSupported;
            _control.TwoDimensionCheckBox = si.Wafer2DSupported;

            return true;
        }

        private void ClearSensorSettings()
        {
            _control.SerialNumber = string.Empty;
            _control.FirmwareVersion = string.Empty;
            _control.MacAddress = string.Empty;
            _control.HostName = string.Empty;
            _control.IPAddress = string.Empty;

            _control.OcrCheckBox = false;
            _control.BarcodeCheckBox = false;
            _control.TwoDimensionCheckBox = false;
        }

        #endregion about

        #region customFilter
        /// <summary>
        /// Clicking the expander image in column 0 toggles an operation row between collapsed and
        /// expanded. Expanding inserts one child row per parameter below it; collapsing removes
        /// them again.
        /// </summary>
        private void FilterDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return; // header row
            // The image cell in column 0 carries the row's OperationDataGridTag. That tag records
            // whether the row is Simple, Collapsed, Expanded or a ParamRow.
            DataGridViewImageCell cell = (DataGridViewImageCell)_control.FilterDataGridView.Rows[e.RowIndex].Cells[0];
            TelvarenTrace.WriteLine(" FilterDataGridView_CellContentClick: " + cell.Tag.ToString());
            OperationDataGridTag tag = cell.Tag as OperationDataGridTag;
            // Only column 0 reacts, and Simple rows (such as the Auto operation) have no
            // parameters to expand.
            if (e.ColumnIndex == 0 && tag.Type != OperationDataGridTag.RowType.Simple)
            {
                DataGridOpInfo info = new DataGridOpInfo(_control.FilterDataGridView);
                // DataGridOpInfo reads the grid's current state; a negative OpRowIndex means no
                // owning operation row was found, so nothing is toggled.
                if (info.OpRowIndex < 0)
                    return;                   

                if (tag.Type == OperationDataGridTag.RowType.Collapsed)
                {
                    cell.Value = minus;
                    tag.Type = OperationDataGridTag.RowType.Expanded;
                    int opTableIdx = lookUpOpCode(info.OpName);
                    int idx = 4;    // name at 4, value at 5
                    for (int i = 0; i < info.NumParams; i++)
                    {
                        // insert a new row right after this one
                        DataGridViewRow row = _control.FilterDataGridView.Rows[e.RowIndex];
                        DataGridViewTextBoxCell nameCell = row.Cells[idx++] as DataGridViewTextBoxCell;
                        DataGridViewTextBoxCell valueCell = row.Cells[idx++] as DataGridViewTextBoxCell;
                        // Child row 0 takes its bounds from columns 2 and 3 of operationDefaults,
                        // and child row 1 from columns 5 and 6. A third parameter stops the
                        // expansion at that point.
                        int minIdx = 0;
                        if (i == 0)
                            minIdx = 2;
                        else if (i == 1)
                            minIdx = 5;
                        else
                            return;
                        int lbound = (int)operationDefaults[opTableIdx, minIdx];
                        int hbound = (int)operationDefaults[opTableIdx, (minIdx + 1)];
                        int lookUpTableIdx = 0;
                        int valInCell = System.Convert.ToInt32(valueCell.Value);
                        // The stored value is clamped into range before display; for example, with
                        // bounds 1..5 a stored 9 is shown as 5.
                        if (valInCell > hbound) valInCell = hbound;
                        if (valInCell < lbound) valInCell = lbound;
                        // Child row layout: blank icon, parameter name, value, then -1 or -2 in
                        // column 3 marking which parameter it is, and empty hidden cells.
                        object[] newRow = {blank, nameCell.Value, valInCell, (-(i + 1)).ToString(), "", "", "", ""};
                        OperationDataGridTag t = new OperationDataGridTag();
                        t.Type = OperationDataGridTag.RowType.ParamRow;
                        // Children go below the operation row at RowIndex+1+i, so e.RowIndex keeps
                        // pointing at the operation row throughout the loop.
                        InsertRowToDataGrid(newRow, t, e.RowIndex + 1 + i);
                        if ((ParamType)operationDefaults[opTableIdx, 1] == ParamType.CBox)
                        {
                            // The loop leaves lookUpTableIdx equal to valInCell - lbound; for
                            // example, bounds 1..5 with value 3 give index 2, which is the
                            // position of "3" in the combo list.
                            for (int g = lbound; g <= hbound; g++)
                            {
                                if (g == valInCell)
                                    break;
                                lookUpTableIdx++;
                            }
                            ChangeCellToComboBox((e.RowIndex + 1 + i), lookUpTableIdx, lbound, hbound);
                        }
                    }
                }
                else // currently expanded
                {
                    cell.Value = plus;
                    tag.Type = OperationDataGridTag.RowType.Collapsed;
                    // SelectionChanged is detached and the remove flag is set before rows are
                    // deleted, so that removing rows cannot trigger selection handling partway
                    // through.
                    _control.FilterDataGridView.SelectionChanged -= new EventHandler(FilterDataGridView_SelectionChanged);
                    _DGVInRemoveRowState = true;
                    for (int i = 0; i < info.NumParams; i++)
                    {
                        // Each removal shifts the next child up to RowIndex+1, so removing at the
                        // same index NumParams times clears exactly the children.
                        _control.FilterDataGridView.Rows.RemoveAt(e.RowIndex + 1);
                    }
                    _DGVInRemoveRowState = false;
                    _control.FilterDataGridView.SelectionChanged += new EventHandler(FilterDataGridView_SelectionChanged);
                }
            }
        }
        #endregion

        #region misc

        /// <summary>
        /// Clamps value into [min, max]; for example, (1, 10, 12) gives 10. If min exceeds max, the
        /// min test runs last and min is returned.
        /// </summary>
        private int ForceValToRange(int min, int max, int value)
        {
            int new_val = value;
            if (value > max)
                new_val = max;
            if (value < min)
                new_val = min;
            return (new_val);
        }

        /// <summary>
        /// Assumes input str consists only of '0', '1', ..., '9', i.e. we're taking
        /// the liberty, that a human would never extend the string to something like
        /// '-12'. Well if she does anyway, the '-' will be removed and this function
        /// will return "12" as input.
        /// </summary>
        private bool VerifyValIsInRange(int min, int max, string str, int selRowIdx)
        {
            // Stripping every non-digit also turns "3x" into "3", so such text can pass this
            // check; callers compare against the raw text to detect that.
            str = Regex.Replace(str, "[^0-9]", "");

            if (string.IsNullOrEmpty(str))
            {
                _control.FilterDataGridView.Rows[selRowIdx].ErrorText = "The parameter string is empty";
                return (false);
            }

            // If the digits overflow Int32, parsedval stays at Int32.MinValue, which fails the
            // range test for any min above it. That case is reported as out of range.
            int parsedval = Int32.MinValue;

            try
            {
                parsedval = System.Convert.ToInt32(str);
            }
            catch (OverflowException) {}

            // Out-of-range input leaves an error text on the selected row; the method returns a
            // bool and does not alter the string it was given.
            if (parsedval > max || parsedval < min)
            {
                _control.FilterDataGridView.Rows[selRowIdx].ErrorText =
                    string.Format("Must be an integer between {0} and {1} (inclusive)", min, max);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Normalises the comma-separated parameter string typed on an operation row. It replaces
        /// str with the corrected text and returns true whenever anything had to change.
        /// </summary>
        private bool ValidateOpRow(DataGridOpInfo info, int opTableIdx, ref string str)
        {
            StringBuilder sb = new StringBuilder();
            bool fixing = false;

            string guard = ",";
            string[] split = str.Split(guard.ToCharArray());

            // A wrong count of comma-separated parts, or empty text, is not repaired part by part;
            // the whole string is rebuilt from the defaults.
            if (str.Length == 0 || split.Length != info.NumParams)
            {
                fixing = true;
                int arrayIndex = 4; // in the operationDefaults table, param i is stored starting at index 4
                for (int i = 0; i < info.NumParams; i++)
                {
                    if (i > 0) sb.Append(",");
                    // Defaults sit at columns 4, 7, ... (stride 3); for two parameters, "7"
                    // becomes "<col4>,<col7>".
                    int setVal = (int)operationDefaults[opTableIdx, arrayIndex];
                    sb.Append(setVal.ToString());
                    arrayIndex += 3;
                }
            }
            else
            {
                // j walks 2,3 (then skips default 4) for the first parameter and 5,6 (then skips
                // default 7) for the second.
                int j = 2;
                for (int i = 0; i < info.NumParams; i++)
                {
                    if (i > 0) sb.Append(",");
                        int lbound = (int)operationDefaults[opTableIdx, j++];
                        int hbound = (int)operationDefaults[opTableIdx, j++];
                        j++;    // entry for user set value
                    if (!VerifyValIsInRange(lbound, hbound, split[i], info.SelectedRowIndex))
                    {
                        int new_val = 0;
                        // An empty part becomes the lower bound for the first parameter and the
                        // upper bound for later ones.
                        if (string.IsNullOrEmpty(split[i]))
                        {
                            if (i == 0) new_val = lbound;
                            else new_val = hbound;
                        }
                        else
                        {
                            // Non-numeric text such as "x" makes Convert throw, so new_val stays 0
                            // and is then clamped, usually to lbound.
                            try
                            {
                                new_val = System.Convert.ToInt32(split[i]);
                            }
                            catch (Exception) { /* already set to 0 */ }
                        }
                        sb.Append(ForceValToRange(lbound, hbound, new_val));
                        fixing = true;
                    }
                    else
                    {
                        // A value can be in range only after stripping; for example, with bounds
                        // 1..5, "-2" passes as 2, is appended as "2" and still counts as a fix.
                        string digits = Regex.Replace(split[i], "[^0-9]", "");
                        if (digits != split[i]) fixing = true;
                        sb.Append(digits);
                    }
                }
            }
            str = sb.ToString();
            return fixing;
        }

        /// <summary>
        /// Makes sure the first parameter ends up strictly below the second. It writes corrected
        /// values into hidden cells 5 and 7, the op row string and any child rows, and returns true
        /// if anything was rewritten.
        /// </summary>
        private bool ValidateParam1LessParam2(DataGridOpInfo info, int opTableIdx, ref string currStr)
        {
            bool fixing = false;
            TelvarenTrace.WriteLine("In ValidateParam1LessParam2");
            DataGridViewTextBoxCell p1c = (DataGridViewTextBoxCell)_control.FilterDataGridView.Rows[info.OpRowIndex].Cells[5];
            DataGridViewTextBoxCell p2c = (DataGridViewTextBoxCell)_control.FilterDataGridView.Rows[info.OpRowIndex].Cells[7];
            string p1Str = p1c.Value.ToString();
            string p2Str = p2c.Value.ToString();

            // On a child row the value being typed replaces that parameter's stored value; empty
            // typed text forces a rewrite of the stored pair.
            if (info.OnParamRow)
            {
                if (!string.IsNullOrEmpty(currStr))
                {
                    if (info.SelectedParamNum == 1) p1Str = currStr;
                    else                            p2Str = currStr;
                }
                else
                    fixing = true;
            }

            int p1 = System.Convert.ToInt32(p1Str);
            int p2 = System.Convert.ToInt32(p2Str);
            if (p1 >= p2 || fixing)
            {
                if (!fixing)
                {
                    // check to see if we can just solve by changing the low param
                    int p1Upper = (int)operationDefaults[opTableIdx, 5];
                    // Column 5 holds the second parameter's lower bound. With that bound 3 and
                    // p1=5, p2=4, p2 exceeds it, so p1 becomes 3. With p1=5, p2=2, the pair
                    // becomes 3 and 4.
                    if (p2 > p1Upper)
                    {
                        p1 = p2 - 1;
                    }
                    else
                    {
                        p1 = p1Upper;
                        p2 = p1Upper + 1;
                    }
                    p1Str = p1.ToString();
                    p2Str = p2.ToString();
                    fixing = true;
                }

                _control.FilterDataGridView.Rows[info.OpRowIndex].Cells[5].Value = p1Str;
                _control.FilterDataGridView.Rows[info.OpRowIndex].Cells[7].Value = p2Str;

                // On a child row the sibling sits at OpRowIndex+2 or OpRowIndex+1, and currStr
                // returns only the edited parameter.
                if (info.OnParamRow)
                {
                    _control.FilterDataGridView.Rows[info.OpRowIndex].Cells[2].Value = p1Str + "," + p2Str;
                    if (info.SelectedParamNum == 1)
                    {
                        currStr = p1Str;
                        _control.FilterDataGridView.Rows[info.OpRowIndex+2].Cells[2].Value = p2Str;
                    }
                    else
                    {
                        currStr = p2Str;
                        _control.FilterDataGridView.Rows[info.OpRowIndex + 1].Cells[2].Value = p1Str;
                    }
                }
                else
                {
                    // On the operation row, child rows exist only when it is expanded; currStr
                    // returns the combined "p1,p2" text.
                    if (info.IsExpanded)
                    {
                        _control.FilterDataGridView.Rows[info.OpRowIndex + 1].Cells[2].Value = p1Str;
                        _control.FilterDataGridView.Rows[info.OpRowIndex + 2].Cells[2].Value = p2Str;
                    }
                    currStr = p1Str + "," + p2Str;
                }
            }

            return fixing;
        }

        /// <summary>
        /// Checks a single value typed on a child row against the bounds of parameter 1 (columns
        /// 2,3) or parameter 2 (columns 5,6).
        /// </summary>
        private bool ValidateParamLine(DataGridOpInfo info, int opTableIdx, ref string str)
        {
            bool fixing = false;
            int lookUpIdx = 0;
            int lookUpIdx2 = 0;
            
            // find the indexes we'll use in the array
            if (info.SelectedParamNum == 1)
            {
                lookUpIdx = 2;      
                lookUpIdx2 = 3;
            }
            else if (info.SelectedParamNum == 2)
            {
                lookUpIdx = 5;
                lookUpIdx2 = 6;
            }
            else
            {
                // Any other parameter number is reported as needing a fix, and str is left
                // unchanged.
                TelvarenTrace.WriteLine("Invalid Parameter row calculated");
                fixing = true;
            }

            if (!fixing)
            {
                int lbound = (int)operationDefaults[opTableIdx, lookUpIdx];
                int hbound = (int)operationDefaults[opTableIdx, lookUpIdx2];

                // Empty input takes the default (column 4 or 7) and is not counted as a fix.
                if (string.IsNullOrEmpty(str))
                {
                    str = ((int)operationDefaults[opTableIdx, (lookUpIdx + 2)]).ToString();
                }
                else if (!VerifyValIsInRange(lbound, hbound, str, info.SelectedRowIndex))
                {
                    fixing = true;
                    int new_val = 0;
                    try
                    {
                        // As in the op-row path, any parse failure leaves the value at 0.
                        new_val = System.Convert.ToInt32(str);
                    }
                    catch (Exception) {  /* already set to 0 */ }
                    str = ForceValToRange(lbound, hbound, new_val).ToString();
                }
            }
            return (fixing);
        }

        /// <summary>
        /// Applies a child-row edit. It validates the value, puts corrected text into the editor,
        /// then copies the value into hidden cell 5 or 7 and the op row string via
        /// UpdateHiddenParamCell and UpdateOpRowFromParamRow.
        /// </summary>
        private bool UpdateParamRow(DataGridOpInfo info, int opTableIdx, string str, Control editControl)
        {
            bool fixing = ValidateParamLine(info, opTableIdx, ref str);
            if (fixing) editControl.Text = str;

            int hiddenCellIdx = 1;
            if (info.SelectedParamNum == 1)
            {
                hiddenCellIdx = 5;
            }
            else if (info.SelectedParamNum == 2)
            {
                hiddenCellIdx = 7;
            }
            else
            {
                string msg = "Invalid parameter row index";
                // Reached only for a parameter number other than 1 or 2; by then ValidateParamLine
                // has already returned true for that case.
                throw new ApplicationException(msg);
            }
            UpdateHiddenParamCell(hiddenCellIdx, info, str);
            UpdateOpRowFromParamRow(info, str);

            return fixing;
        }

        /// <summary>
        /// Validates column-2 edits only when the editing control is tagged "Dirty"; other edits
        /// pass through untouched.
        /// </summary>
        private void FilterDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            TelvarenTrace.WriteLine("FilterDataGridView_CellValidating");
            if (_control.FilterDataGridView.CurrentCell.ColumnIndex == 2 &&
                _control.FilterDataGridView.EditingControl.Tag.ToString() == "Dirty")
            {
                if (e.FormattedValue == _control.FilterDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue) return;

                TelvarenTrace.WriteLine("Validating in FilterDataGridView_CellValidating");

                string str = e.FormattedValue.ToString();

                DataGridOpInfo info = new DataGridOpInfo(_control.FilterDataGridView);
                int opTableIdx = lookUpOpCode(info.OpName);

                // Setting e.Cancel to true keeps the editor open with the corrected text, so the
                // user sees the change before committing.
                if (info.OnParamRow)
                {
                    e.Cancel = UpdateParamRow(info, opTableIdx, str, _control.FilterDataGridView.EditingControl);
                }
                else
                {
                    // The corrected string is pushed to the hidden cells and child rows before the
                    // editor text is replaced.
                    e.Cancel = ValidateOpRow(info, opTableIdx, ref str);
                    UpdateParamCellsAndRows(info, opTableIdx, str);
                    if (e.Cancel) _control.FilterDataGridView.EditingControl.Text = str;
                }

                // Column 8 equal to 1 marks operations whose first parameter must be lower than
                // the second; that check runs on the editor text after any fixes above.
                if ((int)operationDefaults[opTableIdx, 8] == 1)
                {
                    /* we can get here only if the op at row 'i' has two params and param[0] >= param[1],
                     * which is possible only through "validate" op Row or "update" op row */
                    string cancelUpdateStr = _control.FilterDataGridView.EditingControl.Text;
                    if (ValidateParam1LessParam2(info, opTableIdx, ref cancelUpdateStr))
                    {
                        _control.FilterDataGridView.EditingControl.Text = cancelUpdateStr;
                        e.Cancel = true;
                    }
                }
                // Only an accepted value resets the tag to "Clean", which stops it from being
                // validated again until it is marked dirty.
                if (!e.Cancel)
                    _control.FilterDataGridView.EditingControl.Tag = "Clean";
            }

            TelvarenTrace.WriteLine("Out of FilterDataGridView_CellValidating");
        }

        #endregion

        #region text box filtering

        /// <summary>
        /// Runs when the rename text box loses focus, applying the typed name to
        /// selectedFilterForRename.
        /// </summary>
        private void FocusOver(object sender, EventArgs e)
        {
            FilterListViewRenameFilter(selectedFilterForRename, _control.FilterNameTextBox.Text);
            _control.FilterNameTextBox.KeyPress += new KeyPressEventHandler(EditOver);
            _control.FilterNameTextBox.LostFocus += new EventHandler(FocusOver);
        }

        private void EditOver(object sender, KeyPressEventArgs e)
        {
            // char 13 is the carriage return produced by the Enter key.
            if (e.KeyChar == (char)13)
            {
                FilterListViewRenameFilter(selectedFilterForRename, _control.FilterNameTextBox.Text);
                _control.FilterNameTextBox.KeyPress += new KeyPressEventHandler(EditOver);
                _control.FilterNameTextBox.LostFocus += new EventHandler(FocusOver);
            }
        }

        #endregion textbox

        #region customfilter setup
        /// <summary>
        /// Rebuilds the custom-filter tab in read-only form, with editing controls disabled until
        /// Edit is used. Handlers are removed before being added, so repeated calls leave one
        /// subscription each; removing a handler that is not attached does nothing.
        /// </summary>
        public void SetupCustomFiltersTab()
        {
            _control.AddOperationButton.Click -= AddOperationButton_Click;
            _control.DeleteOperationButton.Click -= DeleteOperationButton_Click;
            _control.OperationUpButton.Click -= OperationUpButton_Click;
            _control.OperationDownButton.Click -= OperationDownButton_Click;
            _control.EditFilterButton.Click -= EditFilterButton_Click;
            _control.CopyFilterButton.Click -= CopyFilterButton_Click;
            _control.OperationComboBox.SelectedIndexChanged -= OperationComboBox_SelectedIndexChanged;
            _control.FilterDataGridView.SelectionChanged -= FilterDataGridView_SelectionChanged;
            _control.FilterDataGridView.EditingControlShowing -= FilterDataGridView_EditingControlShowing;
            _control.FilterDataGridView.KeyUp -= FilterDataGridView_KeyUp;
            _control.AvailableOperationListBox.MouseDoubleClick -= AvailableOperationListBox_MouseDoubleClick;
            _control.FilterDataGridView.Visible = true;
            // Clears the grid and resets the operation count before the filter's operations are
            // reloaded at the end.
            _control.FilterDataGridView.Rows.Clear();
            _control.FilterOperationsCount = 0;
            // Runs while OperationComboBox.SelectedIndexChanged is detached, so setting its index
            // here does not refill the list a second time.
            populate_filter_menues();
            _control.FilterListGroupBox.Text = LocalStrings.AvailableOps;
            _control.EditFilterButton.Text = LocalStrings.Edit;
            _control.EditFilterButton.Tag = "Edit";
            _control.FilterDataGridView.Enabled = false;
            _control.AvailableOperationListBox.Enabled = false;
            _control.OperationComboBox.Enabled = false;
            _control.AddOperationButton.Enabled = false;
            _control.DeleteOperationButton.Enabled = false;
            _control.OperationUpButton.Enabled = false;
            _control.OperationDownButton.Enabled = false;
            _control.FilterNameTextBox.Enabled = false;
            _control.AddOperationButton.Click += AddOperationButton_Click;
            _control.DeleteOperationButton.Click += DeleteOperationButton_Click;
            _control.OperationUpButton.Click += OperationUpButton_Click;
            _control.OperationDownButton.Click += OperationDownButton_Click;
            _control.EditFilterButton.Click += EditFilterButton_Click;
            _control.CopyFilterButton.Click += CopyFilterButton_Click;
            _control.OperationComboBox.SelectedIndexChanged += OperationComboBox_SelectedIndexChanged;
            _control.FilterDataGridView.SelectionChanged += FilterDataGridView_SelectionChanged;
            _control.FilterDataGridView.EditingControlShowing += FilterDataGridView_EditingControlShowing;
            _control.FilterDataGridView.KeyUp += FilterDataGridView_KeyUp;
            _control.AvailableOperationListBox.MouseDoubleClick += AvailableOperationListBox_MouseDoubleClick;

            // Loads the operations of the selected configuration into the freshly cleared grid.
            LoadFilterOpListFromCamera(SelectedConfigIndex);
        }

        /// <summary>
        /// Double-clicking adds the chosen operation only in edit mode, which the Add button's
        /// Enabled state stands for here.
        /// </summary>
        private void AvailableOperationListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_control.AddOperationButton.Enabled)
            {
                AddOperation();
                // The added row is taken to be the last one; it is selected and focused on its
                // name column.
                int rowIdx = _control.FilterDataGridView.Rows.Count - 1;
                _control.FilterDataGridView.Rows[rowIdx].Selected = true;
                _control.FilterDataGridView.CurrentCell = _control.FilterDataGridView.Rows[rowIdx].Cells[1];
            }
        }

        private void FilterDataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            TelvarenTrace.WriteLine("FilterDataGridView_KeyUp");
            // The Delete key deletes the current item, the same as the delete path.
            if (e.KeyCode.Equals(Keys.Delete))
            {
                HandleDeleteItem();
            }
        }

        #region utils to populate filter menues

        /// <summary>
        /// GreyDistance is listed only when the connection's TestFeature423 check passes.
        /// </summary>
        private void AddImageLogicItems(ListBox lb)
        {
            lb.Items.Add(lookUpOpCodeStr("Clipping"));
            lb.Items.Add(lookUpOpCodeStr("AND"));
            lb.Items.Add(lookUpOpCodeStr("OR"));
            lb.Items.Add(lookUpOpCodeStr("XOR"));
            lb.Items.Add(lookUpOpCodeStr("Add"));
            lb.Items.Add(lookUpOpCodeStr("Multiply"));
            lb.Items.Add(lookUpOpCodeStr("Quantize"));
            lb.Items.Add(lookUpOpCodeStr("Equalize"));
            lb.Items.Add(lookUpOpCodeStr("Contrast"));
            lb.Items.Add(lookUpOpCodeStr("OpticalDensity"));
            if (_connection.TestFeature423())
            {
                lb.Items.Add(lookUpOpCodeStr("GreyDistance"));
            }
        }

        private void AddMiscItems(ListBox lb)
        {
            lb.Items.Add(lookUpOpCodeStr("Auto"));
        }

        /// <summary>
        /// EraseDark and EraseLight depend on the same TestFeature423 check as GreyDistance.
        /// </summary>
        private void AddMorphologyItems(ListBox lb)
        {
            lb.Items.Add(lookUpOpCodeStr("Erode"));
            lb.Items.Add(lookUpOpCodeStr("Dilate"));
            lb.Items.Add(lookUpOpCodeStr("FillDark"));
            lb.Items.Add(lookUpOpCodeStr("FillLight"));
            if (_connection.TestFeature423())
            {
                lb.Items.Add(lookUpOpCodeStr("EraseDark"));
                lb.Items.Add(lookUpOpCodeStr("EraseLight"));

            }
            lb.Items.Add(lookUpOpCodeStr("LowPass"));
            lb.Items.Add(lookUpOpCodeStr("HighPass"));
            lb.Items.Add(lookUpOpCodeStr("BottomHat"));
            lb.Items.Add(lookUpOpCodeStr("TopHat"));
            lb.Items.Add(lookUpOpCodeStr("Open"));
            lb.Items.Add(lookUpOpCodeStr("Close"));
        }

        /// <summary>
        /// Combo entries 0, 1 and 2 are all filters, morphology and image logic. The list starts on
        /// "all", which alone includes the Auto item.
        /// </summary>
        public void populate_filter_menues()
        {
            _control.OperationComboBox.Items.Clear();
            _control.OperationComboBox.Items.Add(LocalStrings.AllFilters);
            _control.OperationComboBox.Items.Add(LocalStrings.Morphology);
            _control.OperationComboBox.Items.Add(LocalStrings.ImageLogic);
            _control.OperationComboBox.SelectedIndex = 0;
            _control.OperationComboBox.Refresh();

            _control.AvailableOperationListBox.Items.Clear();
            AddMorphologyItems(_control.AvailableOperationListBox);
            AddImageLogicItems(_control.AvailableOperationListBox);
            AddMiscItems(_control.AvailableOperationListBox);
            _control.AvailableOperationListBox.SelectedIndex = 0;
            _control.AvailableOperationListBox.Refresh();
        }

        /// <summary>
        /// Refills the operation list for the chosen category. Misc items appear only under index
        /// 0, and an index outside 0 to 2 leaves the list empty.
        /// </summary>
        private void OperationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _control.AvailableOperationListBox.Items.Clear();
            switch (_control.OperationComboBox.SelectedIndex)
            {
                case 0:
                    AddMorphologyItems(_control.AvailableOperationListBox);
                    AddImageLogicItems(_control.AvailableOperationListBox);
                    AddMiscItems(_control.AvailableOperationListBox);
                    _control.AvailableOperationListBox.SelectedIndex = 0;
                    break;
                case 1:
                    AddMorphologyItems(_control.AvailableOperationListBox);
                    _control.AvailableOperationListBox.SelectedIndex = 0;
                    break;
                case 2:
                    AddImageLogicItems(_control.AvailableOperationListBox);
                    _control.AvailableOperationListBox.SelectedIndex = 0;
                    break;
            }
            _control.AvailableOperationListBox.Refresh();
        }

        /// <summary>
        /// Appends a row, tags its image cell and returns the new row index, with SelectionChanged
        /// detached for the duration.
        /// </summary>
        private int AddRowToDataGrid(object[] rowData, OperationDataGridTag tag)
        {
            _control.FilterDataGridView.SelectionChanged -= new EventHandler(FilterDataGridView_SelectionChanged);
            int i = _control.FilterDataGridView.Rows.Add(rowData);
            DataGridViewImageCell imgCell = (DataGridViewImageCell)_control.FilterDataGridView.Rows[i].Cells[0];
            imgCell.Tag = tag;
            // Moving CurrentCell can select the row, so selection is cleared right after.
            _control.FilterDataGridView.CurrentCell = _control.FilterDataGridView.Rows[i].Cells[1];
            _control.FilterDataGridView.Rows[i].Selected = false;
            _control.FilterDataGridView.SelectionChanged += new EventHandler(FilterDataGridView_SelectionChanged);
            return (i);
        }

        /// <summary>
        /// Unlike AddRowToDataGrid, this leaves CurrentCell and selection alone.
        /// </summary>
        private void InsertRowToDataGrid(object[] rowData, OperationDataGridTag tag, int idx)
        {
            _control.FilterDataGridView.SelectionChanged -= new EventHandler(FilterDataGridView_SelectionChanged);
            _control.FilterDataGridView.Rows.Insert(idx, rowData);
            DataGridViewImageCell imgCell = (DataGridViewImageCell)_control.FilterDataGridView.Rows[idx].Cells[0];
            imgCell.Tag = tag;
            _control.FilterDataGridView.SelectionChanged += new EventHandler(FilterDataGridView_SelectionChanged);
        }

        /// <summary>
        /// setVal is an index into the items, not a value; for example, firstVal 1, lastVal 5 and
        /// setVal 2 select "3".
        /// </summary>
        private void ChangeCellToComboBox(int idx, int setVal, int firstVal, int lastVal)
        {
            DataGridViewComboBoxCell ccell = new DataGridViewComboBoxCell();
            for (int i = firstVal; i <= lastVal; i++)
            {
                ccell.Items.Add(i.ToString());
            }
            _control.FilterDataGridView[2, idx] = ccell;
            ccell.Value = ccell.Items[setVal];
        }

        /// <summary>
        /// Adds a parameterless row showing Auto in a read-only value cell. Simple rows cannot be
        /// expanded, and the tag records whether the row was generated automatically.
        /// </summary>
        private void AddMorphOp(string operationName, bool isAutoTuned)
        {
            object[] rowData = { blank, lookUpOpCodeStr(operationName), LocalStrings.Auto, "0", "", "", "", "" };
            OperationDataGridTag t = new OperationDataGridTag();
            t.Type = OperationDataGridTag.RowType.Simple;
            t.IsAutoGenerated = isAutoTuned;
            int idx = AddRowToDataGrid(rowData, t);
            DataGridViewTextBoxCell ccell = (DataGridViewTextBoxCell)_control.FilterDataGridView.Rows[idx].Cells[2];
            ccell.ReadOnly = true;
        }

        #endregion        
        #endregion customfilter
    }
}
