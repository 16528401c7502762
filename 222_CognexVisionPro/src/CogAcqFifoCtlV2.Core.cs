using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.DSCameraSetup.Implementation.Internal;
using Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The acquisition FIFO control's core, which no file of the part held: the constructors, the subject, the
    /// refresh of the tabs from the subject, the handlers that the designer code wires, and the members that the
    /// FIFO edit, the line-scan edits and the quick build's FIFO control (240) call. The other pieces of the class
    /// are CogAcqFifoCtlV2.cs (custom property grid, field calibration), .2.cs (Trevista updates) and
    /// .Designer.cs (the controls).
    /// </summary>
    public partial class CogAcqFifoCtlV2
    {
        private new IContainer components;
        private readonly ICogGate mCustomPropsGate;
        private CogTrevistaSetupForm mTrevistaSetupForm;
        private CogDSCameraSetupForm mAcqWizardForm;
        private CogAcqLineScanEditBase mLineScanEdit;
        private readonly ArrayList mMasterFIFOs = new ArrayList();
        private bool mAcqFifoV2SubControlEnabled;
        private bool mFrameGrabberEnabled = true;
        private DataTable mLookupTable;

        /// <summary>Raised when the control made a new FIFO (the create button).</summary>
        public event CogNewAcqFifoHandler NewAcqFifo;

        public CogAcqFifoCtlV2() : this(false, false)
        {
        }

        public CogAcqFifoCtlV2(bool subjectInUse) : this(subjectInUse, false)
        {
        }

        public CogAcqFifoCtlV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            components = new Container();
            InitializeComponent();
            SubjectInUse = subjectInUse;
            mCustomPropsGate = new CogGate(this, GetSubject(), "OwnedCustomPropertiesParams");
            mCustomPropsGate.Changed += new CogChangedEventHandler(mCustomPropsGate_Changed);
            cboPorts.Enabled = false;
            btnCreateFifo.Enabled = false;
            FillFrameGrabbers();
        }

        /// <summary>The acquisition FIFO that the control edits.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICogAcqFifo Subject
        {
            get { return GetSubject() as ICogAcqFifo; }
            set { SetSubject(value); }
        }

        /// <summary>True when the subject has a frame grabber to acquire from.</summary>
        public bool IsValidFifo
        {
            get { return Subject != null && Subject.FrameGrabber != null; }
        }

        /// <summary>True when the subject's camera is a Trevista device: its custom properties name the Trevista features.</summary>
        public bool IsTrevistaDevice
        {
            get
            {
                ICogAcqFifo fifo = Subject;
                if (fifo == null || fifo.FrameGrabber == null)
                    return false;
                string name = fifo.FrameGrabber.Name;
                return name != null && name.IndexOf("Trevista", StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        /// <summary>The FIFOs that this control created, one a frame grabber and port: other jobs share them.</summary>
        public ArrayList MasterFIFOs
        {
            get { return mMasterFIFOs; }
        }

        /// <summary>Enables or disables the sub-controls (the line-scan page) that ShowAcqFifoV2SubControls shows.</summary>
        public void AcqFifoV2SubControlEnabled(bool enabled)
        {
            mAcqFifoV2SubControlEnabled = enabled;
            if (mLineScanEdit != null)
                mLineScanEdit.EnableLineScan(enabled);
        }

        /// <summary>Shows the sub-controls of the FIFO edit (the line-scan page).</summary>
        public void ShowAcqFifoV2SubControls()
        {
            AcqFifoV2SubControlEnabled(true);
            RefreshLineScanTab();
        }

        /// <summary>Enables or disables the choice of frame grabber, port and video format.</summary>
        public void EnableFrameGrabber(bool enabled)
        {
            mFrameGrabberEnabled = enabled;
            cboFrameGrabbers.Enabled = enabled;
            cboPorts.Enabled = enabled && cboPorts.Items.Count > 0;
            cogPickVideoFormat.Enabled = enabled;
            btnCreateFifo.Enabled = enabled && cboFrameGrabbers.SelectedIndex >= 0;
        }

        /// <summary>Fills the frame grabber list again and sets whether the FIFO may be chosen.</summary>
        public void InitializeFIFOcontrols(bool enabled)
        {
            FillFrameGrabbers();
            EnableFrameGrabber(enabled);
        }

        /// <summary>
        /// The line-scan plus page calls this after it loaded the distance per cycle: the profile camera's mode
        /// decides which trigger and laser settings apply, so those controls are refreshed.
        /// </summary>
        public void CheckProfilePlusCameraModeEffect()
        {
            ICogAcqProfileCamera profile = Subject?.OwnedProfileCameraParams;
            bool present = profile != null;
            cboTriggerType.Enabled = present && !SubjectInUse;
            cboTriggerSignal.Enabled = present && !SubjectInUse;
            cboLaserMode.Enabled = present && !SubjectInUse;
        }

        /// <summary>Gives control the tool tip whose text is the resource key's string.</summary>
        internal void SetToolTip(Control control, string key)
        {
            mToolTips.SetToolTip(control, key == null ? null : CogLocalizer.GetString(typeof(CogControlsResourceKeys), key));
        }

        private void displayMessage(string msg)
        {
            MessageBox.Show(msg, Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            mCustomPropsGate.Subject = GetSubject();
            ICogAcqFifo fifo = Subject;
            ICogFrameGrabber fg = fifo?.FrameGrabber;

            // The device pages show what the frame grabber gives.
            string name = fg != null ? fg.Name : "";
            string serial = fg != null ? fg.SerialNumber : "";
            textImagingDeviceName.Text = name;
            textImagingDeviceSerial.Text = serial;
            textGigESerial.Text = serial;
            textGenTLName.Text = name;
            textGenTLSerial.Text = serial;
            ShowTab(tabPageImagingDevice, fg != null && fg.OwnedImagingDeviceAccess != null);
            ShowTab(tabPageGigE, fg != null && fg.OwnedGigEAccess != null);
            ShowTab(tabPageGenTL, fg != null && fg.OwnedGenTLAccess != null);
            ShowTab(tabPageLookupTable, fifo != null && fifo.OwnedLookupTableParams != null);
            ShowTab(tabPageDisplacementSensor, fifo != null && fifo.OwnedProfileCameraParams != null);
            pnlTrevistaWizard.Visible = IsTrevistaDevice;

            if (fifo != null)
            {
                if (fifo.OutputPixelFormat == CogImagePixelFormatConstants.Grey8)
                    cboConversion.SelectedIndex = 0;
                else if (fifo.OutputPixelFormat == CogImagePixelFormatConstants.PlanarRGB8)
                    cboConversion.SelectedIndex = 1;
                else
                    cboConversion.SelectedIndex = 2;
                if (fifo.OwnedHardwareImagePoolParams != null)
                {
                    radHIPCustom.Checked = fifo.OwnedHardwareImagePoolParams.UseCustomHardwareImagePool;
                    radHIPRecommended.Checked = !radHIPCustom.Checked;
                }
            }
            SelectFrameGrabber(fg);
            LoadCustomProperties();
            FillLookupTable(false);
            RefreshTriggerControls();
            RefreshLineScanTab();
            CalibrationTab();
            CheckProfilePlusCameraModeEffect();
            btnFlushFifo.Enabled = IsValidFifo;
        }

        private void ShowTab(TabPage page, bool show)
        {
            if (show && !tabControl1.TabPages.Contains(page))
                tabControl1.TabPages.Add(page);
            else if (!show && tabControl1.TabPages.Contains(page))
                tabControl1.TabPages.Remove(page);
        }

        private void RefreshLineScanTab()
        {
            ICogAcqFifo fifo = Subject;
            // The page edits a range image (profile) camera's encoder settings with the line-scan plus edit. The
            // plain line-scan edit (CogAcqLineScanEdit.cs) is not built: it waits for the engine's setting IDs.
            bool show = mAcqFifoV2SubControlEnabled && fifo != null && fifo.OwnedLineScanParams != null
                && fifo.OwnedRangeImageParams != null;
            ShowTab(tabPageLineScan, show);
            if (!show)
                return;
            if (mLineScanEdit == null)
            {
                mLineScanEdit = new CogAcqLineScanPlusEdit(SubjectInUse, EnableDelegateQueuing, this);
                mLineScanEdit.Dock = DockStyle.Fill;
                tabPageLineScan.Controls.Add(mLineScanEdit);
                RegisterComponent(mLineScanEdit);
            }
            mLineScanEdit.Subject = fifo;
            mLineScanEdit.LineScanTab();
        }

        private void RefreshTriggerControls()
        {
            // Trigger polarity and the trigger filter apply to hardware triggers (auto and semi-auto) only.
            bool hardware = radAuto.Checked || radSemiAuto.Checked;
            chkTriggerLowToHigh.Enabled = hardware && !SubjectInUse;
            numTriggerSettlingTime.Enabled = hardware && !SubjectInUse;
            numTriggerDelay.Enabled = hardware && !SubjectInUse;
            numTriggerMinPeriod.Enabled = hardware && !SubjectInUse;
            numTriggerMinWidth.Enabled = hardware && !SubjectInUse;
        }

        private void radAuto_CheckedChanged(object sender, EventArgs e)
        {
            RefreshTriggerControls();
        }

        // ---- FIFO choice: frame grabber, port, video format ----

        private void FillFrameGrabbers()
        {
            cboFrameGrabbers.Items.Clear();
            try
            {
                CogFrameGrabbers grabbers = new CogFrameGrabbers();
                foreach (ICogFrameGrabber fg in grabbers)
                    cboFrameGrabbers.Items.Add(new FrameGrabberItem(fg));
            }
            catch (Exception ex)
            {
                displayMessage(ex.Message);
            }
        }

        private void SelectFrameGrabber(ICogFrameGrabber fg)
        {
            cboFrameGrabbers.SelectedIndex = -1;
            if (fg != null)
            {
                for (int i = 0; i < cboFrameGrabbers.Items.Count; i++)
                {
                    if (((FrameGrabberItem)cboFrameGrabbers.Items[i]).Grabber.SameHardware(fg))
                    {
                        cboFrameGrabbers.SelectedIndex = i;
                        break;
                    }
                }
            }
            FillPortsAndFormats();
            if (Subject != null && Subject.FrameGrabber != null && Subject.CameraPort < cboPorts.Items.Count)
                cboPorts.SelectedIndex = Subject.CameraPort;
        }

        private ICogFrameGrabber SelectedGrabber
        {
            get { return (cboFrameGrabbers.SelectedItem as FrameGrabberItem)?.Grabber; }
        }

        private void FillPortsAndFormats()
        {
            cboPorts.Items.Clear();
            cogPickVideoFormat.ClearMenus();
            ICogFrameGrabber fg = SelectedGrabber;
            if (fg != null)
            {
                ArrayList formats = new ArrayList();
                foreach (string format in fg.AvailableVideoFormats)
                    formats.Add(format);
                cogPickVideoFormat.AddMainMenus(formats);
                string format0 = Subject != null && Subject.FrameGrabber != null ? Subject.VideoFormat : (formats.Count > 0 ? (string)formats[0] : null);
                int ports = format0 != null ? fg.GetNumCameraPorts(format0) : 0;
                for (int i = 0; i < ports; i++)
                    cboPorts.Items.Add(i);
                if (cboPorts.Items.Count > 0)
                    cboPorts.SelectedIndex = 0;
            }
            cboPorts.Enabled = mFrameGrabberEnabled && cboPorts.Items.Count > 0;
            btnCreateFifo.Enabled = mFrameGrabberEnabled && fg != null && !SubjectInUse;
        }

        private void cboFrameGrabbers_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FillPortsAndFormats();
        }

        private void cboPorts_SelectionChangeCommitted(object sender, EventArgs e)
        {
            btnCreateFifo.Enabled = mFrameGrabberEnabled && SelectedGrabber != null && !SubjectInUse;
        }

        private void btnCreateFifo_Click(object sender, EventArgs e)
        {
            ICogFrameGrabber fg = SelectedGrabber;
            if (fg == null)
                return;
            string format = cogPickVideoFormat.selectedVideoFormat;
            if (string.IsNullOrEmpty(format))
            {
                CogStringCollection formats = fg.AvailableVideoFormats;
                if (formats.Count == 0)
                    return;
                format = formats[0];
            }
            int port = cboPorts.SelectedIndex < 0 ? 0 : cboPorts.SelectedIndex;
            try
            {
                using (new CogWaitCursor())
                {
                    ICogAcqFifo fifo = fg.CreateAcqFifo(format, CogAcqFifoPixelFormatConstants.Format8Grey, port, true);
                    mMasterFIFOs.Add(fifo);
                    Subject = fifo;
                }
                NewAcqFifo?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                displayMessage(ex.Message);
            }
        }

        private void cboConversion_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (Subject == null)
                return;
            try
            {
                // "Grey 8", "RGB Planar", "Raw" (the format the camera gives, unconverted).
                switch (cboConversion.SelectedIndex)
                {
                    case 0: Subject.OutputPixelFormat = CogImagePixelFormatConstants.Grey8; break;
                    case 1: Subject.OutputPixelFormat = CogImagePixelFormatConstants.PlanarRGB8; break;
                    default: Subject.OutputPixelFormat = Subject.AcquiredPixelFormat(); break;
                }
            }
            catch (Exception ex)
            {
                displayMessage(ex.Message);
            }
        }

        // ---- Feature access of the device pages ----

        private void ReadFeature(Func<string, string> read, TextBox feature, TextBox value)
        {
            try { value.Text = read(feature.Text); }
            catch (Exception ex) { displayMessage(ex.Message); }
        }

        private void WriteFeature(Action<string, string> write, TextBox feature, TextBox value)
        {
            try { write(feature.Text, value.Text); }
            catch (Exception ex) { displayMessage(ex.Message); }
        }

        private void ExecuteFeature(Action<string> execute, TextBox feature)
        {
            try { execute(feature.Text); }
            catch (Exception ex) { displayMessage(ex.Message); }
        }

        private ICogImagingDeviceAccess ImagingDevice => Subject?.FrameGrabber?.OwnedImagingDeviceAccess;
        private ICogGigEAccess GigE => Subject?.FrameGrabber?.OwnedGigEAccess;
        private ICogGenTLAccess GenTL => Subject?.FrameGrabber?.OwnedGenTLAccess;

        private void btnImagingDeviceRead_Click(object sender, EventArgs e)
        {
            if (ImagingDevice != null) ReadFeature(ImagingDevice.GetFeature, textImagingDeviceFeature, textImagingDeviceValue);
        }

        private void btnImagingDeviceWrite_Click(object sender, EventArgs e)
        {
            if (ImagingDevice != null) WriteFeature(ImagingDevice.SetFeature, textImagingDeviceFeature, textImagingDeviceValue);
        }

        private void btnImagingDeviceExecute_Click(object sender, EventArgs e)
        {
            if (ImagingDevice != null) ExecuteFeature(ImagingDevice.ExecuteCommand, textImagingDeviceFeature);
        }

        private void GigEReadButton_Click(object sender, EventArgs e)
        {
            if (GigE != null) ReadFeature(GigE.GetFeature, textGigEFeature, textGigEValue);
        }

        private void GigEWriteButton_Click(object sender, EventArgs e)
        {
            if (GigE != null) WriteFeature(GigE.SetFeature, textGigEFeature, textGigEValue);
        }

        private void GigEExecuteButton_Click(object sender, EventArgs e)
        {
            if (GigE != null) ExecuteFeature(GigE.ExecuteCommand, textGigEFeature);
        }

        private void btnGenTLRead_Click(object sender, EventArgs e)
        {
            if (GenTL != null) ReadFeature(GenTL.GetFeature, textGenTLFeature, textGenTLValue);
        }

        private void btnGenTLWrite_Click(object sender, EventArgs e)
        {
            if (GenTL != null) WriteFeature(GenTL.SetFeature, textGenTLFeature, textGenTLValue);
        }

        private void btnGenTLExecute_Click(object sender, EventArgs e)
        {
            if (GenTL != null) ExecuteFeature(GenTL.ExecuteCommand, textGenTLFeature);
        }

        // ---- Custom properties ----

        private void mCustomPropsGate_Changed(object sender, CogChangedEventArgs e)
        {
            LoadCustomProperties();
        }

        private void LoadCustomProperties()
        {
            ICogAcqFifo fifo = Subject;
            bool supported = fifo != null && fifo.OwnedCustomPropertiesParams != null;
            ShowTab(tabPageCustomProperties, supported);
            if (!supported)
                return;
            customPropertiesGrid.Subject = new CogCustomPropertyCollection(new CogCustomPropertyAccess(fifo));
        }

        /// <summary>Writes the Trevista wizard's custom property values into the FIFO's custom properties.</summary>
        private void UpdateAcqFifoCustomPropertiesFromTrevistaWizard()
        {
            List<CogAcqCustomProperty> props = mTrevistaSetupForm?.TrevistaWizard?.AcqSetup?.CustomProperties;
            if (props == null || Subject == null || Subject.OwnedCustomPropertiesParams == null)
                return;
            Subject.OwnedCustomPropertiesParams.CustomProps = new List<CogAcqCustomProperty>(props);
        }

        private void btnLaunchTrevistaWizard_Click(object sender, EventArgs e)
        {
            if (Subject == null)
                return;
            if (mTrevistaSetupForm != null && !mTrevistaSetupForm.IsDisposed)
            {
                mTrevistaSetupForm.Activate();
                return;
            }
            try
            {
                mTrevistaSetupForm = new CogTrevistaSetupForm(Subject, mPropertyProvider);
                mTrevistaSetupForm.TrevistaWizard.AcqSetup.SettingsUpdated += TrevistaSetupWizard_SettingsUpdated;
                mTrevistaSetupForm.FormClosed += (s, a) =>
                {
                    if (mTrevistaSetupForm?.TrevistaWizard?.AcqSetup != null)
                        mTrevistaSetupForm.TrevistaWizard.AcqSetup.SettingsUpdated -= TrevistaSetupWizard_SettingsUpdated;
                    mTrevistaSetupForm = null;
                };
                mTrevistaSetupForm.Show(FindForm());
            }
            catch (Exception ex)
            {
                displayMessage(ex.Message);
            }
        }

        private void btnLaunchAcqWizard_Click(object sender, EventArgs e)
        {
            if (Subject == null)
                return;
            if (mAcqWizardForm != null && !mAcqWizardForm.IsDisposed)
            {
                mAcqWizardForm.Activate();
                return;
            }
            try
            {
                mAcqWizardForm = new CogDSCameraSetupForm();
                mAcqWizardForm.AcquisitionWizard.AcqSetup.InitFromAcqFifo(Subject);
                mAcqWizardForm.FormClosed += (s, a) => { mAcqWizardForm = null; InitializeFromSubject(); };
                mAcqWizardForm.Show(FindForm());
            }
            catch (Exception ex)
            {
                displayMessage(ex.Message);
            }
        }

        // ---- Field calibration ----

        /// <summary>Shows the field calibration fields for the subject as it is now.</summary>
        private void UpdateFieldCalFields()
        {
            // The enable box follows OwnedFieldCalibrationParams.UseFieldCalibration through the property provider.
            InitializeCalibrationFields();
        }

        // ---- Lookup table (the grid shows the table, one row an input level) ----

        private void FillLookupTable(bool invert)
        {
            if (mLookupTable == null)
            {
                mLookupTable = new DataTable("LookupTable");
                mLookupTable.Columns.Add("In", typeof(int));
                mLookupTable.Columns.Add("Out", typeof(int));
                dataGrid1.DataSource = mLookupTable;
            }
            mLookupTable.Rows.Clear();
            for (int i = 0; i < 256; i++)
                mLookupTable.Rows.Add(i, invert ? 255 - i : i);
        }

        private void btnInvert_Click(object sender, EventArgs e)
        {
            if (mLookupTable == null || mLookupTable.Rows.Count == 0)
            {
                FillLookupTable(true);
                return;
            }
            foreach (DataRow row in mLookupTable.Rows)
                row["Out"] = 255 - (int)row["Out"];
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            FillLookupTable(false);
        }

        private sealed class FrameGrabberItem
        {
            public readonly ICogFrameGrabber Grabber;
            public FrameGrabberItem(ICogFrameGrabber grabber) { Grabber = grabber; }
            public override string ToString() { return Grabber.Name + " (" + Grabber.SerialNumber + ")"; }
        }
    }
}
