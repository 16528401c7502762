// DESCRIPTION:
//
// This module contains the member function definitions for the "TelvarenWaferGUIController.cs" class.
// This class is the primary GUI controller class for WaferGUI which is the Cognex Connectivity User Interface for Wafer.

#region Using Directives
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.WaferID.Controls;
using Cognex.Telvaren.InSight;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Net;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.Resources;
using System; 
using Cognex.Telvaren.WaferID;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
#endregion Using Directives
namespace Cognex.Telvaren.WaferID.UI { 
    using ValueRanges = Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges;
    /// <summary>
    /// Class name: TelvarenWaferGUIController
    ///
    /// Main class of the Cognex Connectivity UI for Wafer Image
    /// </summary>
    public partial class TelvarenWaferGUIController : IDisposable
    {   
        /***********************************************************/
        #region General Variables
        // The values both constructors start from (the connected one's light change thread waits on the event made here).
        private TelvarenWaferGUIController()
        {
            // Each Bitmap is constructed from its resource image, so the controller holds its own
            // plus, minus and blank bitmaps rather than the resource objects themselves.
            plus = new System.Drawing.Bitmap(Cognex.Telvaren.WaferID.Properties.Resources.plus);
            minus = new System.Drawing.Bitmap(Cognex.Telvaren.WaferID.Properties.Resources.minus);
            blank = new System.Drawing.Bitmap(Cognex.Telvaren.WaferID.Properties.Resources.blank);
            #region Filter Setup
            // The table below has one row per filter operation, and the row index is the operation
            // code shown in each trailing comment. Rows 0 and 25 are both named None. A -1 in a
            // range or default cell means that parameter is not used. For example, row 1, LowPass,
            // uses a combo box with a first parameter of 1 to 7 (default 1) and a second parameter
            // of 1 to 7 (default 2).
            OperationCountMax = 16;

            // display name, parameter type, min value, max value, default value, second parameter min value, second parameter max value, second parameter default value, last option value
            operationDefaults = new object[,] {
		        { "None"            , ParamType.Text	, -1, -1, -1,-1,-1,-1,0 },	//0
		        { "LowPass"         , ParamType.CBox	, 1,7,1, 1,7,2,0 },			//1
		        { "HighPass"        , ParamType.CBox	, 1, 60,1, 1,60,41,0 },		//2
		        { "Clipping"        , ParamType.Text	, 0,255,DEFAULT_ZOOM_VALUE, 0,255,150,1 },	//3
		        { "TopHat"          , ParamType.CBox	, 1, 60,1, 1,60,25,0 },		//4
		        { "Add"             , ParamType.Text	, 0,255,2, -1,-1,-1,0 },	//5
		        { "AND"             , ParamType.Text	, 0,255,2, -1,-1,-1,0 },	//6
		        { "OR"              , ParamType.Text	, 0,255,2, -1,-1,-1,0 },	//7
		        { "XOR"             , ParamType.Text	, 0,255,2, -1,-1,-1,0 },	//8
		        { "Equalize"        , ParamType.Text	, -1,-1,-1,-1,-1,-1,0 },	//9
		        { "Multiply"        , ParamType.Text	, 0,255,2, -1,-1,-1,0 },	//10
		        { "Quantize"        , ParamType.CBox	, 1,7,2, -1,-1,-1,0 },		//11
		        { "Erode"           , ParamType.CBox	, 1,7,2, 1,7,2,0 },			//12
		        { "Dilate"          , ParamType.CBox	, 1,7,2, 1,7,2,0 },			//13
		        { "BottomHat"       , ParamType.CBox	, 1,60,1, 1,60,25,0 },		//14
		        { "Open"            , ParamType.CBox	, 1,7,2, 1,7,2,0 },			//15
		        { "Close"           , ParamType.CBox	, 1,7,2, 1,7,2,0 },			//16
		        { "FillDark"        , ParamType.Text	, -1,-1,-1,-1,-1,-1,0 },		//17
		        { "FillLight"       , ParamType.Text	, -1,-1,-1,-1,-1,-1,0 },			//18
                { "ScaleOffset"     , ParamType.CBox    , 1,4,2, 0,255,0,0 },      //19
                { "Contrast"        , ParamType.Text    , -1,-1,-1,-1,-1,-1,0 },    //20
                { "OpticalDensity"  , ParamType.Text    , -1,-1,-1,-1,-1,-1,0 },    //21
                { "GreyDistance"    , ParamType.Text	, -1,-1,-1,-1,-1,-1,0 },     //22
                { "EraseDark"       , ParamType.Text	, 0,255,75, -1,-1,-1,0 },	//23
		        { "EraseLight"      , ParamType.Text	, 0,255,75, -1,-1,-1,0 },	//24
		        { "None"            , ParamType.Text	, -1,-1,-1,-1,-1,-1,0 },	//25
                { "Auto"            , ParamType.Text    , 0,8388607,0,-1,-1,-1,0 }      //26
	        };

            // The two name lists hold twelve names each and together cover the 24 table rows other
            // than None and Auto, with each of those names in exactly one list. The spellings must
            // match the first column of operationDefaults exactly for a name to line up with its
            // row.
            MorphologicalNames = new string[] {
            "Erode","Dilate","FillDark","FillLight",
            "LowPass" ,"HighPass","TopHat","BottomHat" ,
            "Open","Close","EraseDark","EraseLight"};

            LogicalNames = new string[] { "Clipping", "AND", "XOR", "OR", "Add", "Multiply", "ScaleOffset", "Quantize" ,"Equalize","Contrast" , "OpticalDensity", "GreyDistance"
		    }; 

            // The first entry comes from LocalStrings, so it appears in the user's language, while
            // the second entry is a fixed string.
            PredefinedFilters = new String[] { LocalStrings.None, "RecoveryFilter" };
            #endregion Filter Setup
            // Invalid is the same marker that SetComboBoxSelection ignores and that
            // GetComboBoxSelection returns for no selection, so both marks start out as "nothing
            // chosen".
            currentMark = EnumerationItem.Invalid;
            currentMarkColor = EnumerationItem.Invalid;
            UseNetworkTab = true;
            UseFileTab = true;
            // The listener is created here for the whole life of the controller and is released
            // and set to null in Dispose.
            _networkListener = new SolmetorNetworkListener();
            lastSensorState = SolmetorInSightState.Offline;
            // ValueRanges is the alias declared at the top of the namespace, so this default port
            // comes from the WaferIDControl UI value ranges. LastAttempts and lastLightPowerValue
            // start at -1, and all 50 FreePass flags start false.
            lastKnownValidPort = ValueRanges.OutputPort.DefaultValue;
            LastAttempts = -1;
            FreePass = new Boolean[50];
            // The table has sixteen entries, and each one is built by CreateBitArray from an
            // 18-character string of 0s and 1s.
            lightModeMap = new System.Collections.BitArray[] {
		        CreateBitArray("000000000000000000") , CreateBitArray("000000000110000000"),
		        CreateBitArray("000000001100000000") , CreateBitArray("000000000011000000"),
		        CreateBitArray("000000110000000000") , CreateBitArray("000000000000110000"),
		        CreateBitArray("000001100000000000") , CreateBitArray("000000000000011000"),
		        CreateBitArray("000011000000000000") , CreateBitArray("000000000000001100"),
		        CreateBitArray("001100000000000000") , CreateBitArray("000000000000000011"),
		        CreateBitArray("000000000000000000") , CreateBitArray("010000000000000000"),
		        CreateBitArray("100000000000000000") , CreateBitArray("000000000000000000")
	        };

            lastLightPowerValue = -1;
            // The three tuning button captions are read once here, so later caption changes only
            // switch between these stored strings.
            startButtonText = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.TuneStartButtonText();
            pauseButtonText = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.TunePauseButtonText();
            continueButtonText = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.TuneContinueButtonText();
            #region Read Settings
            // The AutoResetEvent starts unsignalled (false), so a thread waiting on it blocks
            // until Set is called. Dispose calls Set before it disposes the event.
            partialImageUpdateAllowed = true;
            executeQueuedLightChangeAutoResetEvent = new System.Threading.AutoResetEvent(false);
            #endregion Read Settings
            // The six zoom items are kept in this order in a read-only collection, the same kind
            // of collection that GetComboBoxSelection uses to map a combo box's text back to an
            // item.
            zoomCodeItems = new ROEnumerationItemCollection(new EnumerationItem[] { ZoomType0, ZoomType1, ZoomType2, ZoomType3, ZoomType4, ZoomType5 });
            // OldJobFileName starts empty, and UpdateControls overwrites it with the sensor's
            // active job file each time it runs successfully.
            OldJobFileName = "";
            OnlineCheckBox_ChangedDone = true;
        }

