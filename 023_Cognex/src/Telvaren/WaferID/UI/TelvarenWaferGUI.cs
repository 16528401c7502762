/*
 * Defines the partial user control for the wafer reading screen and implements the zoom/pan view
 * controller service interface. It keeps the aggregate, image, results and graphics views, three
 * blue editable region graphics, 50 tuning-limit slots and a set of event handler fields, and
 * exposes the controls that InitializeComponent creates through public properties. The constructor
 * runs in a set order: it forces the sheet-tab UI type before InitializeComponent builds the
 * controls, then sets up help, fills the network tree image list and the statistics columns,
 * refreshes the UI strings, adds the views and finally creates the region graphics.
 * SetupOnlineHelp builds the help file path from the executing assembly's folder and version,
 * falling back to English. DisposeViews releases the views it owns and nulls each field, so a
 * second call skips them.
 */
using Cognex.Telvaren.Geometry;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.WaferID.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Controls;

namespace Cognex.Telvaren.WaferID.UI
{
    /// <summary>
    /// This class defines the graphical user interface for the Wafer ID
    /// application.
    /// </summary>
    public partial class TelvarenWaferGUI : UserControl, ITelvarenZoomPanViewControllerService
    {
        /// <summary>
        /// Region size limits: width has only a lower bound of 4, while height is bounded on both
        /// sides, from 4 up to 480.
        /// </summary>
        private const int MIN_REGION_WIDTH = 4;
        private const int MIN_REGION_HEIGHT = 4;
        private const int MAX_REGION_HEIGHT = 480;
        /// <summary>
        /// Character size limits: width may range from 5 to 480 and height from 6 to 480, so the
        /// smallest allowed character is one unit taller than it is wide.
        /// </summary>
        private const int MIN_CHAR_WIDTH = 5;
        private const int MIN_CHAR_HEIGHT = 6;
        private const int MAX_CHAR_WIDTH = 480;
        private const int MAX_CHAR_HEIGHT = 480;

        //expand panel
        private const string ExpandImgStringTag = "ExpandImage";
        /// <summary>
        /// Tag strings that mark which of the two expand-button images is in use; the two values
        /// differ, so a tag compare tells the expanded and collapsed states apart.
        /// </summary>
        private const string CollapseImgStringTag = "CollapseImage";
        /// <summary>
        /// The normal and live-mode expand amounts are both 192, so the panel currently grows by
        /// the same amount in either mode.
        /// </summary>
        private const int ExpandAmount = 192;
        private const int LiveModeExpandAmount = 192;

        #region Variables
        //Views
        TelvarenAggregateView _mainView;
        /// <summary>
        /// Holds the displayed image; DisposeViews disposes it first and then sets it to null.
        /// </summary>
        TelvarenImageView _imageView;
        /// <summary>
        /// Receives whatever array is assigned to ResultGraphics as its Content. Unlike the other
        /// three views, DisposeViews does not dispose it.
        /// </summary>
        TelvarenGraphicsView _ResultsView;
        /// <summary>
        /// DisposeViews disposes this view after the image view and before the aggregate view.
        /// </summary>
        TelvarenGraphicsView _graphicsView;

        //Regions
        TelvarenGraphicFlexRegion _regionForEditing;
        /// <summary>
        /// The constructor creates this graphic and the two below it, each with a blue pen, no axis
        /// and a null first argument. Each wraps its own new TelvarenFlexRegion, so changing one
        /// region's shape does not change the others. They are never null once construction ends.
        /// </summary>
        TelvarenGraphicFlexRegion _readRegionDisplay;
        TelvarenGraphicFlexRegion _sizeForEditing;
        /// <summary>
        /// Plain region data, unlike the drawable graphic wrappers above; the constructor does not
        /// assign it, so it starts out null.
        /// </summary>
        TelvarenFlexRegion _readRegion;              //Fixed a region of interest
        /// <summary>
        /// Like _readRegion, this starts out null because the constructor does not set it.
        /// </summary>
        TelvarenFlexRegion _sizeRegion;

        //Graphics
        ITelvarenGraphic[] _resultGraphics;

        //Data
        TelvarenWaferGUIController.TuneConfigData[] _tuningLimits = new TelvarenWaferGUIController.TuneConfigData[50];


