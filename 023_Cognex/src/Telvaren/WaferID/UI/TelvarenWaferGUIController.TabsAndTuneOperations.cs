/*
 * Reacts to job and image loads, job saves, the live/manual button and the online check box, and
 * keeps the main tab control in step with the sensor connection. Each time a tab is selected, the
 * one shared set of image, button-bar and read controls is moved onto that page. The Read button's
 * enabled state is worked out again from connection state and from whether any configuration is
 * enabled. Nested types describe the selected row of an operation grid, in which parameter rows
 * follow their operation row. They also carry event and connection data, and chain tune operations
 * whose Run returns the next operation to run, or null. Static fields hold the zoom choices and
 * the status-bar text and colour pairs.
 */
namespace Cognex.Telvaren.WaferID.UI {
    using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;
    using Cognex.Telvaren;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.WaferID.Controls;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.WaferID.WaferIDControl;
    using Cognex.InSight.WaferID.WaferIDControl.Communication;
    using Cognex.InSight.WaferID.WaferIDControl.Resources;
    using Cognex.InSight.WaferID.WaferIDControl.UI;
    using Cognex.InSight.WaferID.WaferIDControl.Utility;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;
    
    public partial class TelvarenWaferGUIController : IDisposable {
        
        private static int customModeIndex = 12;

        /// <summary>
        /// Only successful outcomes change anything; a failed load leaves the status bar and
        /// controls as they were. A job load pumps window messages so the new status shows,
        /// refreshes the controls and selects the second zoom entry.
        /// </summary>
        private void LoadFile_Completed(object sender, SolmetorLoadCompletedEventArgs e) {
            if ((e.JobLoaded && e.Succeeded)) {
                StatusBarUpdate(ConnectionInfoId.JobLoaded);
                ProcessWindowEvents(_control);
                UpdateControls();
                _control.ZoomComboBox.SelectedIndex = 1;
            }
            else {
                // A load that brought only an image updates the status, but leaves the controls
                // and the zoom choice alone.
                if ((!e.JobLoaded && e.Succeeded)) {
                    StatusBarUpdate(ConnectionInfoId.ImageLoaded);
                    ProcessWindowEvents(_control);
                }
            }
        }
        
        /// <summary>
        /// A failed save shows a message box owned by the File tab. A successful one posts the
        /// saved status and pumps messages so that it appears.
        /// </summary>
        private void SaveJob_Completed(object sender, SolmetorSaveCompletedEventArgs e) {
            if (e.Succeeded) {
                this.StatusBarUpdate(ConnectionInfoId.FileSaved);
                this.ProcessWindowEvents(_control);
                // This blocks the calling thread for 500 ms after the pump, and no window messages
                // are processed during that wait.
                Thread.Sleep(500);
            }
            else {
                System.Windows.Forms.MessageBox.Show(_control.FileTab, "Save Failed");
            }
        }
        
        /// <summary>
        /// Empties the tune result and score boxes and returns both background colours to the
        /// control default, undoing any pass or fail colouring set elsewhere.
        /// </summary>
        public void ClearSettings() {
            _control.TuneResultStringTextBox.Text = string.Empty;
            _control.ScoreTextBox.Text = string.Empty;
            _control.TuneResultStringTextBox.BackColor = Control.DefaultBackColor;
            _control.ScoreTextBox.BackColor = Control.DefaultBackColor;
        }
        
        /// <summary>
        /// The button's text is the mode state: when it shows the Live text, the click enters live
        /// mode, and otherwise it leaves it. The GUI is changed first and the connection second,
        /// and the text is flipped only when the connection calls did not throw. If they throw, the
        /// button keeps offering the same action.
        /// </summary>
        private void LiveManualButton_Click(object sender, EventArgs e) {
            // toggle between live mode and manual mode for the camera acquisition
            bool liveMode = (_control.LiveManualButton.Text == Strings.LiveButtonText());
            if (liveMode) {
                // One acquisition for the selected configuration runs before live acquisition is
                // switched on.
                do_Acquire(SelectedConfigIndex);
                _control.OnlineCheckBox.Checked = false; //cannot do live and online modes together, turn off for now
                _control.FocusMetricControl.Visible = true;
                _control.FocusMetricControl.BringToFront();
                // The expand handler is a toggle that is checked against the button's Tag string.
                // Entering live mode calls it when the Tag holds ExpandImgString, and leaving
                // calls it when the Tag holds CollapseImgString.
                if (_control.ExpandImageButton.Tag.ToString() == ExpandImgString) {
                    ExpandImageButton_Click(sender, e);
                }
            }
            else {
                if (_control.ExpandImageButton.Tag.ToString() == CollapseImgString) {
                    ExpandImageButton_Click(sender, e);
                }
                _control.FocusMetricControl.Visible = false;
            }

            try {
                _connection.SetLiveAcquisition(liveMode);
                // Leaving live mode grabs one image, but only when a valid wafer job is loaded.
                // Entering live mode sets live acquisition to true.
                if (!liveMode && _connection.ValidWaferJob) {
                    do_Acquire(SelectedConfigIndex);
                }
                else if (liveMode) {
                    _connection.SetLiveAcquisition(true);
                }
            }
            catch (Exception ex) {
                // On a failure, the expand handler is called once more and the focus-metric
                // display is set as it was for the mode being left. The enabled states are
                // refreshed and the exception text is shown. The method then returns, so the
                // button text is not toggled.
                ExpandImageButton_Click(sender, e);
                _control.FocusMetricControl.Visible = !liveMode;
                SetAllGuiItems_EnabledState();
                MessageBox.Show(ex.Message);
                return;
            }
            // Reached only when every connection call above succeeded.
            SetAllGuiItems_EnabledState();
            //toggle the button text
            if (_control.LiveManualButton.Text == Strings.ManualButtonText()) {
                _control.LiveManualButton.Text = Strings.LiveButtonText();
            }
            else {
                _control.LiveManualButton.Text = Strings.ManualButtonText();
            }
        }
        
