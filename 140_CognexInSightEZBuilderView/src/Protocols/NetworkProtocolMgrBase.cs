using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.ComponentModel;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary> Base class for protocols that require enabling the protocol service for proper operation. </summary>
    public abstract class NetworkProtocolMgrBase : EasyBuilderProtocolMgr
    {
        /// <summary> The Solmetor protocol service that needs to be enabled (set) on the sensor.
        /// The protocols overriding this property must have this value unique across all protocols. </summary>
        public abstract SolmetorProtocolServices Protocol { get; }

        /// <remarks> This is here so you can test without having to have these prompting messages. </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowMessageBoxOnCreateProtocol
        {
            get { return mShowMessageBoxOnCreateProtocol; }
            set { mShowMessageBoxOnCreateProtocol = value; }
        }
        private bool mShowMessageBoxOnCreateProtocol = true;

        /// <summary> If true, this protocol is supported on emulators. Otherwise it isn't. </summary>
        protected virtual bool IsSupportedOnEmulator
        {
            get { return true; }
        }

        /// <summary> If necessary, enable protocol support (in network settings) for this protocol. </summary>
        /// <param name="settings"> The SolmetorSettings to update if necessary.  Only valid if return value is true. </param>
        /// <returns> If false, no need to modify settings. </returns>
        private bool EnableProtocolInNetworkSettings(out SolmetorSettings settings)
        {
            bool settingsModified = false;

            settings = EZSystem.InSight.Sensor.GetSettings();

            bool isEmulator = EZSystem.InSight.Sensor.SystemType.IsEmulator();

            if ( !isEmulator || IsSupportedOnEmulator )
            {
                SolmetorNetworkSettings networkSettings = settings.NetworkSettings;
                // TryEnableProtocolService returns whether the settings changed, so the sensor is
                // only written and the user only prompted when a change is needed.
                settingsModified = networkSettings.TryEnableProtocolService(Protocol, settings);
            }

            return settingsModified;
        }

        public override EasyBuilderProtocol CreateProtocol(SolmetorCellRange cellRange, Guid guid)
        {
            // By convention, creating the protocol also enables its protocol service
            // in the network settings.

            SolmetorSettings settings;

            if ( EnableProtocolInNetworkSettings(out settings) )
            {
                bool settingsWritten = true;
                try
                {
                    // A null argument is ignored here. A communication failure is shown in place
                    // of the restart message. The protocol is still created in both cases.
                    EZSystem.InSight.Sensor.SetSettings(settings);
                    // Need to update in order to NOT pop up messages box asking to restart.
                    EZSystem.InSight.GetInternalIsp().UpdateSystemConfigSettings();
                }
                catch (SolmetorCommunicationException ex)
                {
                    settingsWritten = false;
                    if (ShowMessageBoxOnCreateProtocol)
                    {
                        SolmetorMessageBox.Show(ex.Message, EZBuilderView.Resources.EZBuilderView.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                    }
                }
                catch (ArgumentNullException)
                {
                }

                // Tests can turn this off to avoid a modal dialog.
                if (ShowMessageBoxOnCreateProtocol && settingsWritten)
                {
                    // Tell the user that we are done and that the insight will need to be restarted.
                    bool isEmulator = EZSystem.InSight.Sensor.SystemType.IsEmulator();

                    string messageCaption = EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeRequiredCaption;

                    string messageText = EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeMessagePartOne +
                        (isEmulator ? EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeEmulatorMessage : EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeSensorMessage);

                    SolmetorDialogResult result = SolmetorMessageBox.Show(
                        messageText,
                        messageCaption,
                        SolmetorMessageBoxButtons.OK,
                        SolmetorMessageBoxIcons.Information);
                }
            }

            // Returns null unless the derived class overrides CreateNetworkProtocol.
            return CreateNetworkProtocol(cellRange, guid);
        }

        /// <summary> Create a networking type of EasyBuilderProtocol. </summary>
        /// <param name="cellRange">The region of cells used or allocated by this protocol.</param>
        /// <param name="guid">The unique identifier for this EasyBuilderProtocol.</param>
        /// <returns> An EasyBuilderProtocol instance. </returns>
        protected virtual EasyBuilderProtocol CreateNetworkProtocol(SolmetorCellRange cellRange, Guid guid) { return null; }
    }
}