        //State
        TelvarenWaferGUIState _state;
        /// <summary>
        /// Setting this stores the array and passes the same reference to _ResultsView.Content, so
        /// the results view shows it at once. _ResultsView must already be non-null when the setter
        /// runs, or a NullReferenceException is thrown.
        /// </summary>
        public ITelvarenGraphic[] ResultGraphics
        {
            get { return _resultGraphics; }
            set
            {
                _resultGraphics = value;
                _ResultsView.Content = value;
            }
        }
        /// <summary>
        /// Exposes the designer time box. The getter returns whatever box was last accepted.
        /// </summary>
        public TextBox TimeReadout
        {
            get
            {
                return timeReadout;
            }
            set
            {
                // Null assignments are ignored, so the property keeps returning the previous box,
                // which is the designer-created one until a non-null box is assigned.
                if (value != null)
                {
                    timeReadout = value;
                }
            }
        }
        /// <summary>
        /// Count of filter operations, starting at zero.
        /// </summary>
        private int filterOperationsCount = 0;

        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        private int _bestFitIndex;

        /// <summary>
        /// This field and every other EventHandler field below are null after construction, because
        /// neither the initializers nor the constructor assign them.
        /// </summary>
        private EventHandler _enterOriginChangedHandler;

        /// <summary>
        /// Starts out false.
        /// </summary>
        private bool _alreadyInRecovery;

        private EventHandler _feedbackChangedHandler;

        /// <summary>
        /// Public, writable flag that defaults to false; any caller can change it without
        /// notification.
        /// </summary>
        public bool GUIOnlinePromptToSave;

        private EventHandler _offsetChangedHandler;

        private EventHandler _posCalCompleteHandler;

        private EventHandler _posFilterAddHandler;

        private EventHandler _polarityCalCompleteHandler;

        /// <summary>
        /// Starts out false, since it has no initializer.
        /// </summary>
        private bool _zoomPanGraphicsEnabled;

        private EventHandler _selectedMarkChangedHandler;

        private EventHandler _selectedMarkCountChangedHandler;

        private EventHandler _servicesRunningChangedHandler;

        private EventHandler _securityLevelChangedHandler;

        private EventHandler _toolDataChangedHandler;

        private EventHandler _toolStatusChangedHandler;

        private EventHandler _additionalHandler1;

        private EventHandler _additionalHandler2;

        private EventHandler _additionalHandler3;

        private EventHandler _additionalHandler4;

        private EventHandler _additionalHandler5;

        /// <summary>
        /// The zoom/pan mode starts as ClickGI.
        /// </summary>
        private Cognex.Telvaren.Services.ZoomPanFlags _zoomPanState = Cognex.Telvaren.Services.ZoomPanFlags.ClickGI;

        /// <summary>
        /// Starts true, so clicking zooms in by default.
        /// </summary>
        private bool _clickToZoomIn = true;

        #endregion