        /// <summary>
        /// Any live-acquisition change reported by the sensor connection ends an active tune before
        /// the enabled states are refreshed. Tuning and live acquisition are therefore never left
        /// running together by this path.
        /// </summary>
        protected void SensorConnectionLiveAcquisitionChanged(object sender, EventArgs e) {
            if (tuning) {
                StopTuning();
            }
            SetAllGuiItems_EnabledState();
        }
        
        /// <summary>
        /// Returns without changing anything when there is no connection or the selected tab index
        /// is out of range. Otherwise Read is enabled only when all of these hold: a valid wafer
        /// job is loaded; there is no graphic editing, live acquisition or tuning; recovery is not
        /// active; soft-online is off; access is Full; and, on the Run, Options or File tab, at
        /// least one configuration is enabled.
        /// </summary>
        private void UpdateReadButtonState() {
            if (_connection == null) {
                return;
            }
            // A TabControl reports -1 when no page is selected, for example while RemoveTabs is
            // removing pages, and indexing TabPages with it would throw.
            if (((_control.MainTabs.SelectedIndex >= _control.MainTabs.TabCount) 
                        || (_control.MainTabs.SelectedIndex < 0))) {
                return;
            }
            BoolReference liveAcq = _connection.GetLiveAcquisition();
            // A null live-acquisition reply counts as not live.
            bool liveAcquisition = ((liveAcq != null) && liveAcq.Value);
            bool runTab = true;
            TabPage runGroup = _control.MainTabs.TabPages[_control.MainTabs.SelectedIndex];
            // Only these three tabs demand an enabled configuration; Setup and the other tabs skip
            // the check. For example, with three configurations where only index 2 is enabled,
            // runTab ends true; with none enabled, it ends false and Read stays disabled.
            if ((_control.RunTab.Equals(runGroup) || _control.OptionsTab.Equals(runGroup) || _control.FileTab.Equals(runGroup))) {
                runTab = false;
                for (int config = 0; (config < _control.ConfigurationListBox.Items.Count); config++) {
                    BoolReference enabled = _connection.GetConfigEnabled(config);
                    if (((enabled != null) && enabled.Value)) {
                        runTab = true;
                    }
                }
            }
            _control.ReadButton.Enabled = ((_connection != null) 
                        && (_connection.ValidWaferJob && (!IsGraphicEditing && ((!liveAcquisition && (!tuning && (runTab != false))) 
                        && (!_control.AlreadyInRecovery && (_connection.SoftOnlineOff && (_connection.Access == SolmetorInSightSecurityAccess.Full)))))));
        }
        
        /// <summary>
        /// Clears the flag that the save-before-online wait loop spins on. The event arguments are
        /// not checked, so a failed save also ends the wait.
        /// </summary>
        public void FileSaveFromGoingOnlineComplete(object sender, SolmetorSaveCompletedEventArgs e) {
            waitForFileSaveFromGoingOnline = false;
        }
        
