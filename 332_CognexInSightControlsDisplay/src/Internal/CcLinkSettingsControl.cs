/*
 * A WinForms control that edits CC-Link settings: an enable check box, version, baud rate and
 * extension-cycle drop-downs, and spinners for station number and number of stations, plus labels
 * for input and output bit and word counts. It acts as the view for a CcLinkSettingsController,
 * which the constructor creates with this control as its ICcLinkSettingsView. Every edit event
 * raised by a child control is forwarded to a matching controller callback, and SendSettings asks
 * the controller to commit. The enum-typed properties map enum values straight to drop-down
 * indexes, so each item list has to be supplied in the order of its enum.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Hidden from the designer toolbox; the control is created by other code, and the sensor is
    /// passed in through the InSight property.
    /// </summary>
    [ToolboxItem(false)]
    public class CcLinkSettingsControl : UserControl, ICcLinkSettingsView
    {

        /// <summary>
        /// Created once in the constructor and never replaced, so all event forwarding and
        /// committing go to the same controller for the control's lifetime.
        /// </summary>
        private readonly ICcLinkSettingsController mController;
        /// <summary>
        /// The sensor handed to InSight; the same reference is passed on to the controller, and it
        /// is cleared when the control is disposed.
        /// </summary>
        private SolmetorInSight mInSight;

        public CcLinkSettingsControl()
        {
            // The child controls exist only after this call, and every property below reads or
            // writes one of them, so it has to run before the controller is built.
            InitializeComponent();

            mController = new CcLinkSettingsController(this);
            // The check box gets a single-space caption; the visible caption for this setting
            // comes from lblEnable.
            chkEnable.Text = " ";
        }

        /// <summary>
        /// Disposing the designer container also disposes the four ErrorProviders, because they
        /// were created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Drops the sensor reference so a disposed control no longer keeps it reachable.
                mInSight = null;
            }

            base.Dispose(disposing);
        }

        #region Serialized to Design

        /// <summary>
        /// Gets/Sets the In-Sight sensor.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                mInSight = value;
                if (mController != null)
                {
                    // Keeps the controller's sensor in step with the one stored here.
                    mController.InSight = value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets the CC-Link enable flag.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean ComEnable
        {
            get
            {
                return chkEnable.Checked;
            }
            set
            {
                chkEnable.Checked = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether the CC-Link enable flag is editable.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ComEnableEnabled
        {
            get
            {
                return chkEnable.Enabled;
            }
            set
            {
                chkEnable.Enabled = value;
            }
        }

        /// <summary>
        /// Gets/Sets the CC-Link version setting.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CcLinkVersion Version
        {
            get
            {
                // The enum value is the raw selected index; with nothing selected the index is -1,
                // and the cast yields that value.
                return (CcLinkVersion)cboVersion.SelectedIndex;
            }

            set
            {
                // An index outside the current item list is ignored and the selection stays as it
                // was; for example, with two items loaded, a value of 3 changes nothing.
                if (((int)value) < cboVersion.Items.Count)
                {
                    cboVersion.SelectedIndex = (int)value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the Version setting can be edited.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VersionEnabled
        {
            get
            {
                return cboVersion.Enabled;
            }
            set
            {
                cboVersion.Enabled = value;
            }
        }

        /// <summary>
        ///  The items to displaye in and enumerate the version combo selection. List must follow the
        /// CcLinkVersion elements in the order defined.
        /// </summary>
        public string[] VersionItems
        {
            set
            {
                // Replacing the items keeps the old selection by index when it still fits. For
                // example, if index 2 was selected and only two items are loaded, nothing is
                // restored. If no item was selected before, -1 is written back, which leaves the
                // list unselected.
                int sendIndex = cboVersion.SelectedIndex;
                cboVersion.Items.SafeClear();
                cboVersion.Items.AddRange(value);

                if (sendIndex < cboVersion.Items.Count)
                {
                    cboVersion.SelectedIndex = sendIndex;
                }
            }
        }


        /// <summary>
        /// Gets/Sets the CC-Link baud rate setting.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CcLinkBaudRate BaudRate
        {
            get
            {
                return (CcLinkBaudRate)cboBaudRate.SelectedIndex;
            }
            set
            {
                // Same rule as Version: a value at or beyond the item count leaves the selection
                // unchanged.
                if (((int)value) < cboBaudRate.Items.Count)
                {
                    cboBaudRate.SelectedIndex = (int)value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the BaudRate settings can be edited.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BaudRateEnabled
        {
            get
            {
                return cboBaudRate.Enabled;
            }
            set
            {
                cboBaudRate.Enabled = value;
            }
        }

        /// <summary>
        ///  The items to display and enumerate the BaudRate combo selection. List must follow the
        /// CcLinkBaudRate elements in the order defined.
        /// </summary>
        public string[] BaudRateItems
        {
            set
            {
                // Same preserve-and-restore of the selected index as VersionItems, applied to the
                // baud rate list.
                int sendIndex = cboBaudRate.SelectedIndex;
                cboBaudRate.Items.SafeClear();
                cboBaudRate.Items.AddRange(value);

                if (sendIndex < cboBaudRate.Items.Count)
                {
                    cboBaudRate.SelectedIndex = sendIndex;
                }
            }
        }


        /// <summary>
        /// Station number for this In-Sight Sensor
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int StationNumber
        {
            get
            {
                return (int)(numStationNumber.Value);
            }
            set
            {
                // Out-of-range values are clamped rather than rejected. The spinner range is 1 to
                // 64, so 0 becomes 1 and 70 becomes 64. Writing Value raises ValueChanged, which
                // reaches the controller.
                if (value >= numStationNumber.Minimum && value <= numStationNumber.Maximum)
                    numStationNumber.Value = value;
                else if (value < numStationNumber.Minimum)
                    numStationNumber.Value = numStationNumber.Minimum;
                else
                    numStationNumber.Value = numStationNumber.Maximum;
            }
        }

        /// <summary>
        /// Gets/Sets whether the StationNumber entry is editable.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool StationNumberEnabled
        {
            get
            {
                return numStationNumber.Enabled;
            }
            set
            {
                numStationNumber.Enabled = value;
            }
        }


        /// <summary>
        /// Number of stations for this In-Sight Sensor
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumberOfStations
        {
            get
            {
                return (int)(numNumberOfStations.Value);
            }
            set
            {
                // Clamped to the spinner range of 1 to 4, so 0 becomes 1 and 5 becomes 4.
                if (value >= numNumberOfStations.Minimum && value <= numNumberOfStations.Maximum)
                    numNumberOfStations.Value = value;
                else if (value < numNumberOfStations.Minimum)
                    numNumberOfStations.Value = numNumberOfStations.Minimum;
                else
                    numNumberOfStations.Value = numNumberOfStations.Maximum;

            }
        }

        /// <summary>
        /// Gets/Sets whether the NumberOfStations entry is editable.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NumberOfStationsEnabled
        {
            get
            {
                return numNumberOfStations.Enabled;
            }
            set
            {
                numNumberOfStations.Enabled = value;
            }
        }



        /// <summary>
        /// Gets/Sets the CC-Link extension cycles setting.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CcLinkExtensionCycles ExtensionCycles
        {
            get
            {
                return (CcLinkExtensionCycles)cboExtensionCycles.SelectedIndex;
            }
            set
            {
                // Same rule as Version: an index beyond the loaded items is ignored.
                if (((int)value) < cboExtensionCycles.Items.Count)
                {
                    cboExtensionCycles.SelectedIndex = (int)value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the ExtensionCycles setting can be edited.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ExtensionCyclesEnabled
        {
            get
            {
                return cboExtensionCycles.Enabled;
            }
            set
            {
                cboExtensionCycles.Enabled = value;
            }
        }

        /// <summary>
        ///  The items to display and enumerate the ExtensionCycles combo selection. List must follow the
        /// CcLinkExtensionCycles elements in the order defined.
        /// </summary>
        public string[] ExtensionCyclesItems
        {
            set
            {
                // Same preserve-and-restore of the selected index as VersionItems, applied to the
                // extension-cycle list.
                int sendIndex = cboExtensionCycles.SelectedIndex;
                cboExtensionCycles.Items.SafeClear();
                cboExtensionCycles.Items.AddRange(value);

                if (sendIndex < cboExtensionCycles.Items.Count)
                {
                    cboExtensionCycles.SelectedIndex = sendIndex;
                }
            }
        }



        /// <summary>
        /// The four bit and word counts are shown in plain labels that the user cannot edit. They
        /// have no Enabled property and no change event, so only code sets them.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int InputBits
        {
            get
            {
                // Reads back the number stored as label text. If the text is not an integer, for
                // example text loaded from resources before any set, Convert.ToInt32 throws
                // FormatException.
                return Convert.ToInt32(lblInputBits.Text);
            }
            set
            {
                lblInputBits.Text = value.ToString();
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int InputWords
        {
            get
            {
                // Parsed from the label text in the same way as InputBits, with the same
                // FormatException on non-numeric text.
                return Convert.ToInt32(lblInputWords.Text);
            }
            set
            {
                lblInputWords.Text = value.ToString();
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OutputBits
        {
            get
            {
                // Parsed from the label text in the same way as InputBits.
                return Convert.ToInt32(lblOutputBits.Text);
            }
            set
            {
                lblOutputBits.Text = value.ToString();
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OutputWords
        {
            get
            {
                // Parsed from the label text in the same way as InputBits.
                return Convert.ToInt32(lblOutputWords.Text);
            }
            set
            {

                lblOutputWords.Text = value.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Entry point for the hosting code to apply the edited settings; the work is done by the
        /// controller's CommitChanges.
        /// </summary>
        internal void SendSettings()
        {
            mController.CommitChanges();
        }

        /// <summary>
        /// These handlers are wired in InitializeComponent. They forward both user edits and
        /// changes made through the properties above, because setting SelectedIndex, Value or
        /// Checked from code raises the same events.
        /// </summary>
        private void cboVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnVersionChanged();
        }

        private void cboBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnBaudRateChanged();
        }

        private void numStationNumber_ValueChanged(object sender, EventArgs e)
        {
            mController.OnStationNumberChanged();
        }

        private void numNumberOfStations_ValueChanged(object sender, EventArgs e)
        {
            mController.OnNumberOfStationsChanged();
        }

        private void cboExtensionCycles_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnExtensionCyclesChanged();
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnComEnableChanged();
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer code that builds the child controls and applies localized text and layout from
        /// the resources. It sets the station-number range to 1–64 and the station-count range to
        /// 1–4. The BeginInit/EndInit pairs let each spinner's Minimum, Maximum and Value be
        /// assigned without range checks in between. The drop-downs use the DropDownList style, so
        /// only listed items can be chosen and the selected index always points into the loaded
        /// list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CcLinkSettingsControl));
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblStationNumber = new System.Windows.Forms.Label();
            this.lbInputs = new System.Windows.Forms.Label();
            this.lblOutputs = new System.Windows.Forms.Label();
            this.numStationNumber = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblInputBits = new System.Windows.Forms.Label();
            this.lblInputWords = new System.Windows.Forms.Label();
            this.errSourceAddress = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblInputBitsUnits = new System.Windows.Forms.Label();
            this.lblInputWordsUnits = new System.Windows.Forms.Label();
            this.errDestinationAddress = new System.Windows.Forms.ErrorProvider(this.components);
            this.errIPAddress = new System.Windows.Forms.ErrorProvider(this.components);
            this.errPort = new System.Windows.Forms.ErrorProvider(this.components);
            this.numNumberOfStations = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblNumberOfStations = new System.Windows.Forms.Label();
            this.lblExtCycles = new System.Windows.Forms.Label();
            this.lblOutputWordsUnits = new System.Windows.Forms.Label();
            this.lblOutputBitsUnits = new System.Windows.Forms.Label();
            this.lblOutputWords = new System.Windows.Forms.Label();
            this.lblOutputBits = new System.Windows.Forms.Label();
            this.lblEnable = new System.Windows.Forms.Label();
            this.chkEnable = new Cognex.InSight.Controls.UI.CheckBox();
            this.cboVersion = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboBaudRate = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboExtensionCycles = new Cognex.InSight.Controls.UI.DropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.numStationNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errSourceAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errDestinationAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfStations)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // lblStationNumber
            // 
            this.lblStationNumber.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblStationNumber, "lblStationNumber");
            this.lblStationNumber.Name = "lblStationNumber";
            // 
            // lbInputs
            // 
            this.lbInputs.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbInputs, "lbInputs");
            this.lbInputs.Name = "lbInputs";
            // 
            // lblOutputs
            // 
            this.lblOutputs.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblOutputs, "lblOutputs");
            this.lblOutputs.Name = "lblOutputs";
            // 
            // numStationNumber
            // 
            resources.ApplyResources(this.numStationNumber, "numStationNumber");
            this.numStationNumber.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.numStationNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numStationNumber.Name = "numStationNumber";
            this.numStationNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numStationNumber.ValueChanged += new System.EventHandler(this.numStationNumber_ValueChanged);
            // 
            // lblInputBits
            // 
            this.lblInputBits.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblInputBits, "lblInputBits");
            this.lblInputBits.Name = "lblInputBits";
            this.lblInputBits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInputWords
            // 
            this.lblInputWords.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblInputWords, "lblInputWords");
            this.lblInputWords.Name = "lblInputWords";
            this.lblInputWords.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errSourceAddress
            // 
            this.errSourceAddress.ContainerControl = this;
            // 
            // lblInputBitsUnits
            // 
            this.lblInputBitsUnits.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblInputBitsUnits, "lblInputBitsUnits");
            this.lblInputBitsUnits.Name = "lblInputBitsUnits";
            // 
            // lblInputWordsUnits
            // 
            this.lblInputWordsUnits.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblInputWordsUnits, "lblInputWordsUnits");
            this.lblInputWordsUnits.Name = "lblInputWordsUnits";
            // 
            // errDestinationAddress
            // 
            this.errDestinationAddress.ContainerControl = this;
            // 
            // errIPAddress
            // 
            this.errIPAddress.ContainerControl = this;
            // 
            // errPort
            // 
            this.errPort.ContainerControl = this;
            // 
            // numNumberOfStations
            // 
            resources.ApplyResources(this.numNumberOfStations, "numNumberOfStations");
            this.numNumberOfStations.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numNumberOfStations.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numNumberOfStations.Name = "numNumberOfStations";
            this.numNumberOfStations.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numNumberOfStations.ValueChanged += new System.EventHandler(this.numNumberOfStations_ValueChanged);
            // 
            // lblNumberOfStations
            // 
            this.lblNumberOfStations.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblNumberOfStations, "lblNumberOfStations");
            this.lblNumberOfStations.Name = "lblNumberOfStations";
            // 
            // lblExtCycles
            // 
            this.lblExtCycles.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblExtCycles, "lblExtCycles");
            this.lblExtCycles.Name = "lblExtCycles";
            // 
            // lblOutputWordsUnits
            // 
            this.lblOutputWordsUnits.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblOutputWordsUnits, "lblOutputWordsUnits");
            this.lblOutputWordsUnits.Name = "lblOutputWordsUnits";
            // 
            // lblOutputBitsUnits
            // 
            this.lblOutputBitsUnits.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblOutputBitsUnits, "lblOutputBitsUnits");
            this.lblOutputBitsUnits.Name = "lblOutputBitsUnits";
            // 
            // lblOutputWords
            // 
            this.lblOutputWords.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblOutputWords, "lblOutputWords");
            this.lblOutputWords.Name = "lblOutputWords";
            this.lblOutputWords.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOutputBits
            // 
            this.lblOutputBits.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblOutputBits, "lblOutputBits");
            this.lblOutputBits.Name = "lblOutputBits";
            this.lblOutputBits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEnable
            // 
            this.lblEnable.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblEnable, "lblEnable");
            this.lblEnable.Name = "lblEnable";
            // 
            // chkEnable
            // 
            resources.ApplyResources(this.chkEnable, "chkEnable");
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // cboVersion
            // 
            this.cboVersion.DisplayMember = "Text";
            this.cboVersion.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboVersion.FormattingEnabled = true;
            resources.ApplyResources(this.cboVersion, "cboVersion");
            this.cboVersion.Name = "cboVersion";
            this.cboVersion.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboVersion_SelectedIndexChanged);
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DisplayMember = "Text";
            this.cboBaudRate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboBaudRate.FormattingEnabled = true;
            resources.ApplyResources(this.cboBaudRate, "cboBaudRate");
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboBaudRate_SelectedIndexChanged);
            // 
            // cboExtensionCycles
            // 
            this.cboExtensionCycles.DisplayMember = "Text";
            this.cboExtensionCycles.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboExtensionCycles.FormattingEnabled = true;
            resources.ApplyResources(this.cboExtensionCycles, "cboExtensionCycles");
            this.cboExtensionCycles.Name = "cboExtensionCycles";
            this.cboExtensionCycles.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboExtensionCycles_SelectedIndexChanged);
            // 
            // CcLinkSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboExtensionCycles);
            this.Controls.Add(this.cboBaudRate);
            this.Controls.Add(this.cboVersion);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.lblEnable);
            this.Controls.Add(this.lblOutputWords);
            this.Controls.Add(this.lblOutputBits);
            this.Controls.Add(this.lblOutputWordsUnits);
            this.Controls.Add(this.lblOutputBitsUnits);
            this.Controls.Add(this.lblExtCycles);
            this.Controls.Add(this.numNumberOfStations);
            this.Controls.Add(this.lblNumberOfStations);
            this.Controls.Add(this.lblInputWordsUnits);
            this.Controls.Add(this.lblInputBitsUnits);
            this.Controls.Add(this.lblInputWords);
            this.Controls.Add(this.lblInputBits);
            this.Controls.Add(this.numStationNumber);
            this.Controls.Add(this.lblOutputs);
            this.Controls.Add(this.lbInputs);
            this.Controls.Add(this.lblStationNumber);
            this.Controls.Add(this.lblBaudRate);
            this.Controls.Add(this.lblVersion);
            this.Name = "CcLinkSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.numStationNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errSourceAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errDestinationAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errIPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfStations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container for the non-visual components created in InitializeComponent; Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblStationNumber;
        private System.Windows.Forms.Label lbInputs;
        private System.Windows.Forms.Label lblOutputs;
        /// <summary>
        /// Spinner limited to 1–64; StationNumber clamps values into this range.
        /// </summary>
        private Cognex.InSight.Controls.UI.NumericEdit numStationNumber;
        private System.Windows.Forms.Label lblInputBits;
        private System.Windows.Forms.Label lblInputWords;
        private System.Windows.Forms.ErrorProvider errSourceAddress;
        private System.Windows.Forms.Label lblInputBitsUnits;
        private System.Windows.Forms.Label lblInputWordsUnits;
        private System.Windows.Forms.ErrorProvider errDestinationAddress;
        private System.Windows.Forms.ErrorProvider errIPAddress;
        private System.Windows.Forms.ErrorProvider errPort;
        /// <summary>
        /// Spinner limited to 1–4; NumberOfStations clamps values into this range.
        /// </summary>
        private Cognex.InSight.Controls.UI.NumericEdit numNumberOfStations;
        private System.Windows.Forms.Label lblNumberOfStations;
        private System.Windows.Forms.Label lblExtCycles;
        private System.Windows.Forms.Label lblOutputWords;
        private System.Windows.Forms.Label lblOutputBits;
        private System.Windows.Forms.Label lblOutputWordsUnits;
        private System.Windows.Forms.Label lblOutputBitsUnits;
        private Cognex.InSight.Controls.UI.CheckBox chkEnable;
        private System.Windows.Forms.Label lblEnable;
        /// <summary>
        /// The selected index of each drop-down is read and written as the value of its CcLink
        /// enum.
        /// </summary>
        private Cognex.InSight.Controls.UI.DropDownList cboVersion;
        private Cognex.InSight.Controls.UI.DropDownList cboExtensionCycles;
        private Cognex.InSight.Controls.UI.DropDownList cboBaudRate;
    }
}