        #region Controls
        /// <summary>
        /// Container for the components created by the designer, kept so they can be disposed
        /// together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage fileTab;
        private System.Windows.Forms.TabPage setupTab;
        private System.Windows.Forms.TabPage optionsTab;
        private System.Windows.Forms.TabPage runTab;
        private System.Windows.Forms.TabPage aboutTab;
        private System.Windows.Forms.Button readButton;
        private System.Windows.Forms.Label lblScore;
        private System.Windows.Forms.TextBox tuningScoreTextBox;
        /// <summary>
        /// Exposed through ViewControl. DisposeViews disposes its View and reads it without a null
        /// check on the control itself.
        /// </summary>
        private TelvarenViewControl telvarenViewControl1;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage GeneralTab;
        private System.Windows.Forms.Button btnEditRegion;
        private System.Windows.Forms.TabPage lightingTab;
        private System.Windows.Forms.TabPage tuningTab;
        private System.Windows.Forms.TabPage AdvancedTab;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button cancelEditRegionButton;
        private System.Windows.Forms.Button btnEditSize;
        private System.Windows.Forms.TabPage inSightNetworkTab;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabPage readOptionsSubTab;
        private System.Windows.Forms.TabPage IoOptionsTab;
        private System.Windows.Forms.TabPage LoggingOptionsTab;
        private System.Windows.Forms.Label orderLabel;
        private System.Windows.Forms.Label timeoutLabel;
        private System.Windows.Forms.ComboBox orderComboBox;
        private System.Windows.Forms.NumericUpDown timeoutNumericUpDown;
        private System.Windows.Forms.CheckBox allowRotatedAndArcCheckBox;
        private System.Windows.Forms.CheckBox showOutputGraphicsCheckBox;
        private System.Windows.Forms.CheckBox disableAcquireCheckBox;
        private System.Windows.Forms.CheckBox outputPassedCheckBox;
        private System.Windows.Forms.CheckBox outputScoreCheckBox;
        private System.Windows.Forms.CheckBox outputStringCheckBox;
        private System.Windows.Forms.ComboBox protocolComboBox;
        private System.Windows.Forms.ComboBox outputDestinationComboBox;
        private System.Windows.Forms.ComboBox triggerComboBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.Label protocolLabel;
        private System.Windows.Forms.Label outputDestinationLabel;
        private System.Windows.Forms.Label triggerLabel;
        private System.Windows.Forms.NumericUpDown portNumericUpDown;
        private System.Windows.Forms.Label passwordLabel2;
        private System.Windows.Forms.Label userLabel2;
        private System.Windows.Forms.Label fileNameLabel2;
        private System.Windows.Forms.Label hostNameLabel2;
        private System.Windows.Forms.TextBox passwordTextBox2;
        private System.Windows.Forms.TextBox userTextBox2;
        private System.Windows.Forms.TextBox fileNameTextBox2;
        private System.Windows.Forms.TextBox hostNameTextBox2;
        private System.Windows.Forms.CheckBox logFailedImageCheckBox;
        private System.Windows.Forms.CheckBox logPassedCheckBox;
        private System.Windows.Forms.CheckBox logScoreCheckBox;
        private System.Windows.Forms.CheckBox logStringCheckBox;
        private System.Windows.Forms.ComboBox checksumComboBox;
        private System.Windows.Forms.ComboBox markComboBox;
        private System.Windows.Forms.TextBox fieldDefTextBox;
        private System.Windows.Forms.TextBox fieldStringTextBox;
        private System.Windows.Forms.NumericUpDown acceptThresholdNumericUpDown;
        private System.Windows.Forms.NumericUpDown characterThresholdNumericUpDown;
        private System.Windows.Forms.ComboBox retryComboBox;
        private System.Windows.Forms.ComboBox imageOrientationComboBox;
        private System.Windows.Forms.Button autoFieldButton;
        private System.Windows.Forms.Label fieldDefLabel;
        private System.Windows.Forms.Label fieldStringLabel;
        private System.Windows.Forms.Label checksumLabel;
        private System.Windows.Forms.Label markLabel;
        private System.Windows.Forms.Label acceptThresholdLabel;
        private System.Windows.Forms.Label characterThresholdLabel;
        private System.Windows.Forms.Label retryLabel;
        private System.Windows.Forms.Label imageOrientationLabel;
        private System.Windows.Forms.ComboBox modeComboBox;
        private System.Windows.Forms.Label powerLabel;
        private System.Windows.Forms.Label modeLabel;
        private System.Windows.Forms.TextBox triedTextBox;
        private System.Windows.Forms.TextBox passedTextBox;
        private System.Windows.Forms.TextBox scoreTextBox;
        private System.Windows.Forms.TextBox stringTextBox;
        private System.Windows.Forms.Label triedLabel;
        private System.Windows.Forms.Label passedLabel;
        private System.Windows.Forms.Label matchStringLabel;
        private System.Windows.Forms.Label scoreLabel;
        private System.Windows.Forms.Label stringLabel;
        private System.Windows.Forms.TextBox matchStringTextBox;
        private System.Windows.Forms.CheckBox sizeCheckBox;
        private System.Windows.Forms.CheckBox lightCheckBox;
        private System.Windows.Forms.CheckBox filterTuneCheckBox;
        private System.Windows.Forms.Button resetButton2;
        private System.Windows.Forms.Button acceptButton;
        private System.Windows.Forms.Button startPauseButton;
        private System.Windows.Forms.ProgressBar tuneProgressBar;
        private System.Windows.Forms.Label selectedMarkLabel;
        private System.Windows.Forms.GroupBox statisticsGroupBox2;
        private System.Windows.Forms.Label summaryLabel;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.GroupBox supportedMarkTypesGroupBox;
        private System.Windows.Forms.CheckBox twoDimensionCheckBox;
        private System.Windows.Forms.CheckBox barcodeCheckBox;
        private System.Windows.Forms.CheckBox ocrCheckBox;
        private System.Windows.Forms.GroupBox sensorInformationGroupBox;
        private System.Windows.Forms.TextBox hostNameTextBox;
        private System.Windows.Forms.TextBox ipAddressTextBox;
        private System.Windows.Forms.TextBox macAddressTextBox;
        private System.Windows.Forms.TextBox firmwareVersionTextBox;
        private System.Windows.Forms.TextBox serialNumberTextBox;
        private System.Windows.Forms.Label hostNameLabel;
        private System.Windows.Forms.Label ipAddressLabel;
        private System.Windows.Forms.Label macAddressLabel;
        private System.Windows.Forms.Label firmwareVersionLabel;
        private System.Windows.Forms.Label serialNumberLabel;
        private System.Windows.Forms.GroupBox applicationInformationGroupBox;
        private System.Windows.Forms.TextBox versionTextBox;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.GroupBox barcodeOptionsGroupBox;
        private System.Windows.Forms.GroupBox ocrOptionsGroupBox;
        private System.Windows.Forms.Label spacingLabel;
        private System.Windows.Forms.CheckBox threeDigitCheckBox;
        private System.Windows.Forms.CheckBox hyphenCheckBox;
        private System.Windows.Forms.Label reportLabel;
        private System.Windows.Forms.Label compressionLabel;
        private System.Windows.Forms.ComboBox compressionComboBox;
        private System.Windows.Forms.GroupBox jobsGroupBox;
        private System.Windows.Forms.Button saveAsJobButton;
        private System.Windows.Forms.Button saveJobButton;
        private System.Windows.Forms.Button loadJobButton;
        private System.Windows.Forms.GroupBox imageGroupBox;
        private System.Windows.Forms.Button saveAsImageButton;
        private System.Windows.Forms.Button loadImageButton;
        private System.Windows.Forms.GroupBox ftpGroupBox;
        private System.Windows.Forms.Button ftpWindowButton;
        private System.Windows.Forms.TextBox selectedMarkTextBox;
        private System.Windows.Forms.TreeView networkTreeView;
        /// <summary>
        /// Declared as a Panel, not a GroupBox, although the name ends in GroupBox.
        /// </summary>
        private System.Windows.Forms.Panel lightRowsGroupBox;
        private System.Windows.Forms.GroupBox telvarenGroupBox2;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.TextBox hostNameTextBox1;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Label hostNameLabel3;
        private System.Windows.Forms.Button disconnectButton;
        private System.Windows.Forms.ListView configurationListBox;
        private System.Windows.Forms.HScrollBar powerNumericScrollBar;
        private System.Windows.Forms.RadioButton relaxedRadioButton;
        private System.Windows.Forms.RadioButton standardRadioButton;
        private System.Windows.Forms.Label avgResponseLabel;
        private System.Windows.Forms.Label failedLabel;
        private System.Windows.Forms.Label passedLabel2;
        private System.Windows.Forms.Label attemptsLabel;
        private System.Windows.Forms.ListView statisticsListView;
        private System.Windows.Forms.ColumnHeader configColumnHeader;
        private System.Windows.Forms.ColumnHeader attemptsColumnHeader;
        private System.Windows.Forms.ColumnHeader passedColumnHeader;
        private System.Windows.Forms.ColumnHeader failedColumnHeader;
        private System.Windows.Forms.ColumnHeader avgResponseHeader;
        private System.Windows.Forms.Button liveManualButton;
        /// <summary>
        /// The lightRowsCheckBox fields are not in numeric order, and lightRowsCheckBox3 is
        /// declared further down, after rowCheckBoxExternal.
        /// </summary>
        private ImageCheckBox lightRowsCheckBox1;
        private ImageCheckBox lightRowsCheckBox0;
        private ImageCheckBox lightRowsCheckBox15;
        private ImageCheckBox lightRowsCheckBox14;
        private ImageCheckBox lightRowsCheckBox13;
        private ImageCheckBox lightRowsCheckBox12;
        private ImageCheckBox lightRowsCheckBox11;
        private ImageCheckBox lightRowsCheckBox10;
        private ImageCheckBox lightRowsCheckBox9;
        private ImageCheckBox lightRowsCheckBox8;
        private ImageCheckBox lightRowsCheckBox7;
        private ImageCheckBox lightRowsCheckBox6;
        private ImageCheckBox lightRowsCheckBox5;
        private ImageCheckBox lightRowsCheckBox4;
        private ImageCheckBox lightRowsCheckBox2;
        private System.Windows.Forms.Panel currentJobGroupBox;
        private System.Windows.Forms.Panel userNameGroupBox;
        private System.Windows.Forms.Panel accessGroupBox;
        private System.Windows.Forms.Panel connectionStateGroupBox;
        private System.Windows.Forms.Label currentJobLabel;
        private System.Windows.Forms.Label userNameLabel3;
        private System.Windows.Forms.Label accessLabel;
        private System.Windows.Forms.Label connectionStateLabel;
        private System.Windows.Forms.ComboBox zoomComboBox;
        private System.Windows.Forms.CheckBox onlineCheckBox;
        private System.Windows.Forms.Label zoomLabel;
        private System.Windows.Forms.Button acquireButton;
        private System.Windows.Forms.Button expandImageButton;
        private System.Windows.Forms.TabPage CustomFiltersTab;
        private System.Windows.Forms.Button deleteOperationButton;
        private System.Windows.Forms.TabControl runSubTabControl;
        private System.Windows.Forms.TabPage resultsTabPage;
        private System.Windows.Forms.TabPage recoveryTabPage;
        private System.Windows.Forms.GroupBox readLogGroupBox;
        private System.Windows.Forms.TextBox readLogTextBox;
        private System.Windows.Forms.GroupBox recoveryConfigGroupBox;
        private System.Windows.Forms.GroupBox lightModeTelvarenGroupBox;
        private System.Windows.Forms.Label lightModelabel2;
        private System.Windows.Forms.Label powerLabel2;
        private System.Windows.Forms.HScrollBar powerHScrollBar;
        private System.Windows.Forms.GroupBox operationsGroupBox;
        private System.Windows.Forms.Button addOperationButton;
        private System.Windows.Forms.ListBox availableOperationListBox;
        private System.Windows.Forms.Button operationUpButton;
        private System.Windows.Forms.Button operationDownButton;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.GroupBox tuningSelectionsGroupBox;
        private System.Windows.Forms.Button tuningLimitsButton;
        private System.Windows.Forms.CheckBox customTuningCheckBox;
        private System.Windows.Forms.ComboBox operationComboBox;
        private System.Windows.Forms.Button editFilterButton;
        /// <summary>
        /// Exposed through ViewScrollBar, which lets callers swap the vertical scroll bar instance.
        /// </summary>
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.ListBox recoveryConfigListBox;
        private System.Windows.Forms.TabPage SerialPortTab;
        private System.Windows.Forms.Label dataModeLabel;
        private System.Windows.Forms.ComboBox dataModeComboBox;
        private System.Windows.Forms.ComboBox flowControlComboBox;
        private System.Windows.Forms.ComboBox stopBitsComboBox;
        private System.Windows.Forms.ComboBox parityComboBox;
        private System.Windows.Forms.ComboBox dataBitsComboBox;
        private System.Windows.Forms.Label flowControlLabel;
        private System.Windows.Forms.Label stopBitsLabel;
        private System.Windows.Forms.Label parityLabel;
        private System.Windows.Forms.Label dataBitsLabel;
        private System.Windows.Forms.Label baudLabel;
        private System.Windows.Forms.ComboBox baudComboBox;
        private System.Windows.Forms.GroupBox detailsGroupBox;
        private System.Windows.Forms.Label outputTermValueLabel;
        private System.Windows.Forms.Label inputTermValueLabel;
        private System.Windows.Forms.NumericUpDown outputTerminatorNumericUpDown;
        private System.Windows.Forms.NumericUpDown inputTerminatorNumericUpDown;
        private System.Windows.Forms.Label outputTerminatorLabel;
        private System.Windows.Forms.Label inputTerminatorLabel;
        private System.Windows.Forms.NumericUpDown fixedInputLengthNumericUpDown;
        private System.Windows.Forms.CheckBox fixedInputLengthCheckBox;
        private System.Windows.Forms.CheckBox enhanceContrastCheckBox;
        private System.Windows.Forms.ComboBox lightModeComboBox;
        private System.Windows.Forms.Button copyFilterButton;
        private System.Windows.Forms.CheckBox updateImagesCheckBox;
        private System.Windows.Forms.ComboBox autoScoreComboBox;
        private System.Windows.Forms.GroupBox twoDGroupBox;
        private System.Windows.Forms.CheckBox appendSemiChecksumToT7CheckBox;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.GroupBox editSizeGroupBox;
        private System.Windows.Forms.Label charWidthLabel;
        private System.Windows.Forms.Label charHeightLabel;
        private System.Windows.Forms.NumericUpDown charWidthTextBox;
        private System.Windows.Forms.NumericUpDown charHeightTextBox;
        private System.Windows.Forms.Label autoScoreLabel;
        private System.Windows.Forms.Label InSightNetworkLabel;
        /// <summary>
        /// The grid whose columns are the Column0 through Param2Value fields declared further down.
        /// </summary>
        private CustomClipboardDataGridView dataGridView1;
        private System.Windows.Forms.GroupBox filterListGroupBox;
        private System.Windows.Forms.TabPage Startup;
        private System.Windows.Forms.GroupBox startupJobGroupBox;
        private System.Windows.Forms.CheckBox startupJobCheckBox;
        private System.Windows.Forms.ComboBox startupJobComboBox;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Exposed through ViewHScrollBar as the horizontal scroll bar for the view.
        /// </summary>
        private System.Windows.Forms.HScrollBar hScrollBar2;
        private System.Windows.Forms.ComboBox regionTolerance;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox compatibilityModeComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox regionToleranceCheckBox;
        private System.Windows.Forms.CheckBox failOutsideRegionCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox optimizationComboBox;
        private System.Windows.Forms.Label optimizationLabel;
        /// <summary>
        /// Columns of dataGridView1: an image column followed by text columns for the name, the
        /// parameters, a parameter count and two label/value pairs.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Column0;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Parameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Param1Label;
        private System.Windows.Forms.DataGridViewTextBoxColumn Param1Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Param2Label;
        private System.Windows.Forms.DataGridViewTextBoxColumn Param2Value;
        private System.Windows.Forms.TextBox filterNameTextBox;
        private System.Windows.Forms.RadioButton filterOptimizeRadioButton;
        private System.Windows.Forms.RadioButton filterReplaceRadioButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown powerValue;
        private ImageCheckBox imageCheckBox2;
        private ImageCheckBox imageCheckBox1;
        private System.Windows.Forms.CheckBox filterEnableCheckBox;
        private FocusMetric focusMetric1;
        /// <summary>
        /// Backing control for TimeReadout; after a non-null assignment through that property, it
        /// refers to the box the caller passed in.
        /// </summary>
        private System.Windows.Forms.TextBox timeReadout;
        private System.Windows.Forms.CheckBox outputTimeCheckBox;
        private System.Windows.Forms.CheckBox logTimeCheckBox;
        private System.Windows.Forms.CheckBox rowCheckBox5;
        private System.Windows.Forms.CheckBox rowCheckBox7;
        private System.Windows.Forms.CheckBox rowCheckBox9;
        private System.Windows.Forms.CheckBox rowCheckBox11;
        private System.Windows.Forms.CheckBox rowCheckBox13;
        private System.Windows.Forms.CheckBox rowCheckBox15;
        private System.Windows.Forms.CheckBox rowCheckBox0;
        private System.Windows.Forms.CheckBox rowCheckBox2;
        private System.Windows.Forms.CheckBox rowCheckBox4;
        private System.Windows.Forms.CheckBox rowCheckBox6;
        private System.Windows.Forms.CheckBox rowCheckBox8;
        private System.Windows.Forms.CheckBox rowCheckBox10;
        private System.Windows.Forms.CheckBox rowCheckBox12;
        private System.Windows.Forms.CheckBox rowCheckBox14;
        private System.Windows.Forms.CheckBox rowCheckBox1;
        private System.Windows.Forms.CheckBox rowCheckBox3;
        private System.Windows.Forms.CheckBox rowCheckBoxAuxiliary;
        private System.Windows.Forms.CheckBox rowCheckBoxExternal;
        /// <summary>
        /// The lightRowsCheckBox field missing from the earlier run, declared here out of order.
        /// </summary>
        private ImageCheckBox lightRowsCheckBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// SetupOnlineHelp gives this provider the resolved help file path as its HelpNamespace.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.CheckBox removeSemiChecksum;
        #endregion