        /// <summary>
        /// The constructor chains to the private one, so all default values and tables exist before
        /// any control is wired. No sensor is connected yet, so the image, acquisition and online
        /// controls start disabled and only Connect is enabled. SetAllGuiItems_EnabledState
        /// recomputes these states once a connection exists.
        /// </summary>
        public TelvarenWaferGUIController(TelvarenWaferGUI control) : this()
        {
            RefreshDiscoveryService();
            // This call stores the control in _control and attaches the event handlers. The lines
            // that follow use _control, so it has to run before them.
            InitializeControlsForWaferGUI(control);
            RemoveTabs();
            AddTopButtonBarControls(_control.InSightNetworkTab);
            _control.AcquireButton.Enabled = false;
            _control.ExpandImageButton.Enabled = false;
            _control.LiveManualButton.Enabled = false;
            _control.ZoomComboBox.Enabled = false;
            _control.OnlineCheckBox.Enabled = false;
            _control.DisableAcquireCheckBox.Enabled = false;
            UpdateNetworkTreeView(MAX_ZOOM_VALUE);
            // Index 0 selects the first configuration. The region handlers and UpdateControls all
            // work on SelectedConfigIndex.
            SelectedConfigIndex = 0;
            _control.ConnectButton.Enabled = true;
            _control.DisconnectButton.Enabled = false;
            
            // The image view controls go onto the same network tab after the top button bar has
            // been added.
            AddImageViewControls(_control.InSightNetworkTab);
            SetAppVersion();
        }

