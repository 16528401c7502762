/*
 * Edits an IAcqFifo subject in a tabbed Windows Forms editor built on EditControlBase. The
 * constructor builds the designer controls, prepares several combo boxes and the custom-properties
 * grid, and lists the frame grabbers found by an AcqFifoHandler in the frame grabber combo box. It
 * then calls InitializeFromSubject, which also runs on later subject initializations. That method
 * matches the frame grabber, video format and port selections to the subject, rebuilds the tab set
 * and refreshes the Create button. SubjectValuesChanged reads the change-event flags to update the
 * pixel conversion combo, the region boxes and the line-scan editor, while GroupControlStates
 * enables or disables the three hardware pickers as a group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;
using MivaNix.Acquisition;
using Cognex.VisionProUI.Controls.DSCameraSetup.Implementation.Internal;
using NumericUpDown = Cognex.VisionProUI.Controls.Implementation.NumericUpDown;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Summary description for AcqFifoCtl
    /// </summary>
    [ToolboxItem(true)]
    public partial class AcqFifoCtl : EditControlBase
    {
        //User data key for wizard
        internal const string EnableXScaleUserDataKey = "EnableXScale";
        internal const string EnableZOffsetUserDataKey = "EnableZOffset";
        internal const string EnableZScaleUserDataKey = "EnableZScale";
        internal const string ShowGraphicsInWizardUserDataKey = "ShowGraphicsInWizard";
        private const string ColorMapUserDataKey = "ColorMap";
        /// <summary>
        /// These three fields remember the frame grabber index, video format name and port index
        /// last taken from the subject. ResetSelections sets them to -1 and "-1" to mean nothing is
        /// selected; the format uses the string "-1" because it is held as a name.
        /// </summary>
        private int _mFrameGrabberSelected;
        private string _mVideoFormatSelected;
        private int _mPortSelected;
        /// <summary>
        /// Defaults to true. GroupControlStates combines it with the group's enabled state, so the
        /// frame grabber combo can be locked while the format and port pickers stay usable.
        /// </summary>
        private bool _frameGrabberSelectionEnabled = true;
        /// <summary>
        /// Created once in the constructor and never replaced here. It supplies the grabber names
        /// for the combo, and its SelectedFrameGrabber is compared with the subject's grabber in
        /// InitializeFromSubject.
        /// </summary>
        private AcqFifoHandler _mAcqFifoHandler;
        /// <summary>
        /// Built as the last step of InitializeCustomPropertiesGrid, over the grid's own subject
        /// collection, and watches only the "Value" property of each CustomProperty.
        /// </summary>
        private UIGateCollection<CustomProperty> _mCustomPropsGate;
        private bool _mIsAcqSyncInnerToOutterOngoing;
        private DSCameraSetupForm _mDSCameraSetupForm = null;

        /// <summary>
        /// Holds one string-keyed dictionary of user data for each IAcqFifo key, so settings stored
        /// for one fifo stay separate from those of another.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<MivaNix.Acquisition.IAcqFifo, System.Collections.Generic.Dictionary<string, object>>
              _userDataDictionary = new System.Collections.Generic.Dictionary<MivaNix.Acquisition.IAcqFifo, System.Collections.Generic.Dictionary<string, object>>();
        private const string AIKFormatName = "Cognex DefaultFormat";

        System.Collections.Generic.Dictionary<string, object> _currentUserData;

        /// <summary>
        /// Line-scan editor, which may be null. SubjectValuesChanged checks for null before
        /// forwarding change events to it and before asking it to refresh its encoder-count
        /// setting.
        /// </summary>
        private AcqLineScanEditBase _lsedit;
        private System.ComponentModel.IContainer components;
        private TabPage tabPageCustomProperties;
        private EditGrid<CustomProperty> cogEditGrid1;
        private TabPage tabPageImagingDevice;
        private GroupBox grpImagingDeviceInfo;
        private TextBox textImagingDeviceName;
        private Label lblImagingDeviceName;
        private Label lblImagingDeviceSerial;
        private TextBox textImagingDeviceSerial;
        private GroupBox grpImagingDeviceFeatures;
        private Button btnImagingDeviceWrite;
        private Button btnImagingDeviceRead;
        private Label lblImagingDeviceValue;
        private Label lblImagingDeviceFeature;
        private TextBox textImagingDeviceValue;
        private TextBox textImagingDeviceFeature;
        private Button btnImagingDeviceExecute;
        private TabPage tabPageMisc;
        private GroupBox grpSubSampling;
        private ComboBox cboSampleY;
        private ComboBox cboSampleX;
        private Label lblSubSamplingSampleY;
        private Label lblSubSamplingSampleX;
        private TabPage tabPageGigE;
        private GroupBox grpImageTransferParams;
        private NumericUpDown numLatencyLevel;
        private Label lblLatencyLevel;
        private System.Windows.Forms.Label lblPacketSizeUnit;
        private NumericUpDown numPacketSize;
        private System.Windows.Forms.Label lblTransportTimeoutUnit;
        private NumericUpDown numTransportTimeout;
        private Label lblPacketSize;
        private Label lblTransportTimeout;
        private GroupBox grpGigEFeatures;
        private Button btnGigEWrite;
        private Button btnGigERead;
        private Label lblGigEValue;
        private Label lblGigEFeature;
        private TextBox textGigEValue;
        private TextBox textGigEFeature;
        private Button btnGigEExecute;
        private GroupBox grpGigEInfo;
        private System.Windows.Forms.Label lblGigEHostAddr;
        private System.Windows.Forms.Label lblGigEIPAddr;
        private Label lblGigESerial;
        private Label lblGigEModel;
        private Label lblGigEFirmware;
        private TextBox textGigESerial;
        private TextBox textGigEHostAddr;
        private TextBox textGigEModel;
        private TextBox textGigEIPAddr;
        private TextBox textGigEFirmware;
        private TabPage tabPageLineScan;
        private TabPage tabPageLookupTable;
        private System.Windows.Forms.DataGridView dataGridView1;
        private Button btnInvert;
        private Button btnReset;
        private TabPage tabPageRegion;
        private System.Windows.Forms.ComboBox cboROIMode;
        private GroupBox grpImageBuffer;
        private RadioButton radHIPCustom;
        private Label lblHIPUnits2;
        private Label lblHIPUnits1;
        private RadioButton radHIPRecommended;
        private NumericUpDown numHardwareBuffers;
        private Label lblImageBufRecommendVal;
        private ComboBox cboConversion;
        private GroupBox grpRegion;
        private Label lblRegionHeight;
        private Label lblRegionWidth;
        private Label lblRegionOriginY;
        private Label lblRegionOriginX;
        private NumericUpDown numRegionHeight;
        private NumericUpDown numRegionWidth;
        private NumericUpDown numRegionY;
        private NumericUpDown numRegionX;
        private Label lblOutputPixFormat;
        private TabPage tabPageStrobeTrigger;
        private GroupBox grpStrobe;
        private Label lblmsStrobe2;
        private Label lblmsStrobe1;
        private Label lblDelay;
        private Label lblPulseDuration;
        private CheckBox chkPulseHigh;
        private NumericUpDown numStrobeDelay;
        private NumericUpDown numStrobePulseDuration;
        private CheckBox chkStrobeEnabled;
        private GroupBox grpTriggerMode;
        private CheckBox chkTriggerEnabled;
        private CheckBox chkIgnoreMissedTrigger;
        private Label lblmsTrigger4;
        private Label lblmsTrigger3;
        private Label lblmsTrigger2;
        private Label lblmsTrigger1;
        private Label lblTriggerSettlingTime;
        private Label lblTriggerDelay;
        private Label lblTriggerMinimumPeriod;
        private Label lblTriggerMinWidth;
        private RadioButton radSemiAuto;
        private RadioButton radFreeRun;
        private RadioButton radAuto;
        private RadioButton radManual;
        private CheckBox chkTriggerLowToHigh;
        private NumericUpDown numTriggerSettlingTime;
        private NumericUpDown numTriggerDelay;
        private NumericUpDown numTriggerMinPeriod;
        private NumericUpDown numTriggerMinWidth;
        private System.Windows.Forms.TabPage tabPageSettings;
        private Button btnFlushFifo;
        private GroupBox grpCore;
        private PictureBox picNoHardware;
        private PopupMenu cogPickVideoFormat;
        private Label lblCameraPort;
        private Label lblVideoFormats;
        private Label lblFrameGrabbers;
        private ComboBox cboPorts;
        private ComboBox cboFrameGrabbers;
        private Button btnCreateFifo;
        private Button btnConnectFrameGrabber;
        private Label lblNoHardware;
        private CheckBox chkTimeout;
        private Label lblPCELabel;
        private Label LabelPCELabel;
        private Label lblSerialNumber;
        private Label LabelSerialNumber;
        private Label lblmsTimeout;
        private Label lblmsExposure;
        private Label lblContrast;
        private Label lblBrightness;
        private Label lblChannelCount;
        private Label LabelChannelCount;
        private Label lblExposure;
        private NumericUpDown numTimeout;
        private NumericUpDown numContrast;
        private NumericUpDown numBrightness;
        private NumericUpDown numExposure;
        private TabControl tabControl1;
        private Label lblROIMode;
        private TabPage tabPageCalibration;
        private CheckBox chkSelectCalibratedSpace2D;
        private TextBox txtCalibratedSpaceName2D;
        private Label lblCalibratedSpaceName2D;
        private ComboBox cboPrimaryCalibratedSpace3D;
        private Label lblPrimaryCalibratedSpace3D;
        private Label lblTriggerType;
        private ComboBox cboTriggerType;
        private TabPage tabPageDSSeries;
        private Button btnLaunchAcqWizard;
        private GroupBox gbAcquisitionWizard;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.ComboBox cboLaserMode;
        private System.Windows.Forms.Label lblLaser;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblWizardDescription;
        private TextBox txtCalibratedSpaceName3D;
        private Label lblCalibratedSpaceName3D;
        private Label lblTriggerSignal;
        private ComboBox cboTriggerSignal;
        private GroupBox grpFieldCal;
        private CheckBox chkReRender;
        private Label lblUnit;
        private Label lblZ;
        private Label lblY;
        private NumericUpDown numScaleZ;
        private NumericUpDown numScaleY;
        private NumericUpDown numScaleX;
        private Label lblX;
        private CheckBox chkUseDefaultScales;
        private Button btbBrowseFieldCalDataFile;
        private System.Windows.Forms.TextBox txtFieldCalDataFile;
        private System.Windows.Forms.Label lblCalibrationDataFile;
        private CheckBox chkEnableFieldCalibration;
        private ComboBox cboSensor;
        private Label lblSelectedSensor;
        private TextBox txtSensorID;
        private Label lblSensorID;
        private Label lblFileError;
        private Label lblTrain2D;
        private Label lblTrain3D;
        private NumericUpDown numRangeScaleY;
        private TabPage tabPageGenTL;
        private GroupBox grpGenTLInfo;
        private TextBox textGenTLName;
        private Label lblGenTLName;
        private Label lblGenTLSerial;
        private TextBox textGenTLSerial;
        private GroupBox grpGenTLFeatures;
        private Button btnGenTLWrite;
        private Button btnGenTLRead;
        private Label lblGenTLValue;
        private Label lblGenTLFeature;
        private TextBox textGenTLValue;
        private TextBox textGenTLFeature;
        private Button bntGenTLExecute;
        private Label lblGenTLTransport;
        private TextBox textGenTLTransport;
        private GroupBox grpTransferSettings;
        private Label lblGenTLBuffers;
        private System.Windows.Forms.NumericUpDown numericUpDownGenTLBuffers;
        private System.Windows.Forms.CheckBox chkReducedLatencyGenTL;
        private System.Windows.Forms.CheckBox chkReducedLatencyGigE;

        /// <summary>
        /// Builds the designer controls first, because every later step touches them. Combo, grid
        /// and calibration setup follow, then tooltips and localization, then hardware enumeration.
        /// InitializeFromSubject runs last, so the initial state reflects whatever subject is set.
        /// </summary>
        public AcqFifoCtl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Initialize child controls
            InitializeCboSampleX();
            InitializeCboSampleY();
            InitializeCboPrimaryCalibratedSpace3D();
            InitializeCalibrationFields();
            InitializeCustomPropertiesGrid();
            InitializeCboLaserMode();
            InitializeCboTriggerSignal();
            // Forces the field calibration file path box to be read-only, whatever state the
            // property provider would otherwise give it.
            mPropertyProvider.SetForceReadOnly(txtFieldCalDataFile, true);

            // Stores the designer positions of the region-height label and box in their Tag
            // properties as Point values.
            lblRegionHeight.Tag = lblRegionHeight.Location;
            numRegionHeight.Tag = numRegionHeight.Location;
            // A missing variable gives null, which the null-conditional and ?? turn into false.
            // Only "true" in any letter case enables the flag: "TRUE" counts, while "1" or "yes"
            // does not.
            var isPCEEnabled = Environment.GetEnvironmentVariable("ENABLE_PCE");
            IsPCEEnabled = isPCEEnabled?.Equals("true", StringComparison.OrdinalIgnoreCase) ?? false;

            // A failure in tooltip setup, localization or hardware enumeration is shown as a
            // message instead of escaping the constructor. InitializeFromSubject below still runs
            // afterwards, because it sits outside the try block.
            try
            {
                SetupToolTips();
                LocalizeGui();

                // MasterFifos is a get-only auto-property, so the constructor is the only place it
                // can be assigned.
                MasterFifos = new System.Collections.ArrayList();

                // create instance here, not subject changed, or internal events subscriber is wrong.
                _mAcqFifoHandler = new AcqFifoHandler();
                // In design mode no hardware is searched and the video format Selected handler is
                // not attached, so the frame grabber combo stays empty.
                if (!DesignMode)
                {
                    // Populate the FrameGrabber combo box
                    _mAcqFifoHandler.FindFrameGrabbers();
                    // Items are added in the order FrameGrabberNames returns them, so a combo
                    // index such as the one saved in _mFrameGrabberSelected refers to that order.
                    foreach (string str in _mAcqFifoHandler.FrameGrabberNames())
                    {
                        cboFrameGrabbers.Items.Add(str);
                    }

                    cogPickVideoFormat.Selected += cogPickVideoFormat_Selected;
                }               
            }

            catch (Exception e)
            {
                DisplayMessage(Properties.Resources.RkAcqFifoCtrlUnexpectedError + e.Message);
            }

            // Runs outside the try block, so an exception thrown here leaves the constructor.
            InitializeFromSubject();
        }

        #region Initialization
        /// <summary>
        /// Starts the X sub-sampling combo with no items, after the AssertSafe check.
        /// </summary>
        private void InitializeCboSampleX()
        {
            AssertSafe();
            cboSampleX.Items.Clear();
        }

        /// <summary>
        /// Starts the Y sub-sampling combo with no items, after the same AssertSafe check.
        /// </summary>
        private void InitializeCboSampleY()
        {
            AssertSafe();
            cboSampleY.Items.Clear();
        }

        /// <summary>
        /// Attaches an empty Hashtable to the 3D calibrated space combo's Tag, giving it a lookup
        /// table that travels with the control.
        /// </summary>
        private void InitializeCboPrimaryCalibratedSpace3D()
        {
            AssertSafe();
            Hashtable hashtable = new Hashtable();
            cboPrimaryCalibratedSpace3D.Tag = hashtable;
        }
        #endregion

        #region Custom properties tab
        /// <summary>
        /// Sets up a two-column grid: column 0 ("Feature") is read-only with a gray background, and
        /// column 1 ("Value") holds the editable value. Sorting is turned off on both columns, so
        /// rows stay in the order the subject provides. Rows use a 20-pixel GridViewRow template.
        /// The change gate is created only after the grid and its handlers are in place.
        /// </summary>
        private void InitializeCustomPropertiesGrid()
        {
            AssertSafe();

            cogEditGrid1.DataGridView.Columns.Add("Feature", Properties.Resources.RkGridFeatureColumnHeader);
            cogEditGrid1.DataGridView.Columns[0].ReadOnly = true;
            cogEditGrid1.DataGridView.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
            cogEditGrid1.DataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            cogEditGrid1.DataGridView.Columns.Add("Value", Properties.Resources.RkGridValueColumnHeader);
            cogEditGrid1.DataGridView.ShowEditingIcon = false;
            cogEditGrid1.DataGridView.RowHeadersVisible = false;
            cogEditGrid1.DataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            cogEditGrid1.DataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            cogEditGrid1.DataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            GridViewRow gridViewRow = new GridViewRow() { Height = 20 };
            cogEditGrid1.DataGridView.RowTemplate = gridViewRow;
            // This cast assumes the edit grid's DataGridView is a GridView; any other type would
            // throw InvalidCastException during construction.
            GridView dataGridView = (GridView)cogEditGrid1.DataGridView;
            dataGridView.InsertingRow += new EventHandler<InsertingRowEventArgs>(cgv_InsertingRow);
            dataGridView.CellValueChanged += new DataGridViewCellEventHandler(cgv_CellValueChanged);
            dataGridView.CellMouseUp += new DataGridViewCellMouseEventHandler(cgv_CellMouseUp);
            dataGridView.CurrentCellDirtyStateChanged += new EventHandler(cgv_CellDirtyStateChanged);
            _mCustomPropsGate = new UIGateCollection<CustomProperty>(this, cogEditGrid1.Subject, new string[] { "Value" });
        }

        /// <summary>
        /// Commits the edit as soon as the cell becomes dirty, so CellValueChanged fires right
        /// away. A checkbox click, for example, would otherwise not be reported until focus left
        /// the cell.
        /// </summary>
        private void cgv_CellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commit the value of the cell content, since the dirty state has changed.
            cogEditGrid1.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Only the value column matters here, and a row index below zero is the header row. A
        /// mouse-up on a checkbox cell ends the edit at once, so the toggled value is committed.
        /// </summary>
        private void cgv_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex != 1 || e.RowIndex < 0)
                return;

            GridView dataGridView = (GridView)cogEditGrid1.DataGridView;
            if ((dataGridView[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell) != null)
            {
                dataGridView.EndEdit();
            }
        }

        /// <summary>
        /// Copies an edited value-column cell back into the row's CustomProperty as text. A null
        /// cell becomes "", and a checked checkbox cell, for example, is stored as "True".
        /// </summary>
        private void cgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 1 || e.RowIndex < 0)
                return;

            GridView dataGridView = (GridView)sender;
            object value = dataGridView[e.ColumnIndex, e.RowIndex].Value ?? "";
            ((CustomProperty)((GridViewRow)dataGridView.Rows[e.RowIndex]).Subject).Value = value.ToString();
        }
        #endregion

        #region Initialization
        /// <summary>
        /// The <see cref="SubjectType"/> that is being edited here.
        /// </summary>
        public IAcqFifo Subject
        {
            get {return (IAcqFifo)GetSubject();}
            set {SetSubject(value); }
        }
        #endregion

        public bool IsValidFifo
        {
            // True only when a subject is set and it has a frame grabber; a fifo with no grabber
            // counts as not valid.
            get { return (Subject != null) && (Subject.FrameGrabber != null); }
        }
        #region PropertyChanged
        /// <summary>
        /// Puts all three remembered selections back to their no-selection values.
        /// </summary>
        private void ResetSelections()
        {
            _mFrameGrabberSelected = -1;
            _mVideoFormatSelected = "-1";
            _mPortSelected = -1;
        }

        private void cboPrimaryCalibratedSpace3D_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region User interface update
        /// <summary>
        /// Runs on every subject value change. It blanks the 2D and 3D training labels and their
        /// tooltips, clears the sensor ID box and marks it as written, and empties the file error
        /// label while setting its text color to red.
        /// </summary>
        private void UpdateFieldCalFields()
        {
            lblTrain3D.Text = "";
            lblTrain2D.Text = "";
            this.mToolTips.SetToolTip( this.lblTrain2D, "" );
            this.mToolTips.SetToolTip( this.lblTrain3D, "" );
            txtSensorID.Text = "";
            txtSensorID.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
            lblFileError.Text = "";
            lblFileError.ForeColor = Color.Red;

        }

        /// <summary>
        /// Has two outcomes. With no subject or no grabber, every hardware picker is cleared and
        /// the saved selections are reset. Otherwise the grabber is applied only when it differs
        /// from the handler's current one, and the resulting selections are recorded. Either way,
        /// the tabs, the video format tooltip and the Create button are refreshed afterwards.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // this is because when subject is null, there is no value changed event any more, so do not change acqfifo selections.
            if (cboFrameGrabbers.SelectedIndex == -1)
                ResetSelections();

            // Covers both a null subject and a subject without a grabber. The combos are set to -1
            // and the format picker's menus are emptied.
            if (Subject == null || Subject.FrameGrabber == null)
            {
                // this is when click "new" in UI
                cboPorts.SelectedIndex = -1;
                cogPickVideoFormat.SelectedVideoFormat = "";
                cogPickVideoFormat.ClearMenus();
                cboFrameGrabbers.SelectedIndex = -1;
                ResetSelections();
            }
            else
            {
                lblTrain2D.Text = "";
                lblTrain3D.Text = "";
                // Compares references, so an equal but separate grabber object still counts as
                // different. When they differ, SetFrameGrabber updates the pickers and the new
                // indices and format are saved. The port index is saved only when the port combo
                // is visible; otherwise the earlier value is kept.
                if (!StaticUtilities.IsSameReference(_mAcqFifoHandler.SelectedFrameGrabber, Subject.FrameGrabber))
                {
                    // this is to let acqfifosubject to instantiate everything, when subject changed, but new and selected grabber is not the same.
                    SetFrameGrabber(Subject.FrameGrabber);
                    _mFrameGrabberSelected = cboFrameGrabbers.SelectedIndex;
                    _mVideoFormatSelected = cogPickVideoFormat.SelectedVideoFormat;
                    if (cboPorts.Visible)
                    {
                        _mPortSelected = cboPorts.SelectedIndex;
                    }
                }
            }

            // The whole tab set is rebuilt on each initialization, so tabs can come and go as the
            // subject changes.
            SetupTabs();
            RefreshPickVideoFormatToolTip();

            btnCreateFifo.Enabled = CanEnableCreateAcqFifoButton();
        }

        /// <summary>
        /// Lets outside code recompute whether fifo creation is allowed without reinitializing the
        /// control.
        /// </summary>
        public void SetupCreateFifoButton()
        {
            btnCreateFifo.Enabled = CanEnableCreateAcqFifoButton();
        }

        /// <summary>
        /// Removes the Misc tab when it is present, after clearing the tooltips of its sub-sampling
        /// controls. This method never adds the tab back. Errors are shown through the RkMiscTab
        /// message format.
        /// </summary>
        private void MiscTab()
        {
            AssertSafe();
            try
            {
                if (tabControl1.Controls.Contains(tabPageMisc))
                {
                    SetToolTip(lblSubSamplingSampleX, null);
                    SetToolTip(cboSampleX, null);
                    SetToolTip(lblSubSamplingSampleY, null);
                    SetToolTip(cboSampleY, null);
                    SetToolTip(grpSubSampling, null);
                    tabControl1.Controls.Remove(tabPageMisc);
                }
            }
            catch (Exception e)
            {
                DisplayMessage(string.Format(VisionProUI.Controls.Properties.Resources.RkMiscTab, e.Message));
            }
        }

        /// <summary>
        /// Each tab method runs in a fixed sequence, and the Settings tab is then selected, so the
        /// user lands on Settings after every initialization.
        /// </summary>
        private void SetupTabs()
        {
            SettingsTab();
            DSSeriesTab();
            StrobeAndTriggerTab();
            RegionTab();
            LookupTableTab();
            LineScanTab();
            CalibrationTab();
            GigETab();
            MiscTab();
            ImagingDeviceTab();
            GenTlTab();
            CustomPropertiesTab();
            tabControl1.SelectedTab = tabPageSettings;
        }
        #endregion

        #region GUI events

        #region Misc tab
        /// <summary>
        /// A new sensor choice clears both training labels, but only while a subject is set.
        /// </summary>
        private void cboSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Subject != null)
            {
                lblTrain2D.Text = "";
                lblTrain3D.Text = "";
            }
        }


        #endregion

        #region Calibration tab.
        /// <summary>
        /// Any key other than Return marks the text as changed but not yet written. Return marks it
        /// as written and, with a subject set, replaces a blank or whitespace-only name with
        /// "Sensor2D"; for example, "  " becomes "Sensor2D".
        /// </summary>
        private void txtCalibratedSpaceName2D_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                txtCalibratedSpaceName2D.BackColor = ToolPropertyProvider.UserChangeNotWrittenBackColor;
            else
            {
                txtCalibratedSpaceName2D.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
                if (Subject != null && txtCalibratedSpaceName2D.Text != "Sensor2D" && string.IsNullOrWhiteSpace(txtCalibratedSpaceName2D.Text))
                    txtCalibratedSpaceName2D.Text = "Sensor2D";
            }
        }

        /// <summary>
        /// Leaving the box counts as finishing the edit, so it is marked as written and, with a
        /// subject set, a blank name becomes "Sensor2D".
        /// </summary>
        private void txtCalibratedSpaceName2D_Leave(object sender, EventArgs e)
        {
            txtCalibratedSpaceName2D.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
            if (Subject != null && Subject != null && txtCalibratedSpaceName2D.Text != "Sensor2D" && string.IsNullOrWhiteSpace(txtCalibratedSpaceName2D.Text))
                txtCalibratedSpaceName2D.Text = "Sensor2D";
        }

        /// <summary>
        /// Follows the same rule as the 2D name, using "Sensor3D" as the default for a blank name.
        /// </summary>
        private void txtCalibratedSpaceName3D_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                txtCalibratedSpaceName3D.BackColor = ToolPropertyProvider.UserChangeNotWrittenBackColor;
            else
            {
                txtCalibratedSpaceName3D.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
                if (Subject != null && txtCalibratedSpaceName3D.Text != "Sensor3D" && string.IsNullOrWhiteSpace(txtCalibratedSpaceName3D.Text))
                    txtCalibratedSpaceName3D.Text = "Sensor3D";
            }

        }

        /// <summary>
        /// On leaving, the box is marked as written and, with a subject set, a blank name is filled
        /// with "Sensor3D".
        /// </summary>
        private void txtCalibratedSpaceName3D_Leave(object sender, EventArgs e)
        {
            txtCalibratedSpaceName3D.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
            if (Subject != null && Subject != null && txtCalibratedSpaceName3D.Text != "Sensor2D" && string.IsNullOrWhiteSpace(txtCalibratedSpaceName3D.Text))
                txtCalibratedSpaceName3D.Text = "Sensor3D";
        }

        /// <summary>
        /// The two Y-scale boxes take turns being shown. When re-rendering is checked, numScaleY is
        /// shown; otherwise numRangeScaleY is shown. BringToFront puts the visible box on top of
        /// the hidden one.
        /// </summary>
        private void chkReRender_CheckedChanged(object sender, EventArgs e)
        {
            if (chkReRender.Checked)
            {
                numRangeScaleY.Visible = false;
                numScaleY.Visible = true;
                numScaleY.BringToFront();
            }
            else
            {
                numRangeScaleY.Visible = true;
                numScaleY.Visible = false;
                numRangeScaleY.BringToFront();
            }
        }

        #endregion

        /// <summary>
        /// Runs the base handler first, then forwards the event to the line-scan editor and resets
        /// the field calibration fields. After that, only the first matching flag branch runs. The
        /// pixel format and encoder branches need an exact flag value, while the region branch only
        /// tests one bit.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, MivaNix.ChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            if (_lsedit != null)
            {
                _lsedit.ValuesChanged(sender, e);
            }
           
            try
            {
                UpdateFieldCalFields();

                // An exact match is required, so an event that carries this flag together with
                // others skips this branch. Combo indices map as follows: Grayscale 0, ColorRGB24
                // 1, ColorBayerRG 2, ColorYCbCr411 3, and any other format 4.
                if (e.StateFlags == 562949953421312L)
                {
                    if (Subject.OutputPixelFormat == ImagePixelFormatConstants.ColorBayerRG)
                        cboConversion.SelectedIndex = 2;
                    else if (Subject.OutputPixelFormat == ImagePixelFormatConstants.Grayscale)
                        cboConversion.SelectedIndex = 0;
                    else if (Subject.OutputPixelFormat == ImagePixelFormatConstants.ColorRGB24)
                        cboConversion.SelectedIndex = 1;
                    else if (Subject.OutputPixelFormat == ImagePixelFormatConstants.ColorYCbCr411)
                        cboConversion.SelectedIndex = 3;
                    else
                        cboConversion.SelectedIndex = 4;
                }
                else if ((e.StateFlags & 1073741824L) != 0)
                {
                    // Reads the region from the subject's owned ROI parameters. Each box is
                    // written only when its value differs, so unchanged boxes keep their value.
                    int x, y, width, height;
                    Subject.OwnedROIParams.GetROIXYWidthHeight(out x, out y, out width, out height);
                    if (numRegionX.Value != x)
                        numRegionX.Value = x;
                    if (numRegionY.Value != y)
                        numRegionY.Value = y;
                    if (numRegionWidth.Value != width)
                        numRegionWidth.Value = width;
                    if (numRegionHeight.Value != height)
                        numRegionHeight.Value = height;
                }

                else if (e.StateFlags == 8589934592L ||
                    e.StateFlags == 16777216L)
                {
                    // Either of the two exact flag values refreshes the line-scan editor's
                    // start-on-encoder-count setting, and only when that editor exists.
                    if (_lsedit != null)
                        _lsedit.UpdateStartAcqOnEncoderCount();
                }
            }
            catch (Exception ex)
            {
                // If the subject has been cleared, the failure is ignored without a message.
                // Otherwise it is shown through the RkMAcqFifo message format.
                if (Subject == null)
                    return;

                DisplayMessage(string.Format(VisionProUI.Controls.Properties.Resources.RkMAcqFifo, ex.Message));
            }
        }

        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);
        }

        /// <summary>
        /// While the subject is in use, the fifo controls are disabled; they are re-enabled once it
        /// is no longer in use.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            InitializeFifoControls(!SubjectInUse);
        }

        #endregion


        #region User interface update functions
        /// <summary>
        /// Applies the group state to the hardware pickers, force-disables the four trigger mode
        /// radio buttons when enabled is false, and recomputes whether the Create button may be
        /// enabled.
        /// </summary>
        public void InitializeFifoControls(bool enabled)
        {
            GroupControlStates(enabled);
            mPropertyProvider.SetForceDisabled(radAuto, !enabled);
            mPropertyProvider.SetForceDisabled(radFreeRun, !enabled);
            mPropertyProvider.SetForceDisabled(radManual, !enabled);
            mPropertyProvider.SetForceDisabled(radSemiAuto, !enabled);
            btnCreateFifo.Enabled = CanEnableCreateAcqFifoButton();
        }

        /// <summary>
        /// A list assigned in the constructor, which outside code can fill but not replace.
        /// </summary>
        public System.Collections.ArrayList MasterFifos
        {
            get;
        }

        public bool IsEnabled
        {
            // True only when enumeration found at least one frame grabber; it stays false in
            // design mode, where no search runs.
            get { return cboFrameGrabbers.Items.Count > 0; }
        }

        /// <summary>
        /// The setter reapplies the group state using the frame grabber label's current Enabled
        /// value as that state. Toggling it therefore changes only the grabber combo and leaves the
        /// other pickers as they were.
        /// </summary>
        public bool FrameGrabberSelectionEnabled
        {
            get { return _frameGrabberSelectionEnabled; }
            set
            {
                _frameGrabberSelectionEnabled = value;
                GroupControlStates(lblFrameGrabbers.Enabled);
            }
        }

        /// <summary>
        /// Sets the trigger controls and the flush button directly, without the property provider's
        /// force-disable, and then applies the same state to the hardware picker group.
        /// </summary>
        internal void AcqFifoSubControlEnabled(bool state)
        {
            chkTriggerEnabled.Enabled = state;
            radAuto.Enabled = state;
            radManual.Enabled = state;
            radFreeRun.Enabled = state;
            radSemiAuto.Enabled = state;
            btnFlushFifo.Enabled = state;
           
            GroupControlStates(state);
        }

        /// <summary>
        /// The frame grabber combo needs both the group state and the selection flag. With enabled
        /// true and selection disabled, for example, the label is enabled but the combo is not,
        /// while the format and port pickers follow enabled alone.
        /// </summary>
        private void GroupControlStates(bool enabled)
        {
            lblFrameGrabbers.Enabled = enabled;
            cboFrameGrabbers.Enabled = (enabled && _frameGrabberSelectionEnabled);
            lblVideoFormats.Enabled = enabled;
            cogPickVideoFormat.Enabled = enabled;
            lblCameraPort.Enabled = enabled;
            cboPorts.Enabled = enabled;
        }
        #endregion
    }
}