        #region Initialize
        /// <summary>
        /// Create the graphical user interface
        /// </summary>
        public TelvarenWaferGUI()
        {
            //Force the system to use sheet tabs
            TelvarenApplication.Configuration.SystemUIType = UIType.SheetTab;

            //Map the buttons to the user interface functions
            InitializeComponent();

            //Load the online help
            SetupOnlineHelp();
            // Images are added in a fixed order, so they get indices 0, 1 and 2. A tree node's
            // ImageIndex of 0, 1 or 2 then picks the disconnected, login or connected image, and
            // changing the order would swap the icons.
            WaferControlImages wci = new WaferControlImages();
            // A new ImageList replaces any list the tree view had before, so only these three
            // images are available.
            NetworkTreeView.ImageList = new ImageList();
            NetworkTreeView.ImageList.Images.Add(wci.GetImage(imageIndexEnum.HierarchyDisconnected));
            NetworkTreeView.ImageList.Images.Add(wci.GetImage(imageIndexEnum.HierarchyLogin));
            NetworkTreeView.ImageList.Images.Add(wci.GetImage(imageIndexEnum.HierarchyConnected));
            // The three count columns are right-aligned so their digits line up. The configuration
            // column keeps the default left alignment.
            attemptsColumnHeader.TextAlign = HorizontalAlignment.Right;
            passedColumnHeader.TextAlign   = HorizontalAlignment.Right;
            failedColumnHeader.TextAlign   = HorizontalAlignment.Right;
            avgResponseHeader.Width        = 100;          //Not a great way to hard code a value here, but the equivalent VB text box looked more like this.
            // Columns are added in the order configuration, attempts, passed, failed, average
            // response. A ListView shows sub-items by position, so each row's sub-items must
            // follow this order.
            statisticsListView.Columns.Add(configColumnHeader);
            statisticsListView.Columns.Add(attemptsColumnHeader);
            statisticsListView.Columns.Add(passedColumnHeader);
            statisticsListView.Columns.Add(failedColumnHeader);
            statisticsListView.Columns.Add(avgResponseHeader);

            //Setup the text for the user interface buttons
            UpdateUIStrings();

            //Create the views
            AddViews();

            // Created last in the constructor, after AddViews. All three share the same blue pen,
            // have no axis and each has its own empty region.
            _regionForEditing    = new TelvarenGraphicFlexRegion(null, TelvarenPens.Blue, new TelvarenFlexRegion(), DrawAxis.None);
            _readRegionDisplay   = new TelvarenGraphicFlexRegion(null, TelvarenPens.Blue, new TelvarenFlexRegion(), DrawAxis.None);
            _sizeForEditing      = new TelvarenGraphicFlexRegion(null, TelvarenPens.Blue, new TelvarenFlexRegion(), DrawAxis.None);
        }