        /// <summary>
        /// Dispose detaches this controller's handlers from the control, releases the views, the
        /// listener and the sensor connection, and then stops the light change thread. Because
        /// _control and _networkListener are set to null after use, a second call skips those
        /// blocks. Removing a handler with a new EventHandler works because delegates compare equal
        /// when they share the same target and method.
        /// </summary>
        public void Dispose()
        {
            if (_control != null)
            {
                // The tuning controls are shut down first, while _control and its child controls
                // are still available.
                KillTuningControls();

                _control.Read -= new EventHandler(control_Read);
                _control.Acquire -= new EventHandler(control_Acquire);
                _control.ReadRegionChanged -= new EventHandler(control_ReadRegionChanged);
                _control.SizeRegionChanged -= new EventHandler(control_SizeRegionChanged);
                _control.RefreshButton.Click -= new EventHandler(RefreshButton_Clicked);
                _control.ConnectButton.Click -= new EventHandler(control_Connect_Clicked);
                _control.DisconnectButton.Click -= new EventHandler(control_Disconnect_Clicked);
                _control.LiveManualButton.Click -= new EventHandler(LiveManualButton_Click);
                _control.ExpandImageButton.Click -= new EventHandler(ExpandImageButton_Click);
                _control.EditSizeButton.Click -= new EventHandler(btnEditSize_Click);
                _control.EditRegionButton.Click -= new EventHandler(btnEditRegion_Click);
                _control.CancelEditButton.Click -= new EventHandler(btnCancelEditRegion_Click);
                _control.EditSaveButton.Click -= new EventHandler(btnEditSaveRegion_Click);
                _control.MainTabs.Selecting -= new TabControlCancelEventHandler(tabControl1_Selecting);
                _control.MainTabs.SelectedIndexChanged -= new EventHandler(tabControl1_SelectedIndexChanged);
                _control.SetupTabSubTabs.SelectedIndexChanged -= new EventHandler(SetupTabSubTabs_SelectedIndexChanged);
                _control.ViewControl.SizeChanged -= new EventHandler(ViewControl_SizeChanged);
                _control.ViewScrollBar.ValueChanged -= new EventHandler(ViewScrollBar_ValueChanged);
                _control.ViewHScrollBar.ValueChanged -= new EventHandler(ViewHScrollBar_ValueChanged);
                _control.UpdateImagesCheckBox.CheckedChanged -= new EventHandler(UpdateImagesCheckBox_CheckedChanged);
                _control.RegionToleranceComboBox.SelectedIndexChanged -=
                    new System.EventHandler(RegionTolerance_Changed);
                _control.CompatibilityModeComboBox.SelectedIndexChanged -=
                    new System.EventHandler(CompatibilityMode_Changed);
                _control.RegionToleranceCheckBox.CheckedChanged -= new EventHandler(RegionToleranceCheckBox_CheckedChanged);
                _control.FailOutsideRegionCheckBox.CheckedChanged -= new EventHandler(FailOutsideRegionCheckBox_Changed);
                _control.ConfigurationListBox.AfterLabelEdit -= new LabelEditEventHandler(ConfigurationListBox_AfterLabelEdit);
                _control.ConfigurationListBox.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(ConfigurationListBox_KeyPress);
                copyConfigContextMenu.Popup -= new EventHandler(CopyConfigContextMenu_Popup);
                _control.FtpWindowButton.Click -= new EventHandler(FtpWindowButton_Click);
                _control.CharHeightTextBox.GotFocus -= new System.EventHandler(CharSizeNumeric_GotFocus);
                _control.CharWidthTextBox.GotFocus -= new System.EventHandler(CharSizeNumeric_GotFocus);
                _control.CharHeightTextBox.LostFocus -= new System.EventHandler(CharSizeNumeric_LostFocus);
                _control.CharWidthTextBox.LostFocus -= new System.EventHandler(CharSizeNumeric_LostFocus);
                _control.MainTabs.DragDrop -= new DragEventHandler(MainTabs_DragDrop);
                _control.MainTabs.DragEnter -= new DragEventHandler(MainTabs_DragEnter);
                _control.FilterDataGridView.CellContentClick -= new DataGridViewCellEventHandler(FilterDataGridView_CellContentClick);
                
                // ImageView can be null, so its zoom and pan subscription is only removed when it
                // exists.
                if (_control.ImageView != null)
                {
                    _control.ImageView.ZoomPanChanged -= new EventHandler(ImageView_ZoomPanChanged);
                }

                // The graphics view and the active handle are unsubscribed and then dropped, so
                // the controller keeps no references to them.
                if (_graphicsView != null)
                {
                    _graphicsView.SelectedHandleChanged -= new EventHandler(_graphicsView_SelectedHandleChanged);
                    _graphicsView = null;
                }

                if (_activeHandle != null)
                {
                    _activeHandle.HandleMoved -= new EventHandler(_activeHandle_HandleMoved);
                    _activeHandle = null;
                }

                // The views are disposed before _control is cleared, because DisposeViews is
                // called through _control.
                _control.DisposeViews();
                _control = null;
            }

            if (_networkListener != null)
            {
                _networkListener.Dispose();
                _networkListener = null;
            }

            // DisposeOfSensorConnection runs whether or not a control was attached.
            DisposeOfSensorConnection();
            // The kill flag is set before the event is signalled, so the woken light change thread
            // already sees the flag when it resumes. The event is disposed only after Set, and
            // then the thread is aborted.
            if (Execute_QueuedLightChanges_Thread != null)
            {
                KILL_LightChangeThread = true;
                executeQueuedLightChangeAutoResetEvent.Set();
                IDisposable ieaeIDisposable = executeQueuedLightChangeAutoResetEvent;
                ieaeIDisposable.Dispose();                
               Execute_QueuedLightChanges_Thread.Abort();
               
            }
        }
        #endregion General Variables
	    #region GUI Tree
        /// <summary>
        /// This method stores the control, subscribes the controller to its events, builds the
        /// copy-config context menu and sets up the LED map. It then starts the acquire thread and
        /// brings the status bar up to date. Dispose unsubscribes copyConfigContextMenu inside its
        /// _control check, and the menu is created here together with the assignment to _control,
        /// so both exist at the same time.
        /// </summary>
        private void InitializeControlsForWaferGUI(TelvarenWaferGUI control)
        {
            _control = control;
            _control.Read += new EventHandler(control_Read);
            _control.Acquire += new EventHandler(control_Acquire);
            _control.ReadRegionChanged += new EventHandler(control_ReadRegionChanged);
            _control.SizeRegionChanged += new EventHandler(control_SizeRegionChanged);
            _control.ConnectButton.Click += new EventHandler(control_Connect_Clicked);
            _control.RefreshButton.Click += new EventHandler(RefreshButton_Clicked);
            _control.DisconnectButton.Click += new EventHandler(control_Disconnect_Clicked);
            _control.LiveManualButton.Click += new EventHandler(LiveManualButton_Click);
            _control.ExpandImageButton.Click += new EventHandler(ExpandImageButton_Click);
            _control.EditSizeButton.Click += new EventHandler(btnEditSize_Click);
            _control.EditRegionButton.Click += new EventHandler(btnEditRegion_Click);
            _control.CharHeightTextBox.GotFocus += new System.EventHandler(CharSizeNumeric_GotFocus);
            _control.CharWidthTextBox.GotFocus += new System.EventHandler(CharSizeNumeric_GotFocus);
            _control.CharHeightTextBox.LostFocus += new System.EventHandler(CharSizeNumeric_LostFocus);
            _control.CharWidthTextBox.LostFocus += new System.EventHandler(CharSizeNumeric_LostFocus);
            _control.CancelEditButton.Click += new EventHandler(btnCancelEditRegion_Click);
            _control.EditSaveButton.Click += new EventHandler(btnEditSaveRegion_Click);
            _control.MainTabs.Selecting += new TabControlCancelEventHandler(tabControl1_Selecting);
            _control.MainTabs.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
            _control.SetupTabSubTabs.SelectedIndexChanged += new EventHandler(SetupTabSubTabs_SelectedIndexChanged);
            _control.ViewControl.SizeChanged += new EventHandler(ViewControl_SizeChanged);
            _control.ViewScrollBar.ValueChanged += new EventHandler(ViewScrollBar_ValueChanged);
            _control.ViewHScrollBar.ValueChanged += new EventHandler(ViewHScrollBar_ValueChanged);
            _control.UpdateImagesCheckBox.CheckedChanged += new EventHandler(UpdateImagesCheckBox_CheckedChanged);
            _control.RegionToleranceComboBox.SelectedIndexChanged += new System.EventHandler(RegionTolerance_Changed);
            _control.CompatibilityModeComboBox.SelectedIndexChanged += new System.EventHandler(CompatibilityMode_Changed);
            _control.RegionToleranceCheckBox.CheckedChanged += new EventHandler(RegionToleranceCheckBox_CheckedChanged);
            _control.FailOutsideRegionCheckBox.CheckedChanged += new EventHandler(FailOutsideRegionCheckBox_Changed);

            _control.MainTabs.DragDrop += new DragEventHandler(MainTabs_DragDrop);
            _control.MainTabs.DragEnter += new DragEventHandler(MainTabs_DragEnter);

            // The context menu holds a single Copy Config item, and its Click handler is attached
            // before the menu is built from the array.
            copyConfigMenuItems = new System.Windows.Forms.MenuItem[1];
            copyConfigMenuItems[0] = new System.Windows.Forms.MenuItem(LocalStrings.CopyConfig);
            copyConfigMenuItems[0].Click += new System.EventHandler(CopyConfigMenuItem_Click);
            copyConfigContextMenu = new System.Windows.Forms.ContextMenu(copyConfigMenuItems);
            _control.ConfigurationListBox.AfterLabelEdit += new LabelEditEventHandler(ConfigurationListBox_AfterLabelEdit);
            _control.ConfigurationListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ConfigurationListBox_KeyPress);
            copyConfigContextMenu.Popup += new EventHandler(CopyConfigContextMenu_Popup);
            _control.FtpWindowButton.Click += new EventHandler(FtpWindowButton_Click);
            _control.FilterDataGridView.CellContentClick += new DataGridViewCellEventHandler(FilterDataGridView_CellContentClick);
            // FullRowSelect makes a click in any cell select the whole filter row.
            _control.FilterDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            SetupLEDMap();
            // The acquire thread is started only after all handlers are attached, and the status
            // bar is refreshed last with the NULL connection info id.
            Start_Do_Acquire_Thread();
            StatusBarController();
            StatusBarUpdate(ConnectionInfoId.NULL);
        }
        #endregion GUI Tree
	    /// <summary>
	    /// The filter operation list is reloaded from the camera for the selected configuration
	    /// only when the Filters sub-tab is chosen. The reload is skipped while filterEditing is
	    /// set, so the list being edited is not reloaded.
	    /// </summary>
	    private void SetupTabSubTabs_SelectedIndexChanged(object sender, EventArgs e)
	    {
		    if (_control.SetupTabSubTabs.SelectedTab == _control.FiltersTab && !filterEditing)
		    {
			    LoadFilterOpListFromCamera(SelectedConfigIndex);
		    }
	    }

