using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary>
    /// POWERLINK protocol with input and output buffers of up to 256 bytes each in CIP format;
    /// enabling it from the settings control switches the sensor's protocol service.
    /// </summary>
    public class Powerlink : EasyBuilderProtocol
    {
        /// <value> Front-end visual control for POWERLINK settings. </value>
        private PowerlinkSettingsControl mPowerlinkSettingsCtl;
        /// <value> The POWERLINK settings that were retrieved from the sensor. </value>
        private SolmetorPowerlinkSettings mSettings;

        private readonly PowerlinkIOBuffer mInputBuffer;
        private readonly PowerlinkIOBuffer mOutputBuffer;

        public IFormatIOBuffer InputBuffer { get { return mInputBuffer; } }
        public IFormatIOBuffer OutputBuffer { get { return mOutputBuffer; } }

        /// <summary> Create Powerlink instance, this inherits from EasyBuilderProtocol. </summary>
        /// <param name="easyBuilderSystem">The EasyBuilderSystem.</param>
        /// <param name="cellRange">The region of cells used or allocated by this protocol.</param>
        /// <param name="guid">The unique identifier for this EasyBuilderProtocol.</param>
        public Powerlink(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) :
            base(easyBuilderSystem, cellRange, guid)
        {
            mInputBuffer = new PowerlinkIOBuffer(this);
            mOutputBuffer = new PowerlinkIOBuffer(this);
        }

        public override void Initialize()
        {
            base.Initialize();

            // Byte swap setup runs after the base initialization and needs both buffers, which the
            // constructor has already created.
            this.InitializeByteSwap(mInputBuffer, mOutputBuffer);
        }
        /// <summary> Converts the Powerlink buffer inputs from the new API to legacy cells. This is called during the 'Save' to preserve the state of formatted data with embedded variant cells. </summary>
        public override void Save(Hashtable props)
        {
            base.Save(props);
            // Input buffer entries are turned back into legacy cells after the base save, so
            // formatted data that holds embedded variant cells keeps its state.
            InputBuffer.RestoreAllInputs();
        }
              

        /// <summary>Gets the list of modifiable inputs to the SymbolicValueTaggerPane. Some symbolic values used in a protocol
        /// or a subset of its user interface controls may be fixed by inherent logic in the protocol, and thus should be hidden
        /// from the user to perform the tagging.</summary>
        public override void GetInputs(Hashtable table)
        {
            base.GetInputs(table);
            InputBuffer.GetInputs(table);
        }

        /// <summary> The browse path for POWERLINK, this identifies the protocol uniquely. </summary>
        public override string BrowseName { get { return "POWERLINK"; } }

        /// <summary> Returns the POWERLINK name from our resource files. </summary>
        public override string DisplayName { get { return EZBuilderView.Resources.EZBuilderView.Powerlink; } }


        /// <summary> Create the visual control(s) that can be used to control POWERLINK settings. </summary>
        /// <returns> A list of visual controls used for editing the POWERLINK </returns>
        public override List<Control> GetEditControls()
        {
            mPowerlinkSettingsCtl = new PowerlinkSettingsControl();
            mPowerlinkSettingsCtl.Text = EZBuilderView.Resources.EZBuilderView.Settings;
            mPowerlinkSettingsCtl.EZSystem = mEasyBuilderSystem;
            mPowerlinkSettingsCtl.PowerlinkEnabledChanged += new EventHandler(mPowerlinkSettingsCtl_PowerlinkEnabledChanged);
            mPowerlinkSettingsCtl.PowerlinkSettingsChanged += new EventHandler(mPowerlinkSettingsCtl_PowerlinkSettingsChanged);
            mPowerlinkSettingsCtl.EnabledChanged += new EventHandler(mPowerlinkSettingsCtl_EnabledChanged);
            mPowerlinkSettingsCtl.BeforeCommitError += new EventHandler(mPowerlinkSettingsCtl_BeforeCommitError);

            // Settings are read only after the control exists, since ReadSettings does nothing
            // while the control is null.
            this.ReadSettings();

            List<Control> controls = new List<Control>();
            controls.Add(mPowerlinkSettingsCtl);

            FormatInputBufferControl inCtl = new FormatInputBufferControl();
            inCtl.EZSystem = mEasyBuilderSystem;
            inCtl.FormatInputBuffer =mInputBuffer;
            inCtl.Text = EZBuilderView.Resources.EZBuilderView.FormatInputData;
            inCtl.SupportedDataTypes = EasyBuilderProtocol.GetDefaultInputTypes(mInputBuffer.SupportsByteSwapping);
            controls.Add(inCtl);

            FormatOutputBufferControl outCtl = new FormatOutputBufferControl();
            outCtl.EZSystem = mEasyBuilderSystem;
            outCtl.FormatOutputBuffer = mOutputBuffer;
            outCtl.Text = EZBuilderView.Resources.EZBuilderView.FormatOutputData;
            outCtl.SupportedDataTypes = EasyBuilderProtocol.GetDefaultOutputTypes(mOutputBuffer.SupportsByteSwapping);
            controls.Add(outCtl);
            
            return controls;
        }
        
        /// <summary> If we are giving focus to another pane, the settings have to be written first. </summary>
        private void mPowerlinkSettingsCtl_BeforeCommitError(object sender, EventArgs e)
        {
            // Hardcoded for node id 239 - 0xEF
            if (IsValidSensorState())
            {
                // The node ID is always forced to 239 before the settings are written.
                mSettings.NodeID = 239;
                mEasyBuilderSystem.InSight.Sensor.SetPowerlinkSettings(mSettings);
            }
        }
        private void mPowerlinkSettingsCtl_PowerlinkSettingsChanged(object sender, EventArgs e)
        {
            // Changed settings are written only while POWERLINK is enabled in the control.
            if(mPowerlinkSettingsCtl.PowerlinkEnabled)
                WriteSettings();
        }
        /// <summary> When the powerlink enabled box is checked or unchecked, change the property on the sensor. </summary>
        private void mPowerlinkSettingsCtl_PowerlinkEnabledChanged(object sender, EventArgs e)
        {
            // if the camera doesnt exist, momentarily, don't bother updating
            if (!IsValidSensorState())
                return;


            // enable/disable the POWERLINK protocol
            SolmetorSettings settings = mEasyBuilderSystem.InSight.Sensor.GetSettings();
            SolmetorNetworkSettings netSettings = settings.NetworkSettings;
            SolmetorProtocolServices curProtocol = netSettings.ProtocolService;

            bool success = false;
            if (mPowerlinkSettingsCtl.PowerlinkEnabled)
            {
                success = netSettings.TryEnableProtocolService(SolmetorProtocolServices.PowerLink, settings);
            }
            else if (!mPowerlinkSettingsCtl.PowerlinkEnabled)
            {
                // Disabling sets the service to None, which clears any other protocol service that
                // was set, not just POWERLINK.
                success = netSettings.TryEnableProtocolService(SolmetorProtocolServices.None, settings);
            }

            if (success)
            {
                // The write and the restart notice happen only when the service really changed.
                mEasyBuilderSystem.InSight.Sensor.SetSettings(settings);
                mEasyBuilderSystem.InSight.GetInternalIsp().UpdateSystemConfigSettings();
                bool isEmulator = mEasyBuilderSystem.InSight.Sensor.SystemType.IsEmulator();
                string messageCaption = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeRequiredCaption;
                string messageText = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeMessagePartOne +
                    (isEmulator ? Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeEmulatorMessage : Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeSensorMessage);

                SolmetorMessageBox.Show(messageText, messageCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
            }
            
        }

        void mPowerlinkSettingsCtl_EnabledChanged(object sender, EventArgs e)
        {
            if (mPowerlinkSettingsCtl.Enabled)
            {
                this.ReadSettings();
            }
        }

        /// <summary> Is there actually an insight attached to this system? </summary>
        private bool IsValidSensorState()
        {
            if (mEasyBuilderSystem == null)
                return false;

            SolmetorInSight insight = mEasyBuilderSystem.InSight;

            if (insight == null)
                return false;

            return true;
        }
        
        /// <summary> Is POWERLINK enabled? </summary>
        /// <param name="protocolServices"> Protocol services attribute from the sensor (with POWERLINK mask). </param>
        /// <returns> True if POWERLINK is enabled, false otherwise. </returns>
        private bool IsPowerlinkEnabled(SolmetorProtocolServices protocolServices)
        {
            // The service value is treated as flags, so POWERLINK counts as enabled even when
            // other bits are set.
            return (protocolServices & SolmetorProtocolServices.PowerLink) == SolmetorProtocolServices.PowerLink;
        }

        /// <summary> Get the POWERLINK settings from the sensor. </summary>
        private void ReadSettings()
        {
            if ((IsValidSensorState() == true) && (mPowerlinkSettingsCtl != null))
            {
                //Ensure the UI can see if POWERLINK is enabled a potentail desync between UI and sensor.
                mEasyBuilderSystem.InSight.GetInternalIsp().UpdateSystemConfigSettings();
                SolmetorNetworkSettings netSettings = mEasyBuilderSystem.InSight.Sensor.GetSettings().NetworkSettings;
                mSettings = netSettings.PowerlinkSettings;
                mPowerlinkSettingsCtl.Settings = mSettings;
                mPowerlinkSettingsCtl.PowerlinkEnabled = this.IsPowerlinkEnabled(netSettings.ProtocolService);
            }
        }

        /// <summary> Set the POWERLINK settings on the sensor. </summary>
        private void WriteSettings()
        {
            if ((IsValidSensorState() == true) && (mPowerlinkSettingsCtl != null))
            {
                if (mPowerlinkSettingsCtl.ErrorFree)
                {
                    // write to the UI control
                    mPowerlinkSettingsCtl.Flush();

                    // write to the InSight
                    mEasyBuilderSystem.InSight.Sensor.SetPowerlinkSettings(mSettings);
                    // The control is told to show the restart message because new POWERLINK
                    // settings only take effect after a camera reset.
                    mPowerlinkSettingsCtl.ShowResetCameraMessage = true;
                }
            }
        }

    }

    internal class PowerlinkIOBuffer : FormatIOBuffer
    {
        /// <summary> Constructor for PowerlinkBuffer class. </summary>
        /// <param name="protocol">The owner of this format buffer (typically Protocol).</param>
        public PowerlinkIOBuffer(EasyBuilderProtocol protocol) : base(protocol)
        {
            mMaxBytes = 256;
            mDataFormat = ProtocolDataFormat.Cip;
        }
    }
}