        /// <summary>
        /// Accessor to the aggregate view.
        /// </summary>
        public TelvarenAggregateView MainView
        {
            // Returns the aggregate view that DisposeViews disposes last among the view fields.
            get { return _mainView; }
            // Assigning only replaces the field, so the old view is not disposed here.
            // DisposeViews disposes whatever view is stored when it runs.
            set { _mainView = value; }
        }

        /// <summary>
        /// Accessor to the main window display showing the part that we are measuring
        /// </summary>
        public TelvarenImageView ImageView
        {
            // Returns null once DisposeViews has run.
            get { return _imageView; }
            // Replacing the image view does not dispose the old one. DisposeViews disposes only
            // the view stored at the time it is called.
            set { _imageView = value; }
        }

        public TelvarenViewControl ViewControl
        {
            // Returns the designer view control whose View DisposeViews releases.
            get { return telvarenViewControl1; }
            // Setting this changes which control DisposeViews works on. Setting it to null makes
            // DisposeViews throw, because it reads View without a null check.
            set { telvarenViewControl1 = value; }
        }

        public VScrollBar ViewScrollBar
        {
            // Gives callers the vertical scroll bar, which is the vScrollBar1 field.
            get { return vScrollBar1; }
            set { vScrollBar1 = value; }
        }

