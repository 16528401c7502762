/*
 * Implements the view half of a serial-port settings editor. The constructor creates a
 * SerialSettingsController and passes it this control; from then on, user edits in the drop-downs,
 * numeric editors and check boxes are forwarded to that controller. The controller pushes values
 * back through the ISerialSettingsView properties. Each drop-down keeps its selected index in a
 * field: the controller sets the index property, then calls the matching Build method, which
 * applies the index while an ignore flag keeps the change from being reported back. Assigning
 * Settings also feeds a status controller and the I/O module display. A configure-module click
 * from that display swaps in new settings while carrying the current serial settings over.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.Telvaren.Controls;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Label = System.Windows.Forms.Label;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A control for the setting of serial port parameters.
    /// </summary>
    internal class SerialSettingsControl : UserControl, ISerialSettingsView, IFenvavelPermissionBased, ITabOrderProvider, IRequestResize
    {
        //************************************************************************************
        // Private Data:
        //************************************************************************************

        private readonly SerialSettingsController mController;

        /// <summary>
        /// Supplies the address, update rate and module display string shown by
        /// ctrlIoModuleDisplay. Its Subject is replaced each time Settings is assigned.
        /// </summary>
        private readonly SolmetorIoModuleStatusController mStatusController;

        private SolmetorSettings mSettings;

        /// <summary>
        /// Cached baud-rate index. Written both by the BaudRateIndex setter and by every selection
        /// event, including ignored ones, and read when BuildBaudRateComboBoxList applies the
        /// selection.
        /// </summary>
        private int mBaudRateIndex;
        /// <summary>
        /// True only while BuildBaudRateComboBoxList sets the selection, so the resulting event
        /// updates mBaudRateIndex without calling the controller.
        /// </summary>
        private bool mIgnoreBaudRateIndexChange;

        /// <summary>
        /// Same index/ignore-flag pair as the baud rate, used by BuildDataBitsComboBoxList and
        /// cboDataBits_SelectedIndexChanged.
        /// </summary>
        private int mDataBitsIndex;
        private bool mIgnoreDataBitsIndexChange;

        /// <summary>
        /// Same index/ignore-flag pair, used by BuildStopBitsComboBoxList and the stop bits
        /// handler.
        /// </summary>
        private int mStopBitsIndex;
        private bool mIgnoreStopBitsIndexChange;

        /// <summary>
        /// Same index/ignore-flag pair, used by BuildParityComboBoxList and the parity handler.
        /// </summary>
        private int mParityIndex;
        private bool mIgnoreParityIndexChange;

        /// <summary>
        /// Same index/ignore-flag pair, used by BuildHandshakeComboBoxList and the handshake
        /// handler.
        /// </summary>
        private int mHandshakeIndex;
        private bool mIgnoreHandshakeIndexChange;

        /// <summary>
        /// Same index/ignore-flag pair for the mode list, whose items come from SetModes rather
        /// than InitializeDropDowns.
        /// </summary>
        private int mModeIndex;
        private bool mIgnoreModeIndexChange;

        private IContainer components = null;
        /// <summary>
        /// Outer grid holding the five settings drop-downs, the mode drop-down, the details group
        /// and the I/O module display. It is also the only parent for which GetChildrenInTabOrder
        /// returns a list.
        /// </summary>
        private TableLayoutPanel pnlLayout;
        private Label lblBaudRate;
        private DropDownList cboBaudRate;
        private Label lblDataBits;
        private DropDownList cboDataBits;
        private Label lblStopBits;
        private DropDownList cboStopBits;
        private Label lblParity;
        private DropDownList cboParity;
        private Label lblHandshake;
        private DropDownList cboHandshake;
        private Label lblMode;
        private DropDownList cboMode;
        /// <summary>
        /// Spans three columns and five rows of pnlLayout starting at column 3, row 1, beside the
        /// data bits through handshake rows. It holds tableLayoutPanel1.
        /// </summary>
        private Cognex.InSight.Controls.UI.GroupBox grpDetails;
        private Label lblInputTerminator;
        private NumericEdit numInputTerminator;
        private Label lblOutputTerminator;
        private NumericEdit numOutputTerminator;
        /// <summary>
        /// Its text comes only from the InputTerminatorChoice setter. The constructor turns
        /// mnemonics off and gives it a minimum size.
        /// </summary>
        private Label lblInputTerminatorChoice;
        private Label lblOutputTerminatorChoice;
        private Cognex.InSight.Controls.UI.CheckBox chkTriggerOnFirstByte;
        private Label lblInputPacketSize;
        private NumericEdit numInputPacketSize;
        private Label lblOutputPacketSize;
        private NumericEdit numOutputPacketSize;
        private Label lblByteUnits1;
        private Label lblByteUnits2;
        /// <summary>
        /// Reports module state from mStatusController and raises ConfigureModuleClicked, which
        /// ctrlIoModuleDisplay_ConfigureModuleClicked handles.
        /// </summary>
        private SolmetorIoModuleDisplayControl ctrlIoModuleDisplay;
        /// <summary>
        /// Inner grid of the details group, holding all fifteen detail controls. GetResizeRequest
        /// names it as the element whose width may change.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.CheckBox chkFixedInputLength;
        private NumericEdit numFixedInputLength;

        //************************************************************************************
        // Constructor(s):
        //************************************************************************************

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialSettingsControl"/> class.
        /// </summary>
        public SerialSettingsControl()
        {
            // Must run first, because InitializeDropDowns adds items to the drop-downs that
            // InitializeComponent creates.
            this.InitializeComponent();
            this.InitializeDropDowns();
            // The controller receives this view at construction. The forwarding handlers below
            // call into it from now on.
            this.mController = new SerialSettingsController(this);
            // Has no subject until the Settings property is assigned.
            this.mStatusController = new SolmetorIoModuleStatusController();

            // Must manually hook up the value changed events for the numerics since there were problems using the setters. This is
            // because the controller may mark the value as not dirty for decimal return values which need to be converted.
            // Because of this, the sensor value may be different from the control value.  So, if the controller sets the value
            // in the control it will mark the control value as dirty because the new value doesn't match the old sensor value even
            // though the values are the same to the user.  We don't want to mark them dirty since they may not really be dirty.
            // So, only call the controller if the control was manipulated by the user.
            this.numFixedInputLength.ValueChanged += this.numFixedInputLength_ValueChanged;
            // Hooking these after InitializeComponent means the designer's initial Value of 1 on
            // the editors raises nothing toward the controller.
            this.numInputTerminator.ValueChanged += this.numInputTerminator_ValueChanged;
            this.numOutputTerminator.ValueChanged += this.numOutputTerminator_ValueChanged;
            this.numInputPacketSize.ValueChanged += this.numInputPacketSize_ValueChanged;
            this.numOutputPacketSize.ValueChanged += this.numOutputPacketSize_ValueChanged;

            // These two labels hold text describing the current terminator values, set through
            // InputTerminatorChoice and OutputTerminatorChoice.
            Label[] labels = { this.lblInputTerminatorChoice, this.lblOutputTerminatorChoice };
            foreach (Label label in labels)
            {
                // With mnemonics off, an ampersand in the supplied text is shown as a literal
                // character instead of marking an access key.
                label.UseMnemonic = false;
                // Keeps each label at least 36 by 8 pixels, so its layout cell does not collapse
                // when the text is empty or very short.
                label.MinimumSize = new System.Drawing.Size(36, 8);
            }
        }

        /// <summary>
        /// Fills the fixed lists whose positions the index properties refer to. For example,
        /// DataBitsIndex 0 selects the _7 entry and 1 the _8 entry, while StopBitsIndex 0 selects
        /// _1. The mode list is not filled here; SetModes fills it.
        /// </summary>
        private void InitializeDropDowns()
        {
            this.cboBaudRate.Items.Add(Resources.InSightDisplay._1200);
            this.cboBaudRate.Items.Add(Resources.InSightDisplay._2400);
            this.cboBaudRate.Items.Add(Resources.InSightDisplay._4800);
            this.cboBaudRate.Items.Add(Resources.InSightDisplay._9600);
            this.cboBaudRate.Items.Add(Resources.InSightDisplay._19200);
            this.cboBaudRate.Items.Add(Resources.InSightDisplay._38400);
            this.cboBaudRate.Items.Add(Resources.InSightDisplay._57600);
            this.cboBaudRate.Items.Add(Resources.InSightDisplay._115200);

            // This resource-based baud list is cleared and replaced with plain strings whenever
            // BuildBaudRateComboBoxList runs.
            this.cboBaudRate.SelectedIndexChanged += this.cboBaudRate_SelectedIndexChanged;

            this.cboDataBits.Items.Add(Resources.InSightDisplay._7);
            this.cboDataBits.Items.Add(Resources.InSightDisplay._8);

            this.cboDataBits.SelectedIndexChanged += this.cboDataBits_SelectedIndexChanged;

            // Index 0 is None in both the handshake list and the parity list below.
            this.cboHandshake.Items.Add(Resources.InSightDisplay.None);
            this.cboHandshake.Items.Add(Resources.InSightDisplay.Xon_Xoff);
            this.cboHandshake.Items.Add(Resources.InSightDisplay.Hardware);

            this.cboHandshake.SelectedIndexChanged += this.cboHandshake_SelectedIndexChanged;

            this.cboParity.Items.Add(Resources.InSightDisplay.None);
            this.cboParity.Items.Add(Resources.InSightDisplay.Even);
            this.cboParity.Items.Add(Resources.InSightDisplay.Odd);

            this.cboParity.SelectedIndexChanged += this.cboParity_SelectedIndexChanged;

            this.cboStopBits.Items.Add(Resources.InSightDisplay._1);
            this.cboStopBits.Items.Add(Resources.InSightDisplay._2);

            this.cboStopBits.SelectedIndexChanged += this.cboStopBits_SelectedIndexChanged;
        }
        #endregion

        //************************************************************************************
        // Properties:
        //************************************************************************************

        #region Properties

        /// <summary>
        /// Gets or sets the subject of this control, the <see cref="SolmetorSerialSettings"/> object this
        /// control reads from and writes to.
        /// </summary>
        /// <value>
        /// The subject.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorSerialSettings Subject
        {
            // No state is kept here; the controller holds the subject.
            get { return this.mController.Subject; }
            set { this.mController.Subject = value; }
        }

        /// <summary>
        /// The SolmetorSettings object this
        /// control reads from and writes to.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorSettings Settings
        {
            // Reads the controller's value, so the getter reflects whatever the controller holds
            // rather than what was last assigned here.
            get { return this.mController.Settings; }
            set
            {
                this.mSettings = value;
                this.mController.Settings = value;
                this.mStatusController.Subject = value;
                this.ctrlIoModuleDisplay.Settings = value;

                this.ctrlIoModuleDisplay.AddressVisible = this.mStatusController.HasAddress;
                this.ctrlIoModuleDisplay.AttachedModule = this.mStatusController.GetIoModuleDisplayString();
                this.ctrlIoModuleDisplay.Address = this.mStatusController.Address;
                this.ctrlIoModuleDisplay.UpdateRate = this.mStatusController.UpdateRate;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SolmetorInSight"/> object this control interacts with in real time.
        /// </summary>
        /// <value>The InSight subject.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorInSight InSight
        {
            // Reads straight through to the controller; Offline depends on this value.
            get
            {
                return this.mController.InSight;
            }

            set
            {
                // The controller is updated first, then the module display, then the permissions
                // derived from the new InSight.
                this.mController.InSight = value;
                this.ctrlIoModuleDisplay.InSight = value;
                ((IFenvavelPermissionBased)this).UpdatePermissionsFromInSight(value);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Called from a presenter when the presenter [on ok].
        /// </summary>
        public void OnOK()
        {
            // The presenter calls this when the dialog is accepted; the controller does the work.
            this.mController.OnOK();
        }

        /// <summary>
        /// The decimal editor value is truncated to int; with the editor range of 1 to 255, a value
        /// such as 12 passes through unchanged.
        /// </summary>
        private void numFixedInputLength_ValueChanged(object sender, EventArgs e)
        {
            this.mController.OnFixedInputLengthChanged((int)this.numFixedInputLength.Value);
        }

        private void numInputTerminator_ValueChanged(object sender, EventArgs e)
        {
            this.mController.OnInputTerminatorChanged((int)this.numInputTerminator.Value);
        }

        private void numOutputTerminator_ValueChanged(object sender, EventArgs e)
        {
            this.mController.OnOutputTerminatorChanged((int)this.numOutputTerminator.Value);
        }

        private void numInputPacketSize_ValueChanged(object sender, EventArgs e)
        {
            this.mController.OnInputPacketSizeChanged((int)this.numInputPacketSize.Value);
        }

        private void numOutputPacketSize_ValueChanged(object sender, EventArgs e)
        {
            this.mController.OnOutputPacketSizeChanged((int)this.numOutputPacketSize.Value);
        }

        /// <summary>
        /// The index is recorded before the flag test, so the cached value follows the combo even
        /// when an event raised a second time is ignored.
        /// </summary>
        private void cboBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // CNXINSP-5894: sometimes the Invalidate causes a PositionChanged event *again*,
            // which really breaks things. So just set mBaudRateIndex every time, then only
            // notify the presenter if the view didn't ignore it.

            this.mBaudRateIndex = this.cboBaudRate.SelectedIndex;
            // The flag is set only inside BuildBaudRateComboBoxList, so the index being applied
            // there is stored but not reported back to the controller.
            if (!this.mIgnoreBaudRateIndexChange)
            {
                this.mController.OnSelectedBaudRateIndexChanged(this.cboBaudRate.SelectedIndex);
            }
        }

        /// <summary>
        /// Same pattern as the baud rate handler: the index is always cached, and the controller is
        /// called only outside BuildDataBitsComboBoxList.
        /// </summary>
        private void cboDataBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mDataBitsIndex = this.cboDataBits.SelectedIndex;
            if (!this.mIgnoreDataBitsIndexChange)
            {
                this.mController.OnSelectedDataBitsIndexChanged(this.cboDataBits.SelectedIndex);
            }
        }

        /// <summary>
        /// Same cache-then-notify pattern, guarded by mIgnoreStopBitsIndexChange.
        /// </summary>
        private void cboStopBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mStopBitsIndex = this.cboStopBits.SelectedIndex;
            if (!this.mIgnoreStopBitsIndexChange)
            {
                this.mController.OnSelectedStopBitsIndexChanged(this.cboStopBits.SelectedIndex);
            }
        }

        /// <summary>
        /// Same cache-then-notify pattern, guarded by mIgnoreParityIndexChange.
        /// </summary>
        private void cboParity_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mParityIndex = this.cboParity.SelectedIndex;
            if (!this.mIgnoreParityIndexChange)
            {
                this.mController.OnSelectedParityIndexChanged(this.cboParity.SelectedIndex);
            }
        }

        /// <summary>
        /// Same cache-then-notify pattern, guarded by mIgnoreHandshakeIndexChange.
        /// </summary>
        private void cboHandshake_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mHandshakeIndex = this.cboHandshake.SelectedIndex;
            if (!this.mIgnoreHandshakeIndexChange)
            {
                this.mController.OnSelectedHandshakeIndexChanged(this.cboHandshake.SelectedIndex);
            }
        }

        /// <summary>
        /// Wired in InitializeComponent rather than InitializeDropDowns, and receives the Telerik
        /// position-change arguments instead of EventArgs.
        /// </summary>
        private void cboMode_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            this.mModeIndex = this.cboMode.SelectedIndex;
            if (!this.mIgnoreModeIndexChange)
            {
                this.mController.OnSelectedModeIndexChanged(this.cboMode.SelectedIndex);
            }

            // Runs whether or not the change was ignored, so applying a mode index in
            // BuildModeComboBoxList also lets a parent Dialog recheck child resize requests.
            // Nothing happens if the parent form is not a Dialog.
            if (this.ParentForm is Dialog parentDialog)
            {
                parentDialog.CheckChildResizeRequests();
            }
        }

        /// <summary>
        /// No ignore flag guards this handler, so every checked-state change it receives is
        /// forwarded to the controller.
        /// </summary>
        private void chkTriggerOnFirstByte_CheckedChanged(object sender, EventArgs e)
        {
            this.mController.OnTriggerOnFirstByteChanged(this.chkTriggerOnFirstByte.Checked);
        }

        /// <summary>
        /// Also unguarded; every checked-state change it receives goes to the controller.
        /// </summary>
        private void chkFixedInputLength_CheckedChanged(object sender, EventArgs e)
        {
            this.mController.OnUseFixedInputLengthChanged(this.chkFixedInputLength.Checked);
        }
        #endregion

        #region Implementation of ISerialSettingsView

        /// <summary>
        /// Gets or sets a value indicating whether a fixed length input packet is used.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseFixedInputLength
        {
            // Unlike the drop-down indices, the check box and numeric view properties read and
            // write the controls directly, with no cached copy.
            get { return this.chkFixedInputLength.Checked; }
            set { this.chkFixedInputLength.Checked = value; }
        }

        /// <summary>
        /// Gets or sets the value of the fixed input packet size.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FixedInputLength
        {
            // The getter truncates the editor's decimal value to int; the editor range is 1 to
            // 255.
            get { return (int)this.numFixedInputLength.Value; }
            set { this.numFixedInputLength.Value = value; }
        }

        /// <summary>
        /// Gets or sets the value of the input packet delimiter.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int InputTerminator
        {
            // Same direct read and write against the input terminator editor, which has a minimum
            // of 1.
            get { return (int)this.numInputTerminator.Value; }
            set { this.numInputTerminator.Value = value; }
        }

        /// <summary>
        /// Gets or sets the value of the output packet delimiter.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OutputTerminator
        {
            // The output terminator editor's minimum is set in InitializeComponent with the sign
            // bit in the decimal bits array, giving -1 rather than 1. This value can therefore be
            // negative.
            get { return (int)this.numOutputTerminator.Value; }
            set { this.numOutputTerminator.Value = value; }
        }

        /// <summary>
        /// Sets the text description of the input packet delimiter. This is the parenthetical
        /// description of what the delimiter value in this.InputTerminator means.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InputTerminatorChoice
        {
            // Write-only; the text goes into a label with mnemonics off and a minimum size.
            set { this.lblInputTerminatorChoice.Text = value; }
        }

        /// <summary>
        /// Sets the text description of the output packet delimiter. This is the parenthetical
        /// description of what the delimiter value in this.OutputTerminator means.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OutputTerminatorChoice
        {
            set { this.lblOutputTerminatorChoice.Text = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="SolmetorSerialSettings.TriggerOnFirstByte"/> is checked.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TriggerOnFirstByte
        {
            get { return this.chkTriggerOnFirstByte.Checked; }
            set { this.chkTriggerOnFirstByte.Checked = value; }
        }

        /// <summary>
        /// Gets or sets the value of the input packet size.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int InputPacketSize
        {
            get { return (int)this.numInputPacketSize.Value; }
            set { this.numInputPacketSize.Value = value; }
        }

        /// <summary>
        /// Gets or sets the value of the output packet size.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OutputPacketSize
        {
            get { return (int)this.numOutputPacketSize.Value; }
            set { this.numOutputPacketSize.Value = value; }
        }

        /// <summary>
        /// Sets whether the baud rate combo box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BaudRateEnabled
        {
            // The label is enabled and disabled together with its drop-down, so both appear greyed
            // out together.
            set
            {
                this.cboBaudRate.Enabled = value;
                this.lblBaudRate.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the data bits combo box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DataBitsEnabled
        {
            set
            {
                this.cboDataBits.Enabled = value;
                this.lblDataBits.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the stop bits combo box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool StopBitsEnabled
        {
            set
            {
                this.cboStopBits.Enabled = value;
                this.lblStopBits.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the parity combo box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ParityEnabled
        {
            set
            {
                this.cboParity.Enabled = value;
                this.lblParity.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the handshake combo box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HandshakeEnabled
        {
            set
            {
                this.cboHandshake.Enabled = value;
                this.lblHandshake.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the fixed input length spin box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FixedInputLengthEnabled
        {
            // Affects only the editor; the check box that switches fixed-length input has its own
            // setter, UseFixedInputLengthEnabled.
            set { this.numFixedInputLength.Enabled = value; }
        }

        /// <summary>
        /// Sets whether the input terminator edit box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InputTerminatorEnabled
        {
            // Toggles the editor, its caption label and its description label as one group.
            set
            {
                this.numInputTerminator.Enabled = value;
                this.lblInputTerminator.Enabled = value;
                this.lblInputTerminatorChoice.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the use fixed input length check box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseFixedInputLengthEnabled
        {
            set { this.chkFixedInputLength.Enabled = value; }
        }

        /// <summary>
        /// Sets whether the output terminator edit box is enabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OutputTerminatorEnabled
        {
            // Toggles the caption label and the editor of the output terminator.
            set
            {
                this.lblOutputTerminator.Enabled = value;
                this.numOutputTerminator.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the "Details" group box is visible.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DetailsGroupBoxVisible
        {
            // Hiding the group hides tableLayoutPanel1 and therefore every detail control,
            // whatever the two mode-visibility setters last set.
            set { this.grpDetails.Visible = value; }
        }

        /// <summary>
        /// Sets the visibility of the controls associated with DeviceNet mode.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeviceNetModeDetailsVisible
        {
            // These seven controls and the eight set by NativeOrTextModeDetailsVisible do not
            // overlap. Together they cover all fifteen children of tableLayoutPanel1.
            set
            {
                this.chkTriggerOnFirstByte.Visible = value;
                this.numInputPacketSize.Visible = value;
                this.numOutputPacketSize.Visible = value;
                this.lblInputPacketSize.Visible = value;
                this.lblOutputPacketSize.Visible = value;
                this.lblByteUnits1.Visible = value;
                this.lblByteUnits2.Visible = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ExpansionIOAttachedLabelVisible
        {
            set
            {
            }
        }

        /// <summary>
        /// Sets the visibility of the controls associated with Native or Text Mode.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NativeOrTextModeDetailsVisible
        {
            // Covers the fixed-length and terminator controls, the eight children of
            // tableLayoutPanel1 not handled by DeviceNetModeDetailsVisible.
            set
            {
                this.chkFixedInputLength.Visible = value;
                this.numFixedInputLength.Visible = value;
                this.numInputTerminator.Visible = value;
                this.numOutputTerminator.Visible = value;
                this.lblInputTerminator.Visible = value;
                this.lblOutputTerminator.Visible = value;
                this.lblInputTerminatorChoice.Visible = value;
                this.lblOutputTerminatorChoice.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the index of the Selected baud rate.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BaudRateIndex
        {
            // The setter only stores the index; the combo shows it once BuildBaudRateComboBoxList
            // runs.
            get { return this.mBaudRateIndex; }
            set { this.mBaudRateIndex = value; }
        }

        /// <summary>
        /// Populates the baud rate combobox in the GUI.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildBaudRateComboBoxList(bool allow1200, bool allow2400)
        {
            // The style is switched to DropDown while the list is cleared and refilled, then set
            // back to DropDownList before the stored index is applied.
            this.cboBaudRate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
            this.cboBaudRate.Items.SafeClear();
            // The optional entries shift every later index. With allow1200 false and allow2400
            // true, index 0 selects "2400" and index 6 selects "115200"; with both true, index 6
            // selects "57600".
            if (allow1200)
            {
                this.cboBaudRate.Items.Add("1200");
            }

            if (allow2400)
            {
                this.cboBaudRate.Items.Add("2400");
            }

            this.cboBaudRate.Items.Add("4800");
            this.cboBaudRate.Items.Add("9600");
            this.cboBaudRate.Items.Add("19200");
            this.cboBaudRate.Items.Add("38400");
            this.cboBaudRate.Items.Add("57600");
            this.cboBaudRate.Items.Add("115200");

            // The flag covers both the style change and the index assignment, so any selection
            // events they raise only update mBaudRateIndex.
            this.mIgnoreBaudRateIndexChange = true;
            this.cboBaudRate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboBaudRate.SelectedIndex = this.BaudRateIndex;
            this.mIgnoreBaudRateIndexChange = false;
        }

        /// <summary>
        /// Gets or sets the index of the Selected data bits.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DataBitsIndex
        {
            get { return this.mDataBitsIndex; }
            set { this.mDataBitsIndex = value; }
        }

        /// <summary>
        /// Populates the data bits combobox in the GUI.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildDataBitsComboBoxList()
        {
            // Adds no items; it selects the stored index from the fixed list built in
            // InitializeDropDowns, with the flag suppressing the echo to the controller.
            this.mIgnoreDataBitsIndexChange = true;
            this.cboDataBits.SelectedIndex = this.DataBitsIndex;
            this.mIgnoreDataBitsIndexChange = false;
        }

        /// <summary>
        /// Gets or sets the index of the Selected stop bits.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int StopBitsIndex
        {
            get { return this.mStopBitsIndex; }
            set { this.mStopBitsIndex = value; }
        }

        /// <summary>
        /// Populates the stop bits combobox in the GUI.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildStopBitsComboBoxList()
        {
            // Applies StopBitsIndex to the fixed two-entry list without notifying the controller.
            this.mIgnoreStopBitsIndexChange = true;
            this.cboStopBits.SelectedIndex = this.StopBitsIndex;
            this.mIgnoreStopBitsIndexChange = false;
        }

        /// <summary>
        /// Gets or sets the index of the Selected parity.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ParityIndex
        {
            get { return this.mParityIndex; }
            set { this.mParityIndex = value; }
        }

        /// <summary>
        /// Populates the parity combobox in the GUI.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildParityComboBoxList()
        {
            // Applies ParityIndex to the fixed three-entry list without notifying the controller.
            this.mIgnoreParityIndexChange = true;
            this.cboParity.SelectedIndex = this.ParityIndex;
            this.mIgnoreParityIndexChange = false;
        }

        /// <summary>
        /// Gets or sets the index of the Selected handshake.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HandshakeIndex
        {
            get { return this.mHandshakeIndex; }
            set { this.mHandshakeIndex = value; }
        }

        /// <summary>
        /// Populates the handshake combobox in the GUI.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildHandshakeComboBoxList()
        {
            // Applies HandshakeIndex to the fixed three-entry list without notifying the
            // controller.
            this.mIgnoreHandshakeIndexChange = true;
            this.cboHandshake.SelectedIndex = this.HandshakeIndex;
            this.mIgnoreHandshakeIndexChange = false;
        }

        /// <summary>
        /// Stores the I/O modes that are applicable and available.
        /// </summary>
        /// <param name="modes">The modes.</param>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetModes(String[] modes)
        {
            // Replaces the mode list with the given array, in its order, so ModeIndex refers to
            // positions in that array. The selection is applied only when BuildModeComboBoxList
            // runs.
            this.cboMode.Items.SafeClear();
            this.cboMode.Items.AddRange(modes);
        }

        /// <summary>
        /// Gets or sets the index of the Selected mode.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ModeIndex
        {
            // Stores the mode index only; BuildModeComboBoxList applies it to cboMode.
            get { return this.mModeIndex; }
            set { this.mModeIndex = value; }
        }

        /// <summary>
        /// Populates the mode combobox in the GUI.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildModeComboBoxList()
        {
            this.mIgnoreModeIndexChange = true;
            // Besides selecting the item without notifying the controller, this still triggers the
            // parent dialog's resize check in cboMode_SelectedIndexChanged.
            this.cboMode.SelectedIndex = this.ModeIndex;
            this.mIgnoreModeIndexChange = false;
        }

        /// <summary>
        /// Gets a value indicating whether we are off-line.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Offline
        {
            // Any state other than Offline gives false, as does a null InSight.
            get
            {
                // A null InSight counts as online. This is true only for an existing InSight in
                // the Offline state.
                return (this.InSight != null) && (this.InSight.State == SolmetorInSightState.Offline);
            }
        }
        /// <summary>
        /// Handles a configure request from the module display by swapping in the settings object
        /// from the event arguments. Nothing happens when that object is null.
        /// </summary>
        private void ctrlIoModuleDisplay_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
        {
            if (e.Subject != null)
            {

                // Runs while Subject and Settings still refer to the old objects, so the
                // controller reads the controls against the current settings before they are
                // replaced.
                this.mController.UpdateSerialSettingsFromControls();
                // Assigning through the property also refreshes mStatusController and the module
                // display from the new settings.
                this.Settings = e.Subject;
                // Subject still returns the old serial settings at this point, and they are copied
                // into the new settings' serial port 1 before Subject is switched.
                this.Settings.SetSerialPort1Settings(this.Subject);
                this.Subject = this.Settings.SerialPort1Settings;
            }
        }
        #endregion

        /// <summary>
        /// The whole control is enabled only when the InSight user has modify permission for
        /// "IS.CFG". The explorer user is not consulted.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            this.Enabled = inSightUser.HasModifyPermission("IS.CFG");
        }

        /// <summary>
        /// Gets the children in tab order.
        /// </summary>
        /// <param name="parentControl">The parent control.</param>
        /// <returns>
        /// An ordered collection of child controls.
        /// </returns>
        Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl)
        {
            // Only pnlLayout gets an explicit order: the six drop-downs top to bottom, then the
            // module display. Labels and the details group are left out.
            if (ReferenceEquals(parentControl, this.pnlLayout))
            {
                // Exclude the detail controls to prevent the parent from using them in the tab order.
                return new Control[]
                {
                    this.cboBaudRate,
                    this.cboDataBits,
                    this.cboStopBits,
                    this.cboParity,
                    this.cboHandshake,
                    this.cboMode,
                    this.ctrlIoModuleDisplay
                };
            }

            // Any other parent gets null instead of an ordered list.
            return null;
        }

        /// <summary>
        /// Gets the resize request status.
        /// </summary>
        /// <returns>
        /// The resize request object.
        /// </returns>
        ResizeRequest IRequestResize.GetResizeRequest()
        {
            // Names the inner details grid as the element whose width change is requested; the
            // second argument is passed as false.
            return ResizeRequest.RequestWidthChange(this.tableLayoutPanel1, false);
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when called from Dispose with disposing true
            // and a container exists; the base class then disposes the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the accessibility, layout and text values stored under the name plus
        /// ".RootElement." keys onto a Telerik root element. The Alignment, AngleTransform,
        /// FlipText, Margin, Padding and TextOrientation keys are unboxed to value types, so each
        /// must exist in the resources.
        /// </summary>
        private static void ApplyRootElementResources(ComponentResourceManager resources, Telerik.WinControls.RootRadElement rootElement, string name)
        {
            rootElement.AccessibleDescription = resources.GetString(name + ".RootElement.AccessibleDescription");
            rootElement.AccessibleName = resources.GetString(name + ".RootElement.AccessibleName");
            rootElement.Alignment = (System.Drawing.ContentAlignment)resources.GetObject(name + ".RootElement.Alignment");
            rootElement.AngleTransform = (float)resources.GetObject(name + ".RootElement.AngleTransform");
            rootElement.FlipText = (bool)resources.GetObject(name + ".RootElement.FlipText");
            rootElement.Margin = (Padding)resources.GetObject(name + ".RootElement.Margin");
            rootElement.Padding = (Padding)resources.GetObject(name + ".RootElement.Padding");
            rootElement.Text = resources.GetString(name + ".RootElement.Text");
            rootElement.TextOrientation = (Orientation)resources.GetObject(name + ".RootElement.TextOrientation");
        }

        /// <summary>
        /// Shared set-up for all six drop-downs: resources first, then fixed settings that override
        /// anything the resources set for these properties.
        /// </summary>
        private void SetUpDropDown(ComponentResourceManager resources, DropDownList dropDown, string name)
        {
            resources.ApplyResources(dropDown, name);
            dropDown.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            // Restricts each list to choosing among existing items; BuildBaudRateComboBoxList
            // temporarily changes this for the baud list.
            dropDown.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            dropDown.Name = name;
            ApplyRootElementResources(resources, dropDown.RootElement, name);
            // Keeps every drop-down at least 60 by 20 pixels.
            dropDown.RootElement.MinSize = new System.Drawing.Size(60, 20);
            dropDown.SelectedTextValue = null;
            // Leaves selection events active, which the index handlers rely on.
            dropDown.SuspendSelectionEvents = false;
        }

        /// <summary>
        /// Every numeric editor shares the maximum of 255, while callers choose the minimum.
        /// Callers pass 1 for each editor except numOutputTerminator, whose value is -1.
        /// </summary>
        private void SetUpNumericEdit(ComponentResourceManager resources, NumericEdit numericEdit, string name, decimal minimum)
        {
            resources.ApplyResources(numericEdit, name);
            numericEdit.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericEdit.Minimum = minimum;
            numericEdit.Name = name;
            ApplyRootElementResources(resources, numericEdit.RootElement, name);
            // The numeric editors are removed from keyboard tab order.
            numericEdit.TabStop = false;
        }

        /// <summary>
        /// Applies the resource values, then sets the name used in those resource keys.
        /// </summary>
        private void SetUpLabel(ComponentResourceManager resources, Label label, string name)
        {
            resources.ApplyResources(label, name);
            label.Name = name;
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SerialSettingsControl));
            this.lblBaudRate = new Label();
            this.lblDataBits = new Label();
            this.lblStopBits = new Label();
            this.lblParity = new Label();
            this.lblHandshake = new Label();
            this.lblMode = new Label();
            this.pnlLayout = new TableLayoutPanel();
            this.cboMode = new DropDownList();
            this.cboHandshake = new DropDownList();
            this.cboParity = new DropDownList();
            this.cboStopBits = new DropDownList();
            this.cboBaudRate = new DropDownList();
            this.cboDataBits = new DropDownList();
            this.grpDetails = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.numOutputPacketSize = new NumericEdit();
            this.numOutputTerminator = new NumericEdit();
            this.lblByteUnits2 = new Label();
            this.numInputTerminator = new NumericEdit();
            this.numInputPacketSize = new NumericEdit();
            this.lblOutputPacketSize = new Label();
            this.lblOutputTerminatorChoice = new Label();
            this.chkFixedInputLength = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblInputTerminatorChoice = new Label();
            this.lblByteUnits1 = new Label();
            this.numFixedInputLength = new NumericEdit();
            this.lblOutputTerminator = new Label();
            this.lblInputPacketSize = new Label();
            this.lblInputTerminator = new Label();
            this.chkTriggerOnFirstByte = new Cognex.InSight.Controls.UI.CheckBox();
            this.ctrlIoModuleDisplay = new SolmetorIoModuleDisplayControl();
            this.pnlLayout.SuspendLayout();
            ((ISupportInitialize)this.cboMode).BeginInit();
            ((ISupportInitialize)this.cboHandshake).BeginInit();
            ((ISupportInitialize)this.cboParity).BeginInit();
            ((ISupportInitialize)this.cboStopBits).BeginInit();
            ((ISupportInitialize)this.cboBaudRate).BeginInit();
            ((ISupportInitialize)this.cboDataBits).BeginInit();
            ((ISupportInitialize)this.grpDetails).BeginInit();
            this.grpDetails.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.numOutputPacketSize).BeginInit();
            ((ISupportInitialize)this.numOutputTerminator).BeginInit();
            ((ISupportInitialize)this.numInputTerminator).BeginInit();
            ((ISupportInitialize)this.numInputPacketSize).BeginInit();
            ((ISupportInitialize)this.chkFixedInputLength).BeginInit();
            ((ISupportInitialize)this.numFixedInputLength).BeginInit();
            ((ISupportInitialize)this.chkTriggerOnFirstByte).BeginInit();
            this.SuspendLayout();

            // Labels of the main layout
            this.SetUpLabel(resources, this.lblBaudRate, "lblBaudRate");
            this.SetUpLabel(resources, this.lblDataBits, "lblDataBits");
            this.SetUpLabel(resources, this.lblStopBits, "lblStopBits");
            this.SetUpLabel(resources, this.lblParity, "lblParity");
            this.SetUpLabel(resources, this.lblHandshake, "lblHandshake");
            this.SetUpLabel(resources, this.lblMode, "lblMode");

            // pnlLayout
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.lblBaudRate, 0, 0);
            this.pnlLayout.Controls.Add(this.ctrlIoModuleDisplay, 0, 6);
            this.pnlLayout.Controls.Add(this.cboMode, 4, 0);
            this.pnlLayout.Controls.Add(this.lblDataBits, 0, 1);
            this.pnlLayout.Controls.Add(this.lblMode, 3, 0);
            this.pnlLayout.Controls.Add(this.lblStopBits, 0, 2);
            this.pnlLayout.Controls.Add(this.cboHandshake, 1, 4);
            this.pnlLayout.Controls.Add(this.lblParity, 0, 3);
            this.pnlLayout.Controls.Add(this.cboParity, 1, 3);
            this.pnlLayout.Controls.Add(this.lblHandshake, 0, 4);
            this.pnlLayout.Controls.Add(this.cboStopBits, 1, 2);
            this.pnlLayout.Controls.Add(this.cboBaudRate, 1, 0);
            this.pnlLayout.Controls.Add(this.cboDataBits, 1, 1);
            this.pnlLayout.Controls.Add(this.grpDetails, 3, 1);
            this.pnlLayout.Name = "pnlLayout";

            // Drop downs
            this.SetUpDropDown(resources, this.cboMode, "cboMode");
            this.cboMode.SelectedIndexChanged += this.cboMode_SelectedIndexChanged;
            this.SetUpDropDown(resources, this.cboHandshake, "cboHandshake");
            this.SetUpDropDown(resources, this.cboParity, "cboParity");
            this.SetUpDropDown(resources, this.cboStopBits, "cboStopBits");
            this.SetUpDropDown(resources, this.cboBaudRate, "cboBaudRate");
            this.SetUpDropDown(resources, this.cboDataBits, "cboDataBits");

            // grpDetails
            this.grpDetails.AccessibleRole = AccessibleRole.Grouping;
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.pnlLayout.SetColumnSpan(this.grpDetails, 3);
            this.grpDetails.Controls.Add(this.tableLayoutPanel1);
            this.grpDetails.Name = "grpDetails";
            ApplyRootElementResources(resources, this.grpDetails.RootElement, "grpDetails");
            this.pnlLayout.SetRowSpan(this.grpDetails, 5);
            this.grpDetails.TabStop = false;

            // tableLayoutPanel1
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.numOutputPacketSize, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.numOutputTerminator, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblByteUnits2, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.numInputTerminator, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.numInputPacketSize, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblOutputPacketSize, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblOutputTerminatorChoice, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkFixedInputLength, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInputTerminatorChoice, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblByteUnits1, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.numFixedInputLength, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblOutputTerminator, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblInputPacketSize, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblInputTerminator, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkTriggerOnFirstByte, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            // numOutputPacketSize
            this.SetUpNumericEdit(resources, this.numOutputPacketSize, "numOutputPacketSize", new decimal(new int[] { 1, 0, 0, 0 }));
            this.numOutputPacketSize.Value = new decimal(new int[] { 1, 0, 0, 0 });

            // numOutputTerminator
            this.SetUpNumericEdit(resources, this.numOutputTerminator, "numOutputTerminator", new decimal(new int[] { 1, 0, 0, -2147483648 }));

            this.SetUpLabel(resources, this.lblByteUnits2, "lblByteUnits2");

            // numInputTerminator
            this.SetUpNumericEdit(resources, this.numInputTerminator, "numInputTerminator", new decimal(new int[] { 1, 0, 0, 0 }));
            this.numInputTerminator.Value = new decimal(new int[] { 1, 0, 0, 0 });

            // numInputPacketSize
            this.SetUpNumericEdit(resources, this.numInputPacketSize, "numInputPacketSize", new decimal(new int[] { 1, 0, 0, 0 }));
            this.numInputPacketSize.Value = new decimal(new int[] { 1, 0, 0, 0 });

            this.SetUpLabel(resources, this.lblOutputPacketSize, "lblOutputPacketSize");
            this.SetUpLabel(resources, this.lblOutputTerminatorChoice, "lblOutputTerminatorChoice");

            // chkFixedInputLength
            resources.ApplyResources(this.chkFixedInputLength, "chkFixedInputLength");
            this.chkFixedInputLength.Name = "chkFixedInputLength";
            ApplyRootElementResources(resources, this.chkFixedInputLength.RootElement, "chkFixedInputLength");
            this.chkFixedInputLength.CheckedChanged += this.chkFixedInputLength_CheckedChanged;

            this.SetUpLabel(resources, this.lblInputTerminatorChoice, "lblInputTerminatorChoice");
            this.SetUpLabel(resources, this.lblByteUnits1, "lblByteUnits1");

            // numFixedInputLength
            this.SetUpNumericEdit(resources, this.numFixedInputLength, "numFixedInputLength", new decimal(new int[] { 1, 0, 0, 0 }));
            this.numFixedInputLength.Value = new decimal(new int[] { 1, 0, 0, 0 });

            this.SetUpLabel(resources, this.lblOutputTerminator, "lblOutputTerminator");
            this.SetUpLabel(resources, this.lblInputPacketSize, "lblInputPacketSize");
            this.SetUpLabel(resources, this.lblInputTerminator, "lblInputTerminator");

            // chkTriggerOnFirstByte
            resources.ApplyResources(this.chkTriggerOnFirstByte, "chkTriggerOnFirstByte");
            this.tableLayoutPanel1.SetColumnSpan(this.chkTriggerOnFirstByte, 3);
            this.chkTriggerOnFirstByte.Name = "chkTriggerOnFirstByte";
            ApplyRootElementResources(resources, this.chkTriggerOnFirstByte.RootElement, "chkTriggerOnFirstByte");
            this.chkTriggerOnFirstByte.CheckedChanged += this.chkTriggerOnFirstByte_CheckedChanged;

            // ctrlIoModuleDisplay
            resources.ApplyResources(this.ctrlIoModuleDisplay, "ctrlIoModuleDisplay");
            this.pnlLayout.SetColumnSpan(this.ctrlIoModuleDisplay, 6);
            this.ctrlIoModuleDisplay.Name = "ctrlIoModuleDisplay";
            this.ctrlIoModuleDisplay.ConfigureModuleClicked += this.ctrlIoModuleDisplay_ConfigureModuleClicked;

            // SerialSettingsControl
            this.Controls.Add(this.pnlLayout);
            this.Name = "SerialSettingsControl";
            resources.ApplyResources(this, "$this");
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((ISupportInitialize)this.cboMode).EndInit();
            ((ISupportInitialize)this.cboHandshake).EndInit();
            ((ISupportInitialize)this.cboParity).EndInit();
            ((ISupportInitialize)this.cboStopBits).EndInit();
            ((ISupportInitialize)this.cboBaudRate).EndInit();
            ((ISupportInitialize)this.cboDataBits).EndInit();
            ((ISupportInitialize)this.grpDetails).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.numOutputPacketSize).EndInit();
            ((ISupportInitialize)this.numOutputTerminator).EndInit();
            ((ISupportInitialize)this.numInputTerminator).EndInit();
            ((ISupportInitialize)this.numInputPacketSize).EndInit();
            ((ISupportInitialize)this.chkFixedInputLength).EndInit();
            ((ISupportInitialize)this.numFixedInputLength).EndInit();
            ((ISupportInitialize)this.chkTriggerOnFirstByte).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