        /// <summary>
        /// The body runs only when OnlineCheckBox_ChangedDone is true. The flag is set false for
        /// the duration and true again afterwards, so a nested change raised while messages are
        /// pumped skips the sensor update. Going online may first prompt to save; Cancel still goes
        /// online, only without saving.
        /// </summary>
        private void OnlineCheckBox_CheckedChanged(object sender, EventArgs e) {
            bool onlineState = _control.OnlineCheckBox.Checked;
            // Detaches this handler from the check box's CheckedChanged event before any work is
            // done.
            _control.OnlineCheckBox.CheckedChanged -= new EventHandler(OnlineCheckBox_CheckedChanged);
            if (OnlineCheckBox_ChangedDone) {
                OnlineCheckBox_ChangedDone = false;
                if (onlineState) {
                    // The prompt appears when either the GUI setting or the wafer job on the
                    // sensor asks for it.
                    if ((_control.GUIOnlinePromptToSave || _connection.GetWaferOnlinePromptToSave())) {
                        DialogResult answer = MessageBox.Show(LocalStrings.SavePrompt, LocalStrings.SavePromptTitle, MessageBoxButtons.OKCancel);
                        if ((answer == DialogResult.OK)) {
                            waitForFileSaveFromGoingOnline = true;
                            _connection.FileSaveCompleted += FileSaveFromGoingOnlineComplete;
                            DisplayEdit.SaveJob.Execute();
                            // This busy-waits on the UI thread, pumping messages until
                            // FileSaveFromGoingOnlineComplete clears the flag. The completion
                            // handler is then removed, so later saves do not touch the flag.
                            while (waitForFileSaveFromGoingOnline) {
                                ProcessWindowEvents(_control);
                            }
                            _connection.FileSaveCompleted -= FileSaveFromGoingOnlineComplete;
                        }
                    }
                }
                // The new online state is sent whatever the prompt answer was. Reset is disabled
                // while online and enabled again when offline.
                _connection.SetSoftOnline(onlineState);
                _control.ResetButton.Enabled = !(onlineState);
                // Going online ends any graphic edit mode, both in the controller's editMode field
                // and on the control.
                if (onlineState && (editMode != InSightGraphicEditMode.None)) {
                    editMode = InSightGraphicEditMode.None;
                    _control.ExitEditingMode();
                }
            }
            OnlineCheckBox_ChangedDone = true;

            // A negative selection means no configuration is selected, so the first enabled one is
            // used instead.
            if (SelectedConfigIndex < 0) {
                SelectedConfigIndex = FirstEnabledConfig;
            }

            // Going offline with a retry other than index 0 selected copies that retry's lighting
            // into the GUI; retry 0 leaves the GUI as it is.
            if (!onlineState) {
                if (_control.RetryComboBox.SelectedIndex > 0)
                    //update UI with lighting settings from the selected (aggregate) retry
                    CopyLightingSettingsToGui();
            }

            SetAllGuiItems_EnabledState();
            this.ProcessWindowEvents(_control);
        }
        
        /// <summary>
        /// Shows the read result of one configuration as graphics. The result is built from the
        /// response, the region, the character size and the two threshold values. The configuration
        /// becomes the selected one only when every lookup succeeds.
        /// </summary>
        private void UpdateReadGraphics(int configNumber) {
            if (_connection == null) {
                return;
            }
            if (((_connection.State == SolmetorInSightState.Offline) && !readGraphicsUpdateRequested)) {
                // the state check will protect against read results being changed when already displaying  
                // a different set of results, but will let the first result come in while in edit mode   
                return;
            }
            NativeModeReadConfigResponses responses = _connection.GetConfigResult(configNumber);
            NativeModeReadConfigResponse response = GetResponse(responses, 
                        configNumber);
            if ((response == null)) {
                UpdateGuiFromInvalidRead();
                return;
            }
            // A missing threshold value returns quietly and leaves the current graphics shown. A
            // missing response, by contrast, switches the GUI to its invalid-read state.
            IntReference accptThreshes = _connection.GetConfigAccept(configNumber);
            if ((accptThreshes == null)) {
                return;
            }
            IntReference rejectThreshes = _connection.GetConfigThresh(configNumber);
            if ((rejectThreshes == null)) {
                return;
            }
            this.UpdateGUIFromCurrentRegion(configNumber);
            ITelvarenGraphic[] results = BuildMarkGraphics(response, _connection.GetConfigRegion(configNumber), _connection.GetConfigCharSize(configNumber), accptThreshes.Value, rejectThreshes.Value);
            _control.ResultGraphics = results;
            // Set last, so a failed lookup above never changes which configuration is selected.
            SelectedConfigIndex = configNumber;
        }

        /// <summary>
        /// Copies the sensor's soft-online state into the check box. A null reply from the sensor
        /// leaves the box unchecked.
        /// </summary>
        private void SensorToGuiOnline() {
            BoolReference onlineState = _connection.GetSoftOnline();
            _control.OnlineCheckBox.CheckStateChanged -= new EventHandler(OnlineCheckBox_CheckedChanged);
            _control.OnlineCheckBox.Checked = ((onlineState != null) && onlineState.Value);
            _control.OnlineCheckBox.CheckStateChanged += new EventHandler(OnlineCheckBox_CheckedChanged);
        }
        
        /// <summary>
        /// While recovery is active, only the Run tab can be selected; any other choice is
        /// cancelled before layout is suspended. On an accepted change, the layout stays suspended
        /// until tabControl1_SelectedIndexChanged calls ResumeLayout.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e) {
            if (_control.AlreadyInRecovery && !_control.RunTab.Equals(e.TabPage)) {
                e.Cancel = true;
                return;
            }
            _control.MainTabs.SuspendLayout();
        }
        