        public HScrollBar ViewHScrollBar
        {
            // Gives callers the horizontal scroll bar, which is the hScrollBar2 field.
            get { return hScrollBar2; }
            set { hScrollBar2 = value; }
        }

        public TabControl MainTabs
        {
            // Returns the top-level tab control that holds the file, setup, options, run and about
            // pages.
            get { return tabControl1; }
            set { tabControl1 = value; }
        }
        /// <summary>
        /// Accessor to the part of the user interface tabs that displays various
        /// source information required to set up the system.
        /// </summary>
        public TabPage InSightNetworkTab
        {
            // The setter only changes the field; it does not add the page to any tab control or
            // remove it from one.
            get { return inSightNetworkTab; }
            set { inSightNetworkTab = value; }
        }

        /// <summary>
        /// Accessor to the part of the user interface tabs that displays various
        /// source information required to set up the system.
        /// </summary>
        public TabPage FileTab
        {
            // As with the other tab accessors, assigning a page here changes only the field, not
            // the tabs the user sees.
            get { return fileTab; }
            set { fileTab = value; }
        }

        /// <summary>
        /// Accessor to the part of the user interface tabs that displays various
        /// source information required to set up the system.
        /// </summary>
        public TabPage SetupTab
        {
            get { return setupTab; }
            set { setupTab = value; }
        }

