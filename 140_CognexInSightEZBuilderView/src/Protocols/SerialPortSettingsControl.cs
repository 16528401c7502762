/*
 * Edits the camera's first serial port settings in a WinForms user control that acts as the view
 * for a SerialSettingsController. The controller pushes values in through the ISerialSettingsView
 * properties and the Build*ComboBoxList methods, and the event handlers report user edits back
 * through its On*Changed methods while marking the control Dirty. Assigning EZSystem loads the
 * sensor settings into the controller and the I/O module display. Commit calls the controller's
 * OnOK and writes the settings back to the sensor only while the camera is offline. Per-combo
 * ignore flags and the mInitialized flag keep changes made by code from counting as user edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public partial class SerialPortSettingsControl : UserControl, IEasyBuilderProtocolControl, IEasyBuilderProtocolCommitControl, ISerialSettingsView
    {
        /// <summary>
        /// Created once in the constructor with this control as its view, after the designer
        /// controls exist, so the controller always has live controls to read and write.
        /// </summary>
        readonly SerialSettingsController mController;
        /// <summary>
        /// Starts false and is cleared again while EZSystem loads settings, so the checkbox and
        /// numeric handlers ignore value changes until loading ends. If no InSight has ever been
        /// assigned, edits to those controls never mark the control Dirty or reach the controller.
        /// </summary>
        private bool mInitialized;
        private EasyBuilderSystem mEasyBuilderSystem;
        /// <summary>
        /// Backing field for Dirty; only the Dirty setter changes it, and nothing in this control
        /// ever resets it to false.
        /// </summary>
        private bool mDirty;

        /// <summary>
        /// Last known index of the baud rate combo. The selection handler updates it on every
        /// change, including changes made by code.
        /// </summary>
        private int mBaudRateIndex;
        /// <summary>
        /// True only while BuildBaudRateComboBoxList sets the selection, so that programmatic
        /// selection neither marks Dirty nor calls back into the controller; the other four ignore
        /// flags work the same way for their combos.
        /// </summary>
        private bool mIgnoreBaudRateIndexChange;

        private int mDataBitsIndex;
        private bool mIgnoreDataBitsIndexChange;

        private int mStopBitsIndex;
        private bool mIgnoreStopBitsIndexChange;

        private int mParityIndex;
        private bool mIgnoreParityIndexChange;

        private int mHandshakeIndex;
        private bool mIgnoreHandshakeIndexChange;

        /// <summary>
        /// Only stored and returned through ModeIndex; this control has no mode combo, and SetModes
        /// and BuildModeComboBoxList do nothing.
        /// </summary>
        private int mModeIndex;

        /// <summary>
        /// constructor
        /// </summary>
        public SerialPortSettingsControl()
        {
            // Must run first, because InitializeDropDowns, the event subscription and the label
            // loop all use controls that InitializeComponent creates.
            InitializeComponent();

            // Fills the combos with their default items. The controller relies on item positions,
            // because every selection is passed around as an index.
            InitializeDropDowns();

            // Lets the module display push its chosen module settings into this control's
            // controller; see ioModuleCtrl_ConfigureModuleClicked.
            ioModuleCtrl.ConfigureModuleClicked += ioModuleCtrl_ConfigureModuleClicked;

            mController = new SerialSettingsController(this);

            // Adjust label minimum size according to character (terminator specification) requirements.
            foreach (Cognex.InSight.Controls.UI.Label l in new[] {lblInputTerminatorChoice, lblOutputTerminatorChoice})
            {
                // With mnemonics on, a leading ampersand would be taken as an access-key marker
                // and hidden, so terminator names that contain one would display wrongly.
                l.UseMnemonic = false; // For example: "&LF"
                l.MinimumSize = new System.Drawing.Size(36, 8);
            }
        }

        /// <summary>
        /// Initializes the contents of each of the dropdowns
        /// </summary>
        private void InitializeDropDowns()
        {
            // Index order is the contract with the controller: here index 3 is 9600.
            // BuildBaudRateComboBoxList replaces this list, so the same index can later name a
            // different rate.
            cboBaudRate.Items.Add(Resources.EZBuilderView.Baud1200);
            cboBaudRate.Items.Add(Resources.EZBuilderView.Baud2400);
            cboBaudRate.Items.Add(Resources.EZBuilderView.Baud4800);
            cboBaudRate.Items.Add(Resources.EZBuilderView.Baud9600);
            cboBaudRate.Items.Add(Resources.EZBuilderView.Baud19200);
            cboBaudRate.Items.Add(Resources.EZBuilderView.Baud38400);
            cboBaudRate.Items.Add(Resources.EZBuilderView.Baud57600);
            cboBaudRate.Items.Add(Resources.EZBuilderView.Baud115200);

            // Index 0 is 7 data bits and index 1 is 8; BuildDataBitsComboBoxList never rebuilds
            // this list and only reselects an index in it.
            cboDataBits.Items.Add(Resources.EZBuilderView.DataBits7);
            cboDataBits.Items.Add(Resources.EZBuilderView.DataBits8);

            // Handshake and parity both put None at index 0, so a zero index means none for either
            // combo.
            cboHandshake.Items.Add(Resources.EZBuilderView.None);
            cboHandshake.Items.Add(Resources.EZBuilderView.XonXoff);
            cboHandshake.Items.Add(Resources.EZBuilderView.Hardware);

            cboParity.Items.Add(Resources.EZBuilderView.None);
            cboParity.Items.Add(Resources.EZBuilderView.Even);
            cboParity.Items.Add(Resources.EZBuilderView.Odd);

            cboStopBits.Items.Add(Resources.EZBuilderView.StopBits1);
            cboStopBits.Items.Add(Resources.EZBuilderView.StopBits2);
        }

        /// <summary>
        /// Runs when the user configures an expansion module. It first copies the values shown on
        /// screen into the controller's subject so that pending edits are kept, then stores that
        /// subject as serial port 1 of the module's settings. Finally it makes those settings
        /// current for both the controller and the display. When the event carries no settings
        /// object, nothing changes.
        /// </summary>
        void ioModuleCtrl_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
        {
            var subject = e.Subject;
            if (subject == null)
                return;
            
            // Needed for inter-module coordination in this instance
            mController.UpdateSerialSettingsFromControls();
            // Done after UpdateSerialSettingsFromControls; in the reverse order the module would
            // get the serial values from before the user's edits.
            subject.SetSerialPort1Settings(mController.Subject);

            // Store the updated reference
            mController.Settings = subject;

            // Refresh the display to reflect the current module serial port setting
            ioModuleCtrl.Settings = subject;
            // Subject is reassigned last, from the settings object just stored, so later edits go
            // to serial port 1 of the new settings rather than to the object that was copied in.
            mController.Subject = subject.SerialPort1Settings;
        }

        #region IEasyBuilderProtocolControl Members

        /// <summary>
        /// The setter only stores the system when it or its InSight is null, leaving the
        /// controller, the display and mInitialized as they were.
        /// </summary>
        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem?.InSight != null)
                {
                    // Cleared for the duration of loading so that values the controller writes
                    // into the checkboxes and numeric edits are not treated as user edits; the
                    // combos rely on their own ignore flags instead.
                    mInitialized = false;
                    mController.InSight = mEasyBuilderSystem.InSight;

                    ioModuleCtrl.InSight = mEasyBuilderSystem.InSight;

                    // Refreshes the system configuration before GetSettings reads it, so the
                    // settings shown are current rather than cached.
                    mEasyBuilderSystem.InSight.GetInternalIsp().UpdateSystemConfigSettings();
                    var settings = mEasyBuilderSystem.InSight.Sensor.GetSettings();
                    // When the sensor returns no settings, the controller and display keep
                    // whatever Settings and Subject they already had.
                    if (settings != null)
                    {
                        ioModuleCtrl.Settings = settings;
                        mController.Settings = settings;
                        mController.Subject = settings.SerialPort1Settings;
                    }
                    // Module configuration is offered only while the camera is offline; this is
                    // checked once per assignment and is not re-evaluated when the state later
                    // changes.
                    ioModuleCtrl.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Offline;

                    mInitialized = true;
                }
            }
        }

        /// <summary>
        /// Raises DirtyChanged only on a change from false to true. Setting true twice raises it
        /// once, and setting false is silent.
        /// </summary>
        public bool Dirty
        {
            get { return mDirty; }
            set
            {
                if (mDirty != value)
                {
                    mDirty = value;
                    if (mDirty)
                    {
                        if (DirtyChanged != null)
                        {
                            DirtyChanged(this, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        public event EventHandler DirtyChanged;

        #endregion

        #region IEasyBuilderProtocolCommitControl Members

        /// <summary>
        /// The commit type is not used. OnOK always runs first so the controller finishes its
        /// update, but settings are sent to the sensor only when Offline is true; online, this
        /// method writes nothing. EZSystem must already be assigned, because Offline reads
        /// mEasyBuilderSystem.InSight.
        /// </summary>
        void IEasyBuilderProtocolCommitControl.Commit(EasyBuilderProtocolCommitType type)
        {
            mController.OnOK();
            
            if (!Offline) return;

            try
            {
                // If no settings were ever loaded, the commit does nothing and shows no message.
                var settings = mController.Settings;
                if (settings != null)
                {
                    settings.SetSerialPort1Settings(mController.Subject);
                    // Any exception from building or sending the settings is shown to the user,
                    // so a failed write is reported rather than appearing to succeed.
                    mEasyBuilderSystem.InSight.Sensor.SetSettings(settings);
                }
            }
            catch (Exception ex)
            {
                // Passing this as the owner keeps the message box modal to the window that holds
                // the control.
                MessageBox.Show(this, ex.Message);
            }
        }

        #endregion

        #region --- ISerialSettingsView ---

        /// <summary>
        /// The ISerialSettingsView members below forward straight to controls. Their attributes
        /// keep them out of the designer and its serialization, so the designer never stores or
        /// replays these values.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseFixedInputLength
        {
            get { return chkFixedInputLength.Checked; }
            set { chkFixedInputLength.Checked = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FixedInputLength
        {
            // The designer limits this control to 1 through 255 in whole steps, so the cast from
            // decimal to int loses nothing.
            get { return (int)numFixedInputLength.Value; }
            // Setting Value can raise ValueChanged; the handler ignores it only while mInitialized
            // is false.
            set { numFixedInputLength.Value = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int InputTerminator
        {
            get { return (int)numInputTerminator.Value; }
            set { numInputTerminator.Value = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OutputTerminator
        {
            // Unlike the input terminator, the designer gives this control a minimum of -1 and no
            // initial value, so this getter can return -1 or 0.
            get { return (int)numOutputTerminator.Value; }
            set { numOutputTerminator.Value = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InputTerminatorChoice
        {
            // Write-only: the controller supplies the display text for the chosen terminator, and
            // the label shows it literally because mnemonics are off.
            set { lblInputTerminatorChoice.Text = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OutputTerminatorChoice
        {
            set { lblOutputTerminatorChoice.Text = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TriggerOnFirstByte
        {
            get { return chkTriggerOnFirstByte.Checked; }
            set { chkTriggerOnFirstByte.Checked = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int InputPacketSize
        {
            get { return (int)numInputPacketSize.Value; }
            set { numInputPacketSize.Value = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OutputPacketSize
        {
            get { return (int)numOutputPacketSize.Value; }
            set { numOutputPacketSize.Value = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BaudRateEnabled
        {
            // The label is enabled together with its combo so that a disabled setting also looks
            // disabled; the other *Enabled setters for combos follow the same pattern.
            set
            {
                cboBaudRate.Enabled = value;
                lblBaudRate.Enabled = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DataBitsEnabled
        {
            set
            {
                cboDataBits.Enabled = value;
                lblDataBits.Enabled = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool StopBitsEnabled
        {
            set
            {
                cboStopBits.Enabled = value;
                lblStopBits.Enabled = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ParityEnabled
        {
            set
            {
                cboParity.Enabled = value;
                lblParity.Enabled = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HandshakeEnabled
        {
            set
            {
                cboHandshake.Enabled = value;
                lblHandshake.Enabled = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FixedInputLengthEnabled
        {
            // Affects only the length field; the checkbox that switches fixed length on is
            // controlled separately through UseFixedInputLengthEnabled.
            set { numFixedInputLength.Enabled = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InputTerminatorEnabled
        {
            set
            {
                numInputTerminator.Enabled = value;
                lblInputTerminator.Enabled = value;
                lblInputTerminatorChoice.Enabled = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseFixedInputLengthEnabled
        {
            set { chkFixedInputLength.Enabled = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OutputTerminatorEnabled
        {
            set
            {
                lblOutputTerminator.Enabled = value;
                numOutputTerminator.Enabled = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DetailsGroupBoxVisible
        {
            // Hides the whole details group, including the module display's neighbour table of
            // packet and terminator fields.
            set { grpDetails.Visible = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeviceNetModeDetailsVisible
        {
            // This set of controls does not overlap with the one in
            // NativeOrTextModeDetailsVisible, so each group can be shown or hidden on its own.
            set
            {
                chkTriggerOnFirstByte.Visible = value;
                numInputPacketSize.Visible = value;
                numOutputPacketSize.Visible = value;
                lblInputPacketSize.Visible = value;
                lblOutputPacketSize.Visible = value;
                lblByteUnits1.Visible = value;
                lblByteUnits2.Visible = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ExpansionIOAttachedLabelVisible
        {
            // The value is ignored; this control has no such label.
            set { }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NativeOrTextModeDetailsVisible
        {
            set
            {
                chkFixedInputLength.Visible = value;
                numFixedInputLength.Visible = value;
                numInputTerminator.Visible = value;
                numOutputTerminator.Visible = value;
                lblInputTerminator.Visible = value;
                lblOutputTerminator.Visible = value;
                lblInputTerminatorChoice.Visible = value;
                lblOutputTerminatorChoice.Visible = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BaudRateIndex
        {
            get { return mBaudRateIndex; }
            set { mBaudRateIndex = value; }
        }

        /// <summary>
        /// Rebuilds the baud list with 1200 and 2400 optional, then reselects BaudRateIndex against
        /// the new list. For example, with allow1200 false and allow2400 true, index 0 is 2400 and
        /// index 3 is 19200, so the caller must set BaudRateIndex for the list being built.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildBaudRateComboBoxList(bool allow1200, bool allow2400)
        {
            // SafeClear from Cognex.ControlExtensions empties the old items so that the
            // resource-string items from InitializeDropDowns are replaced by these plain numbers.
            Cognex.ControlExtensions.SafeClear(cboBaudRate.Items);
            if(allow1200)
                cboBaudRate.Items.Add("1200");
            if(allow2400)
                cboBaudRate.Items.Add("2400");
            cboBaudRate.Items.Add("4800");
            cboBaudRate.Items.Add("9600");
            cboBaudRate.Items.Add("19200");
            cboBaudRate.Items.Add("38400");
            cboBaudRate.Items.Add("57600");
            cboBaudRate.Items.Add("115200");

            // The flag is set only around the selection, so the handler still copies the index
            // into mBaudRateIndex but neither marks Dirty nor calls the controller.
            mIgnoreBaudRateIndexChange = true;
            cboBaudRate.SelectedIndex = BaudRateIndex;
            mIgnoreBaudRateIndexChange = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DataBitsIndex
        {
            get { return mDataBitsIndex; }
            set { mDataBitsIndex = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildDataBitsComboBoxList()
        {
            // The item list stays as InitializeDropDowns built it; only the selection is restored,
            // under the ignore flag. The stop bits, parity and handshake builders work the same
            // way.
            mIgnoreDataBitsIndexChange = true;
            cboDataBits.SelectedIndex = DataBitsIndex;
            mIgnoreDataBitsIndexChange = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int StopBitsIndex
        {
            get { return mStopBitsIndex; }
            set { mStopBitsIndex = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void BuildStopBitsComboBoxList()
        {
            mIgnoreStopBitsIndexChange = true;
            cboStopBits.SelectedIndex = StopBitsIndex;
            mIgnoreStopBitsIndexChange = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ParityIndex
        {
            get { return mParityIndex; }
            set { mParityIndex = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildParityComboBoxList()
        {
            mIgnoreParityIndexChange = true;
            cboParity.SelectedIndex = ParityIndex;
            mIgnoreParityIndexChange = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HandshakeIndex
        {
            get { return mHandshakeIndex; }
            set { mHandshakeIndex = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildHandshakeComboBoxList()
        {
            mIgnoreHandshakeIndexChange = true;
            cboHandshake.SelectedIndex = HandshakeIndex;
            mIgnoreHandshakeIndexChange = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetModes(string[] modes)
        { }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ModeIndex
        {
            get { return mModeIndex; }
            set { mModeIndex = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildModeComboBoxList()
        {
        }

        #endregion
        /// <summary>
        /// Reads mEasyBuilderSystem without a null check, so EZSystem must be assigned before this
        /// is read.
        /// </summary>
        public bool Offline
        {
            get { return mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.State == SolmetorInSightState.Offline; }
        }

        /// <summary>
        /// Copies the index before checking the flag, so BaudRateIndex follows the combo even
        /// during programmatic selection, while only user changes mark Dirty and notify the
        /// controller. The four other combo handlers repeat this pattern.
        /// </summary>
        private void cboBaudRate_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            mBaudRateIndex = cboBaudRate.SelectedIndex;
            if (!mIgnoreBaudRateIndexChange)
            {
                Dirty = true;
                mController.OnSelectedBaudRateIndexChanged(cboBaudRate.SelectedIndex);
            }
        }

        private void cboDataBits_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            mDataBitsIndex = cboDataBits.SelectedIndex;
            if (!mIgnoreDataBitsIndexChange)
            {
                Dirty = true;
                mController.OnSelectedDataBitsIndexChanged(cboDataBits.SelectedIndex);
            }
        }

        private void cboStopBits_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            mStopBitsIndex = cboStopBits.SelectedIndex;
            if (!mIgnoreStopBitsIndexChange)
            {
                Dirty = true;
                mController.OnSelectedStopBitsIndexChanged(cboStopBits.SelectedIndex);
            }
        }

        private void cboParity_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            mParityIndex = cboParity.SelectedIndex;
            if (!mIgnoreParityIndexChange)
            {
                Dirty = true;
                mController.OnSelectedParityIndexChanged(cboParity.SelectedIndex);
            }
        }

        private void cboHandshake_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            mHandshakeIndex = cboHandshake.SelectedIndex;
            if (!mIgnoreHandshakeIndexChange)
            {
                Dirty = true;
                mController.OnSelectedHandshakeIndexChanged(cboHandshake.SelectedIndex);
            }
        }

        /// <summary>
        /// Gated by mInitialized rather than an ignore flag, so once EZSystem has finished loading,
        /// any change to this checkbox, including one the controller sets, counts as an edit.
        /// </summary>
        private void chkTriggerOnFirstByte_CheckedChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mController.OnTriggerOnFirstByteChanged(chkTriggerOnFirstByte.Checked);
            }
        }

        private void chkFixedInputLength_CheckedChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mController.OnUseFixedInputLengthChanged(chkFixedInputLength.Checked);
            }
        }


        /// <summary>
        /// Passes the new value as an int; the designer range of 1 to 255 bounds what the
        /// controller receives.
        /// </summary>
        private void numFixedInputLength_ValueChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mController.OnFixedInputLengthChanged((int)numFixedInputLength.Value);
            }
        }

        /// <summary>
        /// Like the other numeric handlers, it reports nothing until EZSystem has loaded settings.
        /// </summary>
        private void numInputPacketSize_ValueChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mController.OnInputPacketSizeChanged((int)numInputPacketSize.Value);
            }
        }

        private void numInputTerminator_ValueChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mController.OnInputTerminatorChanged((int)numInputTerminator.Value);
            }
        }

        private void numOutputPacketSize_ValueChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mController.OnOutputPacketSizeChanged((int)numOutputPacketSize.Value);
            }
        }

        /// <summary>
        /// The value passed can be as low as -1, the minimum the designer gives this control.
        /// </summary>
        private void numOutputTerminator_ValueChanged(object sender, EventArgs e)
        {
            if (mInitialized)
            {
                Dirty = true;
                mController.OnOutputTerminatorChanged((int)numOutputTerminator.Value);
            }
        }

    }
}