        /// <summary>
        /// Takes the File, Setup, Options and Run pages off the tab control and makes sure About is
        /// present; other pages are left as they are. The selection handler is detached during the
        /// removals so that index changes caused by them do not move controls between pages, and it
        /// is attached again at the end.
        /// </summary>
        public void RemoveTabs() {
            if (_control != null) {
                _control.MainTabs.SelectedIndexChanged -= new EventHandler(tabControl1_SelectedIndexChanged);
                if (_control.MainTabs.TabPages.Contains(_control.FileTab)) {
                    _control.MainTabs.TabPages.Remove(_control.FileTab);
                }
                if (_control.MainTabs.TabPages.Contains(_control.SetupTab)) {
                    _control.MainTabs.TabPages.Remove(_control.SetupTab);
                }
                if (_control.MainTabs.TabPages.Contains(_control.OptionsTab)) {
                    _control.MainTabs.TabPages.Remove(_control.OptionsTab);
                }
                if (_control.MainTabs.TabPages.Contains(_control.RunTab)) {
                    _control.MainTabs.TabPages.Remove(_control.RunTab);
                }
                if (!_control.MainTabs.TabPages.Contains(_control.AboutTab)) {
                    _control.MainTabs.TabPages.Add(_control.AboutTab);
                }

                _control.FocusMetricControl.Visible = false;
                _control.TimeReadout.Text = "";
                _control.MainTabs.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
            }
        }
        
        /// <summary>
        /// About is removed first and added last, so it always ends up after the working tabs. The
        /// resulting order is File (only when UseFileTab is set), Setup, Options, Run, About. Run
        /// is selected after the handler is attached again, so the handler runs if the selected
        /// index changes.
        /// </summary>
        public void AddTabs() {
            if (_control != null) {
                _control.MainTabs.SelectedIndexChanged -= new EventHandler(tabControl1_SelectedIndexChanged);
                _control.FocusMetricControl.Visible = false;
                _control.TimeReadout.Text = "";
                if (_control.MainTabs.TabPages.Contains(_control.AboutTab)) {
                    _control.MainTabs.TabPages.Remove(_control.AboutTab);
                }
                if ((!_control.MainTabs.TabPages.Contains(_control.FileTab) && UseFileTab)) {
                    _control.MainTabs.TabPages.Add(_control.FileTab);
                }
                if (!_control.MainTabs.TabPages.Contains(_control.SetupTab)) {
                    _control.MainTabs.TabPages.Add(_control.SetupTab);
                }
                if (!_control.MainTabs.TabPages.Contains(_control.OptionsTab)) {
                    _control.MainTabs.TabPages.Add(_control.OptionsTab);
                }
                if (!_control.MainTabs.TabPages.Contains(_control.RunTab)) {
                    _control.MainTabs.TabPages.Add(_control.RunTab);
                }
                if (!_control.MainTabs.TabPages.Contains(_control.AboutTab)) {
                    _control.MainTabs.TabPages.Add(_control.AboutTab);
                }
                _control.MainTabs.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
                _control.MainTabs.SelectedTab = _control.RunTab;
            }
        }
        