        /// <summary>
        /// Accessor to the part of the user interface tabs that displays various
        /// source information required to set up the system.
        /// </summary>
        public TabPage OptionsTab
        {
            get { return optionsTab; }
            set { optionsTab = value; }
        }

        public TabPage ReadOptionsSubTab 
        { 
            // Gives direct access to the read options page so callers can work with it without
            // walking the tab controls.
            get{ return  readOptionsSubTab;} 
            set { readOptionsSubTab = value;}
        }

        /// <summary>
        /// Accessor to the part of the user interface tabs that displays various
        /// source information required to set up the system.
        /// </summary>
        public TabPage RunTab
        {
            get { return runTab; }
            set { runTab = value; }
        }

        public TabControl RunSubTabControl
        {
            // Gives access to the run tab's own sub-tab control, as opposed to MainTabs.
            get { return runSubTabControl;}
            set { runSubTabControl = value;}
        }

        /// <summary>
        /// Accessor to the part of the user interface tabs that displays various
        /// source information required to set up the system.
        /// </summary>
        public TabPage AboutTab
        {
            get { return aboutTab; }
            set { aboutTab = value; }
        }

        /// <summary>
        /// Shut down the graphical user interface
        /// </summary>
        public void DisposeViews()
        {
            // Views are released in the order image, graphics, aggregate. Each field is nulled
            // right after Dispose, so a second call of this method does nothing for that view.
            if (_imageView != null)
            {
                _imageView.Dispose();
                _imageView = null;
            }

            if (_graphicsView != null)
            {
                _graphicsView.Dispose();
                _graphicsView = null;
            }

            // The aggregate view is disposed after the image and graphics views.
            if (_mainView != null)
            {
                _mainView.Dispose();
                _mainView = null;
            }

            // Unlike the fields above, telvarenViewControl1 itself is not checked for null, so this
            // method expects the designer control to still exist.
            if (telvarenViewControl1.View != null)
            {
                // The view is set to null after disposal, so a second call finds null and skips
                // it.
                telvarenViewControl1.View.Dispose();
                telvarenViewControl1.View = null;
            }
        }