        /// <summary>
        /// UpdateControls returns false, leaving the controls as they are, when there is no
        /// connection, when the state is NotConnected, when InSight is null, or when any step
        /// throws. It returns true after every tab has been set up. AllowZoomRegistryUpdates is set
        /// back to true on every exit after it has been cleared: the null InSight return, the catch
        /// and the normal end.
        /// </summary>
        public bool UpdateControls()
        {
            if (_connection == null || _connection.State == SolmetorInSightState.NotConnected)
            {
                return false;
            }
            //Don't allow update events, since we're updating the controls manually here (CR3600)
            AllowZoomRegistryUpdates = false;
            try{
                SolmetorInSight InSightConnection = _connection.InSight;
                if (InSightConnection == null)
                {
                    AllowZoomRegistryUpdates = true;
                    return false;
                }
                // The file list request uses the "*" pattern together with the connection's own
                // remote address, user name and password.
                InSightConnection.GetInternalIsp().SendRequestFileList("*", InSightConnection.RemoteIPAddress.ToString(), InSightConnection.Username, InSightConnection.Password);
                OldJobFileName = InSightConnection.JobInfo.ActiveJobFile;
                ProcessWindowEvents(_control);
                StatusBarController();
                // Configurations are loaded before the region and results of SelectedConfigIndex
                // are pushed into the GUI, so the selected index refers to the freshly loaded set.
                SetupConfigurations();
                UpdateGUIFromCurrentRegion(SelectedConfigIndex);
                UpdateGUIFromResults();
                SensorToGuiTuningLimits();
                // The file tab is filled only when UseFileTab is set, which the constructor
                // defaults to true.
                if (UseFileTab)
                {
                    SetupFileTab();
                }
                SetupGeneralTab();
                SetupLightingTab();
                SetupTuningTab();
                SetupCustomFiltersTab();
                SetupAdvancedTab();
                OptionsTab();
                RunTab();
                AboutTabController();
                // Enabled states are computed last, so they reflect the values that the tab setup
                // steps have just loaded.
                SetAllGuiItems_EnabledState();
            }
            catch
            {
                // Any exception from the steps above is swallowed here, and the caller only sees
                // false.
                AllowZoomRegistryUpdates = true;
                return false;
            }
            AllowZoomRegistryUpdates = true;
            return true;
        }

