/*
 * Shows a modal dialog where the user picks what drives one discrete output line: a pulsed job
 * signal, the level job-running signal, or a boolean or result property of the job's tool group.
 * The constructor matches the line's current link text against the signal names to pick the
 * starting radio button and records that starting link type in _previousProperty. The radio
 * handlers swap a shared list box and a property grid, and remember the list selection for each
 * signal type. On OK, btnOK_Click sets LinkID and PropertyName, asking for confirmation when the
 * chosen signal already drives another line. A declined confirmation sets CancelOK so the Closing
 * handler keeps the dialog open, and a real close unhooks the job and manager events that the
 * constructor hooked.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.IO;
using Resources = Cognex.VisionPro.QuickBuild.Controls.Resources;
#endregion

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Dialog that links a discrete output line to a job signal or a tool property.
    /// </summary>
    public class CogIODiscreteOutputLink : System.Windows.Forms.Form
    {
        #region Fields
        /// <summary>
        /// Backs TreatWarningAsReject; kept in step with the checkbox by chkWarning_CheckedChanged
        /// and set again in btnOK_Click for tool links.
        /// </summary>
        bool _treatWarningAsReject = false;
        /// <summary>
        /// Set by btnOK_Click when the user declines the overwrite prompt; the Closing handler
        /// reads it once and clears it, so only that one close is blocked.
        /// </summary>
        bool CancelOK = false;
        /// <summary>
        /// Device name, device index and line number are used only to describe this line in the
        /// CancelSelection prompt.
        /// </summary>
        string _deviceName;
        int _deviceIndex;
        int _lineNumber;
        /// <summary>
        /// List index last chosen while pulse signals were shown; it starts at 0, so the first
        /// pulse entry is selected by default.
        /// </summary>
        int _pulsedSelection;
        /// <summary>
        /// Same as _pulsedSelection for the level list, which has one entry, so 0 is its only real
        /// index.
        /// </summary>
        int _levelSelection;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBoxSelection;
        private System.Windows.Forms.RadioButton radioButtonTools;
        private System.Windows.Forms.RadioButton radioButtonJobPulseSignal;
        private System.Windows.Forms.ListBox OutputCommandListBox;
        private Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIODiscretePropertyGrid cogIODiscretePropertyGrid1;
        private Cognex.VisionPro.QuickBuild.CogJob _job;
        private Cognex.VisionPro.QuickBuild.CogJobManager _manager;
        /// <summary>
        /// Starts as NoChange (enum value 0) and stays so if the dialog is cancelled or no branch
        /// of btnOK_Click assigns it.
        /// </summary>
        private OutputLinkID _linkID;
        /// <summary>
        /// Stays null until btnOK_Click reads the selection.
        /// </summary>
        private string _property;
        private System.Windows.Forms.CheckBox chkWarning;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton radioButtonJobLevelSignal;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Indicate the link type
        /// </summary>
        public OutputLinkID LinkID {get {return _linkID;} }

        /// <summary>
        /// The name of the linked signal or property
        /// </summary>
        public string PropertyName{get {return _property;} }

        /// <summary>
        /// internal logic for PreviousProperty property
        /// </summary>
        private OutputLinkID _previousProperty = OutputLinkID.ToolProperty;
        
        /// <summary>
        /// Holds current property value for property grid
        /// </summary>
        private string oldProperty = string.Empty;

        /// <summary>
        /// The link type the line had when the dialog was opened
        /// </summary>
        public OutputLinkID PreviousProperty {get {return _previousProperty;} }

        /// <summary>
        /// Returns the status of CheckBox button for Treat Warning as Reject UI
        /// </summary>
        public bool TreatWarningAsReject{get{return _treatWarningAsReject;} }

        #endregion

        #region Ctor, Dispose
        /// <summary>
        /// prop is the line's current link text; whether it matches a pulse name, the level name or
        /// neither decides which radio button starts checked.
        /// </summary>
        public CogIODiscreteOutputLink(Cognex.VisionPro.QuickBuild.CogJob job, CogIODiscreteDevice device,
                                        int line, string prop, bool treatWarningAsReject)
        {
            // Put back to the default cursor in the finally block.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                _job = job;
                _manager = _job.Manager;

                // saving name and index
                _deviceName = device.DeviceName;
                // Kept only for the text of the overwrite prompt in CancelSelection.
                _deviceIndex = device.DeviceIndex;
                _lineNumber = line;

                // Make sure OK button state is correct
                btnOK.Enabled = true;

                // The pulse list is loaded first so the Contains test below can recognise a pulsed
                // signal; the level name is not in this list and falls to IsJobLevelStateName.
                FillPulseSignalNames();

                if (OutputCommandListBox.Items.Contains(prop))
                {
                    OutputCommandListBox.SelectedItem = prop;
                    // Saved so radioButtonJobPulseSignal_CheckedChanged can restore this entry
                    // after it refills the list.
                    _pulsedSelection = OutputCommandListBox.SelectedIndex;

                    // The match is on localized display text, so the link type recovered depends
                    // on the current resource strings.
                    if (prop == CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxDataReady"))
                    {
                        _previousProperty = OutputLinkID.DataReady;
                    }
                    else if (prop == CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxMovePart"))
                    {
                        _previousProperty = OutputLinkID.MovePart;
                    }
                    else if (prop == CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxAcqComplete"))
                    {
                        _previousProperty = OutputLinkID.AcqComplete;
                    }
                    else if (prop == CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxPulsedJobRunning"))
                    {
                        _previousProperty = OutputLinkID.PulsedJobRunning;
                    }

                    // Checking this fires radioButtonJobPulseSignal_CheckedChanged, hooked in
                    // InitializeComponent, which refills the list and reselects _pulsedSelection;
                    // SelectedIndexChanged is not yet hooked, so the refill cannot overwrite the
                    // saved index.
                    radioButtonJobPulseSignal.Checked = true;

                }
                else if (IsJobLevelStateName(prop))
                {
                    // The level list must be loaded before the selection is set, or SelectedItem
                    // would not find prop.
                    FillLevelSignalNames();
                    OutputCommandListBox.SelectedItem = prop;
                    _levelSelection = OutputCommandListBox.SelectedIndex;
                    _previousProperty = OutputLinkID.LevelJobRunning;
                    radioButtonJobLevelSignal.Checked = true;
                }
                else
                {
                    // Fires radioButtonTools_CheckedChanged, which hides the list and sets the
                    // grid's subject; OK state is computed there from the still-empty selection
                    // and set again below.
                    radioButtonTools.Checked = true;
                    if (_job != null)
                    {
                        // _previousProperty already starts as ToolProperty, so a tool link and an
                        // unlinked line both end with ToolProperty here.
                        if (prop != null && prop != string.Empty)
                        {
                            _previousProperty = OutputLinkID.ToolProperty;
                        }
                        cogIODiscretePropertyGrid1.Subject = _job.VisionTool as Cognex.VisionPro.ToolGroup.CogToolGroup;
                        if (prop != null && prop != string.Empty)
                        {
                            try
                            {
                                oldProperty = prop;
                                // Turns the stored path string back into members to select in the
                                // grid; if this throws, the catch leaves the grid without a
                                // selection and keeps the OK state set by the radio handler.
                                MemberInfo[] m = CogToolTerminals.ConvertPathToMemberInfos(cogIODiscretePropertyGrid1.Subject, prop);
                                cogIODiscretePropertyGrid1.SelectedProperty = new CogPropertyGrid.CogPropertyPath(cogIODiscretePropertyGrid1.Subject, m);
                                // Only bool, tool result and results-analysis output types can
                                // drive a line; the warning checkbox applies only to tool results.
                                btnOK.Enabled = IsValidType(GetSelectedPropertyType());
                                chkWarning.Visible = IsResultType(GetSelectedPropertyType());
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // An unlinked line starts with OK disabled until a valid property is
                            // picked, which cogIODiscretePropertyGrid1_SelectedPropertyChanged
                            // detects.
                            btnOK.Enabled = false;
                        }
                    }
                    else
                    {
                        btnOK.Enabled = false;
                    }

                }
            }
            finally
            {
                // This block runs even if setup throws, so texts, event handlers and the cursor
                // are still set.
                localizeGUI();
                // hide the checkbox now; it'll show up if the selected property is a result, and its value
                // will be set properly in the SelectedPropertyChanged event handler
                if (cogIODiscretePropertyGrid1.SelectedProperty.Path.Length == 0) // No initial selected one.
                    chkWarning.Visible = false;

                // The grid and checkbox handlers are hooked only after the initial selection, so
                // selecting the existing property above does not run them.
                this.chkWarning.CheckedChanged += new System.EventHandler(this.chkWarning_CheckedChanged);
                // now that the form is initialized, we want to handle this event
                this.cogIODiscretePropertyGrid1.SelectedPropertyChanged += new Cognex.VisionPro.Implementation.Internal.CogPropertyGrid.SelectedPropertyChangedEventHandler(this.cogIODiscretePropertyGrid1_SelectedPropertyChanged);

                // Assigned after the checkbox handler is hooked. The checkbox starts from the
                // same value.
                _treatWarningAsReject = treatWarningAsReject;
                // Setting Checked fires chkWarning_CheckedChanged, which writes the same value
                // back into _treatWarningAsReject.
                chkWarning.Checked = treatWarningAsReject;
                // Hooked last so the constructor's list fills and selections do not overwrite
                // _pulsedSelection or _levelSelection.
                this.OutputCommandListBox.SelectedIndexChanged += new System.EventHandler(this.OutputCommandListBox_SelectedIndexChanged);

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            // Listen to discrete output reset complete event so we can close 
            // this link config window while manual reset is fired
            _job.ResetComplete += new CogJob.CogJobResetCompleteEventHandler(this.CogJob_ResetComplete);
            
            // Manager changes can enable or disable the whole dialog through
            // CogJobManager_Changed.
            _manager.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.CogJobManager_Changed);
        }

        /// <summary>
        /// The event can arrive on another thread; Invoke re-enters this handler on the UI thread,
        /// where the else branch closes the dialog.
        /// </summary>
        private void CogJob_ResetComplete(object sender, Cognex.VisionPro.QuickBuild.CogJobActionEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogJob.CogJobResetCompleteEventHandler(this.CogJob_ResetComplete), new object[]{sender, e});
            }
            else
            {
                // close this window
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Re-enters on the UI thread through Invoke before touching the form.
        /// </summary>
        private void CogJobManager_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Cognex.VisionPro.CogChangedEventHandler(CogJobManager_Changed), new object[]{sender, e});
            }
            else
            {
                long f = e.StateFlags;

                // Only change events whose flags exactly equal one of these two values re-evaluate
                // Enabled; events carrying these bits combined with others do not match.
                if (f == 262144L || f == 4194304L)
                {
                    // The dialog is usable only while I/O is disabled and all jobs are stopped;
                    // for example, with IOEnable true the form becomes disabled whatever the
                    // running state.
                    this.Enabled = !_manager.IOEnable && _manager.JobsRunningState == CogJobsRunningStateConstants.Stopped;
                }
            }
        }

        /// <summary>
        /// This handler remembers the list selection for the current signal type
        /// </summary>
        private void OutputCommandListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the tool radio and the pulse radio fall into the else branch, so a change made
            // while tools are shown is stored as the pulse index.
            if (this.radioButtonJobLevelSignal.Checked == true)
                _levelSelection = OutputCommandListBox.SelectedIndex;
            else
                _pulsedSelection = OutputCommandListBox.SelectedIndex;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called from Dispose, not from the finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Generated Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIODiscreteOutputLink));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBoxSelection = new System.Windows.Forms.GroupBox();
            this.radioButtonJobLevelSignal = new System.Windows.Forms.RadioButton();
            this.radioButtonTools = new System.Windows.Forms.RadioButton();
            this.radioButtonJobPulseSignal = new System.Windows.Forms.RadioButton();
            this.OutputCommandListBox = new System.Windows.Forms.ListBox();
            this.cogIODiscretePropertyGrid1 = new Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIODiscretePropertyGrid();
            this.chkWarning = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(330, 403);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 34);
            this.btnCancel.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(110, 403);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 34);
            this.btnOK.TabIndex = 4;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBoxSelection
            // 
            this.groupBoxSelection.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.groupBoxSelection.Controls.Add(this.radioButtonJobLevelSignal);
            this.groupBoxSelection.Controls.Add(this.radioButtonTools);
            this.groupBoxSelection.Controls.Add(this.radioButtonJobPulseSignal);
            this.groupBoxSelection.Location = new System.Drawing.Point(8, 6);
            this.groupBoxSelection.Name = "groupBoxSelection";
            this.groupBoxSelection.Size = new System.Drawing.Size(522, 48);
            this.groupBoxSelection.TabIndex = 3;
            this.groupBoxSelection.TabStop = false;
            // 
            // radioButtonJobLevelSignal
            // 
            this.radioButtonJobLevelSignal.Location = new System.Drawing.Point(188, 20);
            this.radioButtonJobLevelSignal.Name = "radioButtonJobLevelSignal";
            this.radioButtonJobLevelSignal.Size = new System.Drawing.Size(152, 22);
            this.radioButtonJobLevelSignal.TabIndex = 2;
            this.radioButtonJobLevelSignal.CheckedChanged += new System.EventHandler(this.radioButtonJobLevelSignal_CheckedChanged);
            // 
            // radioButtonTools
            // 
            this.radioButtonTools.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.radioButtonTools.Location = new System.Drawing.Point(360, 20);
            this.radioButtonTools.Name = "radioButtonTools";
            this.radioButtonTools.Size = new System.Drawing.Size(152, 22);
            this.radioButtonTools.TabIndex = 1;
            this.radioButtonTools.CheckedChanged += new System.EventHandler(this.radioButtonTools_CheckedChanged);
            // 
            // radioButtonJobPulseSignal
            // 
            this.radioButtonJobPulseSignal.Location = new System.Drawing.Point(16, 20);
            this.radioButtonJobPulseSignal.Name = "radioButtonJobPulseSignal";
            this.radioButtonJobPulseSignal.Size = new System.Drawing.Size(152, 22);
            this.radioButtonJobPulseSignal.TabIndex = 0;
            this.radioButtonJobPulseSignal.CheckedChanged += new System.EventHandler(this.radioButtonJobPulseSignal_CheckedChanged);
            // 
            // OutputCommandListBox
            // 
            this.OutputCommandListBox.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.OutputCommandListBox.Location = new System.Drawing.Point(8, 80);
            this.OutputCommandListBox.Name = "OutputCommandListBox";
            this.OutputCommandListBox.Size = new System.Drawing.Size(520, 303);
            this.OutputCommandListBox.TabIndex = 7;
            // 
            // cogIODiscretePropertyGrid1
            // 
            this.cogIODiscretePropertyGrid1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.cogIODiscretePropertyGrid1.Location = new System.Drawing.Point(8, 80);
            this.cogIODiscretePropertyGrid1.Name = "cogIODiscretePropertyGrid1";
            this.cogIODiscretePropertyGrid1.Size = new System.Drawing.Size(520, 303);
            this.cogIODiscretePropertyGrid1.Subject = null;
            this.cogIODiscretePropertyGrid1.TabIndex = 8;
            // 
            // chkWarning
            // 
            this.chkWarning.Location = new System.Drawing.Point(8, 54);
            this.chkWarning.Name = "chkWarning";
            this.chkWarning.Size = new System.Drawing.Size(238, 26);
            this.chkWarning.TabIndex = 9;
            // 
            // CogIODiscreteOutputLink
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(538, 446);
            this.ControlBox = false;
            this.Controls.Add(this.chkWarning);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBoxSelection);
            this.Controls.Add(this.OutputCommandListBox);
            this.Controls.Add(this.cogIODiscretePropertyGrid1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(546, 240);
            this.Name = "CogIODiscreteOutputLink";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Field";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CogIODiscreteOutputLink_Closing);
            this.groupBoxSelection.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Helper functions

        bool IsJobLevelStateName(string name)
        {
            // Compares against localized display text, so it follows the current resource
            // language.
            return name == CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxLevelJobRunning");
        }

        private void FillPulseSignalNames()
        {
            // Clearing fires SelectedIndexChanged once that handler is hooked, which is why the
            // radio handlers save their index before calling this.
            OutputCommandListBox.Items.Clear();
            // The order fixes the stored indices: 0 acquisition complete, 1 move part, 2 data
            // ready, 3 pulsed job running; a saved _pulsedSelection of 2 reselects data ready.
            OutputCommandListBox.Items.Add(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxAcqComplete"));
            OutputCommandListBox.Items.Add(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxMovePart"));
            OutputCommandListBox.Items.Add(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxDataReady"));
            OutputCommandListBox.Items.Add(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxPulsedJobRunning"));
        }

        private void FillLevelSignalNames()
        {
            OutputCommandListBox.Items.Clear();
            // Single entry, so index 0 is the only valid level selection.
            OutputCommandListBox.Items.Add(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxLevelJobRunning"));
        }

        /// <summary>
        /// Called from the constructor's finally block so all visible texts come from the localized
        /// resources.
        /// </summary>
        private void localizeGUI()
        {
            groupBoxSelection.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkgroupBoxSelectionGUI");
            radioButtonJobPulseSignal.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkradioButtonJobPulseSignalGUI");
            radioButtonJobLevelSignal.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkradioButtonJobLevelSignalGUI");
            radioButtonTools.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkradioButtonToolsGUI");
            chkWarning.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkchkWarningGUI");
            btnOK.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkbtnOKGUI");
            btnCancel.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkbtnCancelGUI");
            this.Text = CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkCogIODiscreteOutputLinkTextGUI");
        }
        #endregion

        private void radioButtonJobPulseSignal_CheckedChanged(object sender, System.EventArgs e)
        {
            // Acts only for the button that became checked; the event raised when it is unchecked
            // returns here.
            if (!radioButtonJobPulseSignal.Checked)
                return;
            // Saved before refilling because clearing the list raises SelectedIndexChanged with
            // -1, which would overwrite _pulsedSelection; it is written back after the selection
            // is restored.
            int i = _pulsedSelection;
            FillPulseSignalNames();

            // The warning checkbox applies only to tool results, so it is hidden for signals, and
            // OK is enabled unconditionally for the signal list.
            chkWarning.Visible = false;
            OutputCommandListBox.Show();
            OutputCommandListBox.SelectedIndex = i;
            _pulsedSelection = i;
            btnOK.Enabled = true;
        }
        private void radioButtonJobLevelSignal_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioButtonJobLevelSignal.Checked)
                return;
            // Saved before refilling for the same reason as in the pulse handler.
            int i = _levelSelection;
            FillLevelSignalNames();

            chkWarning.Visible = false;
            OutputCommandListBox.Show();
            OutputCommandListBox.SelectedIndex = i;
            _levelSelection = i;
            btnOK.Enabled = true;
        }

        // check to see if the given type is a valid property for linking to a discrete output
        bool IsValidType(Type t)
        {
            // A null type from GetSelectedPropertyType matches none of these, so having no
            // selection disables OK.
            return (t == typeof(bool)) || 
                (t == typeof(Cognex.VisionPro.CogToolResultConstants)) ||
                (t == typeof(Cognex.VisionPro.ResultsAnalysis.CogResultsAnalysisOutputConstants));
        }
        
        // check to see if the given type is a type where IAccept reject warnings has meaning
        bool IsResultType(Type t)
        {
            // Results-analysis outputs are valid links but do not count here, so the warning
            // checkbox stays hidden for them.
            return (t == typeof(CogToolResultConstants));
        }

        Type GetSelectedPropertyType()
        {
            // Returns null when nothing is selected, which callers treat as an invalid, non-result
            // type.
            if ((cogIODiscretePropertyGrid1.SelectedProperty == null) || (cogIODiscretePropertyGrid1.SelectedProperty.Path.Length == 0))
                return null;

            // The last member of the path decides the type; for a three-member path, index 2 is
            // read.
            MemberInfo m = cogIODiscretePropertyGrid1.SelectedProperty.Path[cogIODiscretePropertyGrid1.SelectedProperty.Path.Length - 1];
            return CogToolTerminals.GetReturnType(m);
        }

        /// <summary>
        /// There is no Checked test here, so this runs both when the tools option is checked and
        /// when it is unchecked.
        /// </summary>
        private void radioButtonTools_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            OutputCommandListBox.Hide();
            // The grid's subject is assigned once, from the job's tool group, and left in place
            // afterwards.
            if (cogIODiscretePropertyGrid1.Subject == null)
            {
                if( _job != null )
                    cogIODiscretePropertyGrid1.Subject = _job.VisionTool as Cognex.VisionPro.ToolGroup.CogToolGroup;
            }
            cogIODiscretePropertyGrid1.Show();
            
            Type t = GetSelectedPropertyType();
            // OK and the checkbox follow whatever is currently selected in the grid, so returning
            // to tools restores them for the earlier choice.
            btnOK.Enabled = IsValidType(t);
            chkWarning.Visible = IsResultType(t);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Shows the existing assignment of the signal (device, index, line) next to this line and
        /// returns true when the user picks Cancel, meaning the existing assignment stays.
        /// </summary>
        private bool CancelSelection(CogIOOutputLineInfo info, string signalName)
        {

            DialogResult r = MessageBox.Show(this, string.Format(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkCompareCommandStringMessge"), signalName, info.DeviceName, info.DeviceIndex.ToString(), 
                                            info.OutputLine, _deviceName + @" - " + _deviceIndex.ToString(), _lineNumber), CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkAddColumnHeadersField"),MessageBoxButtons.OKCancel);
            return (r == DialogResult.Cancel);
        }

        /// <summary>
        /// Runs before the OK button's DialogResult closes the form; returning with CancelOK set
        /// makes the Closing handler cancel that close.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (radioButtonJobPulseSignal.Checked)
            {
                // The branches below match the selected text with StartsWith against the localized
                // signal names.
                _property = OutputCommandListBox.SelectedItem as string;
                if (_property.StartsWith(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxDataReady")))
                {
                    // The user is asked only when data ready is already assigned and this line did
                    // not hold it when the dialog opened.
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo != null) && (PreviousProperty != OutputLinkID.DataReady))
                    {
                        if (CancelSelection(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxDataReady"))) //"Data Ready"
                        {
                            CancelOK = true;
                            return;
                        }
                    }
                    // Reports NoChange when the line already had this signal; for example, opened
                    // as DataReady gives NoChange, opened as ToolProperty gives DataReady.
                    _linkID = (PreviousProperty == OutputLinkID.DataReady) ? OutputLinkID.NoChange : OutputLinkID.DataReady;
                    // When data ready was already assigned and this line came from a tool link,
                    // PreviousProperty is updated to the new signal for the caller to read.
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo != null) && (PreviousProperty == OutputLinkID.ToolProperty))
                    {
                        _previousProperty = OutputLinkID.DataReady;
                        return;
                    }
                }
                else if (_property.StartsWith(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxMovePart")))
                {
                    // Same checks as the data ready branch, applied to the move part signal.
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo != null) && (PreviousProperty != OutputLinkID.MovePart))
                    {
                        if (CancelSelection(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxMovePart")))
                        {
                            CancelOK = true;
                            return;
                        }
                    }
                    _linkID = (PreviousProperty == OutputLinkID.MovePart) ? OutputLinkID.NoChange : OutputLinkID.MovePart;
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo != null) && (PreviousProperty == OutputLinkID.ToolProperty))
                    {
                        _previousProperty = OutputLinkID.MovePart;
                        return;
                    }
                }
                else if (_property.StartsWith(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxAcqComplete")))
                {
                    // Same checks as the data ready branch, applied to the acquisition complete
                    // signal.
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo != null) && (PreviousProperty != OutputLinkID.AcqComplete))
                    {
                        if (CancelSelection(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxAcqComplete")))
                        {
                            CancelOK = true;
                            return;
                        }
                    }
                    _linkID = (PreviousProperty == OutputLinkID.AcqComplete) ? OutputLinkID.NoChange : OutputLinkID.AcqComplete;
					if((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo != null) && (PreviousProperty == OutputLinkID.ToolProperty))
					{
                        _previousProperty = OutputLinkID.AcqComplete;
                        return;
                    }
                }
                else if (_property.StartsWith(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxPulsedJobRunning")))
                {
                    // Same checks as the data ready branch, applied to the pulsed job running
                    // signal.
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo != null) && (PreviousProperty != OutputLinkID.PulsedJobRunning))
                    {
                        if (CancelSelection(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, 
                            CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxPulsedJobRunning")))
                            {
                                CancelOK = true;
                                return;
                            }
                    }
                    _linkID = (PreviousProperty == OutputLinkID.PulsedJobRunning) ? OutputLinkID.NoChange : OutputLinkID.PulsedJobRunning;
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo != null) && (PreviousProperty == OutputLinkID.ToolProperty))
                    {
                        _previousProperty = OutputLinkID.PulsedJobRunning;
                        return;
                    }
                }
            }
            else if (radioButtonJobLevelSignal.Checked == true)
            {
                _property = OutputCommandListBox.SelectedItem as string;
                if (_property.StartsWith(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxLevelJobRunning")))
                {
                    // Same checks as the pulse branches, applied to the level job running signal.
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo != null) && (PreviousProperty != OutputLinkID.LevelJobRunning))
                    {
                        if (CancelSelection(_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, 
                            CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkOutputCommandListBoxLevelJobRunning")))
                            {
                                CancelOK = true;
                                return;
                            }
                    }
                    _linkID = (PreviousProperty == OutputLinkID.LevelJobRunning) ? OutputLinkID.NoChange : OutputLinkID.LevelJobRunning;
                    if ((_job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo != null) && (PreviousProperty == OutputLinkID.ToolProperty))
                    {
                        _previousProperty = OutputLinkID.LevelJobRunning;
                        return;
                    }
                }
            }
            else
            {
                // oldProperty is empty for a line with no tool link, so any chosen path compares
                // unequal and is reported as ToolProperty.
                _property = CogToolTerminals.ConvertMemberInfosToPath( cogIODiscretePropertyGrid1.SelectedProperty.Path );
                _linkID = (oldProperty == _property) ? OutputLinkID.NoChange : OutputLinkID.ToolProperty;
                // The warning flag is kept only for tool result properties; any other type forces
                // it to false.
                if (IsResultType(GetSelectedPropertyType()))
                {
                    _treatWarningAsReject = chkWarning.Checked;
                }
                else
                {
                    _treatWarningAsReject = false;
                }
            }
        }

        private void cogIODiscretePropertyGrid1_SelectedPropertyChanged(object sender, Cognex.VisionPro.Implementation.Internal.CogPropertyGrid.SelectedPropertyChangeEventArgs e)
        {
            // Recomputes OK and the checkbox each time the user picks a different grid property.
            Type t = GetSelectedPropertyType();
            btnOK.Enabled = IsValidType(t);
            //
            // Only show the checkbox if the property is a tool result
            //
            chkWarning.Visible = IsResultType(t);
            // On returning to the property held at open, the checkbox shows _treatWarningAsReject,
            // which the checkbox handler keeps in step with the last user choice.
            if ((chkWarning.Visible) && (CogToolTerminals.ConvertMemberInfosToPath( cogIODiscretePropertyGrid1.SelectedProperty.Path ) == this.oldProperty))
            {
                chkWarning.Checked = _treatWarningAsReject;
            }
        }

        private void CogIODiscreteOutputLink_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // CancelOK is used once: a declined prompt blocks this close, and the next close
            // proceeds.
            e.Cancel = CancelOK;
            CancelOK = false;
            if (!e.Cancel)
            {
                // On a real close, the handlers are removed and the references dropped so the job
                // and manager no longer call back into this form.
                this.cogIODiscretePropertyGrid1.SelectedPropertyChanged -= new Cognex.VisionPro.Implementation.Internal.CogPropertyGrid.SelectedPropertyChangedEventHandler(this.cogIODiscretePropertyGrid1_SelectedPropertyChanged);

                _manager.Changed -= new Cognex.VisionPro.CogChangedEventHandler(this.CogJobManager_Changed);
                _job.ResetComplete -= new CogJob.CogJobResetCompleteEventHandler(this.CogJob_ResetComplete);
                _job = null;
                _manager = null;
            }
        }

        private void chkWarning_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the flag in step with the checkbox; btnOK_Click still clears it for non-result
            // links.
            _treatWarningAsReject = chkWarning.Checked;
        }



        /// <summary>
        /// NoChange tells the caller to leave the line as it is; the other values name the link
        /// type chosen in the dialog.
        /// </summary>
        public enum OutputLinkID
        {
            NoChange = 0,
            MovePart = 1,
            AcqComplete = 2,
            DataReady = 3,
            PulsedJobRunning = 4,
            LevelJobRunning = 5,
            ToolProperty = 6,            
        }
    }
}