        /// <summary>
        /// Declared here, away from the other controls in the Controls region.
        /// </summary>
        private System.Windows.Forms.TextBox txtReadResult;

        /// <summary>
        /// Only this class can set the value; SetupOnlineHelp writes the path to helpProvider1, not
        /// to this property.
        /// </summary>
        public string HelpNamespace { get; private set; }
        public void SetupOnlineHelp()
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            Version v = myAssembly.GetName().Version;
            // Starts from the folder that holds the executing assembly.
            string host = Path.GetDirectoryName(myAssembly.Location); //  executable folder
            // Moves up one level. If the assembly sits in a root folder, GetDirectoryName returns
            // null and the next Path.Combine throws ArgumentNullException.
            host = Path.GetDirectoryName(host);     //  one up the that
            host = Path.Combine(host, string.Format("In-Sight Wafer ID {0}.{1}.{2}", v.Major, v.Minor, v.Revision));
            host = Path.Combine(host, "Documentation");
            host = Path.Combine(host, "Help");

            // The culture's two-letter language code is upper-cased to form the file name, so
            // German "de" looks for Help_WID_DE.chm.
            string lang = TelvarenApplication.Culture.TwoLetterISOLanguageName.ToUpper();
            string fullPath = Path.Combine(host, "Help_WID_" + lang + ".chm");
            // When no help file exists for the current language, the English file in the same
            // folder is tried.
            if (!File.Exists(fullPath))
            {
                fullPath = Path.Combine(host, "Help_WID_EN.chm");	//  language not supported, default to English
            }

            // Only the folder is shown to the user. The method then carries on, so the constructor
            // still finishes.
            if (!File.Exists(fullPath))
            {
                MessageBox.Show("Could Not Find Help File in directory: " + host);
            }

                // The path is assigned even when neither file was found, so in that case the help
                // provider points at a path that does not exist.
                helpProvider1.HelpNamespace = fullPath;
        }
        #endregion
    }
}