        /// <summary>
        /// The method returns without changes when there is no connection. Otherwise it runs each
        /// tab's enable routine and then sets the individual buttons from the connection state, the
        /// access level, the job validity and the tuning and filterEditing flags.
        /// </summary>
        private void SetAllGuiItems_EnabledState()
        {
            if(_connection == null)
            {
                return;
            }


            SetFileControlsEnabled();
            SetSetupTabControlsEnabled();
            SetOptionsControlsEnabled();
            SetRunTabControlsEnabled();
            SetAboutTabControlsEnabled();
            UpdateReadButtonState();
            StatusBarUpdate(ConnectionInfoId.NULL);
            //Used for look at result checkbox in the run tab  CR3263
            bool bolAllowLookAtResultSettings = (_connection.Access ==
                                                    SolmetorInSightSecurityAccess.Full ||
                                                    _connection.Access ==
                                                    SolmetorInSightSecurityAccess.Locked);
            // bolAllowLookAtResultSettings is true for Full or Locked access, while Live/Manual
            // below needs Full access. For example, Locked access with a valid job, a connected
            // sensor and no tuning or filter editing enables the Online check box but leaves
            // Live/Manual disabled.
            _control.ExpandImageButton.Enabled = CanExpandImage();

            _control.AcquireButton.Enabled = CanAquire();
            _control.LiveManualButton.Enabled = (CanGoLive() && (_connection.Access == SolmetorInSightSecurityAccess.Full));



            //Connect and disconnect buttons:
            _control.ConnectButton.Enabled = (_connection.State == SolmetorInSightState.NotConnected );
            // Connect is enabled only in the NotConnected state. Cancel, Save, the zoom label and
            // the zoom combo box are enabled in any other state. Online additionally requires no
            // tuning or filter editing, Full or Locked access, a valid wafer job and no recovery
            // in progress. Disconnect requires only a connected state with no tuning and no filter
            // editing.
            if (_connection != null)
            {
                //Auto Tune buttons:
                _control.CancelEditButton.Enabled = !(_connection.State == SolmetorInSightState.NotConnected);
                _control.EditSaveButton.Enabled = !(_connection.State == SolmetorInSightState.NotConnected);

                _control.ZoomLabel.Enabled = !(_connection.State == SolmetorInSightState.NotConnected);
                _control.ZoomComboBox.Enabled = !(_connection.State == SolmetorInSightState.NotConnected);
                _control.OnlineCheckBox.Enabled = (_connection.State != SolmetorInSightState.NotConnected && !tuning && !filterEditing && ((bolAllowLookAtResultSettings) && (_connection.ValidWaferJob)) && !_control.AlreadyInRecovery);
                _control.DisconnectButton.Enabled = (_connection.State != SolmetorInSightState.NotConnected && !tuning && !filterEditing);

                // A null reference or a false value from GetLiveAcquisition leaves
                // LiveAcquisitionDisable false. Only a live acquisition value of true blocks the
                // Disable Acquire check box.
                BoolReference MinimalFrameAcquisition = _connection.GetLiveAcquisition();
                bool LiveAcquisitionDisable = false;
                if( MinimalFrameAcquisition != null && MinimalFrameAcquisition.Value == true)
                {
                    LiveAcquisitionDisable = true;
                }

                // The check box's current checked state is applied again before its enabled state
                // is recomputed.
                DisableAcquireChanged(_control.DisableAcquireCheckBox.Checked);
                // Disable Acquire is enabled only when live acquisition is not on, the job is
                // valid, the sensor is connected but not Online, there is no tuning or filter
                // editing, and access is Full. For example, an Online sensor with Full access
                // still gets a disabled check box.
                _control.DisableAcquireCheckBox.Enabled = !LiveAcquisitionDisable && (_connection.ValidWaferJob && (_connection.State != SolmetorInSightState.NotConnected &&
                                                _connection.State != SolmetorInSightState.Online & !tuning
                                                 && !filterEditing))
                                                 && (_connection.Access == SolmetorInSightSecurityAccess.Full); // CR3263
            }
        }