        /// <summary>
        /// A selected index that is out of range is reset to 0; when there are no tabs, the method
        /// returns. Otherwise the shared controls are moved onto the selected page and the title
        /// and the edit or normal buttons are updated. Network and Setup pages get extra refreshes,
        /// and the method ends with layout resumed and focus set.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if (((_control.MainTabs.SelectedIndex >= _control.MainTabs.TabCount) 
                        || (_control.MainTabs.SelectedIndex < 0))) {
                if ((_control.MainTabs.TabCount > 0)) {
                    _control.MainTabs.SelectedIndex = 0;
                }
                else {
                    return;
                }
            }
            TabPage selectedTab = _control.MainTabs.SelectedTab;
            _control.fixLocations();
            this.AddImageViewControls(selectedTab);
            this.AddTopButtonBarControls(selectedTab);
            if (((_connection != null) && (setTitleBar != null))) {
                setTitleBar(_control.GetFormatedTitleBarString(((ITelvarenNamedItem)_connection.TelvarenSystem).BrowseName, -111));
            }
            // The Acquire button's visibility serves as the marker of which set is currently
            // shown, so the swap is done only once when the edit state and the displayed buttons
            // disagree.
            if (IsGraphicEditing) {
                if (_control.AcquireButton.Visible) {
                    _control.AcquireButton.Hide();
                    _control.ExpandImageButton.Hide();
                    _control.LiveManualButton.Hide();
                    _control.CancelEditButton.Show();
                    _control.EditSaveButton.Show();
                    _control.CancelEditButton.BringToFront();
                    _control.EditSaveButton.BringToFront();
                }
            }
            else {
                if (!_control.AcquireButton.Visible) {
                    _control.AcquireButton.Show();
                    _control.ExpandImageButton.Show();
                    _control.LiveManualButton.Show();
                    _control.CancelEditButton.Hide();
                    _control.EditSaveButton.Hide();
                }
            }
            this.AddReadButtonAndResults(selectedTab);
                           
            if ((selectedTab == _control.InSightNetworkTab)) {
                UpdateNetworkTreeView(DEFAULT_ZOOM_VALUE);
            }
            if ((selectedTab == _control.SetupTab)) {
                // Checked against the item count, so an index left over from an earlier job never
                // reaches EnsureVisible out of range.
                if (SelectedConfigIndex >= 0 && _control.ConfigurationListBox.Items.Count > SelectedConfigIndex) {
                    _control.ConfigurationListBox.Items[SelectedConfigIndex].EnsureVisible();
                }
                this.UpdateGuiFromConfigChange(true);
                // Entering Setup refreshes the configuration view and acquires for the selected
                // configuration without clearing the current results.
                do_Acquire_NoClear(SelectedConfigIndex);
            }

            // Pairs with the SuspendLayout called in tabControl1_Selecting.
            _control.MainTabs.ResumeLayout();
            SetFocusedControl(selectedTab);
        }
        
        /// <summary>
        /// A Windows Forms control has only one parent, so Controls.Add moves each shared control
        /// off the page it was on. One set of buttons therefore follows whichever tab is selected.
        /// </summary>
        private void AddTopButtonBarControls(TabPage tabPage) {
            tabPage.Controls.Add(_control.AcquireButton);
            tabPage.Controls.Add(_control.ExpandImageButton);
            tabPage.Controls.Add(_control.LiveManualButton);
            tabPage.Controls.Add(_control.CancelEditButton);
            tabPage.Controls.Add(_control.EditSaveButton);
            tabPage.Controls.Add(_control.ZoomLabel);
            tabPage.Controls.Add(_control.ZoomComboBox);
            tabPage.Controls.Add(_control.OnlineCheckBox);
            tabPage.Controls.Add(_control.DisableAcquireCheckBox);
        }
        
        /// <summary>
        /// Network and About focus the view control. File, Options and Run focus Read, and Setup
        /// focuses the configuration list. Any other page leaves the focus where it was.
        /// </summary>
        private void SetFocusedControl(TabPage selectedTab) {
            Control focusControl = null;
            if (((selectedTab == _control.InSightNetworkTab) || (selectedTab == _control.AboutTab))) {
                focusControl = _control.ViewControl;
            }
            else {
                if (((selectedTab == _control.FileTab) || ((selectedTab == _control.OptionsTab) || (selectedTab == _control.RunTab)))) {
                    focusControl = _control.ReadButton;
                }
                else {
                    if ((selectedTab == _control.SetupTab)) {
                        focusControl = _control.ConfigurationListBox;
                    }
                }
            }
            if ((focusControl != null)) {
                focusControl.Focus();
            }
        }
        
        /// <summary>
        /// On Setup the button reads one configuration, and on the other tabs it does a general
        /// read. The read controls are hidden only on the About and network pages.
        /// </summary>
        private void AddReadButtonAndResults(TabPage tabpage) {
            _control.ReadButton.Text = ((tabpage == _control.SetupTab) ? ControlStrings.ReadConfig : ControlStrings.Read);

            UpdateReadButtonState();
            bool showControls = ((tabpage != _control.AboutTab) 
                        && (tabpage != _control.InSightNetworkTab));
            _control.ReadButton.Visible = showControls;
            _control.ReadResultTextBox.Visible = showControls;
            _control.ScoreTextBox.Visible = showControls;
            _control.ScoreLabel.Visible = showControls;
        }
        
        /// <summary>
        /// Pumps pending window messages only when called on the control's own thread and the
        /// control has a live handle. A disposed control, a control without a handle or a call from
        /// another thread makes it return without pumping.
        /// </summary>
        private void ProcessWindowEvents(UserControl mainControl) {
            if (((mainControl == null) 
                        || (mainControl.IsDisposed || !mainControl.IsHandleCreated))) {
                return;
            }
            if (mainControl.InvokeRequired) {
                return;
            }
            Application.DoEvents();
        }
        
        /// <summary>
        /// Reads the selected row of an operation grid. In this grid each operation row is followed
        /// by its parameter rows. Column 0's tag gives the row type and column 1 the operation
        /// name. Column 3 holds the parameter count on an operation row, and on a parameter row the
        /// offset back to its operation.
        /// </summary>
        public class DataGridOpInfo {
            
            private DataGridView owner;

            /// <summary>
            /// All the index fields stay -1 when the grid is empty or has no current cell.
            /// </summary>
            private int selectedRowIndex = -1;

            private int opRowIndex = -1;

            private int numParams = -1;

            private int selectedParamNum = -1;

            private string opName;

            private bool onParamRow;

            private bool expanded;
            
            public int SelectedRowIndex {
                get { return selectedRowIndex; }
            }
            
            public int SelectedParamNum {
                get { return selectedParamNum; }
            }
            
            public int NumParams {
                get { return numParams; }
            }
            
            public bool OnParamRow {
                get { return onParamRow; }
            }
            
            public bool IsExpanded {
                get { return this.expanded; }
            }
            
            public int OpRowIndex {
                get { return this.opRowIndex; }
            }

            public string OpName {
                get { return opName; }
            }

            /// <summary>
            /// For a parameter row, adding column 3 must give the operation row, so a parameter two
            /// rows below its operation holds -2; with the selection at row 6, the result is then
            /// 4. An operation row returns its own index.
            /// </summary>
            private int GetSelectedOpRowIndex() {
                int idx = selectedRowIndex;
                if ((owner.RowCount == 0)) {
                    return -1;
                }
                if ((idx >= 0)) {
                    DataGridViewImageCell cell1 = ((DataGridViewImageCell)(owner.Rows[idx].Cells[0]));
                    OperationDataGridTag tag1 = ((OperationDataGridTag)(cell1.Tag));
					if ((tag1.Type == OperationDataGridTag.RowType.ParamRow)) {
                        DataGridViewTextBoxCell cell2 = ((DataGridViewTextBoxCell)(owner.Rows[idx].Cells[3]));
						idx += Convert.ToInt32(cell2.Value);
                    }
                }
                return idx;
            }
            
            /// <summary>
            /// Walks up from the operation row past any parameter rows to the operation above it.
            /// For example, with an operation at 0 whose parameters are on rows 1 and 2 and the
            /// current operation at 3, the walk goes 2, 1, 0 and returns 0. An index of 0 or less
            /// is returned unchanged.
            /// </summary>
            public int GetPrevOpRowIndex() {
                int idx = this.opRowIndex;
                if ((idx > 0)) {
                    int cnt = 0;
                    do  {
                        idx--;
                        DataGridViewImageCell cell1 = ((DataGridViewImageCell)(owner.Rows[idx].Cells[0]));
                        OperationDataGridTag tag1 = ((OperationDataGridTag)(cell1.Tag));
                        if ((tag1.Type != OperationDataGridTag.RowType.ParamRow)) {
                            break;
                        }
                        cnt++;
                    }
                    while (true);
                }
                return idx;
            }
            
            /// <summary>
            /// Walks down from currIdx past any parameter rows and returns the next operation row,
            /// or -1 when the grid ends first. For example, from 0 with parameters on rows 1 and 2
            /// and more rows below, the result is 3.
            /// </summary>
            public int GetNextOpRowIndex(int currIdx) {
                int idx = currIdx;
                int cnt = 0;
                do  {
                    idx++;
                    if ((idx >= owner.Rows.Count)) {
                        idx = -1;
                        break;
                    }
                    DataGridViewImageCell cell1 = ((DataGridViewImageCell)(owner.Rows[idx].Cells[0]));
                    OperationDataGridTag tag1 = ((OperationDataGridTag)(cell1.Tag));
                    if ((tag1.Type != OperationDataGridTag.RowType.ParamRow)) {
                        break;
                    }
                    cnt++;
                }
                while (true);
                return idx;
            }
            
            /// <summary>
            /// Gives the row index just past the operation that follows the selected row, where Down
            /// moves the selected operation. An expanded operation takes in its parameter rows: with
            /// row 4 expanded over 3 parameter rows and a collapsed operation at row 8, the result
            /// is 9. The result is -1 when no operation follows.
            /// </summary>
            public int GetNextOpInsertIndex() {
                int idx = this.selectedRowIndex;
                int cnt = 0;
                do  {
                    idx++;
                    if ((idx >= owner.Rows.Count)) {
                        idx = -1;
                        break;
                    }
                    DataGridViewImageCell cell1 = ((DataGridViewImageCell)(owner.Rows[idx].Cells[0]));
                    OperationDataGridTag tag1 = ((OperationDataGridTag)(cell1.Tag));
                    if ((tag1.Type == OperationDataGridTag.RowType.Expanded)) {
                        DataGridViewTextBoxCell cell2 = ((DataGridViewTextBoxCell)(owner.Rows[idx].Cells[3]));
						// An expanded next operation is skipped together with its parameters. With
						// that operation at row 5 holding 2 parameters, idx becomes 5 + 2 + 1 = 8.
						idx += Convert.ToInt32(cell2.Value) + 1;
                        break;
                    }
                    if ((tag1.Type != OperationDataGridTag.RowType.ParamRow)) {
                        // A collapsed operation is a single row. When it is the last row, the
                        // result is Rows.Count rather than -1.
                        idx++;
                        break;
                    }
                    cnt++;
                }
                while (true);
                return idx;
            }
            
            public DataGridOpInfo(DataGridView dgv, int idx) {
                owner = dgv;
                GatherData(idx);
            }
            
            /// <summary>
            /// With no current cell, nothing is gathered, and the object reports -1 indexes, a null
            /// name and false flags.
            /// </summary>
            public DataGridOpInfo(DataGridView dgv) {
                owner = dgv;
                if ((owner.CurrentCell != null)) {
                    GatherData(owner.CurrentCell.RowIndex);
                }
            }
            
            /// <summary>
            /// An empty grid leaves every field at its default. A negative index throws instead,
            /// because the row lookups below cannot use it.
            /// </summary>
            private void GatherData(int idx) {
                if ((owner.Rows.Count < 1)) {
                    return;
                }
                selectedRowIndex = idx;
                if (selectedRowIndex < 0){
                    string msg = "CurrentCell.RowIndex is -1";
                    throw new ApplicationException(msg);
                }
                opRowIndex = GetSelectedOpRowIndex();
                // The parameter count always comes from the operation row, so it is the same
                // whether the selection is on the operation or on one of its parameters.
                DataGridViewTextBoxCell cell = ((DataGridViewTextBoxCell)(owner.Rows[opRowIndex].Cells[3]));
				numParams = Convert.ToInt32(cell.Value);
                onParamRow = !((selectedRowIndex - opRowIndex) == 0);
                // This is the distance from the operation row: 0 on the operation itself, and 2
                // for row 6 under an operation at row 4.
                selectedParamNum = (selectedRowIndex - opRowIndex);
                cell = ((DataGridViewTextBoxCell)(owner.Rows[opRowIndex].Cells[1]));
                opName = cell.Value.ToString();
                DataGridViewImageCell cell1 = ((DataGridViewImageCell)(owner.Rows[this.OpRowIndex].Cells[0]));
                if ((((OperationDataGridTag)(cell1.Tag)).Type == OperationDataGridTag.RowType.Expanded)){
                    this.expanded = true;
                }
            }
        }
        
        /// <summary>
        /// An immutable pair of a light row index and its enabled state.
        /// </summary>
        public class LightRowEventArgs : EventArgs {
            
            private readonly int index;
            
            private readonly bool enabled;
            
            public LightRowEventArgs(int index, bool enabled) {
                this.index = index;
                this.enabled = enabled;
            }
            
            public int Index {
                get { return index; }
            }
            
            public bool Enabled {
                get { return enabled; }
            }
        }
        
        /// <summary>
        /// Immutable address and credentials, handed to the tune run through StartTuneOperation.
        /// </summary>
        public class ConnectInfo {
            
            private readonly IPAddress address;
            
            private readonly string userName;
            
            private readonly string password;
            
            public ConnectInfo(IPAddress address, string userName, string password) {
                this.address = address;
                this.userName = userName;
                this.password = password;
            }
            
            public IPAddress Address {
                get { return address; }
            }
            
            public string UserName {
                get { return userName; }
            }
            
            public string Password {
                get { return password; }
            }
        }
        
        /// <summary>
        /// Settings for one tune run. Filter and size tuning live in Limits, and acquiring an image
        /// is on by default.
        /// </summary>
        public class TuneConfigData {
            
            private int configIndex;

            private bool tuneLight;
            
            private bool customTune;
            
            private CustomTuningLimits custTuneLim;

            private bool acquireImage = true;
            
            public int ConfigIndex {
                get { return configIndex; }
                set { configIndex = value; }
            }
            
            /// <summary>
            /// Reading or writing this creates Limits on first use, so it never meets a null limits
            /// object.
            /// </summary>
            public bool TuneFilter {
                get { return Limits.Filter; }
                set { Limits.Filter = value; }
            }
            
            public bool TuneLight {
                get { return tuneLight; }
                set { tuneLight = value; }
            }
            
            public bool TuneSize {
                get { return Limits.CharacterSize; }
                set { Limits.CharacterSize = value; }
            }
            
            public bool AcquireImage {
                get { return acquireImage; }
                set { acquireImage = value; }
            }
            
            public bool CustomTune {
                get { return customTune; }
                set { customTune = value; }
            }

            /// <summary>
            /// Limits is created on first access. Setting it to null makes the next access create a
            /// fresh object, which drops any Filter or CharacterSize values set earlier.
            /// </summary>
            public CustomTuningLimits Limits {
                get {
                    if (null == custTuneLim)
                        custTuneLim = new CustomTuningLimits();
                    return custTuneLim;
                }
                set { custTuneLim = value; }
            }
        }
        
        /// <summary>
        /// A step in a tune sequence. Run does its work through the given TuneThread and returns
        /// the next step, or null to end the chain. CanBeSkipped is false unless overridden; only
        /// ContinueTuneOperation and PauseTuneOperation return true.
        /// </summary>
        public abstract class TuneOperation {
            
            public abstract TuneOperation Run(TuneThread tuneThread);
            
            public virtual bool CanBeSkipped {
                get { return false; }
            }
        }
        
        public abstract class ConfigDataTuneOperation : TuneOperation {
            
            /// <summary>
            /// This holds a reference to the caller's object, so later changes made to that object
            /// are seen by the operation.
            /// </summary>
            private readonly TuneConfigData configData;
            
            protected ConfigDataTuneOperation(TuneConfigData configData) {
                this.configData = configData;
            }
            
            public TuneConfigData ConfigData {
                get { return configData; }
            }
        }
        
        public class StartTuneOperation : ConfigDataTuneOperation {
            
            private readonly ConnectInfo connectInfo;
            
            public StartTuneOperation(ConnectInfo connectInfo, TuneConfigData configData) : 
                    base(configData) {
                this.connectInfo = connectInfo;
            }
            
            public ConnectInfo ConnectInfo {
                get { return connectInfo; }
            }
            
            /// <summary>
            /// The next step is whatever StartTune returns.
            /// </summary>
            public override TuneOperation Run(TuneThread tuneThread) {
                return tuneThread.StartTune(this);
            }
        }
        
        public class ContinueTuneOperation : ConfigDataTuneOperation {
            
            public ContinueTuneOperation(TuneConfigData configData) : 
                    base(configData) {
            }
            
            /// <summary>
            /// The next step is whatever ContinueTune returns; this step may be skipped.
            /// </summary>
            public override TuneOperation Run(TuneThread tuneThread) {
                return tuneThread.ContinueTune(this);
            }
            
            public override bool CanBeSkipped {
                get { return true; }
            }
        }
        
        public class PauseTuneOperation : TuneOperation {
            
            /// <summary>
            /// Does no work and returns null, which ends the chain; this step may be skipped.
            /// </summary>
            public override TuneOperation Run(TuneThread tuneThread) {
                return null;
            }
            
            public override bool CanBeSkipped {
                get { return true; }
            }
        }
        
        public class AcceptTuneOperation : ConfigDataTuneOperation {
            
            public AcceptTuneOperation(TuneConfigData configData) : 
                    base(configData) {
            }
            
            /// <summary>
            /// Runs the accept and then ends the chain.
            /// </summary>
            public override TuneOperation Run(TuneThread tuneThread) {
                tuneThread.AcceptTune(this);
                return null;
            }
        }
        
        public class DisconnectTuneOperation : TuneOperation {
            
            /// <summary>
            /// Disconnects and then ends the chain.
            /// </summary>
            public override TuneOperation Run(TuneThread tuneThread) {
                tuneThread.Disconnect();
                return null;
            }
        }
        
        public sealed partial class TuneThread : IDisposable {
            
            private const int MaxWaitCount = 1000;
            
            /// <summary>
            /// Passed to the AutoResetEvent below, so the event starts unsignaled and the first
            /// wait on it blocks until Set is called.
            /// </summary>
            private const bool signaled = false;

            private readonly TelvarenWaferGUIController controller;

            private TelvarenEventNotifier start_invoker;

            private readonly TuneNativeMode nativeMode;

            private Thread Tunning_Thread;

            private bool KILL_TuneThread;

            /// <summary>
            /// An untyped list paired with nextOperations below.
            /// </summary>
            private ArrayList currentOperations = new ArrayList();

            private AutoResetEvent autoResetEvent = new System.Threading.AutoResetEvent(signaled);

            private ArrayList nextOperations = new ArrayList();

            private NativeModeTuneConfigResponse response2;

            private bool accept2 = false;

            private bool waitForUItoUpdate = true;

            /// <summary>
            /// Both event subscriptions are made in the constructor, before anything can start the
            /// thread or raise either event.
            /// </summary>
            public TuneThread(TelvarenWaferGUIController controller) {
                this.controller = controller;
                this.start_invoker = new TelvarenEventNotifier();
                this.nativeMode = new TuneNativeMode();
                this.nativeMode.Error += new TuneNativeMode.HandleExceptionEventHandler(this.nativeMode_Error);
                this.start_invoker.Notify += new EventHandler(this.start_notify);
            }
        }
        /// <summary>
        /// Every zoom entry below is tagged with this shared type value. Each value is a
        /// percentage, and -1 goes with the best-fit text.
        /// </summary>
        private static int ZoomType = EnumerationItem.NextType;

        private static EnumerationItem ZoomType0 = new EnumerationItem(63, "63%", ZoomType);

        private static EnumerationItem ZoomType1 = new EnumerationItem(100, "100%", ZoomType);

        private static EnumerationItem ZoomType2 = new EnumerationItem(200, "200%", ZoomType);

        private static EnumerationItem ZoomType3 = new EnumerationItem(400, "400%", ZoomType);

        private static EnumerationItem ZoomType4 = new EnumerationItem(800, "800%", ZoomType);

        private static EnumerationItem ZoomType5 = new EnumerationItem(-1, LocalStrings.BestFit, TelvarenWaferGUIController.ZoomType);

        /// <summary>
        /// Status-bar texts paired with a background colour. Live, tuning and the editing states
        /// use yellow. Online, recovery, saved and loaded use the application's on colour, and
        /// disconnected uses the system control colour.
        /// </summary>
        private static readonly ConnectionInfo liveAcquisitionInfo = new ConnectionInfo(Strings.StatusBarConnectionStateLive(), Color.Yellow);

        private static readonly ConnectionInfo tuneInfo = new ConnectionInfo(Strings.StatusBarConnectionStateTuning(), Color.Yellow);

        private static readonly ConnectionInfo onlineInfo = new ConnectionInfo(Strings.StatusBarConnectionStateOnline(), ApplicationColors.OnColor);

        private static readonly ConnectionInfo disconnectedInfo = new ConnectionInfo(Strings.StatusBarConnectionStateDisconnected(), SystemColors.Control);

        private static readonly ConnectionInfo recoveryModeInfo = new ConnectionInfo(LocalStrings.OnlineRecovery, ApplicationColors.OnColor);

        private static readonly ConnectionInfo autoFieldingEditInfo = new ConnectionInfo(LocalStrings.AutoFielding, Color.Yellow);

        private static readonly ConnectionInfo filterEditInfo = new ConnectionInfo(LocalStrings.StatusBarEditingFilter, Color.Yellow);

        private static readonly ConnectionInfo fileSavedInfo = new ConnectionInfo(LocalStrings.SaveSuccess, ApplicationColors.OnColor);

        private static readonly ConnectionInfo jobLoadedInfo = new ConnectionInfo(LocalStrings.JobLoadSuccess, ApplicationColors.OnColor);

        private static readonly ConnectionInfo imageLoadedInfo = new ConnectionInfo(LocalStrings.ImageLoadSuccess, ApplicationColors.OnColor);
    }
}