        /// <summary>
        /// The method matches the item's HumanReadableName against each entry's ToString text, and
        /// the first matching entry is selected. If no entry matches, or the item is Invalid, the
        /// current selection stays as it is.
        /// </summary>
        protected static void SetComboBoxSelection(ComboBox comboBox, EnumerationItem item)
        {
            if (item == EnumerationItem.Invalid)
            {
                return;
            }

            for (int i = 0; i < comboBox.Items.Count; ++i)
            {
                if (comboBox.Items[i].ToString() == item.HumanReadableName)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// The selected entry's text is looked up by name in the collection. No selection, or text
        /// that is not in the collection, yields Invalid instead of an item.
        /// </summary>
        protected static EnumerationItem GetComboBoxSelection(ComboBox comboBox, ROEnumerationItemCollection items)
        {
            if (comboBox.SelectedIndex == -1)
            {
                return EnumerationItem.Invalid;
            }

            int index = items.IndexOf(comboBox.Items[comboBox.SelectedIndex].ToString());
            if (index < 0 || index >= items.Count)
            {
                return EnumerationItem.Invalid;
            }

            return items[index];
        }

        /// <summary>
        /// The search finds the response whose Id equals selectedConfigIndex, not the response at
        /// that array position. For example, with response Ids 0, 2 and 5, index 2 returns the
        /// second element, and index 1 returns null. Null responses, a null Result array or no
        /// matching Id all return null.
        /// </summary>
        private static NativeModeReadConfigResponse GetResponse(
            NativeModeReadConfigResponses responses, int selectedConfigIndex)
        {
            if (responses == null || responses.Result == null)
            {
                return null;
            }

            for (int i = 0; i < responses.Result.Length; ++i)
            {
                if (responses.Result[i].Id == selectedConfigIndex)
                {
                    return responses.Result[i];
                }
            }

            return null;
        }
        
        /// <summary>
        /// The handler does nothing without a connection or a valid wafer job. Otherwise it sends
        /// the control's read region to the selected configuration and then refreshes the zoom.
        /// </summary>
        private void control_ReadRegionChanged(object sender, EventArgs e)
        {
            if (_connection == null)
            {
                return;
            }

            if (!_connection.ValidWaferJob)
            {
                return;
            }
            TelvarenFlexRegion region = _control.ReadRegion;

            
            // Make sure to strip out the transformation data before sending 
            // it out
            if (_control.AllowRotatedAndArcCheckBox.Checked)
            {
                // The Region constructor takes Y before X for both the location and the size. With
                // rotated and arc regions allowed, the angle and curve are sent as they are.
                _connection.SetConfigRegion(SelectedConfigIndex,
                    new Cognex.InSight.WaferID.WaferIDControl.Communication.Region(region.Location.Y, region.Location.X, 
                                region.Size.Y, region.Size.X, 
                                region.Angle, region.Curve));

            }
            else
            {
                // TelvarenFlexRegion is copied here as a value type only if it is a struct; either
                // way the control's region loses its angle and curve so the display matches what
                // is sent to the sensor.
                TelvarenFlexRegion strippedRegion = region;
                strippedRegion.Angle = 0;
                strippedRegion.Curve = 0;
                _control.ReadRegion = strippedRegion;

                // The location and size sent here are the same as in the region written back to
                // the control, with the angle and curve set to 0.
                _connection.SetConfigRegion(SelectedConfigIndex,
                    new Cognex.InSight.WaferID.WaferIDControl.Communication.Region(region.Location.Y, region.Location.X, 
                                region.Size.Y, region.Size.X, 0, 0));

            }

            // ApplyZoomSettings runs only when HandleZoomBestFit returns false.
            if(!HandleZoomBestFit(SelectedConfigIndex))
            {
                ApplyZoomSettings(SelectedConfigIndex);
            }
            
        }

        /// <summary>
        /// The handler clamps the character size region to at least 5 in each direction, sends it
        /// as height then width, and then shows the result in the two text boxes. For example, a
        /// region of X 3 and Y 12 becomes X 5 and Y 12 and is sent as (index, 12, 5).
        /// </summary>
        private void control_SizeRegionChanged(object sender, EventArgs e)
        {
            if (_connection == null)
            {
                return;
            }
            if (!_connection.ValidWaferJob)
            {
                return;
            }
            TelvarenFlexRegion region = _control.SizeRegion;            
            if(region.Size.X < 5)
                region.Size.X = 5;
            if(region.Size.Y < 5)
                region.Size.Y = 5;
            _connection.SetConfigCharSize(SelectedConfigIndex, region.Size.Y, region.Size.X);
            // The ValueChanged handlers are detached while the text boxes are filled and
            // reattached afterwards, so writing the Text does not run those handlers for this
            // update.
            _control.CharHeightTextBox.ValueChanged -= 
                    new System.EventHandler(this.CharHeightTextBox_TextChanged);
            _control.CharWidthTextBox.ValueChanged -= 
                    new System.EventHandler(this.CharWidthTextBox_TextChanged);
            // If the size is a floating value, Convert.ToInt32 rounds it to the nearest integer,
            // with halves rounded to even, so 12.5 is shown as 12.
            _control.CharHeightTextBox.Text = Convert.ToInt32(region.Size.Y).ToString();
            _control.CharWidthTextBox.Text = Convert.ToInt32(region.Size.X).ToString();
            _control.CharHeightTextBox.ValueChanged += 
                    new System.EventHandler(this.CharHeightTextBox_TextChanged);
            _control.CharWidthTextBox.ValueChanged += 
                    new System.EventHandler(this.CharWidthTextBox_TextChanged);
        }
       
    }
}
